/*
 * Declares contracts shared across the game code. These cover units that compare, tick and batch
 * updates, byte codecs, ciphers and stream helpers, and viewport and zoom state. The GUI namespace
 * adds dialog hosting and virtualized list items. Only signatures appear here, so every behaviour
 * comes from implementers. IUnit pulls in BeginUpdate and EndUpdate through IBatchableUpdate, and
 * IZoomable pulls in PropertyChanged. A hosting dialog exposes one hosted dialog, and a hosted
 * dialog exposes a back action whose GoBack yields a hosted dialog.
 */
using Mineria.Data;
using System;
using System.ComponentModel;
using UnityEngine;

/// <summary>
/// Implementers must supply CompareTo against other units plus BeginUpdate and EndUpdate, so a unit
/// can be sorted and can group its changes.
/// </summary>
public interface IUnit : System.IComparable<IUnit>, Mineria.Data.IBatchableUpdate
{
	int Hash { get; }
	int UnitID { get; }
	int UnitTag { get; }
	long UpdateTime { get; }

	void SetUpdateTime(long currentTime);
	void Tick(long currentTime);
	/// <summary>
	/// This SetUpdateTime overload also takes a source string and returns a bool, while the other
	/// returns nothing; which case yields false is left to implementations.
	/// </summary>
	bool SetUpdateTime(long currentTime, string source);
	void MarkDeleted(long time);
	void Sync(long src);
	bool IsViewAware { get; }
}

public interface ICounter
{
	int GetCount();
	void SetCount(int value);

	void Advance(long time, int faction, int index);
}


public interface IUnitFactory
{

	IUnit CreateUnit(int id, string name);

}

/// <summary>
/// Count is a method rather than a property, the indexer is read-write, and Merge takes and returns
/// the same interface type.
/// </summary>
public interface IRingBuffer<T>
{
	int Count();
	T this[int index] { get; set; }

	IRingBuffer<T> Merge(IRingBuffer<T> range);
}

public interface IUnitSpawner
{

	SpawnedUnit GetUnitAt(int cx, int cy);

}


public interface IScalable
{
	void SetScale(float value);
}


/// <summary>
/// Configure has the same signature as on IStreamCodec, so one CodecOptions value can be passed to
/// either.
/// </summary>
public interface IBlockTransform
{
	void Configure(bool flag, CodecOptions options);
	int Transform(byte[] input, int inputOffset, byte[] output, int outputOffset);
}

public interface IStreamWriter
{
	int WriteTo(byte[] buffer, int offset, int count, System.IO.Stream stream);
	int ReadFrom(byte[] buffer, int offset, int count, System.IO.Stream stream);
	int WriteTo(string s, System.IO.Stream stream);
}

public interface IMapViewport
{
	int Faction { get; set; }

	Point2D Origin { get; set; }

	Rectangle ViewRect { get; set; }
}

/// <summary>
/// Encode and Decode come in paired overloads over a single int or byte, whole arrays and offset
/// ranges; the meaning of each int result is left to the implementer.
/// </summary>
public interface IStreamCodec
{
	void Configure(bool flag, CodecOptions options);
	int Encode(int index);
	int Decode(int value);
	byte[] Encode(byte value);
	int Encode(byte value, byte[] buffer, int offset);
	byte[] Encode(byte[] input);
	byte[] Encode(byte[] buffer, int offset, int value);
	int Encode(byte[] source, byte[] destination, int offset);
	int Encode(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset);
	byte[] Decode(byte[] input);
	byte[] Decode(byte[] buffer, int offset, int size);
	int Encode(byte[] source, int offset);
	int Decode(byte[] source, byte[] destination, int offset);
	int Decode(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset);
}

public interface ITextChannel
{
	void Bind(ByteSource stream);
	string ReadText();
	int ReadBytes(byte[] buf, int offset);
	int ReadBytes(byte[] buffer);
}

/// <summary>
/// The parameterless Encrypt and Decrypt sit beside range overloads with the same five-argument
/// shape as the IStreamCodec range methods.
/// </summary>
public interface ICipher
{
	int Encrypt();
	int Encrypt(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset);
	int Decrypt();
	int Decrypt(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset);
}

