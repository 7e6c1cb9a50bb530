/*
 * Implements a menu component that owns a root item tree (Items), an optional image list, a
 * bidirectional-text mode and the handle of the window that shows it. It routes window-level menu
 * events (commands, popups, shortcut keys and menu characters) to items found by searching that
 * tree. Most lookups go through FindItem, which runs Unit.IterateMenus with a finder over Items;
 * DispatchCommand, DispatchPopup, IsShortCut, GetHelpContext and the menu-character helpers use
 * it. Owner-draw and image changes refresh the items through UpdateItems. Item changes come back
 * through MenuChanged and are raised as OnChange. The remaining members pass component,
 * persistence and class-info work to TComponentHelper, TPersistentHelper and TObjectHelper.
 */
#region Header

#pragma warning disable 626
#pragma warning disable 169
#pragma warning disable 219
#pragma warning disable 414

#endregion

namespace Elrevia.Vcl.Menus
{
	#region Classes

	[System.ComponentModel.Design.Serialization.RootDesignerSerializer("", "", false)]
	public partial class TMenu : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.Classes.IVclComponent, Elrevia.Vcl.Classes.IPersistentHelper
	{
		/// <summary>
		/// Acts only when the mode really changes. Setting a mode clears the parent flag (anv), so
		/// an explicitly set mode stops following the owning control. DoBiDiModeChanged then pushes
		/// the new mode to the native menu.
		/// </summary>
		internal void SetBiDiMode( Elrevia.Vcl.Classes.TBiDiMode e )
		{
			if ( anq != e )
			{
				anq = e;
				anv = false;
				DoBiDiModeChanged();
			}
		}
		
		/// <summary>
		/// Items are refreshed because IsOwnerDraw, and with it the caption lookup in
		/// DoGetMenuString, depends on this flag.
		/// </summary>
		internal void SetOwnerDraw( bool e )
		{
			if ( e != anu )
			{
				anu = e;
				UpdateItems();
			}
		}
		
		/// <summary>
		/// Moves the change link anw from the old list to the new one, so only the current list
		/// calls ImageListChange. FreeNotification makes Notification run when the list is removed,
		/// and Notification then clears Images. Items are refreshed even when the same list, or
		/// null, is assigned again.
		/// </summary>
		internal void SetImages( Elrevia.Vcl.ImgList.TCustomImageList e )
		{
			if ( anx != null )
				anx.UnRegisterChanges( anw );
			
			anx = e;
			
			if ( anx != null )
			{
				anx.RegisterChanges( anw );
				anx.FreeNotification( this );
			}
			
			UpdateItems();
		}
		
		/// <summary>
		/// Turning the flag on makes ParentBiDiModeChanged copy the owning control's mode right
		/// away; turning it off keeps the current mode.
		/// </summary>
		internal void SetParentBiDiMode( bool e )
		{
			if ( e != anv )
			{
				anv = e;
				ParentBiDiModeChanged();
			}
		}
		
		/// <summary>
		/// Records the handle and recomputes the cached text-and-state snapshot through
		/// UpdateImage.
		/// </summary>
		internal void SetWindowHandle( [Elrevia.Vcl.Windows.HWND] uint e )
		{
			ans = e;
			UpdateImage();
			// No bidi work is done outside a Middle East locale or when the handle is cleared to
			// 0.
			if ( !Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast || e == 0 )
				return;
			// An explicit mode is reapplied to the native menu by AdjustBiDiBehavior; an inherited
			// mode is copied again from the control that owns the handle.
			if ( !anv )
				AdjustBiDiBehavior();
			else
				ParentBiDiModeChanged();
		}
		
		/// <summary>
		/// Called through the change link. Items are refreshed only if the notifying object is the
		/// list currently assigned, so notifications from any other list are ignored.
		/// </summary>
		internal void ImageListChange( object e )
		{
			if ( object.Equals( e, Images ) )
				UpdateItems();
		}
		
		/// <summary>
		/// The mode needs streaming only when it was set explicitly; an inherited mode is taken
		/// from the parent control again.
		/// </summary>
		internal bool IsBiDiModeStored()
		{
			return !anv;
		}
		
		/// <summary>
		/// Returns true when the snapshot built by GetMenuImage differs from the stored one (ant),
		/// and stores the new snapshot. Without a window handle the snapshot is an empty array, so
		/// clearing the handle reports a change whenever a non-empty snapshot was stored.
		/// </summary>
		internal bool UpdateImage()
		{
			bool result = false;
			byte[] Bytes = new byte[ 0 ];
			
			if ( ans != 0 )
				Bytes = GetMenuImage( Handle );
			
			if ( !Unit.SameBytes( ant, Bytes ) )
			{
				result = true;
				ant = Bytes;
			}
			
			return result;
		}
		
		/// <summary>
		/// The auto flags live on the root item as item flags. Unit.MenuAutoFlags and
		/// Unit.ItemAutoFlags translate between the item and menu enumerations by ordinal, in both
		/// directions.
		/// </summary>
		internal TMenuAutoFlag GetAutoHotkeys()
		{
			return Unit.MenuAutoFlags[(int)Items.adc];
		}
		
		internal void SetAutoHotkeys( [System.Runtime.InteropServices.In] TMenuAutoFlag e )
		{
			Items.adc = Unit.ItemAutoFlags[(int)e];
		}
		
		internal TMenuAutoFlag GetAutoLineReduction()
		{
			return Unit.MenuAutoFlags[(int)Items.ade];
		}
		
		internal void SetAutoLineReduction( [System.Runtime.InteropServices.In] TMenuAutoFlag e )
		{
			Items.ade = Unit.ItemAutoFlags[(int)e];
		}
		
