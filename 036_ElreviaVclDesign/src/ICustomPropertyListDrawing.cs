/*
 * Measures and paints list entries. Width and height arrive by ref, so an implementer changes the
 * caller's value in place, and ListDrawValue paints Value into ARect.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("BE2B8CF7-DDCA-4D4B-BE26-2396B969F8E0")]
	public interface ICustomPropertyListDrawing
	{
		void ListMeasureWidth([In] string Value, TCanvas ACanvas, ref int AWidth);
		void ListMeasureHeight([In] string Value, TCanvas ACanvas, ref int AHeight);
		void ListDrawValue([In] string Value, TCanvas ACanvas, [In] TRect ARect,
			bool ASelected);
	}
}
