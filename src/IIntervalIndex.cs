/// <summary>
/// Looks up an Interval by long range, or an int by position.
/// </summary>
public interface IIntervalIndex
{
	Interval Find (long start, long end);
	int Find (long position);
}
