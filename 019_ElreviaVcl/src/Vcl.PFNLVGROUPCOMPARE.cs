/*
 * Compares two int group IDs, with caller data passed in pvData as a raw pointer.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.CommCtrl")]
	public delegate int PFNLVGROUPCOMPARE(int Group1_ID, int Group2_ID, IntPtr pvData);
}
