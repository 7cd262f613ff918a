/// <summary>
/// Holds a string array and a long count, each field marked with an AliasAttribute.
/// </summary>
public sealed class RecordHolder
{
    [AliasAttribute("A")]
    public string[] Labels;
    [AliasAttribute("B")]
    public long Count;
}
