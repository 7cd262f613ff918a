/// <summary>
/// Unit states, with Idle as the zero default for unset fields.
/// </summary>
public enum UnitState
{
	Idle,
	Walk,
	Attack,
	Spying,
}
