//----------------------------- Elrevia.Vcl.ComCtrls.TCustomComboBoxEx ---------------------------
namespace Elrevia.Vcl.ComCtrls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.WinUtils;
    using Classes = Elrevia.Vcl.Classes;

    /// <summary>TCustomComboBoxEx is the base class for the TComboBoxEx component</summary>
    /// <remarks>This is the base class for the TComboBoxEx component. 
    /// You can derive a new component from this class to change the behavior or appearance of a TComboBoxEx component</remarks>
    public partial class TCustomComboBoxEx : TCustomCombo
    {
		public TComboExItems ItemsEx
		{
			get => this.bbw;

			[param: In]
			set => SetItemsEx(value);
		}
		/// <summary>Gets the text of the current selection in the editor</summary>
		/// <returns>A string containing the text of the current selection in the editor</returns>
		/// <remarks>Using SelText, you can read the text of the current selection in the editor portion of a TComboBoxEx component.
		/// If the TComboBoxEx component is neither of the csExDropDown nor of the csExSimple style type, the selected text is not accessible at runtime and the property returns an empty string</remarks>
		private string GetSelText()
		{
			string Result = "";
			// The check relies on the enum order, where csExDropDown and csExSimple come before
			// csExDropDownList. In drop-down-list style there is no edit box, so the result stays
			// an empty string.
			if (this.bbu <= TComboBoxExStyle.csExSimple)
			{
				// The selection start is zero-based, but the substring routine here takes a
				// one-based start. For example, a selection start of 2 with length 3 on "abcdefg"
				// gives "cde".
				Result = Elrevia.Delphi.Units.System.Copy(this.Text, this.GetSelStart() + 1, this.GetSelLength());
			}
			return Result;
		}

		/// <summary>Handles changes of the associated image list</summary>
		/// <param name="Sender">Image list that changed</param>
		private void ImageListChange(object Sender)
		{
			if (this.HandleAllocated())
			{
				this.Perform(Elrevia.Vcl.CommCtrl.Unit.CBEM_SETIMAGELIST, 0, (Sender as TCustomImageList).Handle);
			}
		}

		/// <summary>Sets the text of the current selection in the editor</summary>
		/// <param name="Value">Text of the current selection in the editor</param>
		/// <remarks>Using SelText, you can write the text of the current selection in the editor portion of a TComboBoxEx component.
		/// If the TComboBoxEx component is neither of the csExDropDown nor of the csExSimple style type, the current selection in the editor cannot be set</remarks>
		private void SetSelText([In] /*Neither const nor var*/ string Value)
		{
			TComboBoxExStyle LStyle = this.bbu;
			if (LStyle <= TComboBoxExStyle.csExSimple)
			{
				// The edit handle exists only once the window has been created, so creation is
				// forced before EM_REPLACESEL is sent.
				this.HandleNeeded();
				if (Value != null)
				{
					Elrevia.Vcl.Messages.Unit.SendTextMessage(this.FEditHandle, Elrevia.Vcl.Messages.Unit.EM_REPLACESEL, 0, Value);
				}
				else
				{
					// A null value is sent as an empty string, which deletes the current
					// selection.
					Elrevia.Vcl.Messages.Unit.SendTextMessage(this.FEditHandle, Elrevia.Vcl.Messages.Unit.EM_REPLACESEL, 0, "");
				}
			}
		}
		
		/// <summary>Method Images / set_Images</summary>
		/// <remarks>You can use Images to associate an image list with a TCustomComboBoxEx descendant. If Images is non-nil,
		/// the items in the image list can be displayed within the TCustomComboBoxEx control. The images will then be displayed in the
		/// order given in the image list using the item's index to determine which specific image it displays. If Images is nil,
		/// no images are displayed. For more information on using image lists, see TCustomImageList. If Images is being used, you
		/// need to be sure to call the Items (ItemsEx) Add method in the exact order the image list items are in. This is required because
		/// the items and the image list refer to each other by their indexes. If you use Insert to insert a new item, the indexes of
		/// subsequent items will be changed, so the image list items and the items will not match. The new item will display the image
		/// belonging to the item that was in its index before the insert</remarks>
		private void SetImages([In] /*Neither const nor var*/ TCustomImageList Value)
		{
			if (this.bbr != null)
			{
				// Unregisters from the old list before replacing it, so change notices from the
				// old list no longer reach this control.
				this.bbr.UnRegisterChanges(this.bbq);
			}
			this.bbr = Value;
			if (this.bbr != null)
			{
				this.bbr.RegisterChanges(this.bbq);
				// Asks for a removal notice so that Notification can clear Images before the list
				// is freed.
				this.bbr.FreeNotification(this);
				if (this.HandleAllocated())
				{
					// Posted rather than sent, so the list is applied after the messages already
					// queued for this control are handled.
					Elrevia.Vcl.Windows.Unit.PostMessage(this.Handle, Elrevia.Vcl.CommCtrl.Unit.CBEM_SETIMAGELIST, 0, this.bbr.Handle);
				}
			}
			else if (this.HandleAllocated())
			{
				this.Perform(Elrevia.Vcl.CommCtrl.Unit.CBEM_SETIMAGELIST, 0, 0);
				// The window is recreated so the control drops the images it has already drawn.
				this.RecreateWnd();
			}
		}
		private void SetStyle(TComboBoxExStyle Value)
		{
			if (this.bbu != Value)
			{
				this.bbu = Value;
				if (Value == TComboBoxExStyle.csExSimple)
				{
					// Simple style shows its list permanently, so its height must be free to
					// change. The other styles keep a fixed height.
					this.ControlStyle &= ~TControlStyle.csFixedHeight;
				}
				else
				{
					this.ControlStyle = this.ControlStyle | TControlStyle.csFixedHeight;
				}
				if (this.HandleAllocated())
				{
					// The style is a window creation flag, so a live window only picks it up when
					// it is rebuilt.
					this.RecreateWnd();
				}
			}
		}

		/// <summary>Setter of the ItemsEx property.</summary>
		private void SetItemsEx([In] TComboExItems Value)
		{
			this.bbw.Assign(Value);
		}
		private void SetStyleEx([In] TComboBoxExStyles Value)
		{
			var E = new TComboBoxExStyleEx();
			uint NewStyle = 0;

			this.bbv = Value;
			if (this.HandleAllocated())
			{
				// Each set bit of StyleEx, taken at its enum ordinal, is mapped to its native
				// flag. All flags are combined and sent in a single CBEM_SETEXTENDEDSTYLE message.
				// With no handle, CreateWnd applies the stored value later.
				for (E = TComboBoxExStyleEx.csExCaseSensitive; E <= TComboBoxExStyleEx.csExPathWordBreak; ++E)
				{
					if (((int)this.bbv & (1 << (int)E)) != 0)
					{
						NewStyle |= Unit.ab[(int)E];
					}
				}
				Unit.a(this.Handle, Elrevia.Vcl.CommCtrl.Unit.CBEM_SETEXTENDEDSTYLE, 0, (int)NewStyle);
			}
		}
		/// <summary>Determines whether the ItemsEx property is stored</summary>
		/// <returns>False if the control is linked to a list action, else true</returns>
		private bool IsItemsExStored()
		{
			int Result;
			// Items supplied by a list action are not written out with the control, because the
			// action fills them in again.
			if ((this.Action != null) && ((this.Action == null) || this.Action is Elrevia.Vcl.ListActns.TCustomListAction))
			{
				Result = 0;
			}
			else
			{
				Result = 1;
			}
			return Result != 0;
		}

        /// <summary>Getter of the DropDownCount property</summary>
        private int GetDropDownCount() => base.DropDownCount;

        /// <summary>Applies the autocomplete options to the autocomplete object of the edit box</summary>
        private void UpdateAutoComplete()
        {
	        if (this.HandleAllocated() && (this.bbl != null))
	        {
		        object Intf;
		        // IAutoComplete2 accepts the full set of options. Objects that only support
		        // IAutoComplete can just switch suggestions on or off, which the else branch
		        // handles.
		        bool Supported = Elrevia.Vcl.Units.SysUtils.Supports(this.bbl, typeof(ShlObj.IAutoComplete2).TypeHandle, out Intf);
		        ShlObj.IAutoComplete2 AutoComplete2 = Intf as ShlObj.IAutoComplete2;
		        if (Supported)
		        {
			        // An empty option set clears every autocomplete option.
			        if (this.bbm == 0)
			        {
				        AutoComplete2.SetOptions(0);
			        }
			        else
			        {
				        uint Options = 0;
				        if ((this.bbm & TAutoCompleteOptions.acoAutoSuggest) != 0)
					        Options |= ShlObj.Unit.ACO_AUTOSUGGEST;
				        if ((this.bbm & TAutoCompleteOptions.acoAutoAppend) != 0)
					        Options |= ShlObj.Unit.ACO_AUTOAPPEND;
				        if ((this.bbm & TAutoCompleteOptions.acoSearch) != 0)
					        Options |= ShlObj.Unit.ACO_SEARCH;
				        if ((this.bbm & TAutoCompleteOptions.acoFilterPrefixes) != 0)
					        Options |= ShlObj.Unit.ACO_FILTERPREFIXES;
				        if ((this.bbm & TAutoCompleteOptions.acoUseTab) != 0)
					        Options |= ShlObj.Unit.ACO_USETAB;
				        if ((this.bbm & TAutoCompleteOptions.acoUpDownKeyDropsList) != 0)
					        Options |= ShlObj.Unit.ACO_UPDOWNKEYDROPSLIST;
				        if ((this.bbm & TAutoCompleteOptions.acoRtlReading) != 0)
					        Options |= ShlObj.Unit.ACO_RTLREADING;
				        AutoComplete2.SetOptions(Options);
			        }
		        }
		        else
		        {
			        this.bbl.Enable((LongBool)((this.bbm & TAutoCompleteOptions.acoAutoSuggest) != 0 ? -1 : 0));
		        }
	        }
        }

        /// <summary>Setter of the AutoCompleteOptions property</summary>
        /// <param name="Value">Autocomplete options</param>
        private void SetAutoCompleteOptions([In] TAutoCompleteOptions Value)
        {
	        if (this.bbm != Value)
	        {
		        this.bbm = Value;
		        this.UpdateAutoComplete();
	        }
        }

        [Browsable(false)]
        public TAutoCompleteOptions AutoCompleteOptions
        {
	        get => this.bbm;
	        [param: In] set => this.SetAutoCompleteOptions(value);
        }

		/// <summary>Property DropDownCount</summary>
		[Browsable(false)] public int DropDownCount
		{
			get => this.GetDropDownCount();
			[param: In] set => this.SetDropDownCount(value);
		}
		[Browsable(false)] public Elrevia.Vcl.ImgList.TCustomImageList Images
		{
			get => bbr;
			[param: In] set => SetImages(value);
		}
		[Browsable(false)]
		public TComboBoxExStyle Style
		{
			get => bbu;
			set => SetStyle(value);
		}
		[Browsable(false)] public string SelText
		{
			get => this.GetSelText();
			[param: In] set => this.SetSelText(value);
		}
		[Browsable(false)]
		public TComboBoxExStyles StyleEx
		{
			get => this.bbv;

			[param: In]
			set => SetStyleEx(value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Classes.TNotifyEvent get_OnBeginEdit() => this.bbx;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnBeginEdit(Classes.TNotifyEvent Value) => this.bbx = Value;

		[Browsable(false)]
		public event Classes.TNotifyEvent OnBeginEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add => this.set_OnBeginEdit(value);

			[MethodImpl(MethodImplOptions.Synchronized)] remove { if (object.ReferenceEquals(this.get_OnBeginEdit(), value)) this.set_OnBeginEdit(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Classes.TNotifyEvent get_OnEndEdit() => this.bby;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndEdit(Classes.TNotifyEvent Value) => this.bby = Value;

		[Browsable(false)]
		public event Classes.TNotifyEvent OnEndEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add => this.set_OnEndEdit(value);

			[MethodImpl(MethodImplOptions.Synchronized)] remove { if (object.ReferenceEquals(this.get_OnEndEdit(), value)) this.set_OnEndEdit(null); }
		}

		/// <summary>Determines whether to serialize the ItemsEx property value or not.</summary>
		/// <returns>True if the ItemsEx property value needs serialization, else false.</returns>
		public bool stored_ItemsEx()
		{
			return this.IsItemsExStored();
		}

        #region Unit initialization / finalization
        /// <summary>Unit initialization routine</summary>
        static TCustomComboBoxEx() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        #endregion Unit initialization / finalization

        /// <summary>Handles activation of a control's associated action</summary>
        /// <param name="Sender">Control's associated action</param>
        /// <param name="CheckDefaults">Check default or verify actions?</param>
        protected internal override void ActionChange(object Sender, bool CheckDefaults)
        {
	        base.ActionChange(Sender, CheckDefaults);
	        // When CheckDefaults is true, only properties still at their defaults are taken from
	        // the action: Images while null, and ItemIndex while it is -1.
	        if (Sender is Elrevia.Vcl.ListActns.TStaticListAction act)
	        {
		        if (!CheckDefaults || this.Images == null)
		        {
			        this.Images = act.Images;
		        }

		        if (!CheckDefaults || this.ItemIndex == -1)
		        {
			        this.ItemIndex = act.ItemIndex;
		        }
	        }
        }
		/// <summary>Handles notification of color changes</summary>
		/// <param name="Message">Message</param>
		[MessageMethod(Elrevia.Vcl.Controls.Unit.CM_COLORCHANGED)]
		public virtual void CMColorChanged(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			base.CMColorChanged(ref Message);
			if (this.HandleAllocated() && Elrevia.Vcl.Controls.Unit.NewStyleControls)
			{
				Elrevia.Vcl.Types.TRect R = ClientRect;
				// Invalidates the combo child and the edit box, because they paint separately from
				// the outer window.
				if (this.bbn != 0)
				{
					Elrevia.Vcl.Windows.Unit.InvalidateRect(this.bbn, ref R, (LongBool)0);
				}
				if (this.FEditHandle != 0)
				{
					Elrevia.Vcl.Windows.Unit.InvalidateRect(this.FEditHandle, ref R, (LongBool)0);
				}
			}
		}
		/// <summary>Handles notification of parent's color property changes</summary>
		/// <param name="Message">Message</param>
		[MessageMethod(Elrevia.Vcl.Controls.Unit.CM_PARENTCOLORCHANGED)]
		public virtual void CMParentColorChanged(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			base.CMParentColorChanged(ref Message);
			// Without new-style controls, the edit-capable styles take their brush from the
			// parent, so they must repaint when the parent colour changes.
			if (!Elrevia.Vcl.Controls.Unit.NewStyleControls && (this.Style <= TComboBoxExStyle.csExSimple))
			{
				this.Invalidate();
			}
		}
		/// <summary>Handles CN_NOTIFY messages</summary>
		/// <param name="Message">Message</param>
		[MessageMethod(Elrevia.Vcl.Controls.Unit.CN_NOTIFY)]
		public virtual void CNNotify(ref Elrevia.Vcl.Messages.TWMNotify Message)
		{
			tagNMHDR NMHdr = Message.NMHdr;
			switch (NMHdr.code)
			{
				case Elrevia.Vcl.CommCtrl.Unit.CBEN_BEGINEDIT:
					if (this.bbx != null)
					{
						this.bbx(this);
					}
					break;

				case Elrevia.Vcl.CommCtrl.Unit.CBEN_ENDEDITW:
					if (this.bby != null)
					{
						this.bby(this);
					}
					break;

				default:
				{
					// Other notifications are passed to the default handler through an object
					// reference and then written back.
					object tempRefParam = Message as object;
					this.DefaultHandler(ref tempRefParam);
					Message = tempRefParam as TWMNotify;
					break;
				}
			}
		}
		/// <summary>Method ComboExWndProc</summary>
		protected internal void ComboExWndProc(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			this.ComboWndProc(ref Message, this.bbn, this.bbo);
		}
        /// <summary>Method CreateParams</summary>
        /// <param name="Params">Params</param>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
	        // Registers the common control class before the window class name ComboBoxEx32 is
	        // used.
	        Unit.InitCommonControl(Elrevia.Vcl.CommCtrl.Unit.ICC_USEREX_CLASSES);
	        base.CreateParams(ref Params);
	        this.CreateSubClass(ref Params, "ComboBoxEx32");
	        Params.Style = Params.Style | Elrevia.Vcl.Windows.Unit.WS_TABSTOP | Elrevia.Vcl.Windows.Unit.WS_VSCROLL | Elrevia.Vcl.Windows.Unit.WS_CLIPCHILDREN |
	                       Elrevia.Vcl.CommCtrl.Unit.CCS_NORESIZE | Elrevia.Vcl.Windows.Unit.CBS_AUTOHSCROLL |
	                       Unit.ac[(int)this.Style];
	        // The client edge is removed from the outer window.
	        Params.ExStyle &= ~(uint)Elrevia.Vcl.Windows.Unit.WS_EX_CLIENTEDGE;
	        // Double clicks are enabled, and the redraw-on-resize flags are removed to cut down on
	        // flicker.
	        Params.WindowClass.style = (Params.WindowClass.style | Elrevia.Vcl.Windows.Unit.CS_DBLCLKS) &
	                                   ~(uint)(Elrevia.Vcl.Windows.Unit.CS_HREDRAW | Elrevia.Vcl.Windows.Unit.CS_VREDRAW);
        }

        /// <summary>Method CreateWnd</summary>
        protected internal override void CreateWnd()
        {
	        int I = 0;
	        int Count = 0;

	        base.CreateWnd();
	        // The combo child of the outer window gets its own window procedure, ComboExWndProc.
	        // Its old procedure is kept in bbo so messages can be passed on to it.
	        this.FDropHandle = Elrevia.Vcl.Windows.Unit.GetWindow(this.Handle, Elrevia.Vcl.Windows.Unit.GW_CHILD);
	        this.bbn = this.FDropHandle;
	        this.bbo = (IntPtr)Elrevia.Vcl.Windows.Unit.GetWindowLong(this.bbn, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC);
	        Elrevia.Vcl.Windows.Unit.SetWindowLong(this.bbn, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC, this.bbp.get_Handle());
	        switch (this.bbu)
	        {
		        case TComboBoxExStyle.csExDropDown:
		        case TComboBoxExStyle.csExSimple:
			        // Looks at the first child of the combo child. In simple style that child is
			        // the list and the edit box follows it. In drop-down style the first child is
			        // the edit box.
			        var AscendantHWND = (int)Elrevia.Vcl.Windows.Unit.GetWindow(Elrevia.Vcl.Windows.Unit.GetWindow(this.Handle, Elrevia.Vcl.Windows.Unit.GW_CHILD), Elrevia.Vcl.Windows.Unit.GW_CHILD);
			        if (AscendantHWND != 0)
			        {
				        if (this.bbu == TComboBoxExStyle.csExSimple)
				        {
					        this.FListHandle = (uint)AscendantHWND;
					        this.FDefListProc = (IntPtr)Elrevia.Vcl.Windows.Unit.GetWindowLong(this.FListHandle, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC);
					        Elrevia.Vcl.Windows.Unit.SetWindowLong(this.FListHandle, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC, this.FListInstance);
					        AscendantHWND = (int)Elrevia.Vcl.Windows.Unit.GetWindow((uint)AscendantHWND, Elrevia.Vcl.Windows.Unit.GW_HWNDNEXT);
				        }

				        this.FEditHandle = (uint)AscendantHWND;
				        this.FDefEditProc = (IntPtr)Elrevia.Vcl.Windows.Unit.GetWindowLong(this.FEditHandle, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC);
				        Elrevia.Vcl.Windows.Unit.SetWindowLong(this.FEditHandle, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC, this.FEditInstance);
			        }

			        break;
		        case TComboBoxExStyle.csExDropDownList:
			        break;
	        }

	        if (Elrevia.Vcl.Controls.Unit.NewStyleControls && (this.FEditHandle != 0))
	        {
		        // Sets a left margin of 3 pixels in the edit box.
		        Unit.a(this.FEditHandle, Elrevia.Vcl.Messages.Unit.EM_SETMARGINS, 3, 0);
	        }

	        // Items saved in DestroyWnd are restored into the new window, and then the saved copy
	        // is freed. bbt stays true during the copy, and the finally block always resets it and
	        // ends the update.
	        if ((this.bbs != null))
	        {
		        this.ItemsEx.BeginUpdate();
		        this.bbt = true;
		        try
		        {
			        this.ItemsEx.Assign(this.bbs);
			        var tempRefParam = this.ItemsEx;
			        for (I = 0, Count = tempRefParam.Count - 1; I <= Count; I += 1)
			        {
				        this.ItemsEx.SetItem(I);
			        }

			        object tempRefParam2 = this.bbs as object;
			        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempRefParam2);
			        this.bbs = tempRefParam2 as Classes.TCollection;
			        // Assigning the font to itself pushes it onto the new window.
			        this.Font = this.Font;
		        }
		        finally
		        {
			        this.ItemsEx.EndUpdate();
			        this.bbt = false;
		        }
	        }

	        if (this.Images != null)
	        {
		        Elrevia.Vcl.Windows.Unit.PostMessage(this.Handle, Elrevia.Vcl.CommCtrl.Unit.CBEM_SETIMAGELIST, 0, this.Images.Handle);
	        }

	        // Applies the stored extended style to the new window, since SetStyleEx only sends it
	        // when a handle exists.
	        this.SetStyleEx(this.StyleEx);
	        this.bbl = null;
	        var typ = Type.GetTypeFromCLSID(new Guid(ShlObj.Unit.CLSID_AutoComplete));
	        this.bbl = Activator.CreateInstance(typ) as ShlObj.IAutoComplete;
	        if (this.bbl != null)
	        {
		        // Autocomplete attaches to the edit box reported by the control. In drop-down-list
		        // style there is none, and autocomplete is skipped.
		        int LEditHandle = Unit.a(this.Handle, Elrevia.Vcl.CommCtrl.Unit.CBEM_GETEDITCONTROL, 0, 0);
		        if (LEditHandle != 0)
		        {
			        System.Runtime.InteropServices.UCOMIEnumString enumUnknown = new TComboBoxExEnumerator(this.bbw) as System.Runtime.InteropServices.UCOMIEnumString;
			        this.bbl.Init((uint)LEditHandle, enumUnknown, IntPtr.Zero, IntPtr.Zero);
			        this.UpdateAutoComplete();
		        }
	        }
        }

        /// <summary>Method DestroyWnd</summary>
        protected internal override void DestroyWnd()
        {
	        // The items live in the window, so they are copied out before the window is destroyed.
	        // This happens only when there are items and no saved copy already exists.
	        if ((this.bbw.Count > 0) && (this.bbs == null))
	        {
		        this.bbs = new Classes.TCollection(TComboExItem.mq.crm);
		        this.bbs.Assign(this.ItemsEx);
	        }

	        base.DestroyWnd();
        }

        /// <summary>Method GetActionLinkClass</summary>
        [return: TAliasType(typeof(TControlActionLinkClass))]
        protected internal override TControlActionLink.gc GetActionLinkClass() => TComboBoxExActionLink.ms.cro;

        /// <summary>Method GetItemsClass</summary>
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Vcl.StdCtrls.TCustomComboBoxStringsClass))]
        protected internal override TCustomComboBoxStrings.lv GetItemsClass() => TComboBoxExStrings.mt.crp;

        /// <summary>Method GetItemCount</summary>
        protected internal override int GetItemCount() => this.Items.Count;

        /// <summary>Method GetItemHt</summary>
        protected internal override int GetItemHt() => 16;

        /// <summary>Method Notification</summary>
        /// <param name="AComponent">[in,neutral] AComponent</param>
        /// <param name="Operation">Operation</param>
        protected internal override void Notification(System.ComponentModel.Component AComponent, Classes.TOperation Operation)
        {
	        base.Notification(AComponent, Operation);
	        // Drops the image list reference when the list is freed elsewhere, so no stale handle
	        // is kept.
	        if ((Operation == Classes.TOperation.opRemove) && object.Equals(AComponent, this.bbr))
	        {
		        this.Images = null;
	        }
        }

        /// <summary>Method SetDropDownCount</summary>
        /// <param name="Value">[in,neutral] Value</param>
        protected internal override void SetDropDownCount([In] int Value)
        {
	        base.SetDropDownCount(Value);
	        // A live window is rebuilt so the new count takes effect. While loading or designing,
	        // the rebuild is skipped.
	        if ((Classes.TComponentHelper.get_ComponentState(this) & (Classes.TComponentState.csLoading | Classes.TComponentState.csDesigning)) == 0 && this.HandleAllocated())
	        {
		        this.RecreateWnd();
	        }
        }

		[MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_LBUTTONDOWN)]
		public virtual void WMLButtonDown(ref Elrevia.Vcl.Messages.TWMMouse Message)
		{
			// In drop-down-list style with automatic dragging, a click left of the drop button
			// starts a drag instead of opening the list.
			if ((this.DragMode == TDragMode.dmAutomatic) && (this.Style == TComboBoxExStyle.csExDropDownList) && (Message.XPos < this.Width - Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_CXHSCROLL)))
			{
				this.SetFocus();
				this.BeginDrag(false, -1);
			}
			else
			{
				base.WMLButtonDown(ref Message);
				if (this.MouseCapture)
				{
					var parentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
					// Releases mouse capture if focus did not move to this control, for example
					// when a focus handler moved it somewhere else.
					if ((parentForm != null) && !object.Equals(parentForm.ActiveControl, this))
					{
						this.MouseCapture = false;
					}
				}
			}
		}
        /// <summary>Method WndProc</summary>
        /// <param name="Message">Message</param>
        protected internal override void WndProc(ref Elrevia.Vcl.Messages.TMessage Message)
        {
	        switch (Message.Msg)
	        {
		        case Elrevia.Vcl.Controls.Unit.CN_CTLCOLORMSGBOX:
		        case Elrevia.Vcl.Controls.Unit.CN_CTLCOLOREDIT:
		        case Elrevia.Vcl.Controls.Unit.CN_CTLCOLORLISTBOX:
		        case Elrevia.Vcl.Controls.Unit.CN_CTLCOLORBTN:
		        case Elrevia.Vcl.Controls.Unit.CN_CTLCOLORDLG:
		        case Elrevia.Vcl.Controls.Unit.CN_CTLCOLORSCROLLBAR:
		        case Elrevia.Vcl.Controls.Unit.CN_CTLCOLORSTATIC:
			        // For the edit-capable styles without new-style controls, the parent brush is
			        // returned for all colour messages. Otherwise they go to base handling.
			        if (!Elrevia.Vcl.Controls.Unit.NewStyleControls && (this.Style <= TComboBoxExStyle.csExSimple))
			        {
				        Message.Result = (int)this.Parent.Brush.Handle;
			        }
			        else
			        {
				        base.WndProc(ref Message);
			        }

			        break;
		        default:
			        base.WndProc(ref Message);
			        break;
	        }
        }

        /// <summary>Create a TCustomComboBoxEx instance</summary>
        /// <param name="AOwner">AOwner</param>
        /// <returns>A TCustomComboBoxEx instance</returns>
        public TCustomComboBoxEx(System.ComponentModel.Component AOwner) : base(AOwner)
        {
	        // The control and its autocomplete COM object need a single-threaded apartment.
	        Elrevia.Vcl.Units.SysUtils.CheckThreadingModel(ApartmentState.STA);
	        Unit.CheckCommonControl(Elrevia.Vcl.CommCtrl.Unit.ICC_USEREX_CLASSES);
	        bbp = new TComboExInstance();
	        bbp.set_Handle(Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(ComboExWndProc));
	        this.Items = new TComboBoxExStrings(this);
	        (this.Items as TComboBoxExStrings).ComboBox = this;
	        this.bbw = (this.Items as TComboBoxExStrings).bcb;
	        this.bbq = new TChangeLink();
	        this.bbq.set_OnChange(this.ImageListChange);
	        this.bbu = TComboBoxExStyle.csExDropDown;
	        this.bbm = TAutoCompleteOptions.acoAutoAppend;

	        // CoInitializeEx is looked up in ole32.dll only once per process, and CoInitialize is
	        // used when it is missing. Every construction initializes COM, and Dispose balances it
	        // with CoUninitialize.
	        if (!Unit.ddu)
	        {
		        Unit.ddu = true;
		        int Handle = Elrevia.Vcl.Windows.Unit.GetModuleHandle("ole32.dll");
		        if (Handle != 0)
		        {
			        Unit.ddt = Elrevia.Vcl.Windows.Unit.GetProcAddress(Handle, "CoInitializeEx");
		        }
	        }

	        if (Unit.ddt != (nint)IntPtr.Zero)
	        {
		        Elrevia.Vcl.ActiveX.Unit.CoInitializeEx(IntPtr.Zero, Elrevia.Vcl.ActiveX.Unit.COINIT_APARTMENTTHREADED);
	        }
	        else
	        {
		        Elrevia.Vcl.ActiveX.Unit.CoInitialize(IntPtr.Zero);
	        }
        }

        /// <summary>Routine Dispose</summary>
        public override void Dispose()
        {
	        if (!this.Disposed_)
	        {
		        this.Items.Free();

		        object tempRefParam = this.bbq as object;
		        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempRefParam);
		        this.bbq = tempRefParam as TChangeLink;
		        if (this.HandleAllocated())
		        {
			        this.DestroyWindowHandle();
		        }

		        if (this.bbp != null)
		        {
			        // The window procedure thunk is freed only after the window is destroyed, so
			        // no messages can still reach it.
			        Elrevia.Vcl.WinUtils.Unit.FreeObjectInstance(this.bbp.get_Handle());
			        this.bbp.set_Handle(null);
			        GC.SuppressFinalize(this.bbp);
			        object tempRefParam2 = this.bbp as object;
			        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempRefParam2);
			        this.bbp = tempRefParam2 as TComboExInstance;
		        }

		        object tempRefParam3 = this.bbs as object;
		        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempRefParam3);
		        this.bbs = tempRefParam3 as Classes.TCollection;
		        this.bbl = null;

		        Elrevia.Vcl.ActiveX.Unit.CoUninitialize();
		        base.Dispose();
		        this.Disposed_ = true;
	        }
        }
        /// <summary>Method Focused</summary>
        public override bool Focused()
        {
	        uint Wnd;
	        bool Result = false;
	        if (this.HandleAllocated())
	        {
		        Wnd = Elrevia.Vcl.Windows.Unit.GetFocus();
		        int tempRefParam;
		        // The control counts as focused when focus is on the edit box, the list or the
		        // combo child.
		        if ((Wnd != this.FEditHandle) && (Wnd != this.FListHandle) && (Wnd != this.bbn))
		        {
			        tempRefParam = 0;
		        }
		        else
		        {
			        tempRefParam = 1;
		        }

		        Result = tempRefParam != 0;
	        }

	        return Result;
        }

        /// <summary>Metaclass implementation of Elrevia.Vcl.ComCtrls.TCustomComboBoxEx</summary>
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class mn : TCustomCombo.ls
        {
            public mn()
            {
                FInstanceTypeHandle = typeof(TCustomComboBoxEx).TypeHandle;
                FClassParent = TCustomCombo.ls.cqp;
            }

            static mn()
            {
                crj = new TCustomComboBoxEx.mn();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomComboBoxEx).TypeHandle);
            }

            /// <summary>Constructor</summary>
            /// <param name="AOwner">Owner</param>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TCustomComboBoxEx(AOwner);
            }
        }
    }
}
