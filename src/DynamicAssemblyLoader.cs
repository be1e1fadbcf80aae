using System;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

internal sealed class DynamicAssemblyLoader
{
  private ModuleBuilder moduleBuilder;
  private Hashtable typeCache;
  public Module MainModule;

  public DynamicAssemblyLoader()
  {
    this.typeCache = new Hashtable();
    string str = Guid.NewGuid().ToString();
    AssemblyName name = new AssemblyName(str);
    name.Version = new Version(1, 0, 0, 0);
    Type[] types = new Type[2]
    {
      typeof (AssemblyName),
      typeof (AssemblyBuilderAccess)
    };
    MethodInfo method = typeof (AssemblyBuilder).GetMethod(StringResolver2.Lookup("", 62129), types);
    if (method == null)
      method = typeof (AppDomain).GetMethod(StringResolver2.Lookup("", 62129), types);
    AssemblyBuilder assemblyBuilder = (AssemblyBuilder) method.Invoke(AppDomain.CurrentDomain, new object[2]
    {
      name,
      AssemblyBuilderAccess.Run
    });
    this.moduleBuilder = assemblyBuilder.DefineDynamicModule(str);
    Module[] modules = this.moduleBuilder.Assembly.GetModules();
    this.MainModule = modules[0];
  }

  internal Type ResolveType(CachedValue cachedValue, DynamicMethodBuilder methodBuilder)
  {
    if (cachedValue.SignatureKey == null)
      cachedValue.SignatureKey = DynamicAssemblyLoader.BuildSignatureKey(methodBuilder.ReturnType, methodBuilder.ParameterTypes);
    Type type = (Type) this.typeCache[cachedValue.SignatureKey];
    if (type != null)
      return type;
    type = this.CreateDelegateType(cachedValue.SignatureKey, methodBuilder.ReturnType, methodBuilder.ParameterTypes);
    this.typeCache[cachedValue.SignatureKey] = type;
    return type;
  }

  internal object CreateWrapper(DynamicMethod dynamicMethod, Type delegateType)
  {
    string name = Guid.NewGuid().ToString();
    TypeBuilder typeBuilder = this.moduleBuilder.DefineType(name, TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.AutoClass, typeof (object));
    FieldBuilder fieldBuilder1 = typeBuilder.DefineField(name.Substring(0, 4), typeof (DynamicMethod), FieldAttributes.Private);
    FieldBuilder fieldBuilder2 = typeBuilder.DefineField(name.Substring(4, 4), typeof (Type), FieldAttributes.Private);
    ConstructorBuilder constructor = typeBuilder.DefineConstructor(MethodAttributes.Public | MethodAttributes.HideBySig, CallingConventions.Standard, new Type[2]
    {
      typeof (DynamicMethod),
      typeof (Type)
    });
    ConstructorInfo method1 = typeof (object).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null);
    ILGenerator ilGenerator1 = constructor.GetILGenerator();
    ilGenerator1.Emit(OpCodes.Ldarg_0);
    ilGenerator1.Emit(OpCodes.Call, method1);
    ilGenerator1.Emit(OpCodes.Ldarg_0);
    ilGenerator1.Emit(OpCodes.Ldarg_1);
    ilGenerator1.Emit(OpCodes.Stfld, fieldBuilder1);
    ilGenerator1.Emit(OpCodes.Ldarg_0);
    ilGenerator1.Emit(OpCodes.Ldarg_2);
    ilGenerator1.Emit(OpCodes.Stfld, fieldBuilder2);
    ilGenerator1.Emit(OpCodes.Ret);
    MethodBuilder methodBuilder = typeBuilder.DefineMethod(dynamicMethod.Name, MethodAttributes.Public | MethodAttributes.HideBySig, typeof (Delegate), new Type[1]
    {
      typeof (object)
    });
    ILGenerator ilGenerator2 = methodBuilder.GetILGenerator();
    MethodInfo method2 = typeof (DynamicMethod).GetMethod(StringResolver2.Lookup("", 57595), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[2]
    {
      typeof (Type),
      typeof (object)
    }, null);
    ilGenerator2.Emit(OpCodes.Ldarg_0);
    ilGenerator2.Emit(OpCodes.Ldfld, fieldBuilder1);
    ilGenerator2.Emit(OpCodes.Ldarg_0);
    ilGenerator2.Emit(OpCodes.Ldfld, fieldBuilder2);
    ilGenerator2.Emit(OpCodes.Ldarg_1);
    ilGenerator2.Emit(OpCodes.Callvirt, method2);
    ilGenerator2.Emit(OpCodes.Ret);
    return Activator.CreateInstance(typeBuilder.CreateType(), new object[2]
    {
      dynamicMethod,
      delegateType
    });
  }

  private Type CreateDelegateType(string name, Type returnType, Type[] parameterTypes)
  {
    TypeBuilder typeBuilder = this.moduleBuilder.DefineType(name, TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.AutoClass, typeof (MulticastDelegate));
    ConstructorBuilder constructor = typeBuilder.DefineConstructor(MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.RTSpecialName, CallingConventions.Standard, new Type[2]
    {
      typeof (object),
      typeof (IntPtr)
    });
    constructor.SetImplementationFlags(MethodImplAttributes.CodeTypeMask);
    MethodBuilder methodBuilder = typeBuilder.DefineMethod(StringResolver2.Lookup("", 58253), MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.NewSlot, returnType, parameterTypes);
    methodBuilder.SetImplementationFlags(MethodImplAttributes.CodeTypeMask);
    Type type = typeBuilder.CreateType();
    return type;
  }

  private static string BuildSignatureKey(Type returnType, Type[] parameterTypes)
  {
    if (parameterTypes.Length == 0)
    {
      if (returnType == null)
        return StringResolver2.Lookup("", 59761);
      return returnType.FullName + StringResolver2.Lookup("", 59761);
    }
    StringBuilder stringBuilder = new StringBuilder();
    stringBuilder.Append(returnType.FullName);
    stringBuilder.Append(StringResolver2.Lookup("", 59761));
    for (int index = 0; index < parameterTypes.Length; ++index)
    {
      Type type = parameterTypes[index];
      stringBuilder.Append(type.FullName);
    }
    return stringBuilder.ToString();
  }
}
