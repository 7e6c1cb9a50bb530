/*
 * Provides design-time picture support: a dialog that loads, saves and clears a TPicture shown in
 * a scaled preview, property editors that open a TPictureEditor for TPicture and TGraphic
 * properties and store its result only when Execute returns true, and a component editor that
 * edits a property named Picture or Image. The StdReg part adds verb-driven editors for page
 * controls, image lists, animations, tool bars and status bars, where GetVerbCount, GetVerb and
 * ExecuteVerb share one index numbering.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ExtDlgs;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignMenus;
namespace Elrevia.Vcl.Design.PicEdit {
	public class TPictureEditorDlg : TForm {
		public TOpenPictureDialog OpenDialog;
		public TSavePictureDialog SaveDialog;
		public TButton OKButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public TGroupBox GroupBox1;
		public TPanel ImagePanel;
		public TButton Load;
		public TButton Save;
		public TButton Clear;
		public TPaintBox ImagePaintBox;
		/// <summary>
		/// Owned by the dialog: created in FormCreate, freed in FormDestroy, and the source the
		/// preview paints.
		/// </summary>
		internal TPicture Picture;
		public void FormCreate(object Sender) {
			HelpContext = (Elrevia.Vcl.Classes.THelpContext)26030;
			Picture = new TPicture();
			// Save starts disabled while the picture is empty; LoadClick and ClearClick then keep
			// Save and Clear in step with whether a non-empty graphic is loaded.
			Save.Enabled = false;
		}
		public void FormDestroy(object Sender) {
			Picture.Free();
		}
		public void LoadClick(object Sender) {
			OpenDialog.Title = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignConst.Unit), "Elrevia.Vcl.Design.DesignConst:SLoadPictureTitle");
			if (OpenDialog.Execute()) {
				Picture.LoadFromFile(OpenDialog.FileName);
				// Repaints the preview, then enables Save and Clear only for a non-null, non-empty
				// graphic.
				ImagePaintBox.Invalidate();
				Save.Enabled = Picture.Graphic != null && !Picture.Graphic.Empty;
				Clear.Enabled = Picture.Graphic != null && !Picture.Graphic.Empty;
			}
		}
		public void SaveClick(object Sender) {
		if (Picture.Graphic != null) {
			SaveDialog.Title = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignConst.Unit), "Elrevia.Vcl.Design.DesignConst:SSavePictureTitle");
			// The default extension and filter are taken from the loaded graphic's class, so the
			// dialog offers that class's format.
			SaveDialog.DefaultExt = Elrevia.Vcl.Graphics.Unit.GraphicExtension(Picture.Graphic.ClassType() as TGraphic.MetaTGraphic);
			SaveDialog.Filter = Elrevia.Vcl.Graphics.Unit.GraphicFilter(Picture.Graphic.ClassType() as TGraphic.MetaTGraphic);
			if (SaveDialog.Execute())
				Picture.SaveToFile(SaveDialog.FileName);
		}
		}
		public void ClearClick(object Sender) {
			// Nulling Graphic empties the picture; the repaint then falls into the zero-width
			// branch and shows the none text.
			Picture.Graphic = null;
			ImagePaintBox.Invalidate();
			Save.Enabled = false;
			Clear.Enabled = false;
		}
		public void HelpButtonClick(object Sender) {
			Elrevia.Vcl.Forms.Unit.Application.HelpCommand(1, (int)HelpContext);
		}
		/// <summary>
		/// Fits the picture into the box: a larger picture is stretched into a rectangle that keeps
		/// its aspect ratio, a smaller one is centred at its own size, and zero width shows the
		/// none text centred. Example: a 200x100 picture in a 100x80 box is wider than tall, so
		/// Bottom becomes Top + MulDiv(100, 100, 200) = Top + 50 and it is stretched to 100x50; a
		/// 40x30 picture is drawn at (30, 25).
		/// </summary>
		public void ImagePaintBoxPaint(object Sender) {
			TPaintBox Box = Sender as TPaintBox;
			// The brush takes the box color so the none text is drawn on the box background.
			Box.Canvas.Brush.Color = Box.Color;
			TCanvas BoxCanvas;
			TRect R = Box.ClientRect;
			if (Picture.Width > 0) {
				if (Picture.Width > R.Right - R.Left || Picture.Height > R.Bottom - R.Top) {
					if (Picture.Width > Picture.Height)
						R.Bottom = R.Top + Elrevia.Vcl.Windows.Unit.MulDiv(Picture.Height, R.Right - R.Left, Picture.Width);
					else
						R.Right = R.Left + Elrevia.Vcl.Windows.Unit.MulDiv(Picture.Width, R.Bottom - R.Top, Picture.Height);
					Box.Canvas.StretchDraw(R, Picture.Graphic);
				}
				else
					Box.Canvas.Draw(R.Left + (R.Right - R.Left - Picture.Width) / 2, R.Top + (R.Bottom - R.Top - Picture.Height) / 2, Picture.Graphic);
			}
			else {
				BoxCanvas = Box.Canvas;
				string NoneText = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignConst.Unit), "Elrevia.Vcl.Design.DesignConst:srNone");
				BoxCanvas.TextOut(R.Left + (R.Right - R.Left - BoxCanvas.TextWidth(NoneText)) / 2, R.Top + (R.Bottom - R.Top - BoxCanvas.TextHeight(NoneText)) / 2, NoneText);
			}
		}
		static TPictureEditorDlg()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TPictureEditorDlg(Component AOwner) : base(AOwner) {}
		public TPictureEditorDlg(Component AOwner, int Dummy = 0, va Dummy2 = default(va)) : base(AOwner, Dummy, Dummy2) {}
	}
	public partial class TPictureProperty : TPropertyEditor {
		public override void Edit() {
			// Created without an owner and freed in the finally block; the property is set only
			// when Execute returns true.
			TPictureEditor PictureEditor = new TPictureEditor(null);
			try {
				PictureEditor.Picture = GetObjValue() as TPicture;
				if (PictureEditor.Execute())
					SetObjValue(PictureEditor.Picture);
			}
			finally {
				PictureEditor.Free();
			}
		}
		public override TPropertyAttributes GetAttributes() {
			TPropertyAttributes result = default(TPropertyAttributes);
			result = (TPropertyAttributes)(1 << (int)TPropertyAttribute.paDialog);
			return result;
		}
		public override string GetValue() {
			string result = default(string);
			TPicture Pic;
			Pic = GetObjValue() as TPicture;
			// Shows the none text when there is no graphic, else the graphic's class name in
			// parentheses.
			if (Pic.Graphic == null)
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignConst.Unit), "Elrevia.Vcl.Design.DesignConst:srNone");
			else
				result = "(" + Pic.Graphic.GetType().Name + ")";
			return result;
		}
		/// <summary>
		/// Only an empty string is acted on, clearing the property through SetOrdValue(0); any
		/// other text is ignored.
		/// </summary>
		public override void SetValue(string Value) {
			if (string.IsNullOrEmpty(Value))
				SetOrdValue(0);
		}
		static TPictureProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TPictureProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	public partial class TGraphicProperty : TClassProperty {
		public override void Edit() {
			TPictureEditor PictureEditor = new TPictureEditor(null);
			try {
				// Limits the editor to the property's declared graphic class, read from the
				// property's type data.
				PictureEditor.GraphicClass = Elrevia.Vcl.TypInfo.Unit.GetTypeData(GetPropType()).ClassType() as TGraphic.MetaTGraphic;
				PictureEditor.Picture.Graphic = GetObjValue() as TGraphic;
				if (PictureEditor.Execute()) {
					// A null result or an instance of that class is stored; any other graphic
					// raises an exception with the invalid-format resource text, and the finally
					// block still frees the editor.
					if (PictureEditor.Picture.Graphic == null || PictureEditor.GraphicClass.InstanceType().IsInstanceOfType(PictureEditor.Picture.Graphic))
						SetObjValue(PictureEditor.Picture.Graphic);
					else
						throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignConst.Unit), "Elrevia.Vcl.Design.DesignConst:SInvalidFormat"));
				}
			}
			finally {
				PictureEditor.Free();
			}
		}
		public override TPropertyAttributes GetAttributes() {
			TPropertyAttributes result = default(TPropertyAttributes);
			result = (TPropertyAttributes)(1 << (int)TPropertyAttribute.paDialog);
			return result;
		}
		public override string GetValue() {
			string result = default(string);
			TGraphic Graphic;
			Graphic = GetObjValue() as TGraphic;
			// An empty graphic reads as none, the same as a null one.
			if (Graphic == null || Graphic.Empty)
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignConst.Unit), "Elrevia.Vcl.Design.DesignConst:srNone");
			else
				result = "(" + Graphic.GetType().Name + ")";
			return result;
		}
		/// <summary>
		/// Clearing the text sets the property to null; other text is ignored.
		/// </summary>
		public override void SetValue(string Value) {
			if (string.IsNullOrEmpty(Value))
				SetObjValue(null);
		}
		static TGraphicProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TGraphicProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	public partial class TGraphicEditor : TDefaultEditor {
		/// <summary>
		/// Matches the property name case-insensitively against PICTURE and IMAGE, opens that
		/// property's own editor and sets Continue to false.
		/// </summary>
		protected override void EditProperty(IProperty Prop, ref bool Continue) {
			string PropName = Prop.GetName();
			if (Elrevia.Vcl.Units.SysUtils.SameText(PropName, "PICTURE") || Elrevia.Vcl.Units.SysUtils.SameText(PropName, "IMAGE")) {
				Prop.Edit();
				Continue = false;
			}
		}
		static TGraphicEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TGraphicEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
}
namespace Elrevia.Vcl.Design.StdReg {
	internal partial class TPageControlEditor : TDefaultEditor {
		/// <summary>
		/// Works from either a tab sheet or the page control itself, using the sheet's PageControl
		/// in the first case; verb indexes follow GetVerb: 0 new page, 1 next, 2 previous, 3
		/// delete.
		/// </summary>
		public override void ExecuteVerb(int Index) {
			TPageControl PageControl;
			if (this.Component is TTabSheet)
				PageControl = ((TTabSheet)this.Component).PageControl;
			else
				PageControl = this.Component as TPageControl;
			if (PageControl != null) {
				TTabSheet Page;
				switch (Index) {
						case 0 :
							{
								// The page is owned by the designer root and given a unique name;
								// if any setup step throws, the page is freed and the exception
								// rethrown, so a failed page is not kept.
								Page = new TTabSheet(Designer.Root);
								try {
									Page.Name = Designer.UniqueName(typeof(TTabSheet).Name);
									Page.Parent = PageControl;
									Page.PageControl = PageControl;
									// The new page's image index starts equal to its page index.
									Page.ImageIndex = Page.get_PageIndex();
								}
								catch {
									TObjectHelper.Free(Page);
									throw;
								}
								PageControl.ActivePage = Page;
								Designer.SelectComponent(Page);
								Designer.Modified();
							}
							break;
						case 1 :
						case 2 :
							{
								// Index 1 searches forward and 2 backward; when no other page is
								// found the verb does nothing.
								Page = PageControl.FindNextPage(PageControl.ActivePage, Index == 1, false);
								if (Page == null || object.Equals(Page, PageControl.ActivePage))
								break;
								PageControl.ActivePage = Page;
								// The selection follows the page only when the editor was opened
								// on a tab sheet.
								if (this.Component is TTabSheet)
									Designer.SelectComponent(Page);
								Designer.Modified();
							}
							break;
						case 3 :
							if (PageControl.ActivePage != null) {
								// The neighbour is chosen before deletion, forward from the first
								// tab and backward otherwise, so it can become the active page
								// afterwards.
								Page = PageControl.FindNextPage(PageControl.ActivePage, PageControl.ActivePage.TabIndex == 0, false);
								Designer.DeleteSelection(false);
								if (Page != null)
									PageControl.ActivePage = Page;
								Designer.Modified();
							}
							break;
				}
			}
		}
		public override string GetVerb(int Index) {
			string result = default(string);
			switch (Index) {
					case 0 :
						result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SNewPage");
						break;
					case 1 :
						result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SNextPage");
						break;
					case 2 :
						result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SPrevPage");
						break;
					case 3 :
						result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SDeletePage");
						break;
			}
			return result;
		}
		public override int GetVerbCount() {
			int result = default(int);
			result = 4;
			return result;
		}
		/// <summary>
		/// New page is disabled for inlined components, and delete is enabled only when the edited
		/// component is a tab sheet.
		/// </summary>
		public override void PrepareItem(int Index, IMenuItem AItem) {
			switch (Index) {
					case 0 :
						AItem.Enabled = !IsInInlined();
						break;
					case 3 :
						AItem.Enabled = this.Component is TTabSheet;
						break;
			}
		}
		static TPageControlEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TPageControlEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
	internal partial class TImageListEditor : TComponentEditor {
		public override void ExecuteVerb(int Index) {
			// Marks the designer modified only when EditImageList returns true and a designer
			// exists.
			if (Elrevia.Vcl.Design.ImgEdit.Unit.EditImageList((TImageList)this.Component) && Designer != null)
				Designer.Modified();
		}
		public override string GetVerb(int Index) {
			string result = default(string);
			result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SImageListEditor");
			return result;
		}
		public override int GetVerbCount() {
			int result = default(int);
			result = 1;
			return result;
		}
		static TImageListEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TImageListEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
	internal partial class TAnimateEditor : TDefaultEditor {
		public override void ExecuteVerb(int Index) {
			TAnimate Animate = this.Component as TAnimate;
			if (Animate != null) {
				// Verb 0 advances StartFrame by one; any other index steps it back by one.
				if (Index == 0)
					Animate.StartFrame = (short)(Animate.StartFrame + 1);
				else
					Animate.StartFrame = (short)(Animate.StartFrame - 1);
				Designer.Modified();
			}
		}
		public override string GetVerb(int Index) {
			string result = default(string);
			if (Index == 0)
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.StdReg:SNextFrame");
			else
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.StdReg:SPrevFrame");
			return result;
		}
		public override int GetVerbCount() {
			int result = default(int);
			result = 2;
			return result;
		}
		static TAnimateEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TAnimateEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
	internal partial class TToolBarEditor : TDefaultEditor {
		public override void ExecuteVerb(int Index) {
			TToolBar ToolBar;
			if (this.Component is TToolButton)
				ToolBar = (this.Component as TToolButton).Parent as TToolBar;
			else
				ToolBar = this.Component as TToolBar;
			if (ToolBar != null) {
				TToolButton Button;
				TToolButton LastButton;
				LastButton = null;
				int I;
				// Scans from the last control down to index 0 for the last TToolButton, whose
				// image index and position the new button builds on.
				I = ToolBar.ButtonCount - 1;
				if (I >= 0) do
						if (ToolBar[I] is TToolButton) {
							LastButton = ToolBar[I];
							break;
						}
						while(!(I-- == 0));
				Button = new TToolButton(Designer.Root);
				try {
					Button.Name = Designer.UniqueName(typeof(TToolButton).Name);
					// Verb 1 adds an 8-pixel separator; others add a button. A separator takes the
					// next image index, and a button after a separator reuses the separator's
					// index. Example: after a button at 3, a separator gets 4 and the next button
					// also gets 4.
					if (Index == 1) {
						Button.Style = TToolButtonStyle.tbsSeparator;
						Button.Width = 8;
						if (LastButton != null)
							Button.ImageIndex = LastButton.ImageIndex + 1;
					}
					else if (LastButton != null) {
						if (LastButton.Style == TToolButtonStyle.tbsSeparator)
							Button.ImageIndex = LastButton.ImageIndex;
						else
							Button.ImageIndex = LastButton.ImageIndex + 1;
					}
					else
						Button.ImageIndex = 0;
					// The new button is placed just right of the last button, on the same row.
					if (LastButton != null) {
						Button.Left = LastButton.Left + LastButton.Width;
						Button.Top = LastButton.Top;
					}
					Button.Parent = ToolBar;
				}
				catch {
					TObjectHelper.Free(Button);
					throw;
				}
				Designer.SelectComponent(Button);
				Designer.Modified();
			}
		}
		public override string GetVerb(int Index) {
			return Unit.NewToolItemCaptions[Index];
		}
		public override int GetVerbCount() {
			int result = default(int);
			result = 0;
			// Offers no verbs when the component editor reports the component as inlined,
			// otherwise two.
			if (!Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentEditor(this.Component, Designer).IsInInlined())
				result = 2;
			return result;
		}
		static TToolBarEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TToolBarEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
	internal partial class TStatusBarCompEditor : TComponentEditor {
		public override void ExecuteVerb(int Index) {
			// Opens the collection editor on the status bar's Panels collection under the property
			// name "Panels".
			Elrevia.Vcl.Design.ColnEdit.Unit.ShowCollectionEditor(Designer, this.Component, (this.Component as TStatusBar).Panels, "Panels");
		}
		public override string GetVerb(int Index) {
			string result = default(string);
			result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SStatusBarPanelEdit");
			return result;
		}
		public override int GetVerbCount() {
			int result = default(int);
			result = 1;
			return result;
		}
		static TStatusBarCompEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TStatusBarCompEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
}