		/// <summary>
		/// Serialises every entry of native menu e as its text bytes, followed by '$' if state bit
		/// 2 is set, '@' if bit 64 is set, '#' if bit 1 is set, and finally ';'. For example,
		/// "Open" with state 2 followed by "Exit" with state 0 gives the bytes of "Open$;Exit;".
		/// The same flag, 1024, is passed to both the text and the state queries.
		/// </summary>
		internal byte[] GetMenuImage( [Elrevia.Vcl.Windows.HMENU] uint e )
		{
			int i, j;
			ushort k;
			// Working buffer; it starts at 512 bytes and is trimmed to the i bytes actually
			// written before it is returned.
			int size = 512;
			byte[] s = new byte[ size ];
			
			i = 0;
			int count = Elrevia.Vcl.Windows.Unit.GetMenuItemCount( e );
			j = 0;
			
			// The do/while visits indices 0 to count-1; this guard skips it entirely for an empty
			// menu, which then yields an empty array.
			if ( j < count )
			{
				do
				{
					string itemText = DoGetMenuString( e, (uint)j, 1024 );
					byte[] p = Elrevia.Delphi.Units.System.BytesOf( itemText );
					int len = ( p != null ) ? p.Length : 0;
					
					// Reserves room for the text plus up to four marker bytes ('$', '@', '#',
					// ';'). When that does not fit, the buffer doubles, for example from 512 to
					// 1024 bytes, and the bytes written so far are carried over.
					if ( i + len + 4 > size )
					{
						size = size * 2;
						byte[] l = new byte[ size ];
						System.Array.Copy( s, l, s.Length );
						s = l;
					}
					
					System.Array.Copy( p, 0, s, i, ( p != null ) ? p.Length : 0 );
					i = i + ( ( p != null ) ? p.Length : 0 );
					k = (ushort)Elrevia.Vcl.Windows.Unit.GetMenuState( e, (uint)j, 1024 );
					
					// Each marker is one byte written after the text, in the fixed order '$', '@',
					// '#', so equal states always serialise identically.
					if ( ( k & 2 ) != 0 )
					{
						s[i] = (byte)'$';
						i = i + 1;
					}
					if ( ( k & 64 ) != 0 )
					{
						s[i] = (byte)'@';
						i = i + 1;
					}
					if ( ( k & 1 ) != 0 )
					{
						s[i] = (byte)'#';
						i = i + 1;
					}
					
					s[i] = (byte)';';
					i = i + 1;
					
					j = j + 1;
				}
				while ( j != count );
			}
			
			// Only the used prefix is returned, so two snapshots compare equal exactly when their
			// content matches.
			byte[] result = new byte[ i ];
			System.Array.Copy( s, result, i );
			return result;
		}
		
		/// <summary>
		/// In a Middle East locale, switches the mode to the opposite direction and then back to
		/// the saved mode. This makes SetBiDiMode see two real changes, so DoBiDiModeChanged
		/// rewrites the native menu with the stored mode. The finally block restores the parent
		/// flag because SetBiDiMode clears it.
		/// </summary>
		protected internal void AdjustBiDiBehavior(  )
		{
			
			if ( Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast )
			{
				Elrevia.Vcl.Classes.TBiDiMode savedMode = anq;
				bool savedParent = anv;
				
				try
				{
					if ( get_BiDiMode() == Elrevia.Vcl.Classes.TBiDiMode.bdLeftToRight )
						set_BiDiMode( Elrevia.Vcl.Classes.TBiDiMode.bdRightToLeft );
					else
						set_BiDiMode( Elrevia.Vcl.Classes.TBiDiMode.bdLeftToRight );
				}
				finally
				{
					set_BiDiMode( savedMode );
					anv = savedParent;
				}
			}
		}
		
		/// <summary>
		/// Raises OnChange (held in any) with the changed item, or with null for a whole-menu
		/// change, plus the Rebuild request. Nothing happens when no handler is set.
		/// </summary>
		protected internal virtual void DoChange( Elrevia.Vcl.Menus.TMenuItem Source, bool Rebuild )
		{
			if ( any != null )
				any( this, Source, Rebuild );
		}
		
		/// <summary>
		/// Makes the right-to-left type bits of the native menu's entry 0 match IsRightToLeft, then
		/// redraws the window's menu bar. It runs only in a Middle East locale while a window
		/// handle is set. An 80-byte unmanaged text buffer is attached for the query and is freed
		/// in the finally block on every path, including the early return.
		/// </summary>
		protected internal void DoBiDiModeChanged(  )
		{
			uint menuHandle;
			Elrevia.Vcl.Windows.tagMENUITEMINFO MenuInfo = default( Elrevia.Vcl.Windows.tagMENUITEMINFO );
			
			if ( Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && WindowHandle != 0 )
			{
				menuHandle = GetHandle();
				MenuInfo.cbSize = 44;
				MenuInfo.fMask = 16;
				MenuInfo.cch = 80;
				MenuInfo.dwTypeData = System.Runtime.InteropServices.Marshal.AllocHGlobal( 80 );
				
				try
				{
					if ( Elrevia.Vcl.Windows.Unit.GetMenuItemInfo( menuHandle, 0, unchecked( (Elrevia.Delphi.LongBool)( -1 ) ), ref MenuInfo ) != (Elrevia.Delphi.LongBool)0 )
					{
						
						// Nothing is written when the bits in mask 24576 already agree with the
						// wanted direction.
						if ( ( ( MenuInfo.fType & 24576 ) != 0 ) == IsRightToLeft() )
							return;
						
						// 4294942719 is the bitwise complement of 24576, so this line clears both
						// bits and then sets them for right-to-left. For example, an fType of 0
						// becomes 24576 for right-to-left and stays 0 otherwise.
						MenuInfo.fType = ( MenuInfo.fType & 4294942719u ) | 24576u * (uint)( IsRightToLeft() ? 1 : 0 );
						MenuInfo.fMask = 16;
						
						// The menu bar is redrawn only when the write succeeded.
						if ( Elrevia.Vcl.Windows.Unit.SetMenuItemInfo( menuHandle, 0, unchecked( (Elrevia.Delphi.LongBool)( -1 ) ), ref MenuInfo ) != (Elrevia.Delphi.LongBool)0 )
							Elrevia.Vcl.Windows.Unit.DrawMenuBar( WindowHandle );
					}
				}
				finally
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal( MenuInfo.dwTypeData );
				}
			}
		}
		
		/// <summary>
		/// Returns the caption of entry ItemID, read according to Flag. In owner-drawn menus the
		/// caption comes from the matching TMenuItem. If the entry has state bit 16, the item is
		/// found by its submenu handle; otherwise it is found by command id. When no item matches,
		/// the result is an empty string.
		/// </summary>
		protected internal string DoGetMenuString( [Elrevia.Vcl.Windows.HMENU] uint Menu, uint ItemID, uint Flag )
		{
			Elrevia.Vcl.Menus.TMenuItem MenuItem;
			ushort i;
			System.Text.StringBuilder Buffer;
			
			if ( IsOwnerDraw() )
			{
				MenuItem = null;
				i = (ushort)Elrevia.Vcl.Windows.Unit.GetMenuState( Menu, ItemID, Flag );
				
				if ( ( i & 16 ) != 0 )
				{
					Menu = Elrevia.Vcl.Windows.Unit.GetSubMenu( Menu, (int)ItemID );
					MenuItem = FindItem( (int)Menu, Elrevia.Vcl.Menus.TFindItemKind.fkHandle );
				}
				else
				{
					ItemID = Elrevia.Vcl.Windows.Unit.GetMenuItemID( Menu, (int)ItemID );
					// An id of UInt32.MaxValue means the entry has no command id, so no search is
					// made and the result is an empty string.
					if ( ItemID != System.UInt32.MaxValue )
						MenuItem = FindItem( (int)ItemID, Elrevia.Vcl.Menus.TFindItemKind.fkCommand );
				}
				
				if ( MenuItem != null )
					return MenuItem.Caption;
				else
					return "";
			}
			else
			{
				// Menus that are not owner-drawn read the text straight from the native menu,
				// through a buffer of 1024 characters.
				Buffer = new System.Text.StringBuilder( 1024 );
				Elrevia.Vcl.Windows.Unit.GetMenuString( Menu, ItemID, Buffer, Buffer.Capacity, Flag );
				return Buffer.ToString();
			}
		}
		
