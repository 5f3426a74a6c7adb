using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

/// <summary>
/// Base of the string-valued enums: each static readonly instance of a subclass stands for the name of its field
/// (eArcheryStateId.LOADING_STATE is "LOADING_STATE"), converts to that string and back.
/// </summary>
public class TypeSafeEnum
{
	private static Dictionary<TypeSafeEnum, string> s_Names = new Dictionary<TypeSafeEnum, string>(ReferenceEqualityComparer.Instance);

	/// <summary>
	/// The name of the field that holds this instance.
	/// </summary>
	public override string ToString()
	{
		string name;
		if (!s_Names.TryGetValue(this, out name))
		{
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (ReferenceEquals(field.GetValue(null), this))
				{
					name = field.Name;
				}
			}
			s_Names[this] = name;
		}
		return name;
	}

	public static implicit operator string(TypeSafeEnum value)
	{
		return ReferenceEquals(value, null) ? null : value.ToString();
	}

	/// <summary>
	/// The instance named value of the enum type whose conversion operator calls this, or null when it has none.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static TypeSafeEnum ImplicitOperator(string value)
	{
		Type type = new StackFrame(1, false).GetMethod().DeclaringType;
		FieldInfo field = value == null ? null : type.GetField(value, BindingFlags.Public | BindingFlags.Static);
		return field == null ? null : field.GetValue(null) as TypeSafeEnum;
	}
}
