using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.CollPanel")]
	public partial class TCollapsePanel : TCustomPanel
	{
		#region Nested class: CollapsePanelClass

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CollapsePanelClass : CustomPanelClassRef
		{
			/// <summary>
			/// Class reference for the collapse panel; the registration code lists it as the
			/// palette entry for TCollapsePanel.
			/// </summary>
			public CollapsePanelClass()
			{
				FInstanceTypeHandle = typeof(TCollapsePanel).TypeHandle;
				FClassParent = CustomPanelClassRef.__nb235c1e93c71e7796b98d39c;
			}
			/// <summary>
			/// The shared Instance2 is created before TCollapsePanel's own static setup runs, so it
			/// already exists while that setup executes.
			/// </summary>
			static CollapsePanelClass()
			{
				CollapsePanelClass.Instance2 = new CollapsePanelClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TCollapsePanel).TypeHandle);
			}
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result = new TCollapsePanel(AOwner);
				return result;
			}
		}
		#endregion
	}
}
