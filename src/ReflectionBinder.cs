/// <summary>
/// Picks fields, methods and properties for reflection calls by exact type equality, with no
/// widening, base-type or interface matching. Each Select and Bind method walks its candidates in
/// order and returns the first match, or null. Method selection also applies the constructor's
/// settings: a fixed return type, and generic arguments that open definitions must accept. The two
/// ParametersMatch overloads hold the shared comparison: runtime argument types in one, declared
/// types in the other. ChangeType and ReorderArgumentArray do no work of their own.
/// </summary>
internal sealed class ReflectionBinder : System.Reflection.Binder {
	private System.Type returnType;

	private System.Type[] genericArguments;

	private bool isGeneric;

	public ReflectionBinder() {
	}

	public ReflectionBinder(System.Type returnType) {
		this.returnType = returnType;
	}

	public ReflectionBinder(System.Type returnType, System.Type[] genericArguments) {
		this.returnType = returnType;
		// A null or empty array leaves the binder non-generic, so only non-generic methods are
		// selected.
		isGeneric = genericArguments != null && genericArguments.Length != 0;
		this.genericArguments = genericArguments;
	}

	public override System.Reflection.FieldInfo BindToField(System.Reflection.BindingFlags bindingAttr, System.Reflection.FieldInfo[] match, object value, System.Globalization.CultureInfo culture) {
		System.Reflection.FieldInfo[] fields = match;
		for (int index = 0; index < fields.Length; index++) {
			System.Reflection.FieldInfo field = fields[index];
			// A null value fits any reference or Nullable<T> field; otherwise the runtime type
			// must equal the field type, so a boxed int skips long and object fields.
			var typeMatches = value == null ? !field.FieldType.IsValueType || System.Nullable.GetUnderlyingType(field.FieldType) != null : field.FieldType.Equals(value.GetType());
			if (typeMatches) {
				return field;
			}
		}
		return null;
	}

	public override System.Reflection.MethodBase BindToMethod(System.Reflection.BindingFlags bindingAttr, System.Reflection.MethodBase[] match, ref object[] args, System.Reflection.ParameterModifier[] modifiers, System.Globalization.CultureInfo culture, string[] names, out object state) {
		state = null;
		System.Reflection.MethodBase[] methods = match;
		for (int index = 0; index < methods.Length; index++) {
			System.Reflection.MethodBase method = methods[index];
			// Generic definitions are returned still open here, and the return type is not
			// checked.
			var genericMatches = (isGeneric == method.IsGenericMethodDefinition);
			if (genericMatches) {
				System.Reflection.ParameterInfo[] parameters = method.GetParameters();
				var parametersMatch = ParametersMatch(parameters, args);
				if (parametersMatch) {
					return method;
				}
			}
		}
		return null;
	}

	public override object ChangeType(object value, System.Type type, System.Globalization.CultureInfo culture) {
		// The culture argument is not passed to Convert.ChangeType.
		return System.Convert.ChangeType(value, type);
	}

	public override void ReorderArgumentArray(ref object[] args, object state) {
	}

	public override System.Reflection.MethodBase SelectMethod(System.Reflection.BindingFlags bindingAttr, System.Reflection.MethodBase[] match, System.Type[] types, System.Reflection.ParameterModifier[] modifiers) {
		for (int index = 0; index < match.Length; index++) {
			System.Reflection.MethodBase method = match[index];
			var genericMatches = (isGeneric == method.IsGenericMethodDefinition);
			if (genericMatches) {
				if (isGeneric) {
					// Filtering on arity first lets MakeGenericMethod fail only on constraints,
					// which skips the candidate.
					var argumentCountMatches = (genericArguments.Length == method.GetGenericArguments().Length);
					if (!argumentCountMatches) {
						continue;
					}
				}
				var isMethodInfo = (method is System.Reflection.MethodInfo);
				if (isMethodInfo) {
					System.Reflection.MethodInfo methodInfo = (System.Reflection.MethodInfo)method;
					if (isGeneric) {
						try {
							{
								// The closed method replaces the candidate, so the return type and
								// parameters below are checked after substitution.
								method = methodInfo = methodInfo.MakeGenericMethod(genericArguments);
							}
						} catch (System.Exception) {
							continue;
						}
					}
					if (returnType != null) {
						var returnTypeDiffers = !methodInfo.ReturnType.Equals(returnType);
						if (returnTypeDiffers) {
							continue;
						}
					}
				}
				System.Reflection.ParameterInfo[] parameters = method.GetParameters();
				var parametersMatch = ParametersMatch(parameters, types);
				if (parametersMatch) {
					return method;
				}
			}
		}
		return null;
	}

	public override System.Reflection.PropertyInfo SelectProperty(System.Reflection.BindingFlags bindingAttr, System.Reflection.PropertyInfo[] match, System.Type returnType, System.Type[] indexes, System.Reflection.ParameterModifier[] modifiers) {
		System.Reflection.PropertyInfo[] properties = match;
		for (int index = 0; index < properties.Length; index++) {
			System.Reflection.PropertyInfo property = properties[index];
			// Type.Equals with a null type gives false, so a null returnType matches no property.
			var typeMatches = property.PropertyType.Equals(returnType);
			if (typeMatches && ParametersMatch(property.GetIndexParameters(), indexes)) {
				return property;
			}
		}
		return null;
	}

	private bool ParametersMatch(System.Reflection.ParameterInfo[] parameters, object[] args) {
		// With parameters (string, int), args {null, 5} match, but {5, 5} fail because Int32 does
		// not equal String.
		var matches = (parameters.Length == args.Length);
		if (matches) {
			// Reset so that the early return inside the loop reports a mismatch.
			matches = false;
			int index = 0;
			while (index < parameters.Length) {
				// A null argument differs only when the parameter is a value type that is not
				// Nullable<T>.
				var differs = args[index] == null ? parameters[index].ParameterType.IsValueType && System.Nullable.GetUnderlyingType(parameters[index].ParameterType) == null : !parameters[index].ParameterType.Equals(args[index].GetType());
				if (differs) {
					return matches;
				}
				index++;
			}
			matches = true;
		}
		return matches;
	}

	private static bool ParametersMatch(System.Reflection.ParameterInfo[] parameters, System.Type[] types) {
		var matches = (parameters.Length == types.Length);
		if (matches) {
			matches = false;
			int index = 0;
			while (index < parameters.Length) {
				// Declared types must be identical, so a parameter of type object does not match a
				// string entry.
				var differs = !parameters[index].ParameterType.Equals(types[index]);
				if (differs) {
					return matches;
				}
				index++;
			}
			matches = true;
		}
		return matches;
	}
}
