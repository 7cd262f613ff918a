/// <summary>
/// Delegate that produces an object value from a string key.
/// </summary>
public delegate object ValueFactory (string key);
