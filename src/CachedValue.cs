/// <summary>
/// Holds the signature key that DynamicAssemblyLoader builds once for a delegate type.
/// </summary>
internal class CachedValue
{
  public string SignatureKey;
}
