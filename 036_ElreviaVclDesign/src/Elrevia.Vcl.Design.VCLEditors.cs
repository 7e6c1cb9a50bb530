/*
 * Declares interfaces a property editor can implement to draw a property's name and value itself,
 * to measure and draw list entries, and to handle mouse and hint events. ICustomPropertyDrawing80
 * derives from ICustomPropertyDrawing and adds two methods that map an input rectangle to a TRect.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design;
using System.Security;

namespace Elrevia.Vcl.Design
{	
	[Guid("E1A50419-1288-4B26-9EFA-6608A35F0824")]
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public interface ICustomPropertyDrawing
	{
		void PropDrawName(TCanvas ACanvas, [In] TRect ARect, bool ASelected);
		void PropDrawValue(TCanvas ACanvas, [In] TRect ARect, bool ASelected);
	}

	[Guid("73100176-DF0B-4900-AA52-4E67D7D04895")]
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public interface ICustomPropertyDrawing80 : Elrevia.Vcl.Design.ICustomPropertyDrawing
	{
		TRect PropDrawNameRect([In] TRect ARect);
		TRect PropDrawValueRect([In] TRect ARect);
	}

	[Guid("BE2B8CF7-DDCA-4D4B-BE26-2396B969F8E0")]
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public interface ICustomPropertyListDrawing
	{
		/// <summary>
		/// The size is passed by ref, so the caller supplies a starting width or height and reads
		/// back whatever the implementation leaves. An implementation that does not assign it keeps
		/// the caller's value.
		/// </summary>
		void ListMeasureWidth([In] string Value, TCanvas ACanvas, ref int AWidth);
		void ListMeasureHeight([In] string Value, TCanvas ACanvas, ref int AHeight);
		void ListDrawValue([In] string Value, TCanvas ACanvas, [In] TRect ARect, bool ASelected);
	}

	[Guid("60E3EB3A-23DD-459C-8936-0607A27D11A8")]
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public interface ICustomPropertyMessage
	{
		/// <summary>
		/// Each of these methods ends with ref bool Handled, so an implementation sets the caller's
		/// flag directly. HintShow also takes HintInfo by ref and may change it.
		/// </summary>
		void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y, 
			bool InNameRect, [In] TRect ItemRect, ref bool Handled);
		void MouseMove(TShiftState Shift, int X, int Y, bool InNameRect, 
			[In] TRect ItemRect, ref bool Handled);
		void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y, 
			bool InNameRect, [In] TRect ItemRect, ref bool Handled);
		void HintShow(ref THintInfo HintInfo, bool InNameRect, [In] TRect ItemRect, 
			ref bool Handled);
	}
}
