using System;

/// <summary>
/// Marks a string field whose value is one of the names of a TypeSafeEnum type.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class TypeSafeEnumAttribute : Attribute
{
	/// <summary>
	/// The enum type whose names the field takes.
	/// </summary>
	public Type m_EnumType;

	public TypeSafeEnumAttribute(Type enumType)
	{
		m_EnumType = enumType;
	}
}
