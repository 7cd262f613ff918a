/// <summary>
/// Three item actions, Use, Equip and Destroy, valued zero to two by default.
/// </summary>
public enum ItemAction
{
	Use,
	Equip,
	Destroy,
}
