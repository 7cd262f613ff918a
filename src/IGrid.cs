/// <summary>
/// Grid size, exposed through Width and Height methods, not properties.
/// </summary>
public interface IGrid
{
	int Width ();
	int Height ();
}
