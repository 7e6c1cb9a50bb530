/*
 * Lists image-list color depths as byte ordinals, from cdDefault at 0 to cd32Bit at 6.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl.ImgList
{
	/// <summary>
	/// Summary description for TColorDepth.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ImgList")]
	public enum TColorDepth : byte
	{
		cdDefault,
		cdDeviceDependent,
		cd4Bit,
		cd8Bit,
		cd16Bit,
		cd24Bit,
		cd32Bit
	}
	
}
