/// <summary>
/// Delegate that turns any object value into a string.
/// </summary>
public delegate string ObjectFormatter (object value);
