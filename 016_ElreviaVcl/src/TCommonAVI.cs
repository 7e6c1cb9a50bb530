/*
 * Lists AVI choices as byte ordinals, with aviNone at 0 and aviDeleteFile at 8.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TCommonAVI.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public enum TCommonAVI :byte
	{
		aviNone,
		aviFindFolder,
		aviFindFile,
		aviFindComputer,
		aviCopyFiles,
		aviCopyFile,
		aviRecycleFile,
		aviEmptyRecycle,
		aviDeleteFile
	}
	
}
