/*
 * Declares a managed interface that adds a bool-returning CallWinHelp to the two interfaces it
 * inherits.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[Guid("1A7B2224-1EAE-4313-BAD6-3C32F8F77085")]
	[TUnitName("Elrevia.Vcl.HelpIntfs")]
	public interface ISpecialWinHelpViewer : IExtendedHelpViewer, ICustomHelpViewer
	{
		bool CallWinHelp([THandle] IntPtr Handle, [In] string HelpFile, ushort Command, NativeUInt Data);
	}
}
