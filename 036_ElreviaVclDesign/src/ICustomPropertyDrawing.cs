/*
 * Lets a property paint its own name and value cells on a TCanvas inside ARect, told whether the
 * row is selected.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("E1A50419-1288-4B26-9EFA-6608A35F0824")]
	public interface ICustomPropertyDrawing
	{
		void PropDrawName(TCanvas ACanvas, [In] TRect ARect, bool ASelected);
		void PropDrawValue(TCanvas ACanvas, [In] TRect ARect, bool ASelected);
	}
}
