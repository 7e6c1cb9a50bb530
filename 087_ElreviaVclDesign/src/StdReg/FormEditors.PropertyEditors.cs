/*
 * Property editors for the designer's object inspector. Value-list editors offer the names of tab
 * sheets, controls or action categories. Dialog editors open the list item, tree node or AVI file
 * editors. Image-index editors draw each image from an image list beside its index. Value lists
 * reach the inspector through a TGetStrProc callback. The cool band and page scroller editors
 * store that callback in FProc and pass their own filter to the base component listing. The
 * image-index editors get their image list from GetImageListAt, which each subclass overrides to
 * look on the owner, the parent component or the menu item.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.VCLEditors;

namespace Elrevia.Vcl.Design.StdReg
{
    internal partial class TActivePageProperty : TComponentProperty
	{
		public override TPropertyAttributes GetAttributes()
		{
			// paValueList makes the inspector show a drop-down that is filled by GetValues.
			return TPropertyAttributes.paValueList;
		}
		public override void GetValues(TGetStrProc Proc)
		{
			// Scans the components owned by the designer's root, so only tab sheets on the form
			// being designed are offered.
			for (int I = 0, Count = TComponentHelper.get_ComponentCount((this.Designer as IDesigner60).Root); I < Count; I++)
			{
				Component C = TComponentHelper.get_Components((this.Designer as IDesigner60).Root, I);
				// A sheet is listed only if it has a name and belongs to the page control of the
				// first selected component.
				if (!string.IsNullOrEmpty(TComponentHelper.get_Name(C)) && C is TTabSheet && System.Object.Equals((C as TTabSheet).PageControl, this.GetComponent(0))) Proc(TComponentHelper.get_Name(C));
			}
		}
		public TActivePageProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	internal partial class TListItemsProperty : TClassProperty
	{
		public override void Edit()
		{
			// Modified is called only when the item editor returns true.
			if (ItemEdit.Unit.EditListViewItems((this.GetObjValue() as TListItems))) this.Modified();
		}
		public override TPropertyAttributes GetAttributes()
		{
			// paReadOnly blocks typing a value, and paDialog shows the ellipsis button that calls
			// Edit.
			return TPropertyAttributes.paReadOnly | TPropertyAttributes.paDialog;
		}
		public TListItemsProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	internal partial class TTreeNodesProperty : TClassProperty
	{
		public override void Edit()
		{
			if (NodeEdit.Unit.EditTreeViewItems((this.GetObjValue() as TTreeNodes))) this.Modified();
		}
		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paReadOnly | TPropertyAttributes.paDialog;
		}
		public TTreeNodesProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	internal partial class TAnimateFileProperty : TStringProperty
	{
		public override TPropertyAttributes GetAttributes()
		{
			// paMultiSelect keeps the editor available when several components are selected.
			return TPropertyAttributes.paMultiSelect | TPropertyAttributes.paDialog;
		}
		public override void Edit()
		{
			// The current value seeds the dialog, and PromptForFileName updates FileName by ref.
			String FileName = GetValue();
			// SetValue runs only when the dialog returns true, so cancelling leaves the property
			// unchanged; "avi" is passed as the default extension.
			if (Dialogs.Unit.PromptForFileName(ref FileName, Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SAnimationFilter"), "avi", Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SOpenAVITitle"), "", false)) SetValue(FileName);
		}
		public TAnimateFileProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	internal partial class TBandControlProperty : TComponentProperty
	{
		/// <summary>
		/// Holds the inspector's callback from GetValues while the base listing calls
		/// CheckBandControl for each name.
		/// </summary>
		internal TGetStrProc FProc;
		/// <summary>
		/// Drops a candidate that is the cool bar of any selected band, or any control up that
		/// bar's Parent chain; every other name is passed to FProc.
		/// </summary>
		internal void CheckBandControl(String S)
		{
			TWinControl Control;
			// A name that does not resolve to a TWinControl gives null, the walk below then ends
			// at null and matches it, so such names are dropped as well.
			TWinControl Candidate = (this.Designer as IDesigner60).GetComponent(S) as TWinControl;
			for (int I = 0; I <= this.PropCount - 1; I++)
			{
				Control = ((this.GetComponent(I) as TCoolBand).Collection as TCoolBands).CoolBar;
				// Climbs Parent links from the band's cool bar until it reaches the candidate or
				// runs off the top as null.
				while ((Control != null) && !(System.Object.Equals(Control, Candidate)))
				{
					Control = Control.Parent;
				}
				// Example: a band on CoolBar1 inside Panel1 makes CoolBar1 and Panel1 match and be
				// skipped, while Button1 walks up to null and is passed on.
				if (System.Object.Equals(Control, Candidate))
				{
					return;
				}
			}
			FProc(S);
		}
		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paValueList;
		}
		public override void GetValues(TGetStrProc Proc)
		{
			this.FProc = Proc;
			// The base lists the components, but each name goes through CheckBandControl instead
			// of going straight to Proc.
			base.GetValues((TGetStrProc)(CheckBandControl));
		}
		public TBandControlProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	internal partial class TPageScrollerControlProperty : TComponentProperty
	{
		internal TGetStrProc FProc;
		/// <summary>
		/// Same filter as CheckBandControl, except that the chain starts at the selected page
		/// scroller itself, so the scroller and its ancestors are left out.
		/// </summary>
		internal void CheckScrollerControl(String S)
		{
			TWinControl Control;
			TWinControl Candidate = (this.Designer as IDesigner60).GetComponent(S) as TWinControl;
			for (int I = 0; I <= this.PropCount - 1; I++)
			{
				Control = (TPageScroller)(object)(this.GetComponent(I));
				while ((Control != null) && !(System.Object.Equals(Control, Candidate)))
				{
					Control = Control.Parent;
				}
				if (System.Object.Equals(Control, Candidate))
				{
					return;
				}
			}
			FProc(S);
		}
		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paValueList;
		}
		public override void GetValues(TGetStrProc Proc)
		{
			this.FProc = Proc;
			// FProc must be set before delegating, because the filter calls it during
			// base.GetValues.
			base.GetValues((TGetStrProc)(CheckScrollerControl));
		}
		public TPageScrollerControlProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	internal partial class TActionCategoryProperty : TStringProperty
	{
		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect;
		}
		public override String GetValue()
		{
			// An empty category is shown as the localized "none" text instead of a blank value.
			String Result = base.GetStrValue();
			if (string.IsNullOrEmpty(Result)) Result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SActionCategoryNone");
			return Result;
		}
		public override void GetValues(TGetStrProc Proc)
		{
			int I;
			// Categories come only from the first selected action's list.
			ActnList.TContainedAction A = (ActnList.TContainedAction)(object)(this.GetComponent(0));
			// An action that is not in an action list produces no values at all.
			if(A.ActionList != null)
			{
				TStringList Categories = new TStringList();
				try
				{
					// Sorted, so the categories reach Proc in sorted order.
					Categories.Sorted = true;
					for (I = 0; I <= A.ActionList.ActionCount - 1; I++)
					{
						if (!string.IsNullOrEmpty(A.ActionList[I].Category)) Categories.Add(A.ActionList[I].Category);
					}
					// The "none" entry comes first, ahead of the sorted categories.
					Proc(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SActionCategoryNone"));
					for (I = 0; I <= Categories.Count - 1; I++)
					{
						Proc(Categories.get_Strings(I));
					}
				}
				finally
				{
					// Freed in the finally block, so the list is released even if Proc throws.
					Categories.Free();
				}
			}
		}
		public override void SetValue(String Value)
		{
			// A case-insensitive match of the "none" text stores an empty string, which reverses
			// GetValue's mapping; any other text is stored as given.
			if (Elrevia.Vcl.Units.SysUtils.CompareText(Value, Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SActionCategoryNone")) == 0) base.SetValue("");
			else base.SetValue(Value);
		}
		public TActionCategoryProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	internal partial class TPersistentImageIndexPropertyEditor : TIntegerProperty, ICustomPropertyListDrawing
	{
		/// <summary>
		/// Name of the published property read by reflection to find the image list: "Images" by
		/// default, "SmallImages" for list view columns.
		/// </summary>
		protected internal string FParentImageListPropName;
		/// <summary>
		/// Index is not used; the lookup always starts from the first selected component.
		/// </summary>
		protected internal virtual TCustomImageList GetImageListAt(int Index)
		{
            MarshalByRefObject Ultimate;
            System.Reflection.MemberInfo PropInfo;
			TCustomImageList Result = null;
			// Climbs owners until it reaches a Component; if the chain ends first, the result
			// stays null.
			Ultimate = Classes.Unit.GetUltimateOwner(this.GetComponent(0));
			while (((Ultimate != null)) && !(Ultimate is Component))
			{
				Ultimate = Classes.Unit.GetUltimateOwner(Ultimate);
			}
			if (Ultimate != null)
			{
				// If the owner has no such property, or its value is not a TCustomImageList, the
				// result stays null.
				PropInfo = TypInfo.Unit.GetPropInfo(((object)Ultimate).GetType(), FParentImageListPropName);
				if ((PropInfo != null)) Result = TypInfo.Unit.GetObjectProp(Ultimate, PropInfo, null) as TCustomImageList;
			}
			return Result;
		}
		[Browsable(false)]
		public TCustomImageList ImageList
		{
			get
			{
				return GetImageList();
			}
		}
		protected internal TCustomImageList GetImageList()
		{
			return (GetImageListAt(0));
		}
		public void ListMeasureWidth(String Value, TCanvas ACanvas, ref int AWidth)
		{
			// Widens each entry by the image width, capped at 64, plus 4: a 16-pixel list adds 20
			// and a 100-pixel list adds 68.
			if (ImageList != null) AWidth = AWidth + (Math.Unit.Min(ImageList.Width, 64) + 4);
		}
		public void ListMeasureHeight(String Value, TCanvas ACanvas, ref int AHeight)
		{
			// Each row is at least the capped image height plus 4, so 16-pixel images give rows of
			// at least 20.
			if (ImageList != null) AHeight = Math.Unit.Max(AHeight, Math.Unit.Min(ImageList.Height, 64) + 4);
		}
		protected internal void ListDrawValue(String Value, TCanvas ACanvas, TRect ARect, bool ASelected)
		{
			TCustomImageList AImageList;
			TBitmap TempBitmap = default(TBitmap);
			TRect ValueRect = default(TRect);
			try
			{
				AImageList = ImageList;
				ValueRect = ARect;
				// With no list or an empty value, nothing is drawn here and the finally block
				// draws only the text in the full rectangle.
				if (AImageList != null && !string.IsNullOrEmpty(Value))
				{
					ACanvas.FillRect(ARect);
					// Images wider than 64 or taller than the row are drawn into a temporary
					// bitmap and then stretched into the clipped size.
					if (AImageList.Width > 64 || (AImageList.Height) > (ValueRect.Bottom - ValueRect.Top))
					{
						TempBitmap = new TBitmap();
						try
						{
							// Example: a 100×100 image in an 18-pixel row gives a 64×18 bitmap.
							ValueRect = Types.Unit.Rect(0, 0, Math.Unit.Min(AImageList.Width, 64), Math.Unit.Min(AImageList.Height, ValueRect.Bottom - ValueRect.Top));
							TempBitmap.Width = ValueRect.Right;
							TempBitmap.Height = ValueRect.Bottom;
							TempBitmap.Canvas.FillRect(ValueRect);
							// StrToInt throws on non-numeric text, but the finally block still
							// draws the text before the exception leaves.
							AImageList.Draw(TempBitmap.Canvas, 0, 0, Elrevia.Vcl.Units.SysUtils.StrToInt(Value), true);
							// Moves the clipped rectangle to the row position, inset by 2 pixels.
							Types.Unit.OffsetRect(ref ValueRect, ARect.Left + 2, ARect.Top + 2);
							ACanvas.StretchDraw(ValueRect, TempBitmap);
							// Resets ValueRect so that the text offset below is measured from the
							// row rectangle again.
							ValueRect = ARect;
						}
						finally
						{
							TempBitmap.Free();
						}
					}
					else AImageList.Draw(ACanvas, ARect.Left + 2, ARect.Top + 2, Elrevia.Vcl.Units.SysUtils.StrToInt(Value), true);
					// The text starts after the image: with 16-pixel images it begins 20 pixels
					// right of the row's left edge.
					ValueRect.Left = ValueRect.Left + (Math.Unit.Min(AImageList.Width, 64) + 4);
				}
			}
			finally
			{
				// In the finally block, so the value text is drawn whether or not an image was
				// drawn or drawing failed.
				VCLEditors.Unit.DefaultPropertyListDrawValue(Value, ACanvas, ValueRect, ASelected);
			}
		}
		/// <summary>
		/// The explicit interface member forwards to the protected implementation.
		/// </summary>
		void ICustomPropertyListDrawing.ListDrawValue(string Value, TCanvas ACanvas, TRect ARect, bool ASelected)
		{
			this.ListDrawValue(Value, ACanvas, ARect, ASelected);
		}
		public TPersistentImageIndexPropertyEditor(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
			// Default property name; subclasses reassign it after this constructor has run.
			this.FParentImageListPropName = ("Images");
		}
		public override TPropertyAttributes GetAttributes()
		{
			// Adds the drop-down and removes paMultiSelect, so the editor is hidden when several
			// components are selected.
			return (base.GetAttributes() | TPropertyAttributes.paValueList) & ~TPropertyAttributes.paMultiSelect;
		}
		public override void GetValues(TGetStrProc Proc)
		{
			TCustomImageList Images = this.ImageList;
			// Offers one entry per index from 0 to Count-1; with no list the drop-down stays
			// empty.
			if (Images != null) for (int I = 0; I <= Images.Count - 1; I++)
				{
					Proc(Elrevia.Vcl.Units.SysUtils.IntToStr(I));
				}
		}
	}
	internal partial class TComponentImageIndexPropertyEditor : TPersistentImageIndexPropertyEditor
	{
		/// <summary>
		/// Looks for the image list property on the parent component instead of on the owner.
		/// </summary>
		protected internal override TCustomImageList GetImageListAt(int Index)
		{
			Component ParentComponent;
            System.Reflection.MemberInfo PropInfo;
			TCustomImageList Result = null;
			// A component with no parent gets no image list and therefore no entries.
			ParentComponent = TComponentHelper.GetParentComponent((Component)(object)this.GetComponent(0));
			if (ParentComponent != null)
			{
				PropInfo = TypInfo.Unit.GetPropInfo(((object)ParentComponent).GetType(), FParentImageListPropName);
				if ((PropInfo != null)) Result = TypInfo.Unit.GetObjectProp(ParentComponent, PropInfo, null) as TCustomImageList;
			}
			return Result;
		}
		public TComponentImageIndexPropertyEditor(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	internal partial class TMenuItemImageIndexPropertyEditor : TComponentImageIndexPropertyEditor
	{
		protected internal override TCustomImageList GetImageListAt(int Index)
		{
			// Uses the menu item's own GetImageList; FParentImageListPropName is not consulted.
			return (((object)this.GetComponent(0) as TMenuItem).GetImageList());
		}
		public TMenuItemImageIndexPropertyEditor(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
	internal partial class TListViewColumnImageIndexPropertyEditor : TPersistentImageIndexPropertyEditor
	{
		public TListViewColumnImageIndexPropertyEditor(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
			// List view columns look up "SmallImages" on their owner component.
			this.FParentImageListPropName = ("SmallImages");
		}
	}
}
