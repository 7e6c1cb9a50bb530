/*
 * Declares a dock manager contract with a fixed COM Guid. It has paired BeginUpdate and EndUpdate
 * calls, save to and load from a TStream, painting through a device-context handle, and a bounds
 * reset whose Force flag is passed in.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for IDockManager.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	[Guid("8619fd79-c281-11d1-aa60-00c04fa370e8")]
	public interface IDockManager
	{
		void BeginUpdate();
		void EndUpdate();
		void LoadFromStream(TStream Stream);
		void PaintSite([THandle] IntPtr DC);
		void ResetBounds(bool Force);
		void SaveToStream(TStream Stream);
	}
	
}
