/// <summary>
/// Four unsigned edge values ordered Top, Right, Bottom, Left; assignment copies them.
/// </summary>
internal struct Margins
{
	public uint Top;
	public uint Right;
	public uint Bottom;
	public uint Left;
}
