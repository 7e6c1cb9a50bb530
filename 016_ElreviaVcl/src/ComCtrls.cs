/*
 * Wraps the extended combo box common control as a component. TCustomComboBoxEx keeps its style,
 * image list, auto-complete and selection settings in fields. When a window handle exists, it
 * sends each change to the window by message, or rebuilds the window when the change affects
 * creation parameters. Its Items strings object owns the TComboExItems collection that ItemsEx
 * exposes, so both views share one set of items. TComboExItems gives new items default values and
 * tells the owning window to drop a row when an item is extracted. The nested MetaClass types act
 * as class references that create instances from an owner.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using System.Drawing;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TCustomComboBoxEx : TCustomCombo
	{
		[System.CLSCompliant(false), ComVisible(false)]
		public partial class MetaClass : TCustomCombo.qy
		{
			/// <summary>
			/// Records the type this class reference creates and links it to the parent reference
			/// TCustomCombo.qy.axw.
			/// </summary>
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TCustomComboBoxEx).TypeHandle;
				this.FClassParent = TCustomCombo.qy.axw;
			}
			
			
			/// <summary>
			/// Builds the single instance kept in bbg, then forces TCustomComboBoxEx's static
			/// constructor to run, which in turn runs the ComCtrls unit's static constructor.
			/// </summary>
			static MetaClass()
			{
				bbg = new TCustomComboBoxEx.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomComboBoxEx).TypeHandle);
			}
			
			/// <summary>
			/// Creates a combo box owned by AOwner; the base factory signature returns it as
			/// object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object Result = new TCustomComboBoxEx(AOwner);
				return Result;
			}
		} // class MetaClass

		/// <summary>
		/// Only styles ordered at or below csExSimple return text; any other style gives an empty
		/// string. SelStart is zero-based while Copy is one-based, hence the + 1: with Text
		/// "abcdef", SelStart 2 and SelLength 3, the result is "cde".
		/// </summary>
		internal string GetSelText()
		{
			string Result = "";
			if (this.FStyle <= TComboBoxExStyle.csExSimple)
			{
				Result = Elrevia.Delphi.Units.System.Copy(this.Text, this.GetSelStart() + 1, this.GetSelLength());
			}
			return Result;
		}

		/// <summary>
		/// Called through FImageChangeLink whenever the assigned list changes, and sends the list's
		/// current handle to the window again. Sender must be a TCustomImageList. Without a handle
		/// there is no window to update.
		/// </summary>
		internal void ImageListChange(object Sender)
		{
			if (this.HandleAllocated())
			{
				this.Perform(1026, IntPtr.Zero, (Sender as TCustomImageList).Handle);
			}
		}

		/// <summary>
		/// The old list is detached from the change link first, so it no longer calls
		/// ImageListChange once it is replaced.
		/// </summary>
		internal void SetImages([System.Runtime.InteropServices.In] Elrevia.Vcl.TCustomImageList Value)
		{
			if (this.Images != null)
			{
				this.Images.UnRegisterChanges(this.FImageChangeLink);
			}
			this.FImages = Value;
			if (this.Images != null)
			{
				this.Images.RegisterChanges(this.FImageChangeLink);
				// FreeNotification makes the list report its removal to Notification, which then
				// sets Images to null.
				this.Images.FreeNotification(this);
				if (this.HandleAllocated())
				{
					// Posted, not sent, so the window takes the new handle when it next processes
					// its message queue.
					Elrevia.Vcl.Units.Windows.PostMessage(this.Handle, 1026, IntPtr.Zero, this.Images.Handle);
				}
			}
			else
			{
				if (this.HandleAllocated())
				{
					// Clearing the list sends a zero handle at once and then rebuilds the window.
					this.Perform(1026, IntPtr.Zero, IntPtr.Zero);
					this.RecreateWnd();
				}
			}
		}

		/// <summary>
		/// Replaces the selection in the edit window with Value, only for styles at or below
		/// csExSimple. HandleNeeded creates the window first so that FEditHandle can be used. A
		/// null Value is sent as an empty string.
		/// </summary>
		internal void SetSelText([System.Runtime.InteropServices.In] string Value)
		{
			TComboBoxExStyle CurrentStyle = this.FStyle;
			if (CurrentStyle <= TComboBoxExStyle.csExSimple)
			{
				this.HandleNeeded();
				if (Value != null)
				{
					Elrevia.Vcl.Units.Messages.SendTextMessage(this.FEditHandle, 194, IntPtr.Zero, Value);
				}
				else
				{
					Elrevia.Vcl.Units.Messages.SendTextMessage(this.FEditHandle, 194, IntPtr.Zero, "");
				}
			}
		}

		/// <summary>
		/// Only csExSimple drops csFixedHeight; every other style keeps a fixed height. An existing
		/// window is recreated because the style also feeds the creation parameters through the
		/// fv.ComboBoxExStyles entry in CreateParams.
		/// </summary>
		internal void SetStyle(TComboBoxExStyle Value)
		{
			if (this.FStyle != Value)
			{
				this.FStyle = Value;
				if (Value == TComboBoxExStyle.csExSimple)
				{
					this.ControlStyle = this.ControlStyle & ~TControlStyle.csFixedHeight;
				}
				else
				{
					this.ControlStyle |= TControlStyle.csFixedHeight;
				}
				if (this.HandleAllocated())
				{
					this.RecreateWnd();
				}
			}
		}

		/// <summary>
		/// Assign copies Value's items into the existing collection instead of swapping the
		/// reference. This keeps FItemsEx the same collection that Items owns.
		/// </summary>
		internal void SetItemsEx([System.Runtime.InteropServices.In] Elrevia.Vcl.TComboExItems Value)
		{
			this.FItemsEx.Assign(Value);
		}

		/// <summary>
		/// Stores Value and, when a handle exists, folds the set into one flag word. Each member
		/// from csExCaseSensitive through csExPathWordBreakProc is tested against its ordinal bit,
		/// 1 &lt;&lt; ordinal. When present, it adds its entry from fu.ComboExStyles. For example,
		/// a member with ordinal 2 is tested against mask 4. Without a handle only the field
		/// changes.
		/// </summary>
		internal void SetStyleEx([System.Runtime.InteropServices.In] TComboBoxExStyles Value)
		{
			TComboBoxExStyleEx StyleItem;
			uint ExStyle = 0;
			this.FStyleEx = Value;
			if (this.HandleAllocated())
			{
				StyleItem = TComboBoxExStyleEx.csExCaseSensitive;
				do
				{
					{
						if (((int) this.FStyleEx & (1 << (int) StyleItem)) != 0)
						{
							ExStyle |= fu.ComboExStyles[(int) StyleItem];
						}
					}
					{
						StyleItem++;
					}
				} while (StyleItem <= TComboBoxExStyleEx.csExPathWordBreakProc);
				Elrevia.Vcl.Units.Windows.SendMessage(this.Handle, 1038, IntPtr.Zero, new IntPtr(ExStyle));
			}
		}

		/// <summary>
		/// Reduces to "no action, or an action that is not a TCustomListAction". ItemsEx therefore
		/// counts as stored unless a list action supplies the items.
		/// </summary>
		internal bool IsItemsExStored()
		{
			bool Result = (this.Action == null) || (this.Action != null) && !(this.Action is TCustomListAction);
			return Result;
		}

		internal int GetDropDownCount()
		{
			int Result = base.DropDownCount;
			return Result;
		}

		/// <summary>
		/// Does nothing unless both a window handle and FAutoCompleteIntf exist. If the object
		/// supports IAutoComplete2, every option sets its own bit, from 1 for acoAutoSuggest up to
		/// 0x40 for acoRtlReading. For example, acoAutoSuggest plus acoAutoAppend gives 3, and the
		/// constructor's default acoAutoAppend alone gives 2. Otherwise only acoAutoSuggest
		/// matters, and it switches the object on or off.
		/// </summary>
		internal void UpdateAutoComplete()
		{
			if (this.HandleAllocated() && this.FAutoCompleteIntf != null)
			{
				IAutoComplete AutoComplete = FAutoCompleteIntf;
				bool Supported;
				uint Options;
				IAutoComplete2 AutoComplete2;
				object Intf;
				Supported = Elrevia.Vcl.Units.SysUtils.Supports(AutoComplete, typeof(IAutoComplete2).TypeHandle, out Intf);
				AutoComplete2 = Intf as IAutoComplete2;
				if (Supported)
				{
					if (this.FAutoCompleteOptions == 0)
					{
						// An empty option set clears every option in one call.
						AutoComplete2.SetOptions(0);
					}
					else
					{
						Options = 0;
						if ((this.FAutoCompleteOptions & TAutoCompleteOptions.acoAutoSuggest) != 0)
						{
							Options |= 1;
						}
						if ((this.FAutoCompleteOptions & TAutoCompleteOptions.acoAutoAppend) != 0)
						{
							Options |= 2;
						}
						if ((this.FAutoCompleteOptions & TAutoCompleteOptions.acoSearch) != 0)
						{
							Options |= 4;
						}
						if ((this.FAutoCompleteOptions & TAutoCompleteOptions.acoFilterPrefixes) != 0)
						{
							Options |= 8;
						}
						if ((this.FAutoCompleteOptions & TAutoCompleteOptions.acoUseTab) != 0)
						{
							Options |= 0x10;
						}
						if ((this.FAutoCompleteOptions & TAutoCompleteOptions.acoUpDownKeyDropsList) != 0)
						{
							Options |= 0x20;
						}
						if ((this.FAutoCompleteOptions & TAutoCompleteOptions.acoRtlReading) != 0)
						{
							Options |= 0x40;
						}
						AutoComplete2.SetOptions(Options);
					}
				}
				else
				{
					// LongBool uses -1 for true and 0 for false.
					this.FAutoCompleteIntf.Enable((Elrevia.Delphi.LongBool) (((this.FAutoCompleteOptions & TAutoCompleteOptions.acoAutoSuggest) != 0) ? -1 : 0));
				}
			}
		}

		internal void SetAutoCompleteOptions([System.Runtime.InteropServices.In] TAutoCompleteOptions Value)
		{
			// An unchanged value skips the update.
			if (this.FAutoCompleteOptions != Value)
			{
				this.FAutoCompleteOptions = Value;
				this.UpdateAutoComplete();
			}
		}

		/// <summary>
		/// After the inherited handling, takes images and item index from a TStaticListAction. With
		/// CheckDefaults false, Images is always copied; with it set, Images is only filled when
		/// none is assigned yet.
		/// </summary>
		protected internal override void ActionChange(object Sender, bool CheckDefaults)
		{
			base.ActionChange(Sender, CheckDefaults);
			if (Sender is Elrevia.Vcl.TStaticListAction)
			{
				TStaticListAction ListAction = Sender as TStaticListAction;
				if (!CheckDefaults || (this.Images == null))
				{
					this.Images = ListAction.Images;
				}
				if (!CheckDefaults || this.ItemIndex != -1)
				{
					this.ItemIndex = ListAction.ItemIndex;
				}
			}
		}

		[Elrevia.Delphi.MessageMethod(45065)]
		public virtual void CMParentColorChanged(ref TMessage Message)
		{
			base.CMParentColorChanged(ref Message);
			// Old-style controls with an edit part repaint so the new parent colour shows.
			if (!Elrevia.Vcl.Units.Controls.NewStyleControls && (this.Style <= TComboBoxExStyle.csExSimple))
			{
				this.Invalidate();
			}
		}

		/// <summary>
		/// The two codes matched below raise OnBeginEdit or OnEndEdit and skip default handling.
		/// Every other notification code goes to DefaultHandler.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(48206)]
		public virtual void CNNotify(ref TWMNotify Message)
		{
			tagNMHDR Header = Message.NMHdr;
			switch (Header.code)
			{
				case -804:
					if (this.FOnBeginEdit != null)
					{
						this.FOnBeginEdit(this);
					}
					break;
				case -806:
					if (this.FOnEndEdit != null)
					{
						this.FOnEndEdit(this);
					}
					break;
				default:
					// The message is passed by reference as object. Reading it back keeps any
					// change DefaultHandler makes.
					object Msg = Message;
					this.DefaultHandler(ref Msg);
					Message = Msg as TWMNotify;
					break;
			}
		}

		/// <summary>
		/// Wrapped by the constructor into a callable window-procedure instance. It hands each
		/// message to ComboWndProc together with FComboBoxExHandle and FComboBoxExDefProc.
		/// </summary>
		protected internal void ComboExWndProc(ref TMessage Message)
		{
			this.ComboWndProc(ref Message, this.FComboBoxExHandle, this.FComboBoxExDefProc);
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			// The common control class is loaded before the inherited parameters are built and the
			// ComboBoxEx32 class is subclassed.
			Elrevia.Vcl.Units.ComCtrls.InitCommonControl(512);
			base.CreateParams(ref Params);
			this.CreateSubClass(ref Params, "ComboBoxEx32");
			// Adds fixed style bits and the entry for the current Style from fv.ComboBoxExStyles,
			// so Style must be a valid index into that table.
			Params.Style = Params.Style | 65536 | 2097152 | 33554432 | 4 | 64 | fv.ComboBoxExStyles[(int) this.Style];
			// Clears the bits of 513 from the extended style. Below, the class style gains bit 8
			// and loses bits 1 and 2.
			Params.ExStyle = Params.ExStyle & ~513u;
			Params.WindowClass.style = (Params.WindowClass.style | 8) & ~3u;
		}

		protected internal override void DestroyWnd()
		{
			// When the window is being recreated and holds items, copies ItemsEx into FMemStream
			// and saves ItemIndex in FSaveIndex before the inherited code destroys the window. The
			// null check keeps an existing copy from being replaced. Outside recreation, or with
			// no items, nothing is saved.
			if ((this.ItemsEx.Count > 0) && (this.FMemStream == null) && ((this.ControlState & TControlState.csRecreating) != 0))
			{
				this.FMemStream = new TCollection(TComboExItem.up.bbk);
				this.FMemStream.Assign(this.ItemsEx);
				this.FSaveIndex = this.ItemIndex;
			}
			base.DestroyWnd();
		}

		/// <summary>
		/// Class references the base class uses to create this control's action link and its Items
		/// strings object.
		/// </summary>
		protected internal override TControlActionLink.nc GetActionLinkClass()
		{
			TControlActionLink.nc Result = TComboBoxExActionLink.ur.bbm;
			return Result;
		}

		protected internal override TCustomComboBoxStrings.qx GetItemsClass()
		{
			TCustomComboBoxStrings.qx Result = TComboBoxExStrings.un.bbi;
			return Result;
		}

		protected internal override int GetItemCount()
		{
			int Result = this.Items.Count;
			return Result;
		}

		protected internal override int GetItemHt()
		{
			// Item height is a fixed 16, whatever font or images are set.
			int Result = 16;
			return Result;
		}

		protected internal override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// When the assigned image list is freed, setting Images to null detaches the change
			// link, clears the list in the window and recreates the window.
			if ((Operation == TOperation.opRemove) && object.Equals(AComponent, this.FImages))
			{
				this.Images = null;
			}
		}

		protected internal override void SetDropDownCount([System.Runtime.InteropServices.In] int Value)
		{
			base.SetDropDownCount(Value);
			// Rebuilds the window so the new count takes effect, only at run time after loading
			// and when a handle exists. While loading or designing, only the inherited value
			// changes.
			if (((TComponentHelper.get_ComponentState(this) & (TComponentState.csLoading | TComponentState.csDesigning)) == 0) && this.HandleAllocated())
			{
				this.RecreateWnd();
			}
		}

		[Elrevia.Delphi.MessageMethod(513)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			// In automatic drag mode with csExDropDownList, a press left of the right-hand strip
			// starts a drag instead of the normal click. The strip's width comes from a system
			// metric.
			if (((this.DragMode == TDragMode.dmAutomatic) && (this.Style == TComboBoxExStyle.csExDropDownList)) && (Message.XPos < (this.Width - Elrevia.Vcl.Units.Windows.GetSystemMetrics(21))))
			{
				this.SetFocus();
				this.BeginDrag(false, -1);
			}
			else
			{
				base.WMLButtonDown(ref Message);
				// After normal handling, capture is released when the parent form's active control
				// is some other control.
				if (this.MouseCapture)
				{
					TCustomForm ParentForm = Elrevia.Vcl.Units.Forms.GetParentForm(this, true);
					if ((ParentForm != null) && !object.Equals(ParentForm.ActiveControl, this))
					{
						this.MouseCapture = false;
					}
				}
			}
		}

		protected internal override void WndProc(ref TMessage Message)
		{
			int Msg = Message.Msg;
			// The unsigned compare selects messages 48434 to 48440 in one test. For 48433 the
			// difference wraps to a huge unsigned value, and for 48441 it equals 7, so both fail.
			if ((uint)(Msg - 48434) < 7)
			{
				if (!Elrevia.Vcl.Units.Controls.NewStyleControls && (this.Style <= TComboBoxExStyle.csExSimple) && this.Parent != null)
				{
					// For old-style controls with an edit box, the parent's brush paints these
					// parts. When this does not apply, the message goes to base handling.
					Message.Result = this.Parent.Brush.Handle;
				}
				else
				{
					base.WndProc(ref Message);
				}
			}
			else
			{
				base.WndProc(ref Message);
			}
		}

		[Elrevia.Delphi.MessageMethod(83)]
		public virtual void WMHelp(ref TWMHelp Message)
		{
			// The help info is read, given this control's handle and written back as a whole. The
			// boxed message is read back after DefaultHandler.
			tagHELPINFO HelpInfo = Message.HelpInfo;
			HelpInfo.hItemHandle = this.Handle;
			Message.HelpInfo = HelpInfo;
			object Msg = Message;
			this.DefaultHandler(ref Msg);
			Message = Msg as TWMHelp;
		}

		public TCustomComboBoxEx(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// Requires a single-threaded apartment and the common control class. Items is a
			// TComboBoxExStrings pointing back to this control, and FItemsEx is that object's own
			// FItems, so Items and ItemsEx share one collection. Defaults are csExDropDown and
			// acoAutoAppend.
			Elrevia.Vcl.Units.SysUtils.CheckThreadingModel(System.Threading.ApartmentState.STA);
			Elrevia.Vcl.Units.ComCtrls.CheckCommonControl(512);
			FComboBoxExInstance = new TComboExInstance();
			// ComboExWndProc is wrapped in an instance with a handle that window code can call;
			// Dispose frees it.
			FComboBoxExInstance.set_Handle(Elrevia.Vcl.Units.WinUtils.MakeObjectInstance(new TWndMethod(ComboExWndProc)));
			this.Items = new TComboBoxExStrings(this);
			(this.Items as TComboBoxExStrings).ComboBox = this;
			this.FItemsEx = (this.Items as TComboBoxExStrings).FItems;
			this.FImageChangeLink = new TChangeLink();
			this.FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
			this.FStyle = TComboBoxExStyle.csExDropDown;
			this.FAutoCompleteOptions = Elrevia.Vcl.TAutoCompleteOptions.acoAutoAppend;
		}

		public override void Dispose()
		{
			// Runs once, since Disposed_ makes later calls do nothing. The window handle is
			// destroyed before the window-procedure instance is freed, so no window remains that
			// could still route messages through it. FreeAndNil takes an object by reference, so
			// each field is copied out, freed and assigned back as null.
			if (!Disposed_)
			{
				this.Items.Free();
				object ChangeLink = this.FImageChangeLink;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ChangeLink);
				this.FImageChangeLink = ChangeLink as TChangeLink;
				if (this.HandleAllocated())
				{
					this.DestroyWindowHandle();
				}
				if (this.FComboBoxExInstance != null)
				{
					Elrevia.Vcl.Units.WinUtils.FreeObjectInstance(this.FComboBoxExInstance.get_Handle());
					this.FComboBoxExInstance.set_Handle(null);
					System.GC.SuppressFinalize(this.FComboBoxExInstance);
					object Instance = this.FComboBoxExInstance;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Instance);
					this.FComboBoxExInstance = Instance as TComboExInstance;
				}
				object MemStream = this.FMemStream;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref MemStream);
				this.FMemStream = MemStream as TCollection;
				this.FAutoCompleteIntf = null;
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// True when keyboard focus is on the edit, list or outer window. Without a handle the
		/// result is false.
		/// </summary>
		public override bool Focused()
		{
			bool Result = false;
			if (this.HandleAllocated())
			{
				IntPtr FocusHandle = Elrevia.Vcl.Units.Windows.GetFocus();
				Result = (FocusHandle == this.FEditHandle) || (FocusHandle == this.FListHandle) || (FocusHandle == this.FComboBoxExHandle);
			}
			return Result;
		}

		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TAutoCompleteOptions AutoCompleteOptions
		{
			get
			{
				Elrevia.Vcl.TAutoCompleteOptions Result = this.FAutoCompleteOptions;
				return Result;
			}
			
			[param: System.Runtime.InteropServices.In]
			set
			{
				this.SetAutoCompleteOptions(value);
			}
		} // AutoCompleteOptions
		
		/// <summary>
		/// The setter goes through SetDropDownCount, so a changed count also rebuilds the window.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int DropDownCount
		{
			get
			{
				int Result = this.GetDropDownCount();
				return Result;
			}
			
			[param: System.Runtime.InteropServices.In]
			set
			{
				this.SetDropDownCount(value);
			}
		} // DropDownCount
		
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TCustomImageList Images
		{
			get
			{
				Elrevia.Vcl.TCustomImageList Result = this.FImages;
				return Result;
			}
			
			[param: System.Runtime.InteropServices.In]
			set
			{
				this.SetImages(value);
			}
		} // Images

		public Elrevia.Vcl.TComboExItems ItemsEx
		{
			get
			{
				Elrevia.Vcl.TComboExItems Result = this.FItemsEx;
				return Result;
			}
			
			[param: System.Runtime.InteropServices.In]
			set
			{
				this.SetItemsEx(value);
			}
		} // ItemsEx
		
		public bool stored_ItemsEx()
		{
			bool Result = this.IsItemsExStored();
			return Result;
		} // stored_ItemsEx
		
		[System.ComponentModel.Browsable(false)]
		public string SelText
		{
			get
			{
				string Result = this.GetSelText();
				return Result;
			}
			
			[param: System.Runtime.InteropServices.In]
			set
			{
				this.SetSelText(value);
			}
		} // SelText
		
		[System.ComponentModel.Browsable(false)]
		public TComboBoxExStyle Style
		{
			get
			{
				TComboBoxExStyle Result = this.FStyle;
				return Result;
			}
			
			set
			{
				this.SetStyle(value);
			}
		} // Style
		
		[System.ComponentModel.Browsable(false)]
		public TComboBoxExStyles StyleEx
		{
			get
			{
				TComboBoxExStyles Result = this.FStyleEx;
				return Result;
			}
			
			[param: System.Runtime.InteropServices.In]
			set
			{
				this.SetStyleEx(value);
			}
		} // StyleEx

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnBeginEdit()
		{
			Elrevia.Vcl.TNotifyEvent Result = this.FOnBeginEdit;
			return Result;
		} // get_OnBeginEdit
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnBeginEdit(Elrevia.Vcl.TNotifyEvent Value)
		{
			this.FOnBeginEdit = Value;
		} // set_OnBeginEdit
		
		/// <summary>
		/// Holds one handler only: adding replaces the current one, and removing clears it only
		/// when given the same handler. The accessors lock on the instance.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event Elrevia.Vcl.TNotifyEvent OnBeginEdit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnBeginEdit(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.FOnBeginEdit == value)
				{
					this.set_OnBeginEdit(null);
				}
			}
		} // OnBeginEdit

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnEndEdit()
		{
			Elrevia.Vcl.TNotifyEvent Result = this.FOnEndEdit;
			return Result;
		} // get_OnEndEdit
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndEdit(Elrevia.Vcl.TNotifyEvent Value)
		{
			this.FOnEndEdit = Value;
		} // set_OnEndEdit
		
		/// <summary>
		/// Follows the same single-handler rule as OnBeginEdit.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event Elrevia.Vcl.TNotifyEvent OnEndEdit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnEndEdit(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.FOnEndEdit == value)
				{
					this.set_OnEndEdit(null);
				}
			}
		} // OnEndEdit

		/// <summary>
		/// Makes the ComCtrls unit's static constructor run before this class is first used.
		/// </summary>
		static TCustomComboBoxEx()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
	} // class TCustomComboBoxEx
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TComboExItems : TListControlItems
	{
		[System.CLSCompliant(false), ComVisible(false)]
		public partial class MetaClass : TListControlItems.uf
		{
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TComboExItems).TypeHandle;
				this.FClassParent = TListControlItems.uf.bba;
			}
			
			
			/// <summary>
			/// Builds the single instance kept in bbj and runs TComboExItems' static constructor.
			/// </summary>
			static MetaClass()
			{
				bbj = new TComboExItems.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComboExItems).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(System.MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.MetaTCollectionItem))] TCollectionItem.MetaTCollectionItem ItemClass)
			{
				object Result = new TComboExItems(AOwner, ItemClass);
				return Result;
			}
		} // class MetaClass

		internal TComboExItem GetComboItem([System.Runtime.InteropServices.In] int Index)
		{
			// The as-cast gives null when the item at Index is not a TComboExItem.
			TComboExItem Result = base[Index] as TComboExItem;
			return Result;
		}

		protected internal override void Notify(Elrevia.Vcl.TCollectionItem Item, TCollectionNotification Action)
		{
			// A new item gets -1 for every index field and for indent, no data and an empty
			// caption. Before an item is extracted, a message carrying its index goes to the
			// owner, which must be a TWinControl. That step is skipped while the owner is being
			// destroyed.
			switch (Action)
			{
			    case TCollectionNotification.cnAdded:
			    {
					TComboExItem ComboItem = Item as TComboExItem;
					ComboItem.FImageIndex = -1;
					ComboItem.FSelectedImageIndex = -1;
					ComboItem.FIndent = -1;
					ComboItem.FOverlayImageIndex = -1;
					ComboItem.FData = null;
					ComboItem.FCaption = "";
				}
				break;
			    case TCollectionNotification.cnExtracting:
			    {
					if ((TComponentHelper.get_ComponentState(this.Owner() as TWinControl) & TComponentState.csDestroying) == 0)
					{
						Elrevia.Vcl.Units.Windows.SendMessage((this.Owner() as TWinControl).Handle, 324, new IntPtr(Item.Index), IntPtr.Zero);
					}
				}
				break;
			}
		}

		public TComboExItem Add()
		{
			TComboExItem Result = base.Add() as TComboExItem;
			return Result;
		}

		/// <summary>
		/// Sets every field of the new item first and only then calls SetItem on its index.
		/// </summary>
		public TComboExItem AddItem([System.Runtime.InteropServices.In] string Caption, [System.Runtime.InteropServices.In] int ImageIndex, [System.Runtime.InteropServices.In] int SelectedImageIndex, [System.Runtime.InteropServices.In] int OverlayImageIndex, [System.Runtime.InteropServices.In] int Indent, object Data)
		{
			TComboExItem Result = this.Add();
			Result.Caption = Caption;
			Result.ImageIndex = ImageIndex;
			Result.SelectedImageIndex = SelectedImageIndex;
			Result.OverlayImageIndex = OverlayImageIndex;
			Result.Indent = Indent;
			Result.Data = Data;
			this.SetItem(Result.Index);
			return Result;
		}

		public TComboExItem Insert(int Index)
		{
			int Count, I;
			// Inserting shifts later items up, so SetItem runs for each index from Index to the
			// end. For example, with five items Insert(2) leaves six and calls SetItem for 2, 3, 4
			// and 5.
			TComboExItem Result = base.Insert(Index) as TComboExItem;
			int First = Index;
			Count = this.Count;
			I = First;
			if ( Count > I ) do
			{
				this.SetItem(I);
				++I;
			} while (I != Count);
			return Result;
		}

		[System.Runtime.CompilerServices.IndexerName("ComboItems")]
		[System.ComponentModel.Browsable(false)]
		public TComboExItem this[[System.Runtime.InteropServices.In] int Index]
		{
			get
			{
				TComboExItem Result = this.GetComboItem(Index);
				return Result;
			}
		} // this

		static TComboExItems()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		
		public TComboExItems(System.MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.MetaTCollectionItem))] TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass)
		{
		}
	} // class TComboExItems

}
