using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.ComCtrls
{
	// The class references and state of the list view unit's classes that no file held: written
	// under the names their members use (TListView's os derives from mw and takes mw.crs as its
	// parent).
	public partial class TCustomListView
	{
		[ComVisible(false), CLSCompliant(false)]
		public class mw : TCustomMultiSelectListControl.mb
		{
			public static mw crs;

			public mw() : base()
			{
				FInstanceTypeHandle = typeof(TCustomListView).TypeHandle;
				FClassParent = TCustomMultiSelectListControl.mb.cqy;
			}

			static mw()
			{
				crs = new mw();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomListView).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TCustomListView(AOwner);
			}
		}
	}

	public partial class TListView
	{
		public partial class os
		{
			public static os ctm;
		}
	}

	public partial class TListItems
	{
		/// <summary>The frame DefineProperties hands its nested test (the filer whose ancestor it compares).</summary>
		internal struct cq
		{
			public TFiler Filer;
		}
	}
}
