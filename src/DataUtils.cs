/*
 * Declares shared small helpers: an item label delegate, an interface for position and offset
 * vectors, and a logging wrapper around UnityEngine.Debug.
 */
using SH.Model;

public delegate string ItemLabelProvider(Item item);

public interface IVectorSource
{
	UnityEngine.Vector3 Position();
	UnityEngine.Vector3 Offset();
}

public static class DataUtils
{
	public static void LogFormat(string format, params object[] args)
	{
		UnityEngine.Debug.LogFormat(format, args);
	}
}
