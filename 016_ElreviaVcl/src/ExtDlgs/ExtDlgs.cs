/*
 * Extends the open-file dialog with a picture preview pane. The constructor builds a panel holding
 * a size label, a preview button and an image control. DoShow places that panel to the right of
 * the dialog's static area and embeds it in the native dialog window. Each time the selected file
 * name changes, DoSelectionChange loads the file into the image, or resets the pane to a "none"
 * state if loading fails. The button, or a double-click on the image, opens a modal preview form
 * sized to the picture, and the save variant reuses all of this with the save-file dialog.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ExtDlgs
{
	public partial class TOpenPictureDialog : TOpenDialog
	{
		private TPanel picturePanel;
		private TLabel pictureLabel;
		private TSpeedButton previewButton;
		private TPanel paintPanel;
		private TImage imageCtrl;
		/// <summary>
		/// The last file name DoSelectionChange acted on, so repeated selection notifications for
		/// the same file do not reload it; DoShow resets it to empty.
		/// </summary>
		private string savedFilename;
		
		internal bool IsFilterStored()
		{
			
			// Filter counts as stored only when it differs from the graphic filter that the
			// constructor assigns as the default.
			return (!(Delphi.Units.System.CompareStr(this.Filter,Vcl.Graphics.Unit.GraphicFilter(Vcl.Graphics.TGraphic.MetaTGraphic.cjp)) == 0));
		}
		
		internal void PreviewKeyPress(object sender, ref char key)
		{
			// Character code 27 (Escape) closes the preview form; the form sees the key before its
			// child controls because PreviewClick sets KeyPreview.
			if (key == 27) (sender as Vcl.Forms.TForm).Close();
		}
		
		public new string Filter
		{
			get
			{
				
				return base.Filter;
			}
			set
			{
				
				base.Filter = value;
			}
		}
		
		public bool stored_Filter()
		{
			
			return IsFilterStored();
		}
		
		public TOpenPictureDialog(Component AOwner) : base(AOwner)
		{
			Filter = Vcl.Graphics.Unit.GraphicFilter(Vcl.Graphics.TGraphic.MetaTGraphic.cjp);
			picturePanel = new TPanel(this);
			TSpeedButton button;
			TPanel panel;
			TImage image;
			{
				TPanel pnl = picturePanel;
				pnl.Name = "PicturePanel";
				pnl.Caption = "";
				(((Vcl.Controls.TWinControl) (pnl))).SetBounds(204,5,169,200);
				pnl.BevelOuter = Elrevia.Vcl.Controls.TBevelCut.bvNone;
				pnl.BorderWidth = (TBorderWidth)6;
				pnl.TabOrder = (TTabOrder)1;
			}
			pictureLabel = new TLabel(this);
			{
				TLabel lbl = pictureLabel;
				lbl.Name = "PictureLabel";
				lbl.Caption = "";
				lbl.SetBounds(6,6,157,23);
				lbl.Align = Elrevia.Vcl.Controls.TAlign.alTop;
				lbl.AutoSize = false;
				lbl.Parent = picturePanel;
			}
			previewButton = new TSpeedButton(this);
			button = previewButton;
			button.Name = "PreviewButton";
			button.SetBounds(77,1,23,22);
			// Stays disabled until DoSelectionChange successfully loads a picture.
			button.Enabled = false;
			button.Glyph.LoadFromResourceName("PREVIEWGLYPH","Elrevia.Vcl.ExtDlgs",System.Reflection.Assembly.GetExecutingAssembly(),(System.Globalization.CultureInfo)null);
			button.Hint = Delphi.Units.System.LoadResString(typeof(Consts.Unit),"Elrevia.Vcl.Consts:SPreviewLabel");
			button.ParentShowHint = false;
			button.ShowHint = true;
			button.set_OnClick(new Elrevia.Vcl.Classes.TNotifyEvent(PreviewClick));
			button.Parent = picturePanel;
			// A TSilentPaintPanel, so an image that fails while painting shows a caption instead
			// of raising out of the paint handler.
			paintPanel = new TSilentPaintPanel(this);
			panel = paintPanel;
			panel.Name = "PaintPanel";
			panel.Caption = "";
			(((Vcl.Controls.TWinControl) (panel))).SetBounds(6,29,157,145);
			panel.Align = Elrevia.Vcl.Controls.TAlign.alClient;
			panel.BevelInner = Elrevia.Vcl.Controls.TBevelCut.bvRaised;
			panel.BevelOuter = Elrevia.Vcl.Controls.TBevelCut.bvLowered;
			panel.TabOrder = (TTabOrder)0;
			imageCtrl = new TImage(this);
			panel.Parent = picturePanel;
			image = imageCtrl;
			image.Name = "PaintBox";
			image.Align = Elrevia.Vcl.Controls.TAlign.alClient;
			image.set_OnDblClick(new Elrevia.Vcl.Classes.TNotifyEvent(PreviewClick));
			image.Parent = paintPanel;
			// Together with Stretch and Center, this scales the picture to fit the panel, keeps
			// its aspect ratio and centres it.
			image.Proportional = true;
			image.Stretch = true;
			image.Center = true;
			image.IncrementalDisplay = true;
		}
		
		public override bool Execute([Vcl.Windows.HWND] uint ParentWnd)
		{
			
			// The custom template is requested only when new-style controls are in use and
			// ofOldStyleDialog is off; otherwise Template is cleared.
			if ((Vcl.Controls.Unit.NewStyleControls) && ((Options & TOpenOptions.ofOldStyleDialog) == 0)) Template = "DLGTEMPLATE"; else Template = "";
			return base.Execute(ParentWnd);
		}
		
		private static bool ValidPicture(string fileName)
		{
			
			// Only checks that the file's attributes can be read (FileGetAttr does not return -1);
			// whether it really is a picture shows up later when LoadFromFile throws.
			return (!(Elrevia.Vcl.Units.SysUtils.FileGetAttr(fileName) == -1));
		}
		
		protected internal virtual void PreviewClick(object Sender)
		{TForm PreviewForm = new Vcl.Forms.TForm(this);
			
			try
			{
				{
					Vcl.Forms.TForm form = PreviewForm;
					form.Name = "PreviewForm";
					form.Visible = false;
					form.Caption = Delphi.Units.System.LoadResString(typeof(Consts.Unit),"Elrevia.Vcl.Consts:SPreviewLabel");
					form.BorderStyle = Elrevia.Vcl.Forms.TFormBorderStyle.bsSizeToolWin;
					form.KeyPreview = true;
					form.Position = Elrevia.Vcl.Forms.TPosition.poScreenCenter;
					form.set_OnKeyPress(new TKeyPressEvent(PreviewKeyPress));
				}
				{
					TPanel panel = new TPanel(PreviewForm);
					panel.Name = "Panel";
					panel.Caption = "";
					panel.Align = Elrevia.Vcl.Controls.TAlign.alClient;
					panel.BevelOuter = Elrevia.Vcl.Controls.TBevelCut.bvNone;
					panel.BorderStyle = Elrevia.Vcl.Forms.TBorderStyle.bsSingle;
					panel.BorderWidth = (Elrevia.Vcl.Controls.TBorderWidth)5;
					panel.Color = Elrevia.Vcl.Graphics.TColor.clWindow;
					panel.Parent = PreviewForm;
					panel.DoubleBuffered = true;
					{
						TImage image = new TImage(PreviewForm);
						image.Name = "Image";
						image.Align = Elrevia.Vcl.Controls.TAlign.alClient;
						image.Stretch = true;
						image.Proportional = true;
						image.Center = true;
						// Copies whatever picture the thumbnail currently holds into the preview
						// image.
						image.Picture.Assign(imageCtrl.Picture);
						image.Parent = panel;
					}
					// Resizing is skipped for an empty picture, so the form then keeps its default
					// client size.
					if (imageCtrl.Picture.Width > 0)
					{
						{
							Vcl.Forms.TForm form = PreviewForm;
							// Width is the picture width plus the form's border overhead plus 10,
							// capped at 3/4 of the monitor. Example: an 800 px picture with a 400
							// px form client and a 390 px panel client gives 800+10+10=820, below
							// 1440 on a 1920 px monitor.
							form.ClientWidth = Math.Unit.Min(form.Monitor.Width * 3 / 4,imageCtrl.Picture.Width + (form.ClientWidth - panel.ClientWidth) + 10);
							form.ClientHeight = Math.Unit.Min(form.Monitor.Height * 3 / 4,imageCtrl.Picture.Height + (form.ClientHeight - panel.ClientHeight) + 10);
						}
					}
					// ShowModal blocks until the form closes; the finally block then frees the
					// form along with the panel and image it owns.
					PreviewForm.ShowModal();
				}
			}
			finally
			{
				
				PreviewForm.Free();
			}
		}
		
		protected internal override void DoClose()
		{
			
			base.DoClose();
			// Hides any hint left over from the preview button once the dialog closes.
			Vcl.Forms.Unit.Application.HideHint();
		}
		
		protected internal override void DoSelectionChange()
		{
			bool valid;
			string s;
			
			s = FileName;
			// The picture is reloaded only when the selected name differs from the one last
			// handled.
			if (Delphi.Units.System.CompareStr(s,savedFilename) != 0)
			{
				savedFilename = s;
				valid = Elrevia.Vcl.Units.SysUtils.FileExists(s) && ValidPicture(s);
				if (valid)
				{
					try
					{
						imageCtrl.Picture.LoadFromFile(s);
						pictureLabel.Caption = Elrevia.Vcl.Units.SysUtils.Format(Delphi.Units.System.LoadResString(typeof(Consts.Unit),"Elrevia.Vcl.Consts:SPictureDesc"),new object[]{imageCtrl.Picture.Width, imageCtrl.Picture.Height});
						previewButton.Enabled = true;
						paintPanel.Caption = "";
					}
					catch (Exception e)
					{
						// A load failure is swallowed here; valid becomes false, and the reset
						// branch below clears the pane.
						Delphi.Units.System.CurrentException = (e is System.Runtime.CompilerServices.RuntimeWrappedException)?(((System.Runtime.CompilerServices.RuntimeWrappedException) (e)).WrappedException):(e);
						valid = false;
						Delphi.Units.System.CurrentException = null;
					}
				}
				if (!valid)
				{
					pictureLabel.Caption = Delphi.Units.System.LoadResString(typeof(Consts.Unit),"Elrevia.Vcl.Consts:SPictureLabel");
					previewButton.Enabled = false;
					// Dropping the picture leaves the paint panel empty, and its caption then
					// shows the "none" text.
					imageCtrl.Picture = null;
					paintPanel.Caption = Delphi.Units.System.LoadResString(typeof(Consts.Unit),"Elrevia.Vcl.Consts:srNone");
				}
			}
			base.DoSelectionChange();
		}
		
		protected internal override void DoShow()
		{
			TRect ListRect;TRect R;
			
			Vcl.Windows.Unit.GetClientRect(Handle,out ListRect);
			R = GetStaticRect();
			// R.Left + (R.Right - R.Left) is simply R.Right, so the pane starts at the static
			// area's right edge. The top moves down 4 px, and the right and bottom stay at the
			// client area's edges.
			ListRect.Left = R.Left + (R.Right - R.Left);
			ListRect.Top = ListRect.Top + 4;
			picturePanel.BoundsRect = ListRect;
			// Right-aligns the preview button 2 px inside the paint panel's right edge.
			previewButton.Left = paintPanel.BoundsRect.Right - previewButton.Width - 2;
			imageCtrl.Picture = null;
			savedFilename = "";
			paintPanel.Caption = Delphi.Units.System.LoadResString(typeof(Consts.Unit),"Elrevia.Vcl.Consts:srNone");
			// Embeds the pane in the native dialog window, after its bounds and state are set.
			picturePanel.ParentWindow = Handle;
			base.DoShow();
		}
		
		protected internal TImage ImageCtrl
		{
			get
			{
				
				return imageCtrl;
			}
		}
		
		protected internal TLabel PictureLabel
		{
			get
			{
				
				return pictureLabel;
			}
		}
	}
	
	internal class TSilentPaintPanel : TPanel
	{
		[Delphi.MessageMethod(15)]
		public virtual void WMPaint(ref TWMPaint Msg)
		{
			
			try
			{
				// Any exception from the inherited paint, for example from a damaged image, is
				// caught so painting does not fail.
				base.WMPaint(ref Msg);
			}
			catch (Exception e)
			{
				Delphi.Units.System.CurrentException = (e is System.Runtime.CompilerServices.RuntimeWrappedException)?(((System.Runtime.CompilerServices.RuntimeWrappedException) (e)).WrappedException):(e);
				// The invalid-image caption replaces the picture's area text on the panel.
				Caption = Delphi.Units.System.LoadResString(typeof(Consts.Unit),"Elrevia.Vcl.Consts:SInvalidImage");
				Delphi.Units.System.CurrentException = null;
			}
		}
		
		public TSilentPaintPanel(Component AOwner) : base(AOwner)
		{
		}
	}
	
	public partial class TSavePictureDialog : TOpenPictureDialog
	{
		protected internal override Delphi.LongBool LaunchDialog(IntPtr DialogData)
		{
			
			// The only behavioural difference from the open dialog is launching the save-file
			// common dialog.
			return Vcl.CommDlg.Unit.GetSaveFileName(DialogData);
		}
		
		public TSavePictureDialog(Component AOwner) : base(AOwner)
		{
		}
	}
}
