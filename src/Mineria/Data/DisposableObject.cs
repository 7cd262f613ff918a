using System;

namespace Mineria.Data
{
	/// <summary>
	/// Dispose runs _DisposeInternal once; later calls do nothing.
	/// </summary>
	public abstract class DisposableObject : IDisposable
	{
		bool _isDisposed;

		public void Dispose()
		{
			if (!this._isDisposed)
			{
				this._isDisposed = true;
				this._DisposeInternal();
			}
		}

		protected abstract void _DisposeInternal();
	}
}
