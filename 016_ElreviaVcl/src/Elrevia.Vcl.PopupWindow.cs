/*
 * A window control that frees itself on message 0xb021 and builds its native window with a fixed
 * style, owned by FFormHandle; a nested class object records its type and parent class and creates
 * instances.
 */
namespace Elrevia.Vcl
{
	internal partial class PopupWindow : TWinControl
	{
		[Elrevia.Delphi.MessageMethod(0xb021)]
		public virtual void CMRelease(ref object Message)
		{
			// The control releases itself here, so nothing may use it after this handler returns.
			Free();
		}
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// Assignment replaces, not combines with, the style the base class set.
			Params.Style = 2415919104u;
			// FFormHandle should already hold a valid handle when the window is created.
			Params.WndParent = FFormHandle;
		}
		static PopupWindow()
		{
			// Ensures the Dialogs unit's static setup runs before PopupWindow is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
		}
		public PopupWindow(System.ComponentModel.Component AOwner)
		: base(AOwner)
		{
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class PopupWindowClass : TWinControl.mi
		{
			public PopupWindowClass()
			{
				FInstanceTypeHandle = typeof(PopupWindow).TypeHandle;
				FClassParent = TWinControl.mi.arx;
			}
			static PopupWindowClass()
			{
				// The shared class object is built before PopupWindow's static constructor is
				// triggered.
				sharedInstance = new PopupWindow.PopupWindowClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PopupWindow).TypeHandle);
			}
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object instance = new PopupWindow(AOwner);
				return instance;
			}
		}
	}
}
