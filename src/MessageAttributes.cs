using System;

/// <summary>
/// Marks a message field that is part of the wire layout; Order gives its place.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public sealed class ElementPropertyAttribute : Attribute
{
	public int Order { get; set; }
}

/// <summary>
/// The type that a list or map element of a message field is written as.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public sealed class ElementClassTypeAttribute : Attribute
{
	public Type ClassType { get; private set; }

	public ElementClassTypeAttribute(Type classType)
	{
		ClassType = classType;
	}
}

/// <summary>
/// The type that the keys of a map field of a message are written as.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public sealed class MapTypeKeyAttribute : Attribute
{
	public Type KeyType { get; private set; }

	public MapTypeKeyAttribute(Type keyType)
	{
		KeyType = keyType;
	}
}

namespace GameNetwork
{
	/// <summary>
	/// Marks a message class the client sends.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class REQAttribute : Attribute
	{
	}

	/// <summary>
	/// Marks a message class the server sends.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RESAttribute : Attribute
	{
	}
}
