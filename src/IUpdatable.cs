/// <summary>
/// Single parameterless OnUpdate hook that implementers provide for receiving update calls.
/// </summary>
public interface IUpdatable
{
	void OnUpdate ();
}