		/// <summary>
		/// Returns the root item's native handle, or 0 when there is no root item.
		/// </summary>
		[return: Elrevia.Vcl.Windows.HMENU]
		protected internal virtual uint GetHandle(  )
		{
			if ( anr == null )
				return 0;
			
			return anr.GetHandle();
		}
		
		/// <summary>
		/// Items count as owner-drawn when OwnerDraw is set or when any image list is assigned.
		/// </summary>
		protected internal bool IsOwnerDraw(  )
		{
			int result;
			
			if ( !OwnerDraw && ( Images == null ) )
				result = 0;
			else
				result = 1;
			
			return result != 0;
		}
		
		/// <summary>
		/// MenuChanged drops notifications while csLoading is set. After loading, one change with
		/// no source item and no rebuild request reports the loaded state.
		/// </summary>
		protected internal virtual void Loaded(  )
		{
			Elrevia.Vcl.Classes.TComponentHelper.Loaded( this );
			DoChange( null, false );
		}
		
		/// <summary>
		/// These explicit interface members call the protected virtual methods, so overrides in
		/// descendant classes also take effect for calls made through the interface.
		/// </summary>
		void Elrevia.Vcl.Classes.IVclComponent.Loaded()
		{
			this.Loaded();
		}
		
		/// <summary>
		/// Wired to the root item by the constructor. Forwards item changes to OnChange unless the
		/// component is loading or being destroyed.
		/// </summary>
		protected internal virtual void MenuChanged( object Sender, Elrevia.Vcl.Menus.TMenuItem Source, bool Rebuild )
		{
			if ( ( Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState( this ) & ( Elrevia.Vcl.Classes.TComponentState.csLoading | Elrevia.Vcl.Classes.TComponentState.csDestroying ) ) == 0 )
				DoChange( Source, Rebuild );
		}
		
