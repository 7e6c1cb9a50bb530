/*
 * Extends ICustomPropertyDrawing with two calls that map an incoming rectangle to the one used for
 * name or value drawing.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("73100176-DF0B-4900-AA52-4E67D7D04895")]
	public interface ICustomPropertyDrawing80 : ICustomPropertyDrawing
	{
		TRect PropDrawNameRect([In] TRect ARect);
		TRect PropDrawValueRect([In] TRect ARect);
	}
}
