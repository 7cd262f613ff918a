using System;
using UnityEngine;

/// <summary>
/// Plain container of six public numeric fields with no checks, so any value is accepted.
/// </summary>
public sealed class EntryRecord
{
	[Alias("A")]
	public long Timestamp;

	[Alias("B")]
	public int Index;

	[Alias("C")]
	public int Count;

	[Alias("D")]
	public int Offset;

	[Alias("E")]
	public int Size;

	[Alias("F")]
	public int Limit;
}
