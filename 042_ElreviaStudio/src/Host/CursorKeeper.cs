/*
 * Sets the current cursor on construction and puts back the cursor that was current at that moment
 * when disposed, so a using block can show a temporary cursor.
 */
using System;
using System.Windows.Forms;

namespace Elrevia.Studio.Host
{
	public class CursorKeeper : IDisposable
	{
		private readonly Cursor _originalCursor;
		private bool _isDisposed;

		public CursorKeeper(Cursor newCursor)
		{
			this._originalCursor = Cursor.Current;
			Cursor.Current = newCursor;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!this._isDisposed)
			{
				if (disposing)
				{
					Cursor.Current = this._originalCursor;
				}
			}
			this._isDisposed = true;
		} 

		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		} 

		#endregion
	}
}
