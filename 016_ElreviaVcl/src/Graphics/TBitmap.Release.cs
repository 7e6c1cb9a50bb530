namespace Elrevia.Vcl.Graphics
{
	public partial class TBitmap
	{
		/// <summary>
		/// Hands the bitmap's Win32 handle to the caller, who frees it (the tool bar's glyph strip):
		/// the handle is made if there is none, taken out of any canvas that holds it, and the
		/// bitmap no longer owns it.
		/// </summary>
		public uint ReleaseHandle()
		{
			HandleNeeded();
			uint Result = FImage.FHandle;
			Unit.DoFreeBitmapCanvases(Result);
			if (FImage.FDIBHandle == Result)
				FImage.FDIBHandle = 0;
			FImage.FHandle = 0;
			return Result;
		}
	}
}
