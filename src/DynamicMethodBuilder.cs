using System;

/// <summary>
/// The signature (return and parameter types) of a dynamic method whose delegate type DynamicAssemblyLoader makes.
/// </summary>
internal class DynamicMethodBuilder
{
  public Type ReturnType;

  public Type[] ParameterTypes;
}
