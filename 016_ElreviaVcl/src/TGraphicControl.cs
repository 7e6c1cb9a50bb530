/*
 * Adds an empty, overridable Paint hook and a canvas bound to the control. Disposal gives up mouse
 * capture, frees the canvas and runs base cleanup, guarded so it happens once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using Elrevia.Delphi;

using System.Security;

using System.Drawing.Design;
using Graphics=System.Drawing.Graphics;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
	public partial class TGraphicControl : TControl
	{
		/// <summary>
		/// Does nothing here; an override can draw through Canvas.
		/// </summary>
		protected internal virtual void Paint(){}
		protected internal TCanvas Canvas
		{
			[UIPermission(SecurityAction.LinkDemand, Window=  UIPermissionWindow.SafeSubWindows)]
 			get { TCanvas result = FCanvas;
				return result;
			}

		}
		public TGraphicControl(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// Each control owns its canvas, linked back to itself, and Dispose frees it.
			FCanvas = new TControlCanvas();
			((TControlCanvas)(FCanvas)).Control = this;
		}
		public override void Dispose()
		{
			if (!Disposed_)
			{
				// Clearing capture keeps no reference to a disposed control.
				if (Object.Equals(Elrevia.Vcl.Units.Controls.CaptureControl, this))
				{
					Elrevia.Vcl.Units.Controls.SetCaptureControl(null);
				}
				FCanvas.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
	}
}
