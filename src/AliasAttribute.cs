using System;

/// <summary>
/// Gives a field the short key it is stored under.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class AliasAttribute : Attribute
{
	public AliasAttribute(string name)
	{
		this.Name = name;
	}

	public string Name { get; private set; }
}
