/*
 * Supplies the class reference for TCollapsePanel. One shared CollapsePanelClass instance, stored
 * in Instance2 by the static constructor, records TCollapsePanel's type handle and the custom
 * panel class reference as its parent, and it creates new panels for a given owner.
 */
using System.ComponentModel;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.CollPanel")]
	public partial class TCollapsePanel : TCustomPanel
	{
		#region Nested class: CollapsePanelClass

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CollapsePanelClass : TCustomPanel.TCustomPanelClass
		{
			public CollapsePanelClass()
			{
				FInstanceTypeHandle = typeof(TCollapsePanel).TypeHandle;
				FClassParent = TCustomPanel.TCustomPanelClass.cpt;
			}
			static CollapsePanelClass()
			{
				// The shared instance is stored before TCollapsePanel's static constructor is
				// forced, so Instance2 is already set while that constructor runs.
				CollapsePanelClass.Instance2 = new CollapsePanelClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TCollapsePanel).TypeHandle);
			}
			/// <summary>
			/// Returns a new TCollapsePanel owned by AOwner, so code holding only this class
			/// reference can create panels.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TCollapsePanel(AOwner);
			}
		}
		#endregion
	}
}
