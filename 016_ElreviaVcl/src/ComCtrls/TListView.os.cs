/*
 * Gives TListView a nested os descriptor, derived from TCustomListView.mw, that records
 * TListView's type handle with crs as its parent and creates a TListView for a given owner through
 * its override.
 */
namespace Elrevia.Vcl.ComCtrls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;
    using ComCtrls = Elrevia.Vcl.ComCtrls;

    // Unit ComCtrls

	public partial class TListView
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class os: TCustomListView.mw 
		{
			public os()
			{
				FInstanceTypeHandle = typeof(TListView).TypeHandle;
				FClassParent = TCustomListView.mw.crs;
			}
		    
		    /// <summary>
		    /// ctm is assigned before TListView's class constructor is forced to run, which in turn
		    /// runs the ComCtrls unit's initializer.
		    /// </summary>
		    static os()
		    {
		        // new class metadata
		        ctm = new os();
		        RuntimeHelpers.RunClassConstructor(typeof(ComCtrls.TListView).TypeHandle);
		    }
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TListView(AOwner);
			}
		}
	}
}