public delegate void Callback<T>(T value);

public delegate void ViewChangedHandler(PathStep step, ViewArgs args);

/// <summary>
/// Implementers must also provide the PropertyChanged event; ZoomMin and ZoomMax are read-only,
/// while Zoom and ZoomValue can both be set.
/// </summary>
public interface IZoomable : INotifyPropertyChanged
{
	float ZoomMax { get; }
	float ZoomMin { get; }
	float Zoom { get; set;}
	float ZoomValue { get; set;}
}

public interface ICellMap
{
	CellRect Locate(Rectangle bounds);
	byte GetTile(int x, int y, CellRect cellRect);
}

public interface IByteStream
{
	int GetLength();
	void Write(byte value);
	void Write(byte[] data, int size, int key);
	int Read(byte[] buffer, int offset);
}


public interface ITimestamped
{
	long GetTimestamp();
}

public delegate void ItemHandler(CollectionItem item);


namespace Mineria.Data
{
	public interface IAssignable
	{
		void Assign(object other);
	}
}

namespace Mineria.HumanInput
{
	public enum TouchGesturePhase
	{
		Start = 0,
		Progress = 1,
		Stop = 2,
	}
}

namespace Mineria.GUI
{
	public interface ILoadingProgress
	{
		float Progress
		{
			get;
			set;
		}

		float Target
		{
			get;
			set;
		}

		void FinishLoading();
	}

	/// <summary>
	/// Because this extends IDisposable, whoever holds a back action should dispose it when
	/// finished with it.
	/// </summary>
	public interface IHostedDialogBackAction : System.IDisposable
	{
		System.Type DialogType
		{
			get;
		}

		/// <summary>
		/// Receives both the host and the dialog being left, and returns a hosted dialog.
		/// </summary>
		IHostedDialog GoBack(IHostingDialog host, IHostedDialog fromDialog);
	}

	public interface IHostingDialog
	{
		string Title
		{
			get;
			set;
		}

		Color TitleColor
		{
			get;
			set;
		}

		bool IsLoading
		{
			get;
			set;
		}

		Rect ViewRect
		{
			get;
		}

		UIDialog Dialog
		{
			get;
		}

		IHostedDialog Hosted
		{
			get;
		}

		void HostDialog(IHostedDialog dlg);

		void CloseHostedDialogOfType(System.Type t);

		void CloseHostedDialog(IHostedDialog dlg);
	}

	public interface IHostedDialog
	{
		UIDialog Dialog
		{
			get;
		}

		IHostedDialogBackAction BackAction
		{
			get;
		}

		bool OnBack(IHostingDialog host);

		/// <summary>
		/// The dialog being removed is also given the dialog that takes its place.
		/// </summary>
		void OnRemoved(IHostingDialog host, IHostedDialog newDialog);
	}

	public interface IVirtualizedBadgeFactory
	{
		IVirtualizedBadge Create(GameObject parent);
	}

	public interface IVirtualizedBadge
	{
		UIWidget Item
		{
			get;
		}

		object Data
		{
			get;
			set;
		}
	}

	public interface IVirtualizedItemFactory
	{
		IVirtualizedListItem Create(GameObject parent);
	}

	public interface IVirtualizedListItem
	{
		UIWidget Item
		{
			get;
		}

		object Data
		{
			get;
			set;
		}

		int Index
		{
			get;
			set;
		}

		int Total
		{
			get;
			set;
		}
	}

	/// <summary>
	/// IVirtualizedListItem2 repeats the members of IVirtualizedListItem rather than extending it,
	/// then adds Width, Height and a MeasureSize call that takes the data object.
	/// </summary>
	public interface IVirtualizedItemFactory2
	{
		IVirtualizedListItem2 Create(GameObject parent);
	}

	public interface IVirtualizedListItem2
	{
		UIWidget Item
		{
			get;
		}

		object Data
		{
			get;
			set;
		}

		int Index
		{
			get;
			set;
		}

		int Total
		{
			get;
			set;
		}

		int Width
		{
			get;
			set;
		}

		int Height
		{
			get;
			set;
		}

		void MeasureSize(object data);
	}
}
