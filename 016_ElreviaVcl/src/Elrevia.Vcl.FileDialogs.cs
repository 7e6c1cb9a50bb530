/*
 * Wraps the shell's file open and save dialogs as components. TCustomFileOpenDialog and
 * TCustomFileSaveDialog each override CreateFileDialog to get a COM dialog object through
 * Units.ActiveX.CoCreateInstance. The open variant also overrides GetResults and SelectionChange:
 * when fdoAllowMultiSelect is set, they fetch the chosen items as an array and turn them into file
 * names with the inherited GetFileNames. TFileOpenDialog and TFileSaveDialog add no behavior of
 * their own; they redeclare inherited properties and events with new so they can be marked
 * browsable. Each component class has a nested metaclass whose static constructor builds one
 * instance, links it to its parent metaclass and can construct the component from an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl.Dialogs
{
	#region Component TFileOpenDialog
	/// <summary>
	/// Publishes the open dialog's inherited settings and events. Every member here forwards
	/// straight to TCustomFileOpenDialog, so the real behavior lives in the base classes.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Dialogs")]
	public class TFileOpenDialog : TCustomFileOpenDialog
	{
		#region PropertyExpose ClientGuid
		/// <summary>
		/// Hiding the base member with new lets this class attach Browsable(true), so property
		/// grids and designers list it. Reads and writes pass through unchanged, so whatever the
		/// base property does with empty or null strings still applies.
		/// </summary>
		[Browsable( true )]
		public new string ClientGuid
		{
			get
			{
				string Result = base.ClientGuid;
				return Result;
			}
			// The In attribute on the value parameter only affects interop marshaling; for
			// ordinary managed callers the setter behaves the same without it.
			[param: In]
			set
			{
				base.ClientGuid = value;
			}
		} // ClientGuid
		#endregion PropertyExpose ClientGuid
		
		#region PropertyExpose DefaultExtension
		[Browsable( true )]
		public new string DefaultExtension
		{
			get
			{
				string Result = base.DefaultExtension;
				return Result;
			}
			set
			{
				base.DefaultExtension = value;
			}
		} // DefaultExtension
		#endregion PropertyExpose DefaultExtension
		
		#region PropertyExpose DefaultFolder
		[Browsable( true )]
		public new string DefaultFolder
		{
			get
			{
				string Result = base.DefaultFolder;
				return Result;
			}
			[param: In]
			set
			{
				base.DefaultFolder = value;
			}
		} // DefaultFolder
		#endregion PropertyExpose DefaultFolder
		
		#region PropertyExpose FavoriteLinks
		/// <summary>
		/// The collection object goes to the base setter as given; whether it is copied or kept by
		/// reference is decided there, not in this wrapper.
		/// </summary>
		[Browsable( true )]
		public new TFavoriteLinkItems FavoriteLinks
		{
			get
			{
				TFavoriteLinkItems Result = base.FavoriteLinks;
				return Result;
			}
			[param: In]
			set
			{
				base.FavoriteLinks = value;
			}
		} // FavoriteLinks
		#endregion PropertyExpose FavoriteLinks
		
		#region PropertyExpose FileName
		/// <summary>
		/// TFileName is placed on the property, on the getter's return value and on the setter's
		/// parameter, so code that reflects over the accessors finds it as well as code that reads
		/// the property.
		/// </summary>
		[TFileName]
		[Browsable( true )]
		public new string FileName
		{
			[return: TFileName]
			get
			{
				string Result = base.FileName;
				return Result;
			}
			[param: In]
			[param: TFileName]
			set
			{
				base.FileName = value;
			}
		} // FileName
		#endregion PropertyExpose FileName
		
		#region PropertyExpose FileNameLabel
		[Browsable( true )]
		public new string FileNameLabel
		{
			get
			{
				string Result = base.FileNameLabel;
				return Result;
			}
			set
			{
				base.FileNameLabel = value;
			}
		} // FileNameLabel
		#endregion PropertyExpose FileNameLabel
		
		#region PropertyExpose FileTypes
		[Browsable( true )]
		public new TFileTypeItems FileTypes
		{
			get
			{
				TFileTypeItems Result = base.FileTypes;
				return Result;
			}
			[param: In]
			set
			{
				base.FileTypes = value;
			}
		} // FileTypes
		#endregion PropertyExpose FileTypes
		
		#region PropertyExpose FileTypeIndex
		/// <summary>
		/// DefaultValue(1) tells designer serialization that 1 is the default, so a stored value of
		/// 1 is not written out. It does not set the initial value, which stays with the base
		/// class. Because the type is uint, negative indexes cannot be assigned.
		/// </summary>
		[DefaultValue( 1  )]
		[Browsable( true )]
		public new uint FileTypeIndex
		{
			get
			{
				uint Result = base.FileTypeIndex;
				return Result;
			}
			set
			{
				base.FileTypeIndex = value;
			}
		} // FileTypeIndex
		#endregion PropertyExpose FileTypeIndex
		
		#region PropertyExpose OkButtonLabel
		[Browsable( true )]
		public new string OkButtonLabel
		{
			get
			{
				string Result = base.OkButtonLabel;
				return Result;
			}
			set
			{
				base.OkButtonLabel = value;
			}
		} // OkButtonLabel
		#endregion PropertyExpose OkButtonLabel
		
		#region PropertyExpose Options
		/// <summary>
		/// These are the flags that TCustomFileOpenDialog.GetResults and SelectionChange test for
		/// fdoAllowMultiSelect. Adding or removing that flag switches them between single-item and
		/// multi-item handling.
		/// </summary>
		[Browsable( true )]
		public new TFileDialogOptions Options
		{
			get
			{
				TFileDialogOptions Result = base.Options;
				return Result;
			}
			set
			{
				base.Options = value;
			}
		} // Options
		#endregion PropertyExpose Options
		
		#region PropertyExpose Title
		[Browsable( true )]
		public new string Title
		{
			get
			{
				string Result = base.Title;
				return Result;
			}
			set
			{
				base.Title = value;
			}
		} // Title
		#endregion PropertyExpose Title
		
		#region EventExpose OnExecute
		/// <summary>
		/// Synchronized makes each of these instance accessors lock on the dialog object, so
		/// getting, setting, adding or removing handlers through this class runs one call at a time
		/// per dialog.
		/// </summary>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TNotifyEvent get_OnExecute()
		{
			TNotifyEvent Result = base.get_OnExecute();
			return Result;
		} // get_OnExecute
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnExecute( TNotifyEvent Value )
		{
			base.set_OnExecute( Value );
		} // set_OnExecute
		
		/// <summary>
		/// The event keeps no delegate of its own. Add and remove go to the base event, so
		/// subscribing through a base-typed reference has the same effect.
		/// </summary>
		public new event TNotifyEvent OnExecute
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnExecute += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnExecute -= value;
			}
		} // OnExecute
		#endregion EventExpose OnExecute
		
		#region EventExpose OnFileOkClick
		/// <summary>
		/// Uses TFileDialogCloseEvent rather than TNotifyEvent, matching the delegate type the base
		/// declares for this event.
		/// </summary>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TFileDialogCloseEvent get_OnFileOkClick()
		{
			TFileDialogCloseEvent Result = base.get_OnFileOkClick();
			return Result;
		} // get_OnFileOkClick
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnFileOkClick( TFileDialogCloseEvent Value )
		{
			base.set_OnFileOkClick( Value );
		} // set_OnFileOkClick
		
		public new event TFileDialogCloseEvent OnFileOkClick
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnFileOkClick += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnFileOkClick -= value;
			}
		} // OnFileOkClick
		#endregion EventExpose OnFileOkClick
		
		#region EventExpose OnFolderChange
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TNotifyEvent get_OnFolderChange()
		{
			TNotifyEvent Result = base.get_OnFolderChange();
			return Result;
		} // get_OnFolderChange
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnFolderChange( TNotifyEvent Value )
		{
			base.set_OnFolderChange( Value );
		} // set_OnFolderChange
		
		public new event TNotifyEvent OnFolderChange
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnFolderChange += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnFolderChange -= value;
			}
		} // OnFolderChange
		#endregion EventExpose OnFolderChange
		
		#region EventExpose OnFolderChanging
		/// <summary>
		/// Uses the base's TFileDialogFolderChangingEvent delegate type; the forwarding and locking
		/// are the same as for the notify events.
		/// </summary>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TFileDialogFolderChangingEvent get_OnFolderChanging()
		{
			TFileDialogFolderChangingEvent Result = base.get_OnFolderChanging();
			return Result;
		} // get_OnFolderChanging
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnFolderChanging( TFileDialogFolderChangingEvent Value )
		{
			base.set_OnFolderChanging( Value );
		} // set_OnFolderChanging
		
		public new event TFileDialogFolderChangingEvent OnFolderChanging
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnFolderChanging += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnFolderChanging -= value;
			}
		} // OnFolderChanging
		#endregion EventExpose OnFolderChanging
		
		#region EventExpose OnSelectionChange
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TNotifyEvent get_OnSelectionChange()
		{
			TNotifyEvent Result = base.get_OnSelectionChange();
			return Result;
		} // get_OnSelectionChange
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnSelectionChange( TNotifyEvent Value )
		{
			base.set_OnSelectionChange( Value );
		} // set_OnSelectionChange
		
		public new event TNotifyEvent OnSelectionChange
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnSelectionChange += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnSelectionChange -= value;
			}
		} // OnSelectionChange
		#endregion EventExpose OnSelectionChange
		
		#region EventExpose OnShareViolation
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TFileDialogShareViolationEvent get_OnShareViolation()
		{
			TFileDialogShareViolationEvent Result = base.get_OnShareViolation();
			return Result;
		} // get_OnShareViolation
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnShareViolation( TFileDialogShareViolationEvent Value )
		{
			base.set_OnShareViolation( Value );
		} // set_OnShareViolation
		
		public new event TFileDialogShareViolationEvent OnShareViolation
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnShareViolation += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnShareViolation -= value;
			}
		} // OnShareViolation
		#endregion EventExpose OnShareViolation
		
		#region EventExpose OnTypeChange
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TNotifyEvent get_OnTypeChange()
		{
			TNotifyEvent Result = base.get_OnTypeChange();
			return Result;
		} // get_OnTypeChange
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnTypeChange( TNotifyEvent Value )
		{
			base.set_OnTypeChange( Value );
		} // set_OnTypeChange
		
		public new event TNotifyEvent OnTypeChange
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnTypeChange += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnTypeChange -= value;
			}
		} // OnTypeChange
		#endregion EventExpose OnTypeChange
		
		// class initializer
		static TFileOpenDialog()
		{
			// Forces the static constructor of Units.Dialogs to run before this type is first
			// used, so any unit-level state it sets up already exists. RunClassConstructor does
			// nothing if that constructor has already run.
			RuntimeHelpers.RunClassConstructor( typeof( Units.Dialogs ).TypeHandle );
		} // InternalInitialize
		
		/// <summary>
		/// Hands the owner to the base constructor; all setup happens in the base chain.
		/// </summary>
		public TFileOpenDialog( Component AOwner ) : base (AOwner)
		{
		} // Create
		
		#region Metaclass TFileOpenDialog.xq
		/// <summary>
		/// Metaclass for TFileOpenDialog. It is a class-level object that records the component's
		/// type and its parent metaclass, and it can construct instances. It derives from
		/// TCustomFileOpenDialog.xr, just as the component derives from TCustomFileOpenDialog.
		/// </summary>
		[ComVisible( false )]
		[CLSCompliant( false )]
		public class xq : Elrevia.Vcl.TCustomFileOpenDialog.xr
		{
			// Metaclass instance
			internal static xq bel = null;
			
			/// <summary>
			/// Records the type this metaclass stands for and links it to the parent metaclass.
			/// Reading xr.bem triggers xr's static constructor if it has not run yet, and that
			/// constructor assigns bem before the value is read here.
			/// </summary>
			public xq()
			{
				FInstanceTypeHandle = typeof( Elrevia.Vcl.TFileOpenDialog ).TypeHandle;
				FClassParent = Elrevia.Vcl.TCustomFileOpenDialog.xr.bem;
			} // xq
			
			// class initializer
			static xq()
			{
				// Builds the single instance held in bel before running TFileOpenDialog's static
				// constructor. That order means bel is already set if that constructor, or
				// anything it triggers, reads it.
				bel = new Elrevia.Vcl.TFileOpenDialog.xq();
				RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.TFileOpenDialog ).TypeHandle );
			} // InternalInitialize
			
			// Create instance
			public override object __n44d8890f883820620ec58307( Component AOwner )
			{
				// Overrides the parent metaclass's factory, so creating through this metaclass
				// yields a TFileOpenDialog rather than a TCustomFileOpenDialog. The owner is
				// passed to the component constructor unchanged.
				object Result = new Elrevia.Vcl.TFileOpenDialog( AOwner );
				return Result;
			} // __n44d8890f883820620ec58307
		} // xq
		#endregion Metaclass
		
	} // Elrevia.Vcl.TFileOpenDialog
	#endregion Component TFileOpenDialog
	
	#region Component TCustomFileOpenDialog
	/// <summary>
	/// Open-dialog behavior on top of TCustomFileDialog. It creates the COM open dialog and, in
	/// multi-select mode, reads results and selection changes as item arrays instead of going
	/// through the single-item path in the base class.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Dialogs")]
	public class TCustomFileOpenDialog : TCustomFileDialog
	{
		#region Call IFileOpenDialog.CreateFileDialog
		/// <summary>
		/// Creates the dialog COM object by calling CoCreateInstance with the first GUID, no outer
		/// object, context value 1 and the second GUID. The object comes back untyped.
		/// </summary>
		protected override IFileDialog CreateFileDialog()
		{
			int ErrorCode;
			#region IFileDialog Var(Interface) vt
			Guid vtIID = new Guid( "{DC1C5A9C-E88A-4DDE-A5A1-60F82A20AEF7}" );
			object ___gintfvt;
			ErrorCode = Units.ActiveX.CoCreateInstance( vtIID, null, 1, new Guid( "{d57c7288-d4ad-4768-be02-9d969532d960}" ), out ___gintfvt );
			// The as cast yields null instead of throwing when the returned object is null or does
			// not implement IFileDialog, so callers of CreateFileDialog get null in that case.
			IFileDialog vt = ___gintfvt as IFileDialog;
			#endregion IFileDialog Var(Interface) vt
			return vt;
		} // CreateFileDialog
		#endregion Call IFileOpenDialog.CreateFileDialog
		
		#region Call IFileOpenDialog_GetResults
		/// <summary>
		/// Returns an HRESULT-style status code rather than throwing on failure.
		/// </summary>
		[return: HRESULT]
		protected override int GetResults()
		{
			int Result;
			// The bitwise AND is zero exactly when fdoAllowMultiSelect is absent from Options. In
			// that case the inherited single-item handling of TCustomFileDialog produces the
			// result.
			if ( ( Options & TFileDialogOptions.fdoAllowMultiSelect ) == 0 )
			{
				Result = base.GetResults();
			}
			else
			{
				// Casts Dialog to IFileOpenDialog, which holds when the dialog was made by this
				// class's CreateFileDialog. The array of chosen items is written into FShellItems.
				Result = ( ( IFileOpenDialog )Dialog ).GetResults( ref FShellItems );
				// Tests bit 31 of the HRESULT. A result of 0 has it clear and goes on to
				// GetFileNames. Any value with that bit set, which is negative as an int, is
				// returned as is without GetFileNames being called.
				if ( ( Result & unchecked((int)0x80000000) ) == 0 )
				{
					// GetFileNames converts FShellItems into the dialog's file names, and its
					// status becomes the method's result. Unlike in SelectionChange, FShellItems
					// is left set afterwards.
					Result = GetFileNames( FShellItems );
				} //if
			} //if
			return Result;
		} // GetResults
		#endregion Call IFileOpenDialog_GetResults
		
		#region Call IFileOpenDialog_SelectionChange
		[return: HRESULT]
		protected internal override int SelectionChange()
		{
			int Result;
			// As in GetResults, the single-item base handling applies unless fdoAllowMultiSelect
			// is present in Options.
			if ( ( Options & TFileDialogOptions.fdoAllowMultiSelect ) == 0 )
			{
				Result = base.SelectionChange();
			}
			else
			{
				// Reads the items that are selected right now, not the final results, into
				// FShellItems.
				Result = ( ( IFileOpenDialog )Dialog ).GetSelectedItems( ref FShellItems );
				if ( ( Result & unchecked((int)0x80000000) ) == 0 )
				{
					Result = GetFileNames( FShellItems );
					// The focused item is fetched and OnSelectionChange is raised only when both
					// the item read and the name conversion succeed. So a handler runs only after
					// the file names reflect the new selection.
					if ( ( Result & unchecked((int)0x80000000) ) == 0 )
					{
						// The return value of GetCurrentSelection does not feed into Result, so
						// the method reports the GetFileNames status either way.
						Dialog.GetCurrentSelection( ref FShellItem );
						DoOnSelectionChange();
					} //if
					// Clears FShellItems after the names are built, whether or not GetFileNames
					// succeeded, so the array lasts only for this call. This step is skipped when
					// GetSelectedItems itself fails.
					FShellItems = null;
				} //if
			} //if
			return Result;
		} // SelectionChange
		#endregion Call IFileOpenDialog_SelectionChange
		
		// class initializer
		static TCustomFileOpenDialog()
		{
			// Same reason as in TFileOpenDialog: Units.Dialogs is initialized before this type is
			// first used.
			RuntimeHelpers.RunClassConstructor( typeof( Units.Dialogs ).TypeHandle );
		} // InternalInitialize
		
		/// <summary>
		/// Passes the owner through to TCustomFileDialog.
		/// </summary>
		public TCustomFileOpenDialog( Component AOwner ) : base (AOwner)
		{
		} // Create
		
		#region Metaclass TCustomFileOpenDialog.xr
		/// <summary>
		/// Metaclass for TCustomFileOpenDialog. TFileOpenDialog.xq derives from it and uses its bem
		/// instance as its parent.
		/// </summary>
		[ComVisible( false )]
		[CLSCompliant( false )]
		public class xr : Elrevia.Vcl.TCustomFileDialog.xi
		{
			// Metaclass instance
			internal static xr bem = null;
			
			public xr()
			{
				FInstanceTypeHandle = typeof( Elrevia.Vcl.TCustomFileOpenDialog ).TypeHandle;
				// TCustomFileDialog.xi.bed is also the parent of TCustomFileSaveDialog.xu, so the
				// open and save metaclass chains meet there.
				FClassParent = Elrevia.Vcl.TCustomFileDialog.xi.bed;
			} // xr
			
			// class initializer
			static xr()
			{
				// Sets bem before running TCustomFileOpenDialog's static constructor, the same
				// ordering as in xq.
				bem = new Elrevia.Vcl.TCustomFileOpenDialog.xr();
				RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.TCustomFileOpenDialog ).TypeHandle );
			} // InternalInitialize
			
			// Create instance
			public override object __n44d8890f883820620ec58307( Component AOwner )
			{
				// Builds a TCustomFileOpenDialog; xq overrides this to build the derived component
				// instead.
				object Result = new Elrevia.Vcl.TCustomFileOpenDialog( AOwner );
				return Result;
			} // __n44d8890f883820620ec58307
		} // xr
		#endregion Metaclass
		
	} // Elrevia.Vcl.TCustomFileOpenDialog
	#endregion Component TCustomFileOpenDialog
	
	#region Component TFileSaveDialog
	/// <summary>
	/// Save-side counterpart of TFileOpenDialog. It has the same forwarding members plus
	/// OnOverwrite, all resting on TCustomFileSaveDialog.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Dialogs")]
	public class TFileSaveDialog : TCustomFileSaveDialog
	{
		#region PropertyExpose ClientGuid
		/// <summary>
		/// As in TFileOpenDialog, new with Browsable(true) only changes designer visibility; values
		/// go straight to the base property.
		/// </summary>
		[Browsable( true )]
		public new string ClientGuid
		{
			get
			{
				string Result = base.ClientGuid;
				return Result;
			}
			[param: In]
			set
			{
				base.ClientGuid = value;
			}
		} // ClientGuid
		#endregion PropertyExpose ClientGuid
		
		#region PropertyExpose DefaultExtension
		[Browsable( true )]
		public new string DefaultExtension
		{
			get
			{
				string Result = base.DefaultExtension;
				return Result;
			}
			set
			{
				base.DefaultExtension = value;
			}
		} // DefaultExtension
		#endregion PropertyExpose DefaultExtension
		
		#region PropertyExpose DefaultFolder
		[Browsable( true )]
		public new string DefaultFolder
		{
			get
			{
				string Result = base.DefaultFolder;
				return Result;
			}
			[param: In]
			set
			{
				base.DefaultFolder = value;
			}
		} // DefaultFolder
		#endregion PropertyExpose DefaultFolder
		
		#region PropertyExpose FavoriteLinks
		[Browsable( true )]
		public new TFavoriteLinkItems FavoriteLinks
		{
			get
			{
				TFavoriteLinkItems Result = base.FavoriteLinks;
				return Result;
			}
			[param: In]
			set
			{
				base.FavoriteLinks = value;
			}
		} // FavoriteLinks
		#endregion PropertyExpose FavoriteLinks
		
		#region PropertyExpose FileName
		[TFileName]
		[Browsable( true )]
		public new string FileName
		{
			[return: TFileName]
			get
			{
				string Result = base.FileName;
				return Result;
			}
			[param: In]
			[param: TFileName]
			set
			{
				base.FileName = value;
			}
		} // FileName
		#endregion PropertyExpose FileName
		
		#region PropertyExpose FileNameLabel
		[Browsable( true )]
		public new string FileNameLabel
		{
			get
			{
				string Result = base.FileNameLabel;
				return Result;
			}
			set
			{
				base.FileNameLabel = value;
			}
		} // FileNameLabel
		#endregion PropertyExpose FileNameLabel
		
		#region PropertyExpose FileTypes
		[Browsable( true )]
		public new TFileTypeItems FileTypes
		{
			get
			{
				TFileTypeItems Result = base.FileTypes;
				return Result;
			}
			[param: In]
			set
			{
				base.FileTypes = value;
			}
		} // FileTypes
		#endregion PropertyExpose FileTypes
		
		#region PropertyExpose FileTypeIndex
		/// <summary>
		/// DefaultValue(1) again only controls designer serialization; the starting value comes
		/// from the base class.
		/// </summary>
		[DefaultValue( 1  )]
		[Browsable( true )]
		public new uint FileTypeIndex
		{
			get
			{
				uint Result = base.FileTypeIndex;
				return Result;
			}
			set
			{
				base.FileTypeIndex = value;
			}
		} // FileTypeIndex
		#endregion PropertyExpose FileTypeIndex
		
		#region PropertyExpose OkButtonLabel
		[Browsable( true )]
		public new string OkButtonLabel
		{
			get
			{
				string Result = base.OkButtonLabel;
				return Result;
			}
			set
			{
				base.OkButtonLabel = value;
			}
		} // OkButtonLabel
		#endregion PropertyExpose OkButtonLabel
		
		#region PropertyExpose Options
		/// <summary>
		/// Nothing in TCustomFileSaveDialog tests these flags, so any effect they have comes from
		/// TCustomFileDialog.
		/// </summary>
		[Browsable( true )]
		public new TFileDialogOptions Options
		{
			get
			{
				TFileDialogOptions Result = base.Options;
				return Result;
			}
			set
			{
				base.Options = value;
			}
		} // Options
		#endregion PropertyExpose Options
		
		#region PropertyExpose Title
		[Browsable( true )]
		public new string Title
		{
			get
			{
				string Result = base.Title;
				return Result;
			}
			set
			{
				base.Title = value;
			}
		} // Title
		#endregion PropertyExpose Title
		
		#region EventExpose OnExecute
		/// <summary>
		/// Each accessor locks on the dialog instance, as in the open dialog.
		/// </summary>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TNotifyEvent get_OnExecute()
		{
			TNotifyEvent Result = base.get_OnExecute();
			return Result;
		} // get_OnExecute
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnExecute( TNotifyEvent Value )
		{
			base.set_OnExecute( Value );
		} // set_OnExecute
		
		public new event TNotifyEvent OnExecute
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnExecute += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnExecute -= value;
			}
		} // OnExecute
		#endregion EventExpose OnExecute
		
		#region EventExpose OnFileOkClick
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TFileDialogCloseEvent get_OnFileOkClick()
		{
			TFileDialogCloseEvent Result = base.get_OnFileOkClick();
			return Result;
		} // get_OnFileOkClick
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnFileOkClick( TFileDialogCloseEvent Value )
		{
			base.set_OnFileOkClick( Value );
		} // set_OnFileOkClick
		
		public new event TFileDialogCloseEvent OnFileOkClick
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnFileOkClick += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnFileOkClick -= value;
			}
		} // OnFileOkClick
		#endregion EventExpose OnFileOkClick
		
		#region EventExpose OnFolderChange
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TNotifyEvent get_OnFolderChange()
		{
			TNotifyEvent Result = base.get_OnFolderChange();
			return Result;
		} // get_OnFolderChange
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnFolderChange( TNotifyEvent Value )
		{
			base.set_OnFolderChange( Value );
		} // set_OnFolderChange
		
		public new event TNotifyEvent OnFolderChange
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnFolderChange += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnFolderChange -= value;
			}
		} // OnFolderChange
		#endregion EventExpose OnFolderChange
		
		#region EventExpose OnFolderChanging
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TFileDialogFolderChangingEvent get_OnFolderChanging()
		{
			TFileDialogFolderChangingEvent Result = base.get_OnFolderChanging();
			return Result;
		} // get_OnFolderChanging
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnFolderChanging( TFileDialogFolderChangingEvent Value )
		{
			base.set_OnFolderChanging( Value );
		} // set_OnFolderChanging
		
		public new event TFileDialogFolderChangingEvent OnFolderChanging
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnFolderChanging += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnFolderChanging -= value;
			}
		} // OnFolderChanging
		#endregion EventExpose OnFolderChanging
		
		#region EventExpose OnOverwrite
		/// <summary>
		/// OnOverwrite appears only on the save dialog. Its getter, setter and event use the same
		/// locked forwarding as the other events.
		/// </summary>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TFileDialogOverwriteEvent get_OnOverwrite()
		{
			TFileDialogOverwriteEvent Result = base.get_OnOverwrite();
			return Result;
		} // get_OnOverwrite
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnOverwrite( TFileDialogOverwriteEvent Value )
		{
			base.set_OnOverwrite( Value );
		} // set_OnOverwrite
		
		public new event TFileDialogOverwriteEvent OnOverwrite
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnOverwrite += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnOverwrite -= value;
			}
		} // OnOverwrite
		#endregion EventExpose OnOverwrite
		
		#region EventExpose OnSelectionChange
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TNotifyEvent get_OnSelectionChange()
		{
			TNotifyEvent Result = base.get_OnSelectionChange();
			return Result;
		} // get_OnSelectionChange
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnSelectionChange( TNotifyEvent Value )
		{
			base.set_OnSelectionChange( Value );
		} // set_OnSelectionChange
		
		public new event TNotifyEvent OnSelectionChange
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnSelectionChange += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnSelectionChange -= value;
			}
		} // OnSelectionChange
		#endregion EventExpose OnSelectionChange
		
		#region EventExpose OnShareViolation
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TFileDialogShareViolationEvent get_OnShareViolation()
		{
			TFileDialogShareViolationEvent Result = base.get_OnShareViolation();
			return Result;
		} // get_OnShareViolation
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnShareViolation( TFileDialogShareViolationEvent Value )
		{
			base.set_OnShareViolation( Value );
		} // set_OnShareViolation
		
		public new event TFileDialogShareViolationEvent OnShareViolation
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnShareViolation += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnShareViolation -= value;
			}
		} // OnShareViolation
		#endregion EventExpose OnShareViolation
		
		#region EventExpose OnTypeChange
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new TNotifyEvent get_OnTypeChange()
		{
			TNotifyEvent Result = base.get_OnTypeChange();
			return Result;
		} // get_OnTypeChange
		
		[MethodImpl( MethodImplOptions.Synchronized )]
		public new void set_OnTypeChange( TNotifyEvent Value )
		{
			base.set_OnTypeChange( Value );
		} // set_OnTypeChange
		
		public new event TNotifyEvent OnTypeChange
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				base.OnTypeChange += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				base.OnTypeChange -= value;
			}
		} // OnTypeChange
		#endregion EventExpose OnTypeChange
		
		// class initializer
		static TFileSaveDialog()
		{
			// Runs Units.Dialogs' static constructor before this type is first used.
			RuntimeHelpers.RunClassConstructor( typeof( Units.Dialogs ).TypeHandle );
		} // InternalInitialize
		
		/// <summary>
		/// Passes the owner to TCustomFileSaveDialog.
		/// </summary>
		public TFileSaveDialog( Component AOwner ) : base (AOwner)
		{
		} // Create
		
		#region Metaclass TFileSaveDialog.xt
		/// <summary>
		/// Metaclass for TFileSaveDialog, derived from TCustomFileSaveDialog.xu.
		/// </summary>
		[ComVisible( false )]
		[CLSCompliant( false )]
		public class xt : Elrevia.Vcl.TCustomFileSaveDialog.xu
		{
			// Metaclass instance
			internal static xt beo = null;
			
			public xt()
			{
				FInstanceTypeHandle = typeof( Elrevia.Vcl.TFileSaveDialog ).TypeHandle;
				// Reading xu.bep triggers xu's static constructor first if needed, so the parent
				// link points at the built instance.
				FClassParent = Elrevia.Vcl.TCustomFileSaveDialog.xu.bep;
			} // xt
			
			// class initializer
			static xt()
			{
				// Sets beo before running TFileSaveDialog's static constructor, so it is available
				// to anything that constructor triggers.
				beo = new Elrevia.Vcl.TFileSaveDialog.xt();
				RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.TFileSaveDialog ).TypeHandle );
			} // InternalInitialize
			
			// Create instance
			public override object __n44d8890f883820620ec58307( Component AOwner )
			{
				// Builds a TFileSaveDialog from the given owner.
				object Result = new Elrevia.Vcl.TFileSaveDialog( AOwner );
				return Result;
			} // __n44d8890f883820620ec58307
		} // xt
		#endregion Metaclass
		
	} // Elrevia.Vcl.TFileSaveDialog
	#endregion Component TFileSaveDialog
	
	#region Component TCustomFileSaveDialog
	/// <summary>
	/// Save-dialog base class. Only CreateFileDialog is overridden, so results and selection
	/// changes use TCustomFileDialog's single-item handling even if fdoAllowMultiSelect is set.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Dialogs")]
	public class TCustomFileSaveDialog : TCustomFileDialog
	{
		#region Call IFileSaveDialog.CreateFileDialog
		protected override IFileDialog CreateFileDialog()
		{
			int ErrorCode;
			#region IFileDialog Var(Interface) vt
			Guid vtIID = new Guid( "{C0B4E2F3-BA21-4773-8DBA-335EC946EB8B}" );
			object ___gintfvt;
			// Follows the same creation pattern as the open dialog, with its own pair of GUIDs.
			ErrorCode = Units.ActiveX.CoCreateInstance( vtIID, null, 1, new Guid( "{84bccd23-5fde-4cdb-aea4-af64b83d78ab}" ), out ___gintfvt );
			// As with the open dialog, a missing object or one that lacks IFileDialog gives null
			// here.
			IFileDialog vt = ___gintfvt as IFileDialog;
			#endregion IFileDialog Var(Interface) vt
			return vt;
		} // CreateFileDialog
		#endregion Call IFileSaveDialog.CreateFileDialog
		
		// class initializer
		static TCustomFileSaveDialog()
		{
			// Ensures Units.Dialogs is initialized before this type is used.
			RuntimeHelpers.RunClassConstructor( typeof( Units.Dialogs ).TypeHandle );
		} // InternalInitialize
		
		/// <summary>
		/// Passes the owner to TCustomFileDialog.
		/// </summary>
		public TCustomFileSaveDialog( Component AOwner ) : base (AOwner)
		{
		} // Create
		
		#region Metaclass TCustomFileSaveDialog.xu
		/// <summary>
		/// Metaclass for TCustomFileSaveDialog; its bep instance is the parent of
		/// TFileSaveDialog.xt.
		/// </summary>
		[ComVisible( false )]
		[CLSCompliant( false )]
		public class xu : Elrevia.Vcl.TCustomFileDialog.xi
		{
			// Metaclass instance
			internal static xu bep = null;
			
			public xu()
			{
				FInstanceTypeHandle = typeof( Elrevia.Vcl.TCustomFileSaveDialog ).TypeHandle;
				// Shares TCustomFileDialog.xi.bed as its parent with the open dialog's xr.
				FClassParent = Elrevia.Vcl.TCustomFileDialog.xi.bed;
			} // xu
			
			// class initializer
			static xu()
			{
				// Sets bep before running TCustomFileSaveDialog's static constructor.
				bep = new Elrevia.Vcl.TCustomFileSaveDialog.xu();
				RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.TCustomFileSaveDialog ).TypeHandle );
			} // InternalInitialize
			
			// Create instance
			public override object __n44d8890f883820620ec58307( Component AOwner )
			{
				// Builds a TCustomFileSaveDialog; xt overrides this to build TFileSaveDialog.
				object Result = new Elrevia.Vcl.TCustomFileSaveDialog( AOwner );
				return Result;
			} // __n44d8890f883820620ec58307
		} // xu
		#endregion Metaclass
		
	} // Elrevia.Vcl.TCustomFileSaveDialog
	#endregion Component TCustomFileSaveDialog
	
} // Elrevia.Vcl
