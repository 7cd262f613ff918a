/*
 * Declares empty classes in the global, Mineria.Data and SH.Model namespaces. None has members, so
 * each serves only as a type name; CollectionChangedEventArgs can be passed wherever an EventArgs
 * is expected.
 */
using System;

public class Interval
{
}

public class UnitSnapshot
{
}

public class ServiceTarget
{
}


namespace Mineria.Data
{
	public class PathStep
	{
	}

	public class Fix64
	{
	}

	public class Fix64Point
	{
	}

	public class Fix64Rect
	{
	}

	public class ArmyLoadInfo
	{
	}

	public class CollectionItem
	{
	}

	public class CollectionChangedEventArgs : EventArgs
	{
	}

	public class BattleMessage
	{
	}

	public class Point
	{
	}

	public class SpawnedUnit
	{
	}

	public class CodecOptions
	{
	}

	public class Point2D
	{
	}

	public class Rectangle
	{
	}

	public class ByteSource
	{
	}

	public class ViewArgs
	{
	}

	public class CellRect
	{
	}
}

namespace SH.Model
{
	public class Item
	{
	}

	public class Troop
	{
	}
}
