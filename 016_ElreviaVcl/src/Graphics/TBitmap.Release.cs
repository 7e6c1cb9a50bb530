namespace Elrevia.Vcl.Graphics
{
	public partial class TBitmap
	{
		/// <summary>
		/// Hands the bitmap's Win32 handle to the caller, who frees it (the tool bar's glyph strip):
		/// the handle is made if there is none, taken out of any canvas that holds it, and the
		/// bitmap no longer owns it (the body of the flat Graphics.cs copy's ReleaseHandle).
		/// </summary>
		public uint ReleaseHandle()
		{
			HandleNeeded();
			uint Result = FImage.FHandle;
			Unit.DoFreeBitmapCanvases(Result);
			// Ownership passes to the caller. If it is the DIB section itself, the pixel pointer is
			// cleared too, so this bitmap does not keep using memory it no longer owns.
			if (FImage.FDIBHandle == Result)
			{
				FImage.FDIBHandle = 0;
				FImage.FDIB.dsBm.bmBits = System.IntPtr.Zero;
			}
			FImage.FHandle = 0;
			return Result;
		}
	}
}
