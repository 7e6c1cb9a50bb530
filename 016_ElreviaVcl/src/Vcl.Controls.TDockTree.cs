/*
 * Declares an exception callback delegate and three small structs that group a point with a zone,
 * a zone with a limit, and a rectangle.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
	delegate void ErrorHandler(Exception E);

	#region Structures used for methods of TDockTree

	/// <summary>
	/// Auto layout lets the runtime reorder fields, so these structs have no fixed memory layout
	/// for unmanaged code.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	struct DockHitTest {
		public TPoint MousePos;
		public TDockZone ResultZone;
	}

	[StructLayout(LayoutKind.Auto)]
	struct DockLimitResult {
		public TDockZone AZone;
		public int LimitResult;
	}

	[StructLayout(LayoutKind.Auto)]
	struct ClipRect {
		public TRect Bounds;
	}

	#endregion
}
