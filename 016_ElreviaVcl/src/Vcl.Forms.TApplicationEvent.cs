/*
 * Routes seventeen application-level events from the global Application object to a list of
 * registered application-events components. The constructor assigns this instance's dispatch
 * methods as the Application handlers, and Dispose sets them back to null. Each dispatch method
 * walks the list from its last entry to its first, so the most recently added or activated
 * component is called first. A nesting counter tracks dispatches in progress. While that counter
 * is nonzero, a request to move a component to the end of the list is cached and carried out when
 * the outermost dispatch ends. The component and persistence members forward to shared helper
 * classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [RootDesignerSerializer( "", "", false )]
    internal partial class TMultiCaster: Component, IDisposable, IVclComponent, IVclPersistent
    {
        /// <summary>
        /// Class-reference type for TMultiCaster. A single ClassInstance is created in its static
        /// constructor, and Create builds new TMultiCaster instances for a given owner.
        /// </summary>
        [CLSCompliant( false )]
        [ComVisible( false )]
        public class TMultiCasterClass: TClass
        {
            /// <summary>
            /// Records TMultiCaster's type handle, so this class reference describes TMultiCaster
            /// rather than its own nested type.
            /// </summary>
            public TMultiCasterClass()
            {
                this.FInstanceTypeHandle = typeof( Elrevia.Vcl.TMultiCaster ).TypeHandle;
            }
            /// <summary>
            /// Creates the shared ClassInstance. It then forces TMultiCaster's class constructor to
            /// run, which in turn runs the AppEvnts class constructor.
            /// </summary>
            static TMultiCasterClass()
            {
                ClassInstance = new Elrevia.Vcl.TMultiCaster.TMultiCasterClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.TMultiCaster ).TypeHandle );
            }
            /// <summary>
            /// Factory used through the class reference. It runs the public constructor, which also
            /// assigns all Application event handlers to the new instance.
            /// </summary>
            public virtual object Create( Component AOwner )
            {
                object result;
                result = new Elrevia.Vcl.TMultiCaster( AOwner );
                return result;
            }

            /// <summary>
            /// Passes this class reference and the identifiers straight to the component helper; no
            /// registry work is done here.
            /// </summary>
            protected internal virtual void UpdateRegistry( bool Register, [In]string ClassID, [In]string ProgID )
            {
                TComponentHelper.UpdateRegistry( this, Register, ClassID, ProgID );
            }
        }
        /// <summary>
        /// Ensures the AppEvnts unit's class constructor has run before any TMultiCaster member is
        /// used.
        /// </summary>
        static TMultiCaster()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.AppEvnts ).TypeHandle );
        }
        /// <summary>
        /// Raises the nesting depth. Each dispatch method calls this before its try block, and the
        /// matching EndDispatch sits in finally, so the counter stays balanced even when a handler
        /// throws.
        /// </summary>
        internal void BeginDispatch()
        {
            this.FDispatching++;
        }
        /// <summary>
        /// Closes one dispatch level. The cancel flag is cleared at every level, so a
        /// CancelDispatch inside a nested dispatch stops only that inner walk, and the outer walk
        /// goes on. A cached Activate request is applied only when the depth returns to zero.
        /// </summary>
        internal void EndDispatch()
        {
            // Guards against going below zero when EndDispatch is called without a matching
            // BeginDispatch.
            if ( this.FDispatching > 0 )
            {
                this.FDispatching--;
                this.FCancelDispatching = false;
                // Only one component can be cached: CheckDispatching overwrites the field, so the
                // last Activate made during a dispatch wins. Example: Activate(A) then Activate(B)
                // during a walk moves only B afterwards.
                if ( this.FDispatching == 0 ) if ( this.FCacheAppEvent != null )
                    {
                        // The move happens only when the cached component is not already last.
                        // Example: with [A,B,C] and C cached, index 2 is not less than 2, so
                        // nothing moves and the cache is simply cleared below.
                        if ( this.FAppEvents.IndexOf( this.FCacheAppEvent ) < ( this.FAppEvents as TList ).Count - 1 )
                        {
                            this.FAppEvents.Remove( this.FCacheAppEvent );
                            this.FAppEvents.Add( this.FCacheAppEvent );
                            this.FCacheAppEvent = null;
                        }
                        // Clears the cache on both branches, so an already-last component does not
                        // stay pending.
                        this.FCacheAppEvent = null;
                    }
            }
        }
        /// <summary>
        /// Forwards the Application's action-execute event to each component from last to first,
        /// passing the same Handled flag by reference. A component that sets Handled does not stop
        /// the walk; only CancelDispatch does.
        /// </summary>
        internal void DoActionExecute( TBasicAction Action, ref bool Handled )
        {
            this.BeginDispatch();
            try
            {
                // Count is read once before the walk. With three components, i starts at 2 and the
                // loop calls indices 2, 1 and 0. With none, i is -1 and the loop body is skipped.
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoActionExecute( Action, ref Handled );
                        // Checked after each call, so the component that called CancelDispatch
                        // still finishes its own handler, but no earlier-listed component is
                        // reached.
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                // Runs even when a handler throws, which keeps the depth counter balanced and
                // applies any cached Activate.
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Same walk as DoActionExecute, applied to the action-update event. Handled passes through
        /// every called component, so each one sees the value left by the component called before
        /// it.
        /// </summary>
        internal void DoActionUpdate( TBasicAction Action, ref bool Handled )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoActionUpdate( Action, ref Handled );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Broadcasts activation to each component from last to first, with the same Sender, until
        /// the walk ends or is cancelled.
        /// </summary>
        internal void DoActivate( object Sender )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoActivate( Sender );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Broadcasts deactivation in the same last-to-first order as DoActivate.
        /// </summary>
        internal void DoDeactivate( object Sender )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoDeactivate( Sender );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Passes an unhandled exception only to components that have an OnException handler
        /// assigned. If none has one, it falls back to the Application's own exception display.
        /// </summary>
        internal void DoException( object Sender, Exception E )
        {
            this.BeginDispatch();
            int i;
            // This flag records whether any component had a handler, not whether a handler
            // actually dealt with the exception.
            bool handled = false;
            try
            {
                i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        // Components without an OnException handler are skipped, and the cancel
                        // check is also skipped for them. The check only runs after a component
                        // with a handler has been called.
                        if ( this[ i ].get_OnException() != null )
                        {
                            // Set before the call. If that handler throws, the finally block still
                            // treats the exception as handled and does not show it.
                            handled = true;
                            this[ i ].DoException( Sender, E );
                            if ( this.FCancelDispatching ) break;
                        }
                        --i;
                    } while ( i != ( -1 ) );
                }
            }
            finally
            {
                // Shows the exception only when no component had a handler and the exception is
                // not an EAbort. Example: with no handlers assigned, an EAbort is silently
                // dropped, while any other exception is displayed.
                if ( !handled && !( ( E ) is EAbort ) ) Elrevia.Vcl.Units.Forms.Application.ShowException( E );
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Broadcasts the idle event. Done passes by reference through every called component, so
        /// the value the Application receives is whatever the last-called component left.
        /// </summary>
        internal void DoIdle( object Sender, ref bool Done )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoIdle( Sender, ref Done );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Returns true if any component reports that it handled the help request. The walk
        /// continues after that, but later components are no longer asked.
        /// </summary>
        internal bool DoHelp( ushort Command, object Data, ref bool CallHelp )
        {
            bool result;
            this.BeginDispatch();
            int i;
            bool handled;
            try
            {
                handled = false;
                i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        // The short-circuit means that once one component returns true, the
                        // remaining components' DoHelp is never called. Example: with [A,B,C], if
                        // C returns true, B and A are not called, although the loop still steps
                        // through their indices.
                        if ( handled || this[ i ].DoHelp( Command, Data, ref CallHelp ) )
                        {
                            handled = true;
                        }
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
            // Assigned after the finally block, so if a handler throws, no result is returned and
            // the exception propagates.
            result = handled;
            return result;
        }
        /// <summary>
        /// Broadcasts the hint-change event to each component from last to first.
        /// </summary>
        internal void DoHint( object Sender )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoHint( Sender );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Passes each message and its Handled flag through the components by reference. A
        /// component can change the message seen by the ones called after it, and Handled alone
        /// does not end the walk.
        /// </summary>
        internal void DoMessage( ref tagMSG Msg, ref bool Handled )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoMessage( ref Msg, ref Handled );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Broadcasts minimization from last to first, stopping early only on CancelDispatch.
        /// </summary>
        internal void DoMinimize( object Sender )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoMinimize( Sender );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Broadcasts restoration in the same order as DoMinimize.
        /// </summary>
        internal void DoRestore( object Sender )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoRestore( Sender );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Lets each component in turn adjust the hint text, the CanShow flag and the hint info.
        /// Each of the three is passed by reference, so changes build up across components.
        /// </summary>
        internal void DoShowHint( ref string HintStr, ref bool CanShow, ref THintInfo HintInfo )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoShowHint( ref HintStr, ref CanShow, ref HintInfo );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Passes the key message and Handled by reference through each component from last to
        /// first, like DoMessage.
        /// </summary>
        internal void DoShortcut( ref TWMKey Msg, ref bool Handled )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoShortcut( ref Msg, ref Handled );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Forwards a system setting change. Flag and Section are passed unchanged, while Result is
        /// passed by reference, so each component sees the value set by the component called before
        /// it.
        /// </summary>
        internal void DoSettingChange( object Sender, int Flag, [In]string Section, ref int Result )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoSettingChange( Sender, Flag, Section, ref Result );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Broadcasts the start of a modal loop to each component from last to first.
        /// </summary>
        internal void DoModalBegin( object Sender )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoModalBegin( Sender );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Broadcasts the end of a modal loop, matching DoModalBegin.
        /// </summary>
        internal void DoModalEnd( object Sender )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoModalEnd( Sender );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Backs the Count property by reading the count of the underlying list through a TList
        /// view.
        /// </summary>
        internal int GetCount()
        {
            int result;
            result = ( this.FAppEvents as TList ).Count;
            return result;
        }
        /// <summary>
        /// Backs the indexer. The item is cast with as, so an entry of another type comes back as
        /// null.
        /// </summary>
        internal TCustomApplicationEvents GetAppEvents( int Index )
        {
            TCustomApplicationEvents result;
            result = ( this.FAppEvents.get_Items( Index ) as TCustomApplicationEvents );
            return result;
        }
        /// <summary>
        /// Broadcasts the Application's shutdown event from last to first.
        /// </summary>
        internal void DoShutDown( object Sender )
        {
            this.BeginDispatch();
            try
            {
                int i = Count - 1;
                if ( i >= 0 )
                {
                    do
                    {
                        this[ i ].DoShutDown( Sender );
                        if ( this.FCancelDispatching ) break;
                        --i;
                    } while ( i != -1 );
                }
            }
            finally
            {
                this.EndDispatch();
            }
        }
        /// <summary>
        /// Sets up the component through the helper, creates an empty list, and then assigns this
        /// instance's methods as all seventeen Application event handlers. The handlers are
        /// assigned rather than combined.
        /// </summary>
        public TMultiCaster( Component AOwner )
        {
            TComponentHelper.Create( this, AOwner );
            // The list is constructed with false as its argument.
            this.FAppEvents = new TComponentList( false );
            Elrevia.Vcl.Units.Forms.Application.set_OnActionExecute( new TActionEvent( this.DoActionExecute ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnActionUpdate( new TActionEvent( this.DoActionUpdate ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnActivate( new TNotifyEvent( this.DoActivate ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnDeactivate( new TNotifyEvent( this.DoDeactivate ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnException( new TExceptionEvent( this.DoException ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnHelp( new THelpEvent( this.DoHelp ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnHint( new TNotifyEvent( this.DoHint ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnIdle( new TIdleEvent( this.DoIdle ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnMessage( new TMessageEvent( this.DoMessage ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnMinimize( new TNotifyEvent( this.DoMinimize ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnRestore( new TNotifyEvent( this.DoRestore ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnShowHint( new TShowHintEvent( this.DoShowHint ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnShortCut( new TShortCutEvent( this.DoShortcut ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnShutDown( new TNotifyEvent( this.DoShutDown ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnSettingChange( new TSettingChangeEvent( this.DoSettingChange ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnModalBegin( new TNotifyEvent( this.DoModalBegin ) );
            Elrevia.Vcl.Units.Forms.Application.set_OnModalEnd( new TNotifyEvent( this.DoModalEnd ) );
        }
        /// <summary>
        /// Tears down the instance once. It first clears the global MultiCaster reference, then
        /// sets every Application handler assigned in the constructor back to null, frees the list
        /// and disposes the base component.
        /// </summary>
        public virtual void Dispose()
        {
            // The Disposed_ flag makes repeat calls do nothing, so handlers are not reset twice
            // and the list is not freed twice.
            if ( !this.Disposed_ )
            {
                // Cleared before the handlers and the list are released.
                Elrevia.Vcl.Units.AppEvnts.MultiCaster = null;
                Elrevia.Vcl.Units.Forms.Application.set_OnActionExecute( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnActionUpdate( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnActivate( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnDeactivate( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnException( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnHelp( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnHint( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnIdle( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnMessage( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnMinimize( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnRestore( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnShowHint( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnShortCut( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnShutDown( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnSettingChange( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnModalBegin( null );
                Elrevia.Vcl.Units.Forms.Application.set_OnModalEnd( null );
                ( this.FAppEvents as TList ).Free();
                base.Dispose();
                // Set only after base.Dispose returns.
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Moves a component to the end of the list, so it is called first in every later dispatch.
        /// Example: [A,B,C] becomes [B,C,A] after Activate(A). During a dispatch the move is
        /// deferred through CheckDispatching, which keeps the indices of the walk in progress
        /// stable.
        /// </summary>
        public void Activate( TCustomApplicationEvents AppEvent )
        {
            if ( this.CheckDispatching( AppEvent ) )
            {
                // A component not in the list gives -1, which passes this test whenever the list
                // is non-empty, so Remove and Add run for it as well.
                if ( this.FAppEvents.IndexOf( AppEvent ) < ( this.FAppEvents as TList ).Count - 1 )
                {
                    this.FAppEvents.Remove( AppEvent );
                    this.FAppEvents.Add( AppEvent );
                }
            }
        }
        /// <summary>
        /// Appends a component only if it is not already present, so a duplicate registration is
        /// ignored. A newly added component is last and therefore receives events first.
        /// </summary>
        public void AddAppEvent( TCustomApplicationEvents AppEvent )
        {
            if ( this.FAppEvents.IndexOf( AppEvent ) == -1 ) this.FAppEvents.Add( AppEvent );
        }
        /// <summary>
        /// Sets a flag that each dispatch loop checks after every component call. EndDispatch
        /// clears it when the current dispatch level closes.
        /// </summary>
        public void CancelDispatch()
        {
            this.FCancelDispatching = true;
        }
        /// <summary>
        /// Returns true when no dispatch is running. Otherwise it caches the given component for
        /// EndDispatch to move and returns false, so the caller must not reorder the list itself.
        /// </summary>
        public bool CheckDispatching( TCustomApplicationEvents AppEvents )
        {
            bool result;
            result = this.FDispatching == 0;
            if ( !result ) this.FCacheAppEvent = AppEvents;
            return result;
        }
        /// <summary>
        /// Read-only indexed access to the registered components, exposed under the name AppEvents
        /// and hidden from the property browser.
        /// </summary>
        [IndexerName( "AppEvents" )]
        [Browsable( false )]
        public TCustomApplicationEvents this[ int Index ]
        {
            get
            {
                TCustomApplicationEvents result;
                result = this.GetAppEvents( Index );
                return result;
            }
        }
        /// <summary>
        /// Number of registered components, read from the list on each access.
        /// </summary>
        [Browsable( false )]
        public int Count
        {
            get
            {
                int result;
                result = this.GetCount();
                return result;
            }
        }
        /// <summary>
        /// Name access forwards to the component helper, and set_Name, SetName and the interface
        /// version all go through the virtual SetName.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName( this );
        }
        [return: TComponentName]
        public string get_Name()
        {
            string result;
            result = this.GetName();
            return result;
        }

        protected internal virtual void SetName( [TComponentName, In]string NewName )
        {
            TComponentHelper.SetName( this, NewName );
        }
        /// <summary>
        /// Explicit interface implementations like this one call the protected virtual member, so
        /// an override in a subclass is reached through the interface too.
        /// </summary>
        void IVclComponent.SetName( [TComponentName, In]string NewName )
        {
            this.SetName( NewName );
        }
        public void set_Name( [In, TComponentName]string NewName )
        {
            this.SetName( NewName );
        }
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name( this );
        }
        /// <summary>
        /// Tag storage is kept by the component helper; both the getter and the setter go through
        /// GetTag and SetTag.
        /// </summary>
        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag( this );
        }
        [
        Variant
        ,
        Browsable( true )
        ]
        public object Tag
        {
            [return: Variant]
            get
            {
                object result;
                result = this.GetTag();
                return result;
            }
            [param: Variant]
            set
            {
                this.SetTag( value );
            }
        }
        protected internal void SetTag( [Variant]object Value )
        {
            TComponentHelper.SetTag( this, Value );
        }
        protected internal void ChangeName( [In, TComponentName]string NewName )
        {
            TComponentHelper.ChangeName( this, NewName );
        }
        /// <summary>
        /// Streaming, ownership and child enumeration members from here on pass this instance to
        /// the component or persistence helper without adding logic.
        /// </summary>
        protected internal virtual void DefineProperties( TFiler Filer )
        {
            TComponentHelper.DefineProperties( this, Filer );
        }
        void IVclPersistent.DefineProperties( TFiler Filer )
        {
            this.DefineProperties( Filer );
        }
        protected internal virtual void GetChildren( TGetChildProc Proc, Component Root )
        {
            TComponentHelper.GetChildren( this, Proc, Root );
        }
        void IVclComponent.GetChildren( TGetChildProc Proc, Component Root )
        {
            this.GetChildren( Proc, Root );
        }
        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner( this );
        }
        Component IVclComponent.GetChildOwner()
        {
            return this.GetChildOwner();
        }
        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent( this );
        }
        Component IVclComponent.GetChildParent()
        {
            return this.GetChildParent();
        }
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner( this );
        }
        MarshalByRefObject IVclPersistent.GetOwner()
        {
            return this.GetOwner();
        }
        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject( this );
        }
        /// <summary>
        /// Forwards a disposal notification, with its sender and arguments, to the component helper
        /// for this instance.
        /// </summary>
        protected internal void HandleDisposed( object Sender, EventArgs Args )
        {
            TComponentHelper.HandleDisposed( this, Sender, Args );
        }
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded( this );
        }
        void IVclComponent.Loaded()
        {
            this.Loaded();
        }
        protected internal virtual void Notification( Component AComponent, TOperation Operation )
        {
            TComponentHelper.Notification( this, AComponent, Operation );
        }
        void IVclComponent.Notification( Component AComponent, TOperation Operation )
        {
            this.Notification( AComponent, Operation );
        }
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated( this );
        }
        void IVclComponent.PaletteCreated()
        {
            this.PaletteCreated();
        }
        protected internal virtual void ReadState( TReader Reader )
        {
            TComponentHelper.ReadState( this, Reader );
        }
        void IVclComponent.ReadState( TReader Reader )
        {
            this.ReadState( Reader );
        }
        protected internal void SetAncestor( bool Value )
        {
            TComponentHelper.SetAncestor( this, Value );
        }
        /// <summary>
        /// SetChildren defaults to true, so the designing state is passed on to children unless the
        /// caller says otherwise.
        /// </summary>
        protected internal void SetDesigning( bool Value, [DefaultParameterValue( true )]bool SetChildren )
        {
            TComponentHelper.SetDesigning( this, Value, SetChildren );
        }
        protected internal void SetInline( bool Value )
        {
            TComponentHelper.SetInline( this, Value );
        }
        protected internal void SetDesignInstance( bool Value )
        {
            TComponentHelper.SetDesignInstance( this, Value );
        }
        protected internal virtual void SetChildOrder( Component Child, int Order )
        {
            TComponentHelper.SetChildOrder( this, Child, Order );
        }
        void IVclComponent.SetChildOrder( Component Child, int Order )
        {
            this.SetChildOrder( Child, Order );
        }
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating( this );
        }
        void IVclComponent.Updating()
        {
            this.Updating();
        }
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated( this );
        }
        void IVclComponent.Updated()
        {
            this.Updated();
        }
        protected internal virtual void ValidateRename( Component AComponent, [In]string CurName, [In]string NewName )
        {
            TComponentHelper.ValidateRename( this, AComponent, CurName, NewName );
        }
        void IVclComponent.ValidateRename( Component AComponent, [In]string CurName, [In]string NewName )
        {
            this.ValidateRename( AComponent, CurName, NewName );
        }
        protected internal virtual void ValidateContainer( Component AComponent )
        {
            TComponentHelper.ValidateContainer( this, AComponent );
        }
        void IVclComponent.ValidateContainer( Component AComponent )
        {
            this.ValidateContainer( AComponent );
        }
        protected internal virtual void ValidateInsert( Component AComponent )
        {
            TComponentHelper.ValidateInsert( this, AComponent );
        }
        void IVclComponent.ValidateInsert( Component AComponent )
        {
            this.ValidateInsert( AComponent );
        }
        protected internal virtual void WriteState( TWriter Writer )
        {
            TComponentHelper.WriteState( this, Writer );
        }
        void IVclComponent.WriteState( TWriter Writer )
        {
            this.WriteState( Writer );
        }
        /// <summary>
        /// The public component operations below also forward directly to the component helper with
        /// this instance as the first argument.
        /// </summary>
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents( this );
        }
        public void Destroying()
        {
            TComponentHelper.Destroying( this );
        }
        public virtual bool ExecuteAction( TBasicAction Action )
        {
            return TComponentHelper.ExecuteAction( this, Action );
        }
        public Component FindComponent( [In]string AName )
        {
            return TComponentHelper.FindComponent( this, AName );
        }
        public void FreeNotification( Component AComponent )
        {
            TComponentHelper.FreeNotification( this, AComponent );
        }
        public void RemoveFreeNotification( Component AComponent )
        {
            TComponentHelper.RemoveFreeNotification( this, AComponent );
        }
        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator( this );
        }
        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent( this );
        }
        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath( this );
        }
        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent( this );
        }
        public void InsertComponent( Component AComponent )
        {
            TComponentHelper.InsertComponent( this, AComponent );
        }
        public void RemoveComponent( Component AComponent )
        {
            TComponentHelper.RemoveComponent( this, AComponent );
        }
        public virtual void SetParentComponent( Component Value )
        {
            TComponentHelper.SetParentComponent( this, Value );
        }
        public void SetSubComponent( bool IsSubComponent )
        {
            TComponentHelper.SetSubComponent( this, IsSubComponent );
        }
        public virtual bool UpdateAction( TBasicAction Action )
        {
            return TComponentHelper.UpdateAction( this, Action );
        }
        public bool IsImplementorOf( [IInterface, In]object I )
        {
            return TComponentHelper.IsImplementorOf( this, I );
        }
        public bool ReferenceInterface( [IInterface, In]object I, TOperation Operation )
        {
            return TComponentHelper.ReferenceInterface( this, I, Operation );
        }
        public static void ChangeComponentName( Component Instance, [In]string NewName )
        {
            TComponentHelper.ChangeComponentName( Instance, NewName );
        }
        public static void SetComponentParent( Component Instance, Component Parent )
        {
            TComponentHelper.SetComponentParent( Instance, Parent );
        }
        /// <summary>
        /// Copying between persistent objects goes to the persistence helper, with the virtual
        /// AssignTo reachable through IVclPersistent.
        /// </summary>
        protected internal virtual void AssignTo( MarshalByRefObject Dest )
        {
            TPersistentHelper.AssignTo( this, Dest );
        }
        void IVclPersistent.AssignTo( MarshalByRefObject Dest )
        {
            this.AssignTo( Dest );
        }
        public virtual void Assign( MarshalByRefObject Source )
        {
            TPersistentHelper.Assign( this, Source );
        }
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner( this );
        }
        /// <summary>
        /// Object-level operations forward to the object helper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free( this );
        }
        [return: TAliasType(typeof(TClass ) )]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType( this );
        }
        /// <summary>
        /// Class-level queries are static and take the class reference as an explicit Self argument
        /// rather than an instance.
        /// </summary>
        [TMethod( 4 )]
        public static string ClassName( Elrevia.Vcl.TMultiCaster.TMultiCasterClass Self )
        {
            return TObjectHelper.ClassName( Self );
        }
        [TMethod( 4 )]
        public static bool ClassNameIs( Elrevia.Vcl.TMultiCaster.TMultiCasterClass Self, [In]string Name )
        {
            return TObjectHelper.ClassNameIs( Self, Name );
        }
        [TMethod( 4 )]
        [return: TAliasType(typeof(TClass ) )]
        public static TClass ClassParent( Elrevia.Vcl.TMultiCaster.TMultiCasterClass Self )
        {
            return TObjectHelper.ClassParent( Self );
        }
        [TMethod( 4 )]
        public static Type ClassInfo( Elrevia.Vcl.TMultiCaster.TMultiCasterClass Self )
        {
            return TObjectHelper.ClassInfo( Self );
        }
        [TMethod( 4 )]
        public static bool InheritsFrom( Elrevia.Vcl.TMultiCaster.TMultiCasterClass Self, TClass AClass )
        {
            return TObjectHelper.InheritsFrom( Self, AClass );
        }
        [TMethod( 4 )]
        public static MemberInfo MethodAddress( Elrevia.Vcl.TMultiCaster.TMultiCasterClass Self, [In]string AName )
        {
            return TObjectHelper.MethodAddress( Self, AName );
        }
        [TMethod( 4 )]
        public static string MethodName( Elrevia.Vcl.TMultiCaster.TMultiCasterClass Self, MemberInfo ACode )
        {
            return TObjectHelper.MethodName( Self, ACode );
        }
        /// <summary>
        /// Instance-level lookups by name pass this object and the name to the object helper.
        /// </summary>
        public object FieldAddress( [In]string AName )
        {
            return TObjectHelper.FieldAddress( this, AName );
        }
        /// <summary>
        /// Message passes by reference, so the helper may replace the caller's value.
        /// </summary>
        public void Dispatch( ref object Message )
        {
            TObjectHelper.Dispatch( this, ref Message );
        }
    }
}
