/// <summary>
/// Declares a contract with one parameterless Refresh method.
/// </summary>
public interface IRefreshable
{
	void Refresh();
}
