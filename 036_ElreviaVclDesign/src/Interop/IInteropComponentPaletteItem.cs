/*
 * A COM-visible palette entry that returns an image handle, checks validity against a custom
 * module, and invalidates itself.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Interop
{
	[Guid("CC9ED8F8-B34F-4BE4-9EF0-11C82BC09B6B")]
	[ComVisible(true)]
	public interface IInteropComponentPaletteItem
	{
		IntPtr GetImage();
		bool CheckValid([In] IInteropCustomModule CustomModule);
		void Invalidate();
	}
}
