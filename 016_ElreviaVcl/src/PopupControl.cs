/*
 * Creates a windowed control whose window is a visible top-level popup owned by the FFormHandle
 * window, and which frees itself when it receives CM_RELEASE. The nested factory records
 * PopupControl as its instance type, publishes a shared factory instance and builds controls for a
 * given owner.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	internal partial class PopupControl : TWinControl
	{
		private const int CM_RELEASE = 45089;
		private const uint WS_POPUP = 0x80000000;
		private const uint WS_VISIBLE = 0x10000000;

        /// <summary>
        /// The MessageMethod attribute routes this message id to the handler.
        /// </summary>
        [MessageMethod(CM_RELEASE)]
		public virtual void CMRelease(ref object Message)
		{      
            Free();
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
            base.CreateParams(ref Params);

            // Assigns the style outright, so styles set by base.CreateParams are replaced rather
            // than combined.
            Params.Style = WS_POPUP | WS_VISIBLE;

			Params.WndParent = FFormHandle;
		}

		static PopupControl()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
		}

		public PopupControl(Component AOwner) : base(AOwner)
		{
		}

        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class PopupControlFactory : TWinControl.mc
		{
			public PopupControlFactory() : base()
			{
				FInstanceTypeHandle = typeof(PopupControl).TypeHandle;
				FClassParent = TWinControl.mc.arp;
			}
			
			static PopupControlFactory()
			{
                // The shared factory is set before PopupControl's class constructor is forced to
                // run.
                SharedInstance = new PopupControl.PopupControlFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PopupControl).TypeHandle);
			}

            public override object CreateInstance(Component AOwner)
			{
				object Result = new PopupControl(AOwner);
				return Result;
			}
		}
	}


}