		/// <summary>
		/// Removing the assigned image list sets Images to null; SetImages then unregisters the
		/// change link and refreshes the items.
		/// </summary>
		protected internal virtual void Notification( System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation )
		{
			Elrevia.Vcl.Classes.TComponentHelper.Notification( this, AComponent, Operation );
			if ( object.Equals( AComponent, Images ) && ( Operation == Elrevia.Vcl.Classes.TOperation.opRemove ) )
				Images = null;
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.Notification( System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation )
		{
			this.Notification( AComponent, Operation );
		}
		
		protected internal virtual void SetChildOrder( System.ComponentModel.Component Child, int Order )
		{
			anr.SetChildOrder( Child, Order );
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.SetChildOrder( System.ComponentModel.Component Child, int Order )
		{
			this.SetChildOrder( Child, Order );
		}
		
		/// <summary>
		/// Visits the whole tree from the root with Unit.UpdateItem, passing the root's ads value
		/// as the iteration argument.
		/// </summary>
		protected internal void UpdateItems(  )
		{
			Unit.IterateMenus( new TIterator( Unit.UpdateItem ), Items.ads, Items );
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Menus.TMenuChangeEvent get_OnChange(  )
		{
			return any;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnChange( Elrevia.Vcl.Menus.TMenuChangeEvent Value )
		{
			any = Value;
		}
		
		/// <summary>
		/// The event holds a single handler. Adding a handler replaces any existing one; removing
		/// clears the handler only when the given handler is the current one.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		protected internal event TMenuChangeEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange( value );
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ( get_OnChange() == value )
					set_OnChange( null );
			}
		}
		
		#region Методы
		
		/// <summary>
		/// Creates the root item owned by this menu and connects it back: its change callback (ady)
		/// goes to MenuChanged and its menu link (adu) to this instance. The image change link
		/// exists before any Images assignment can use it. ParentBiDiMode starts true and both auto
		/// flags start automatic; ParentBiDiModeChanged then copies the mode from a control found
		/// for WindowHandle, if there is one.
		/// </summary>
		public TMenu( System.ComponentModel.Component AOwner ) : base()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Create( this, AOwner );
			anr = new Elrevia.Vcl.Menus.TMenuItem( this );
			anr.ady = new TMenuChangeEvent( MenuChanged );
			anr.adu = this;
			anw = new Elrevia.Vcl.ImgList.TChangeLink();
			anw.set_OnChange( new Elrevia.Vcl.Classes.TNotifyEvent( this.ImageListChange ) );
			anv = true;
			anr.adc = Elrevia.Vcl.Menus.TMenuItemAutoFlag.maAutomatic;
			anr.ade = Elrevia.Vcl.Menus.TMenuItemAutoFlag.maAutomatic;
			ParentBiDiModeChanged();
		}
		
		/// <summary>
		/// Forces the static constructor of Unit to run first, so its static tables and stack are
		/// initialised before TMenu code reads them.
		/// </summary>
		static TMenu(  )
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Menus.Unit ).TypeHandle );
		}
		
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The root item and the change link are freed
		/// before the base component is disposed.
		/// </summary>
		public virtual void Dispose(  )
		{
			if ( !Disposed_ )
			{
				anr.Free();
				anw.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Returns false without clicking anything when no item carries the command id.
		/// </summary>
		public bool DispatchCommand( ushort ACommand )
		{
			bool result = default( bool );
			Elrevia.Vcl.Menus.TMenuItem Instance = default( Elrevia.Vcl.Menus.TMenuItem );
			
			Instance = FindItem( ACommand, Elrevia.Vcl.Menus.TFindItemKind.fkCommand );
			
			if ( Instance != null )
			{
				Instance.Click();
				result = true;
			}
			
			return result;
		}
		
		/// <summary>
		/// Handles a popup that is about to open, identified by its native submenu handle. A
		/// matching item has its actions initiated (except at design time) and is clicked. Its
		/// handle is then rebuilt if rethinking either hotkeys or lines reported a change; both
		/// rethinks always run.
		/// </summary>
		public bool DispatchPopup( [Elrevia.Vcl.Windows.HMENU] uint AHandle )
		{
			bool result = default( bool );
			Elrevia.Vcl.Menus.TMenuItem Item = default( Elrevia.Vcl.Menus.TMenuItem );
			bool HasItemsParam = default( bool );
			Elrevia.Vcl.Forms.TForm AppMainForm = default( Elrevia.Vcl.Forms.TForm );
			
			Item = FindItem( (int)AHandle, Elrevia.Vcl.Menus.TFindItemKind.fkHandle );
			
			if ( Item != null )
			{
				if ( ( Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState( Item ) & Elrevia.Vcl.Classes.TComponentState.csDesigning ) == 0 )
					Item.InitiateActions();
				
				Item.Click();
				
				HasItemsParam = Item.InternalRethinkHotkeys( false );
				HasItemsParam = Item.InternalRethinkLines( false ) | HasItemsParam;
				
				if ( HasItemsParam )
					Item.RebuildHandle();
				
				AppMainForm = Elrevia.Vcl.Forms.Unit.Application.MainForm;
				
				if ( AppMainForm != null )
				{
					// If the item is the window menu of an MDI main form and message 564 sent to
					// the form's client window returns nonzero, the main form's menu bar is
					// redrawn.
					if ( ( AppMainForm.FormStyle == Elrevia.Vcl.Forms.TFormStyle.fsMDIForm ) && object.Equals( AppMainForm.WindowMenu, Item ) && ( Unit.SendMessage( AppMainForm.ClientHandle, 564, 0, 0 ) != 0 ) )
					{
						Elrevia.Vcl.Windows.Unit.DrawMenuBar( AppMainForm.Handle );
					}
				}
				
				result = true;
			}
			else 
				if ( ( ( Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState( this ) & Elrevia.Vcl.Classes.TComponentState.csDesigning ) == 0 ) && ( this is Elrevia.Vcl.Menus.TPopupMenu ) )
					Items.InitiateActions();
			
			return result;
		}
		
		/// <summary>
		/// Runs a TMenuFinder over the whole tree from the root, matching Value against the
		/// property chosen by Kind: command id, handle or shortcut. The result is whatever the
		/// finder recorded.
		/// </summary>
		public Elrevia.Vcl.Menus.TMenuItem FindItem( int Value, Elrevia.Vcl.Menus.TFindItemKind Kind )
		{
			Elrevia.Vcl.Menus.TMenuFinder MenuFinder = default( Elrevia.Vcl.Menus.TMenuFinder );
			MenuFinder = new Elrevia.Vcl.Menus.TMenuFinder();
			
			MenuFinder.Value = Value;
			MenuFinder.Kind = Kind;
			
			Unit.IterateMenus( new TIterator( MenuFinder.Find ), Items.ads, Items );
			
			return MenuFinder.FoundItem;
		}
		
		public virtual void GetChildren( Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root )
		{
			anr.GetChildren( Proc, Root );
		}
		
		/// <summary>
		/// Looks up a help context by command id or by native handle. A popup menu asked for its
		/// own handle answers with its own HelpContext.
		/// </summary>
		public Elrevia.Vcl.Classes.THelpContext GetHelpContext( int Value, bool ByCommand )
		{
			Elrevia.Vcl.Classes.THelpContext result = default( Elrevia.Vcl.Classes.THelpContext );
			Elrevia.Vcl.Menus.TMenuItem Item = default( Elrevia.Vcl.Menus.TMenuItem );
			Elrevia.Vcl.Menus.TFindItemKind Kind = default( Elrevia.Vcl.Menus.TFindItemKind );
			
			Kind = Elrevia.Vcl.Menus.TFindItemKind.fkHandle;
			
			if ( ByCommand )
				Kind = Elrevia.Vcl.Menus.TFindItemKind.fkCommand;
			
			if ( ( Kind == Elrevia.Vcl.Menus.TFindItemKind.fkHandle ) && ( this is Elrevia.Vcl.Menus.TPopupMenu ) && ( (int)( ( this as Elrevia.Vcl.Menus.TPopupMenu ).Handle ) == Value ) )
				
				result = ( this as Elrevia.Vcl.Menus.TPopupMenu ).HelpContext;
			else 
				
				{
					Item = FindItem( Value, Kind );
					
					// Follows the adr links from the found item until an item has a nonzero help
					// context. If the chain ends, or nothing was found, the default value is
					// returned.
					for ( ; Item != null && ( Item.adn == (Elrevia.Vcl.Classes.THelpContext)0 ) ; Item = Item.adr )
					{
					}
					
					if ( Item != null )
						result = Item.adn;
				}
			
			return result;
		}
		
		[System.ComponentModel.Browsable( false )]
		public Elrevia.Vcl.ImgList.TCustomImageList Images
		{
			get
			{
				return anx;
			}
			set
			{
				SetImages( value );
			}
		}
		
		/// <summary>
		/// Any mode other than bdLeftToRight counts as right-to-left, but only in a Middle East
		/// locale.
		/// </summary>
		public bool IsRightToLeft(  )
		{
			int result;
			
			if ( !Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast || get_BiDiMode() == Elrevia.Vcl.Classes.TBiDiMode.bdLeftToRight )
				result = 0;
			else
				result = 1;
			
			return result != 0;
		}
		
		/// <summary>
		/// Turns a key message into a shortcut value and clicks the item bound to it. Returns true
		/// when an item was found, or when the holder pushed for the root no longer refers to an
		/// item afterwards. A zero character code returns false without any search.
		/// </summary>
		public virtual bool IsShortCut( ref Elrevia.Vcl.Messages.TWMKey Message )
		{
			bool result = false;
			
			ay aye = default( ay );
			Elrevia.Vcl.Menus.uw v = default( Elrevia.Vcl.Menus.uw );
			
			TMenuItemHolder ind = default( TMenuItemHolder );
			
			// The shortcut starts from the low byte of the character code, for example 65.
			aye.ShortCut = (Elrevia.Vcl.Classes.TShortCut)(byte)Message.CharCode;
			
			if ( (ushort)aye.ShortCut != 0 )
			{
				// Modifier bits are added on top of the key. A negative GetKeyState(16) adds 8192,
				// a negative GetKeyState(17) adds 16384, and bit 536870912 of KeyData adds 32768.
				// For example, 65 with the first two gives 65 + 8192 + 16384 = 24641.
				if ( Elrevia.Vcl.Windows.Unit.GetKeyState( 16 ) < 0 )
				{
					aye.ShortCut = (Elrevia.Vcl.Classes.TShortCut)(ushort)( (ushort)aye.ShortCut + 8192 );
				}
				if ( Elrevia.Vcl.Windows.Unit.GetKeyState( 17 ) < 0 )
				{
					aye.ShortCut = (Elrevia.Vcl.Classes.TShortCut)(ushort)( (ushort)aye.ShortCut + 16384 );
				}
				if ( ( Message.KeyData & 536870912 ) != 0 )
				{
					aye.ShortCut = (Elrevia.Vcl.Classes.TShortCut)(ushort)( (ushort)aye.ShortCut + 32768 );
				}
				
				// The root and the found item are pushed on Unit.ShortCutItems inside holders.
				// Each Push is paired with a Pop in a finally block, so the stack stays balanced
				// even when a click throws.
				ind = new TMenuItemHolder( anr );
				aye.ShortCutItem = new TMenuItemHolder( null );
				Unit.ShortCutItems.Push( ind );
				
				try
				{
					do
					{
						// v is reset on each pass. When no item is found it stays crDisabled,
						// which ends the loop.
						v = Elrevia.Vcl.Menus.uw.crDisabled;
						aye.ShortCutItem.Value = FindItem( (ushort)aye.ShortCut, Elrevia.Vcl.Menus.TFindItemKind.fkShortCut );
						
						if ( aye.ShortCutItem.Value != null )
						{
							Unit.ShortCutItems.Push( aye.ShortCutItem );
							
							try
							{
								v = ClickShortCutItem( this, ref aye, ref aye.ShortCutItem.Value, 0 );
							}
							finally
							{
								Unit.ShortCutItems.Pop();
							}
						}
					}
					while ( ind.Value != null && v == Elrevia.Vcl.Menus.uw.crShortCutMoved );
				}
				finally
				{
					Unit.ShortCutItems.Pop();
				}
				
				result = ( aye.ShortCutItem.Value != null ) || ( ind.Value == null );
			}
			
			return result;
		}
		
		/// <summary>
		/// While ParentBiDiMode is on, copies the mode of the control that owns WindowHandle, if
		/// one is found. set_BiDiMode clears the parent flag, so the flag is set back to true to
		/// keep following the control.
		/// </summary>
		public void ParentBiDiModeChanged(  )
		{
			Elrevia.Vcl.Controls.TWinControl Control = default( Elrevia.Vcl.Controls.TWinControl );
			
			if ( anv )
			{
				Control = Elrevia.Vcl.Controls.Unit.FindControl( WindowHandle );
				if ( Control != null )
				{
					set_BiDiMode( Control.BiDiMode );
					anv = true;
				}
			}
		}
		
		public void ParentBiDiModeChanged( object AControl )
		{
			if ( anv )
			{
				// AControl must be a TControl, or the cast throws.
				set_BiDiMode( ((Elrevia.Vcl.Controls.TControl)AControl).BiDiMode );
				anv = true;
			}
		}
		
		/// <summary>
		/// Answers a menu-character message for Message.Menu by setting Message.Result. The first
		/// pass looks for entries whose caption accelerator matches the key. The second pass runs
		/// only when the first found no usable match, and compares first characters instead.
		/// </summary>
		public void ProcessMenuChar( Elrevia.Vcl.Messages.TWMMenuChar Message )
		{
			Message.Result = 0;
			int i;
			ushort k;
			int l;
			int n;
			int MatchItem = -1;
			int HiliteItem = -1;
			int NextItem = -1;
			n = (int)Elrevia.Vcl.Windows.Unit.GetMenuItemCount( Message.Menu );
			
			for ( i = 0; i < n; i++ )
			{
				k = (ushort)Elrevia.Vcl.Windows.Unit.GetMenuState( Message.Menu, (uint)i, 1024 );
				
				if ( IsAccelMatch( this, Message.Menu, k, i, Message.User ) )
				{
					if ( ( k & 2 ) != 0 )
					{
						// A match with state bit 2 leaves the sentinel -2 only if nothing usable
						// was found yet. A later match without bit 2 still replaces it, because -2
						// is also below zero.
						if ( MatchItem < 0 )
							MatchItem = -2;
					}
					else 
						{
							if ( MatchItem < 0 )
							{
								MatchItem = i;
								Message.Result = 2;
							}
							else 
								Message.Result = 3;
							
							// Bit 128 marks the highlighted entry. Each later usable match
							// overwrites NextItem, so NextItem ends as the last usable match after
							// the highlighted one.
							if ( ( k & 128 ) != 0 )
								HiliteItem = i;
							else 
								if ( HiliteItem >= 0 )
									NextItem = i;
						}
				}
			}
			
			// The value -2 survives only when every accelerator match had state bit 2, and the
			// result is then 65536 (1 << 16).
			if ( MatchItem < -1 )
				
				Message.Result = 65536;
			else 
				{
					if ( MatchItem < 0 )
					{
						for ( l = 0; l < n; l++ )
						{
							k = (ushort)Elrevia.Vcl.Windows.Unit.GetMenuState( Message.Menu, (uint)l, 1024 );
							
							if ( IsFirstCharMatch( this, Message.Menu, k, l, Message.User ) )
							{
								// In the first-character pass, a matching entry with state bit 2
								// ends the scan at once with 65536.
								if ( ( k & 2 ) != 0 )
								{
									Message.Result = 65536;
									return;
								}
								
								if ( MatchItem < 0 )
								{
									MatchItem = l;
									Message.Result = 2;
								}
								else 
									
									Message.Result = 3;
								
								if ( ( k & 128 ) != 0 )
									
									HiliteItem = l;
								else 
									
									if ( HiliteItem >= 0 )
										
										NextItem = l;
							}
						}
					}
					
					if ( Message.Result == 2 )
					{
						// A single match puts the code in the high word and the index in the low
						// word. For example, index 3 gives (2 << 16) | 3 = 131075.
						Message.Result = Message.Result << 16 | MatchItem;
					}
					else 
						if ( Message.Result == 3 )
						{
							// With several matches and no match after the highlighted one, the
							// result falls back to the first match. Matches at 1 and 4 with entry
							// 1 highlighted give (3 << 16) | 4 = 196612.
							if ( NextItem < 0 )
								
								NextItem = MatchItem;
							
							Message.Result = Message.Result << 16 | NextItem;
						}
				}
		}
		
		[System.ComponentModel.Browsable( false )]
		public Elrevia.Vcl.Menus.TMenuAutoFlag AutoHotkeys
		{
			get
			{
				return GetAutoHotkeys();
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetAutoHotkeys( value );
			}
		}
		
		[System.ComponentModel.Browsable( false )]
		public Elrevia.Vcl.Menus.TMenuAutoFlag AutoLineReduction
		{
			get
			{
				return GetAutoLineReduction();
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetAutoLineReduction( value );
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode(  )
		{
			return anq;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_BiDiMode( Elrevia.Vcl.Classes.TBiDiMode Value )
		{
			SetBiDiMode( Value );
		}
		
		public bool stored_BiDiMode(  )
		{
			return IsBiDiModeStored();
		}
		
		[System.ComponentModel.Browsable( false )]
		public uint Handle
		{
			[return: Elrevia.Vcl.Windows.HMENU]
			get
			{
				return GetHandle();
			}
		}
		
		[System.ComponentModel.Browsable( false )]
		public bool OwnerDraw
		{
			get
			{
				return anu;
			}
			set
			{
				SetOwnerDraw( value );
			}
		}
		
		[System.ComponentModel.Browsable( false )]
		public bool ParentBiDiMode
		{
			get
			{
				return anv;
			}
			set
			{
				SetParentBiDiMode( value );
			}
		}
		
		[System.ComponentModel.Browsable( false )]
		public uint WindowHandle
		{
			[return: Elrevia.Vcl.Windows.HWND]
			get
			{
				return ans;
			}
			[param: Elrevia.Vcl.Windows.HWND]
			set
			{
				SetWindowHandle( value );
			}
		}
		
		[System.ComponentModel.Browsable( true )]
		public Elrevia.Vcl.Menus.TMenuItem Items
		{
			get
			{
				return anr;
			}
		}
		
		/// <summary>
		/// Name, Tag, streaming, validation and ownership members pass this instance to
		/// TComponentHelper, which does the work.
		/// </summary>
		[return: Elrevia.Vcl.Classes.TComponentName]
		protected internal string GetName(  )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetName( this );
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		[return: Elrevia.Vcl.Classes.TComponentName]
		public string get_Name(  )
		{
			return GetName();
		}
		
		protected internal virtual void SetName( [System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName] string NewName )
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetName( this, NewName );
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.SetName( string NewName )
		{
			this.SetName( NewName );
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name( [System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName] string NewName )
		{
			SetName( NewName );
		}
		
		public bool stored_Name(  )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.stored_Name( this );
		}
		
		[return: Elrevia.Vcl.Variant]
		protected internal object GetTag(  )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetTag( this );
		}
		
		[System.ComponentModel.Browsable( true )]
		[Elrevia.Vcl.Variant]
		public object Tag
		{
			[return: Elrevia.Vcl.Variant]
			get
			{
				return GetTag();
			}
			[param: Elrevia.Vcl.Variant]
			set
			{
				SetTag( value );
			}
		}
		
		protected internal void SetTag( [Elrevia.Vcl.Variant] object Value )
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetTag( this, Value );
		}
		
		protected internal void ChangeName( [System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName] string NewName )
		{
			Elrevia.Vcl.Classes.TComponentHelper.ChangeName( this, NewName );
		}
		
		protected internal virtual void DefineProperties( Elrevia.Vcl.Classes.TFiler Filer )
		{
			Elrevia.Vcl.Classes.TComponentHelper.DefineProperties( this, Filer );
		}
		
		void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties( Elrevia.Vcl.Classes.TFiler Filer )
		{
			this.DefineProperties( Filer );
		}
		
		protected internal virtual System.ComponentModel.Component GetChildOwner(  )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetChildOwner( this );
		}
		
		System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		
		protected internal virtual System.ComponentModel.Component GetChildParent(  )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetChildParent( this );
		}
		
		System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildParent()
		{
			return this.GetChildParent();
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner(  )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetOwner( this );
		}
		
		System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner()
		{
			return this.GetOwner();
		}
		
		protected internal Elrevia.Vcl.Classes.TComponentSite GetSiteObject(  )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetSiteObject( this );
		}
		
		protected internal void HandleDisposed( object Sender, System.EventArgs Args )
		{
			Elrevia.Vcl.Classes.TComponentHelper.HandleDisposed( this, Sender, Args );
		}
		
		protected internal virtual void PaletteCreated(  )
		{
			Elrevia.Vcl.Classes.TComponentHelper.PaletteCreated( this );
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState( Elrevia.Vcl.Classes.TReader Reader )
		{
			Elrevia.Vcl.Classes.TComponentHelper.ReadState( this, Reader );
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.ReadState( Elrevia.Vcl.Classes.TReader Reader )
		{
			this.ReadState( Reader );
		}
		
		protected internal void SetAncestor( bool Value )
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetAncestor( this, Value );
		}
		
		protected internal void SetDesigning( bool Value, bool SetChildren = true )
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetDesigning( this, Value, SetChildren );
		}
		
		protected internal void SetInline( bool Value )
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetInline( this, Value );
		}
		
		protected internal void SetDesignInstance( bool Value )
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetDesignInstance( this, Value );
		}
		
		protected internal virtual void Updating(  )
		{
			Elrevia.Vcl.Classes.TComponentHelper.Updating( this );
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated(  )
		{
			Elrevia.Vcl.Classes.TComponentHelper.Updated( this );
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.Updated()
		{
			this.Updated();
		}
		
		protected internal virtual void ValidateRename( System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName )
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateRename( this, AComponent, CurName, NewName );
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.ValidateRename( System.ComponentModel.Component AComponent, string CurName, string NewName )
		{
			this.ValidateRename( AComponent, CurName, NewName );
		}
		
		protected internal virtual void ValidateContainer( System.ComponentModel.Component AComponent )
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateContainer( this, AComponent );
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.ValidateContainer( System.ComponentModel.Component AComponent )
		{
			this.ValidateContainer( AComponent );
		}
		
		protected internal virtual void ValidateInsert( System.ComponentModel.Component AComponent )
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateInsert( this, AComponent );
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.ValidateInsert( System.ComponentModel.Component AComponent )
		{
			this.ValidateInsert( AComponent );
		}
		
		protected internal virtual void WriteState( Elrevia.Vcl.Classes.TWriter Writer )
		{
			Elrevia.Vcl.Classes.TComponentHelper.WriteState( this, Writer );
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.WriteState( Elrevia.Vcl.Classes.TWriter Writer )
		{
			this.WriteState( Writer );
		}
		
		public void DestroyComponents(  )
		{
			Elrevia.Vcl.Classes.TComponentHelper.DestroyComponents( this );
		}
		
		public void Destroying(  )
		{
			Elrevia.Vcl.Classes.TComponentHelper.Destroying( this );
		}
		
		public virtual bool ExecuteAction( Elrevia.Vcl.Classes.TBasicAction Action )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.ExecuteAction( this, Action );
		}
		
		public System.ComponentModel.Component FindComponent( [System.Runtime.InteropServices.In] string AName )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.FindComponent( this, AName );
		}
		
		public void FreeNotification( System.ComponentModel.Component AComponent )
		{
			Elrevia.Vcl.Classes.TComponentHelper.FreeNotification( this, AComponent );
		}
		
		public void RemoveFreeNotification( System.ComponentModel.Component AComponent )
		{
			Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification( this, AComponent );
		}
		
		public virtual System.ComponentModel.Component GetParentComponent(  )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetParentComponent( this );
		}
		
		public virtual string GetNamePath(  )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetNamePath( this );
		}
		
		public virtual bool HasParent(  )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.HasParent( this );
		}
		
		public void InsertComponent( System.ComponentModel.Component AComponent )
		{
			Elrevia.Vcl.Classes.TComponentHelper.InsertComponent( this, AComponent );
		}
		
		public void RemoveComponent( System.ComponentModel.Component AComponent )
		{
			Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent( this, AComponent );
		}
		
		public virtual void SetParentComponent( System.ComponentModel.Component Value )
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetParentComponent( this, Value );
		}
		
		public void SetSubComponent( bool IsSubComponent )
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetSubComponent( this, IsSubComponent );
		}
		
		public virtual bool UpdateAction( Elrevia.Vcl.Classes.TBasicAction Action )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.UpdateAction( this, Action );
		}
		
		public bool IsImplementorOf( [System.Runtime.InteropServices.In] object I )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf( this, I );
		}
		
		public bool ReferenceInterface( [System.Runtime.InteropServices.In] object I, Elrevia.Vcl.Classes.TOperation Operation )
		{
			return Elrevia.Vcl.Classes.TComponentHelper.ReferenceInterface( this, I, Operation );
		}
		
		public static void ChangeComponentName( System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] string NewName )
		{
			Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName( Instance, NewName );
		}
		
		public static void SetComponentParent( System.ComponentModel.Component Instance, System.ComponentModel.Component Parent )
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetComponentParent( Instance, Parent );
		}
		
		/// <summary>
		/// Assign, AssignTo and GetRootDesigner pass this instance to TPersistentHelper.
		/// </summary>
		protected internal virtual void AssignTo( System.MarshalByRefObject Dest )
		{
			Elrevia.Vcl.Classes.TPersistentHelper.AssignTo( this, Dest );
		}
		
		void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo( System.MarshalByRefObject Dest )
		{
			this.AssignTo( Dest );
		}
		
		public virtual void Assign( System.MarshalByRefObject Source )
		{
			Elrevia.Vcl.Classes.TPersistentHelper.Assign( this, Source );
		}
		
		public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner(  )
		{
			return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner( this );
		}
		
		/// <summary>
		/// Free and the class-information members below pass the instance, or an hs class reference
		/// for the static members, to TObjectHelper.
		/// </summary>
		public void Free(  )
		{
			Elrevia.Delphi.TObjectHelper.Free( this );
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType(  )
		{
			return Elrevia.Delphi.TObjectHelper.ClassType( this );
		}
		
		public static string ClassName( Elrevia.Vcl.Menus.TMenu.hs Self )
		{
			return Elrevia.Delphi.TObjectHelper.ClassName( Self );
		}
		
		public static bool ClassNameIs( Elrevia.Vcl.Menus.TMenu.hs Self, [System.Runtime.InteropServices.In] string Name )
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs( Self, Name );
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent( Elrevia.Vcl.Menus.TMenu.hs Self )
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent( Self );
		}
		
		public static System.Type ClassInfo( Elrevia.Vcl.Menus.TMenu.hs Self )
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo( Self );
		}
		
		public static bool InheritsFrom( Elrevia.Vcl.Menus.TMenu.hs Self, Elrevia.Delphi.ClassReference AClass )
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom( Self, AClass );
		}
		
		public static System.Reflection.MemberInfo MethodAddress( Elrevia.Vcl.Menus.TMenu.hs Self, [System.Runtime.InteropServices.In] string AName )
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress( Self, AName );
		}
		
		public static string MethodName( Elrevia.Vcl.Menus.TMenu.hs Self, System.Reflection.MemberInfo ACode )
		{
			return Elrevia.Delphi.TObjectHelper.MethodName( Self, ACode );
		}
		
		public object FieldAddress( [System.Runtime.InteropServices.In] string AName )
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress( this, AName );
		}
		
		public void Dispatch( ref object Message )
		{
			Elrevia.Delphi.TObjectHelper.Dispatch( this, ref Message );
		}
		
		/// <summary>
		/// Walks up Level parents from Item and returns null if the chain ends first. Level 0
		/// returns Item itself; Level 2 for an item under "File" under the root returns the root.
		/// </summary>
		private static Elrevia.Vcl.Menus.TMenuItem GetAncestor( Elrevia.Vcl.Menus.TMenuItem Item, int Level )
		{
			Elrevia.Vcl.Menus.TMenuItem result = Item;
			
			for ( ; Level > 0 && result != null ; result = result.Parent, Level-- )
			{
			}
			
			return result;
		}
		
		/// <summary>
		/// Clicks the shortcut item's ancestors from the top down before the item itself. The
		/// recursion first reaches the topmost parent, with Level counting steps up from the
		/// shortcut item. Each level clicks only if the level above returned crClicked or
		/// crShortCutMoved; crDisabled and crShortCutFreed stop the chain.
		/// </summary>
		private static Elrevia.Vcl.Menus.uw ClickShortCutItem( [System.Runtime.InteropServices.In] TMenu Menu, [System.Runtime.InteropServices.In] ref ay State, ref Elrevia.Vcl.Menus.TMenuItem Item, int Level )
		{
			Elrevia.Vcl.Menus.uw result = Elrevia.Vcl.Menus.uw.crClicked;
			Elrevia.Vcl.Menus.TMenuItem ParentItem = Item.Parent;
			
			if ( ParentItem != null )
				result = ClickShortCutItem( Menu, ref State, ref ParentItem, Level + 1 );
			
			if ( result == Elrevia.Vcl.Menus.uw.crDisabled || result == Elrevia.Vcl.Menus.uw.crShortCutFreed )
				return result;
			
			// After a click moved the shortcut, the item is searched again by shortcut when
			// needed, and this level switches to the new item's ancestor at the same Level. If
			// that ancestor no longer sits under the parent just clicked, the moved result is
			// returned so IsShortCut can search again.
			if ( result == Elrevia.Vcl.Menus.uw.crShortCutMoved )
			{
				if ( State.ShortCutItem.Value == null || State.ShortCutItem.Value.ShortCut != State.ShortCut )
				{
					State.ShortCutItem.Value = Menu.FindItem( (ushort)State.ShortCut, Elrevia.Vcl.Menus.TFindItemKind.fkShortCut );
					if ( State.ShortCutItem.Value == null )
						return Elrevia.Vcl.Menus.uw.crShortCutFreed;
				}
				
				Item = GetAncestor( State.ShortCutItem.Value, Level );
				
				if ( Item == null || !object.Equals( Item.Parent, ParentItem ) )
					return result;
				
				if ( Level == 0 )
					result = Elrevia.Vcl.Menus.uw.crClicked;
			}
			
			if ( Item.Enabled )
			{
				try
				{
					if ( ( Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState( Menu ) & Elrevia.Vcl.Classes.TComponentState.csDesigning ) == 0 )
						Item.InitiateActions();
					
					Item.Click();
					
					// Because && binds tighter than ||, the result is crShortCutMoved when the
					// holder is empty, or when a different item is now stored there and its
					// shortcut no longer matches.
					if ( State.ShortCutItem.Value == null || !object.Equals( Item, State.ShortCutItem.Value ) && State.ShortCutItem.Value.ShortCut != State.ShortCut )
						result = Elrevia.Vcl.Menus.uw.crShortCutMoved;
				}
				catch ( System.Exception E )
				{
					// A thrown object that is not an Exception arrives wrapped in
					// RuntimeWrappedException and is unwrapped first. The exception is handed to
					// Application.HandleException, so a failing click does not abort key handling,
					// and CurrentException is cleared afterwards.
					object ExceptObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ( (System.Runtime.CompilerServices.RuntimeWrappedException)E ).WrappedException : E;
					Elrevia.Delphi.Units.System.CurrentException = ExceptObj;
					Elrevia.Vcl.Forms.Unit.Application.HandleException( Menu );
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
			else
				result = Elrevia.Vcl.Menus.uw.crDisabled;
			
			return result;
		}
		
		/// <summary>
		/// Resolves entry Index to its item, by submenu handle when state bit 16 is set and by
		/// command id otherwise. It then asks IsAccel whether Key is that caption's accelerator; an
		/// unresolved entry never matches.
		/// </summary>
		private static bool IsAccelMatch( [System.Runtime.InteropServices.In] TMenu Menu, [Elrevia.Vcl.Windows.HMENU] uint MenuHandle, ushort State, int Index, char Key )
		{
			Elrevia.Vcl.Menus.TMenuItem Item = null;
			
			if ( ( State & 16 ) != 0 )
			{
				MenuHandle = Elrevia.Vcl.Windows.Unit.GetSubMenu( MenuHandle, Index );
				Item = Menu.FindItem( (int)MenuHandle, Elrevia.Vcl.Menus.TFindItemKind.fkHandle );
			}
			else
			{
				uint ItemID = Elrevia.Vcl.Windows.Unit.GetMenuItemID( MenuHandle, Index );
				if ( ItemID != System.UInt32.MaxValue )
					Item = Menu.FindItem( (int)ItemID, Elrevia.Vcl.Menus.TFindItemKind.fkCommand );
			}
			
			if ( Item != null )
				return Elrevia.Vcl.Forms.Unit.IsAccel( Key, Item.Caption );
			else
				return false;
		}
		
		/// <summary>
		/// Fallback match for captions without a hotkey. The first caption character is compared
		/// with Key case-insensitively through AnsiCompareText. Plain entries are taken as child
		/// Index of the item that owns MenuHandle, not looked up by command id, and an empty
		/// caption never matches.
		/// </summary>
		private static bool IsFirstCharMatch( [System.Runtime.InteropServices.In] TMenu Menu, [Elrevia.Vcl.Windows.HMENU] uint MenuHandle, ushort State, int Index, char Key )
		{
			Elrevia.Vcl.Menus.TMenuItem Item;
			
			if ( ( State & 16 ) != 0 )
			{
				MenuHandle = Elrevia.Vcl.Windows.Unit.GetSubMenu( MenuHandle, Index );
				Item = Menu.FindItem( (int)MenuHandle, Elrevia.Vcl.Menus.TFindItemKind.fkHandle );
			}
			else
			{
				Item = Menu.FindItem( (int)MenuHandle, Elrevia.Vcl.Menus.TFindItemKind.fkHandle );
				if ( Item != null && Index < Item.Count )
					Item = Item[Index];
			}
			
			if ( Item != null && !string.IsNullOrEmpty( Item.Caption ) )
			{
				return Elrevia.Vcl.Units.SysUtils.AnsiCompareText( Item.Caption[0].ToString(), Key.ToString() ) == 0
					&& string.IsNullOrEmpty( Unit.GetHotkey( Item.Caption ) );
			}
			else
				return false;
		}
		
		#endregion
		
		#region Классы
		
		[System.CLSCompliant( false )]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class hs : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Class reference whose instance type is TMenu.
			/// </summary>
			public hs(  )
			{
				FInstanceTypeHandle = typeof( Elrevia.Vcl.Menus.TMenu ).TypeHandle;
			}
			
			/// <summary>
			/// Creates the shared reference cms and forces TMenu's static constructor, which in
			/// turn initialises Unit.
			/// </summary>
			static hs(  )
			{
				cms = new Elrevia.Vcl.Menus.TMenu.hs();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Menus.TMenu ).TypeHandle );
			}
			
			/// <summary>
			/// Creates a TMenu owned by AOwner through this class reference.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307( System.ComponentModel.Component AOwner )
			{
				return new Elrevia.Vcl.Menus.TMenu( AOwner );
			}
			
			protected internal virtual void UpdateRegistry( bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID )
			{
				Elrevia.Vcl.Classes.TComponentHelper.UpdateRegistry( this, Register, ClassID, ProgID );
			}
		}
		
		#endregion
	}
	
	#endregion
}

#pragma warning restore 626
#pragma warning restore 169
#pragma warning restore 219
#pragma warning restore 414
