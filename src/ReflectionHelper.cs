/*
 * Compiles C# source at run time and calls into it. CompileAssembly wraps the given source between
 * two fixed texts and compiles it in memory; CreateCodeInstance instantiates a fixed type name
 * from the result; InvokeMethod calls a fixed public instance method on it with one string
 * argument. ResolveText chains all three, so each call compiles a new assembly. Compile errors, a
 * missing type, a null target and failures inside the call are all raised as CacheException.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;

internal class ReflectionHelper
{
	public static Assembly CompileAssembly(string source)
	{
		AppDomainSetup appDomainSetup = new AppDomainSetup();
		appDomainSetup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
		AppDomain.Unload(AppDomain.CreateDomain(StringResolver3.GetResourceString(70316), null, appDomainSetup));
		// The compiler sees this wrapped text, so the line numbers reported below refer to it
		// rather than to the caller's source.
		string text = StringResolver3.GetResourceString(70033) + source + StringResolver3.GetResourceString(70304);
		CodeDomProvider codeDomProvider = CodeDomProvider.CreateProvider(StringResolver3.GetResourceString(70320));
		CompilerParameters compilerParameters = new CompilerParameters();
		compilerParameters.ReferencedAssemblies.Add(StringResolver3.GetResourceString(70331));
		compilerParameters.ReferencedAssemblies.Add(StringResolver3.GetResourceString(70478));
		compilerParameters.ReferencedAssemblies.Add(StringResolver3.GetResourceString(70503));
		compilerParameters.GenerateInMemory = true;
		string[] sources = new string[]
		{
			text
		};
		CompilerResults compilerResults = codeDomProvider.CompileAssemblyFromSource(compilerParameters, sources);
		if (!compilerResults.Errors.HasErrors)
		{
			return compilerResults.CompiledAssembly;
		}
		// The message starts with the error count, then the line and text of each error; for two
		// errors it holds the count followed by two entries. The full wrapped source is appended
		// so those line numbers can be matched.
		string text2 = compilerResults.Errors.Count.ToString() + StringResolver3.GetResourceString(70514);
		for (int i = 0; i < compilerResults.Errors.Count; i++)
		{
			text2 = text2 + StringResolver3.GetResourceString(70523) + compilerResults.Errors[i].Line.ToString() + StringResolver3.GetResourceString(70400) + compilerResults.Errors[i].ErrorText;
		}
		throw new CacheException(text2 + StringResolver3.GetResourceString(70412) + text);
	}

	public static string ResolveText(string argument, string source)
	{
		return InvokeMethod(CreateCodeInstance(source), argument);
	}

	public static object CreateCodeInstance(string source)
	{
		// CreateInstance returns null instead of throwing when the type is not found, hence the
		// explicit check.
		object obj = CompileAssembly(source).CreateInstance(StringResolver3.GetResourceString(70409));
		if (obj == null)
		{
			throw new CacheException(StringResolver3.GetResourceString(70445));
		}
		return obj;
	}

	public static string InvokeMethod(object target, string argument)
	{
		if (target == null)
		{
			throw new CacheException(StringResolver3.GetResourceString(70598));
		}
		object[] args = new object[]
		{
			argument
		};
		string result;
		try
		{
			// Exceptions thrown inside the invoked method arrive wrapped in
			// TargetInvocationException, which is why the inner message is added below.
			object obj = target.GetType().InvokeMember(StringResolver3.GetResourceString(70642), BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, target, args);
			// A null return stays null; any other value is turned into text with Convert.ToString.
			if (obj == null)
			{
				result = null;
			}
			else
			{
				result = Convert.ToString(obj);
			}
		}
		catch (Exception ex)
		{
			string text = ex.Message;
			if (ex.InnerException != null)
			{
				text = text + StringResolver3.GetResourceString(70655) + ex.InnerException.Message;
			}
			throw new CacheException(text);
		}
		return result;
	}
}
