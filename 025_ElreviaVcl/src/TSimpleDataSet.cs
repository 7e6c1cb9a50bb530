/*
 * Wraps a client dataset around three components it creates and owns: a dataset provider, an inner
 * SQL dataset that feeds the provider, and a SQL connection used by that inner dataset. The
 * constructor builds them in a fixed order because each step wires into one made before it.
 * Connection can later swap in an external connection, which frees the internal one (or leaves
 * that to Loaded while it is still loading) and listens for the external one's removal so a fresh
 * internal connection can replace it. OpenCursor re-attaches the provider and rejects one that
 * points back at this dataset. The remaining members republish inherited properties and events
 * unchanged.
 */
namespace Elrevia.Vcl
{
   using System;
   using System.Runtime;
   using ZaldeTix;
   using Elrevia.Vcl.Units;
   using Elrevia.Delphi;
   using System.ComponentModel;
   using System.Runtime.InteropServices;
   using System.Runtime.CompilerServices;
   using Elrevia.Vcl;
   #region

   /**
    * TSimpleDataSet class 
    */
   [TUnitName("Elrevia.Vcl.SimpleDS")]
   public class TSimpleDataSet : TCustomClientDataSet
   {
      /// <summary>
      /// Connection currently in use, either the one AllocConnection created or an external one
      /// passed to SetConnection; the code treats FConnection != FInternalConnection as meaning an
      /// external connection is in use.
      /// </summary>
      internal TSQLConnection FConnection;
      /// <summary>
      /// Connection this component created itself; after an external connection takes over, it is
      /// released and the field is reassigned from the FreeAndNil variable.
      /// </summary>
      internal TSQLConnection FInternalConnection;
      /// <summary>
      /// Inner dataset and provider built by AllocDataSet and AllocProvider; the provider reads
      /// from the inner dataset and is registered with the base as this client dataset's provider.
      /// </summary>
      internal TInternalSQLDataSet FDataSet;
      internal TDataSetProvider FProvider;

      /// <summary>
      /// Creates a connection owned by this component, records it as both current and internal,
      /// marks it as a subcomponent and points the inner dataset at it. It dereferences FDataSet,
      /// so it must run after AllocDataSet; Notification and SetConnection also call it to fall
      /// back to a new internal connection.
      /// </summary>
      protected internal virtual void AllocConnection()
      {
         FConnection = new TSQLConnection(this);
         FInternalConnection = FConnection;
         FConnection.Name = "InternalConnection";
         ((TCustomConnection) (FConnection)).SetSubComponent(true);
         FDataSet.SQLConnection = FConnection;
      }

      /// <summary>
      /// Builds the inner dataset, names it, marks it as a subcomponent and links it as the
      /// provider's source. FProvider must already exist, so AllocProvider has to come first. In
      /// the constructor FConnection is still null at this point, and AllocConnection assigns the
      /// real connection afterwards.
      /// </summary>
      protected internal virtual void AllocDataSet()
      {
         FDataSet = new TInternalSQLDataSet(this);
         ((TDataSet) (FDataSet)).Name = "InternalDataSet";
         FDataSet.SQLConnection = FConnection;
         ((TDataSet) (FDataSet)).SetSubComponent(true);
         FProvider.DataSet = (TDataSet) (FDataSet);
      }

      /// <summary>
      /// Creates the provider and registers it with the base through SetProvider. When called from
      /// the constructor FDataSet is still null, so the DataSet assignment here stores null and
      /// AllocDataSet fills it in later.
      /// </summary>
      protected internal virtual void AllocProvider()
      {
         FProvider = new TDataSetProvider(this);
         FProvider.DataSet = (TDataSet) (FDataSet);
         FProvider.Name = "InternalProvider";
         FProvider.SetSubComponent(true);
         base.SetProvider(FProvider);
      }

      /// <summary>
      /// If the internal connection differs from the current one, an external connection has
      /// replaced it, for example while it was still loading and SetConnection skipped freeing it;
      /// it is released here. The object local is needed because a ref parameter of type object
      /// cannot take the typed field directly.
      /// </summary>
      protected internal override void Loaded()
      {
         base.Loaded();
         if ( ( FInternalConnection != FConnection ) )
         {
            object tempVar = FInternalConnection;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempVar);
            FInternalConnection = tempVar as TSQLConnection;
         }
      }

      protected internal override void Notification( System.ComponentModel.Component AComponent, 
         TOperation Operation )
      {
         base.Notification(AComponent,Operation);
         // Reacts only when the connection in use is being removed while this component is not
         // itself being destroyed. The owner check excludes the connection this component created,
         // so only an external connection triggers the fallback. Calling AllocConnection keeps the
         // inner dataset from holding a connection that is being removed.
         if ( ( ( ( TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying )
            == 0 ) && ( ( Operation == TOperation.opRemove ) && 
            ( ( AComponent == FConnection ) && 
            ( TComponentHelper.get_Owner(AComponent) != this ) ) ) ) )
         {
            AllocConnection();
         }

      }

      protected internal override void OpenCursor( bool InfoQuery )
      {
         // Registers the internal provider with the base again before each open, so the cursor is
         // opened through it.
         if ( FProvider != null )
         {
            base.SetProvider(FProvider);
         }

         // A provider whose source is this dataset would make the client dataset fetch from
         // itself, so opening fails with SCircularProvider instead.
         if ( ( FProvider.DataSet == this ) )
            throw new Exception( SqlConst.SCircularProvider ); 
         base.OpenCursor(InfoQuery);
      }

      protected internal virtual void SetConnection( TSQLConnection Value )
      {
         // Assigning the connection already in use does nothing, and assigning null while an
         // internal connection still exists keeps the current one. Example: with external
         // connection C in use and the internal one already freed, assigning null passes this
         // check and AllocConnection creates a new internal connection.
         if ( ( Value == FConnection ) || ( ( Value == null ) && 
            ( FInternalConnection != null ) ) ) 
            return ; 

         // Stops removal notifications from the outgoing external connection; AllocConnection
         // never registers the internal connection this way.
         if ( ( FConnection != FInternalConnection ) )
            FConnection.RemoveFreeNotification(this);

         if ( Value == null )
         {
            AllocConnection();
         }
         else
         {
            // The internal connection is freed now only if it is not still being streamed in;
            // during loading it is kept, and Loaded releases it afterwards.
            if ( ( FInternalConnection != null ) && 
               ( ( TComponentHelper.get_ComponentState(FInternalConnection) 
               & TComponentState.csLoading ) == 0 ) )
            {
               object tempVar = FInternalConnection;
               Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempVar);
               FInternalConnection = tempVar as TSQLConnection;
            }

            FConnection = Value;
            // Registers for removal notification so Notification can fall back to an internal
            // connection if the new connection is freed elsewhere.
            FConnection.FreeNotification(this);
            FDataSet.SQLConnection = FConnection;
         }
      }

      protected internal override String PSGetCommandText()
      {
         string __unitResult;
         // Takes the command text from the inner dataset when it implements IProviderSupport;
         // otherwise uses this dataset's own inherited CommandText.
         if ( Elrevia.Vcl.Units.SysUtils.Supports(FDataSet, 
            typeof(IProviderSupport).TypeHandle, out System.Object iIntfTemp_1) )
         {
            IProviderSupport iIntf_1 = iIntfTemp_1 as IProviderSupport;
            __unitResult = iIntf_1.PSGetCommandText();
         }
         else
         {
            __unitResult = base.CommandText;
         }

         return __unitResult;
      }

      /// <summary>
      /// Properties from here on redeclare inherited members with Browsable(true) so property grids
      /// list them. Each getter copies the base value into a local and returns it, and each setter
      /// writes straight to the base, with no checks added.
      /// </summary>
      [Browsable( true )]
      [DefaultValue( (short) 0 )]
      public bool Active 
      { 
         get
         {
            bool __unitResult = base.Active;
            return __unitResult;
         }

         set
         { 
            base.Active = value; 
         }
      }

      [Browsable( true )]
      public TAggregates Aggregates 
      { 
         get
         {
            TAggregates __unitResult = base.Aggregates;
            return __unitResult;
         }

         set
         { 
            base.Aggregates = value; 
         }
      }

      [DefaultValue( (short) 0 )]
      [Browsable( true )]
      public bool AggregatesActive 
      { 
         get
         {
            bool __unitResult = base.AggregatesActive;
            return __unitResult;
         }

         set
         { 
            base.AggregatesActive = value; 
         }
      }

      [Browsable( true )]
      [DefaultValue( (short) -1 )]
      public bool AutoCalcFields 
      { 
         get
         {
            bool __unitResult = base.AutoCalcFields;
            return __unitResult;
         }

         set
         { 
            base.AutoCalcFields = value; 
         }
      }

      /// <summary>
      /// Reads return the current connection, internal or external. Writes go through SetConnection
      /// so that freeing, ownership and removal notifications stay consistent.
      /// </summary>
      [Browsable( true )]
      public TSQLConnection Connection 
      { 
         get
         {
            TSQLConnection __unitResult = FConnection;
            return __unitResult;
         }

         set
         { 
            SetConnection(value); 
         }
      }


      /// <summary>
      /// Read-only access to the inner dataset, so its command text, parameters and other settings
      /// can be set directly; with no setter, the inner dataset itself cannot be replaced.
      /// </summary>
      [Browsable( true )]
      public TInternalSQLDataSet DataSet 
      { 
         get
         {
            TInternalSQLDataSet __unitResult = FDataSet;
            return __unitResult;
         }
      }

      /// <summary>
      /// Constraints, FieldDefs and IndexDefs are exposed as get_, set_ and stored_ method triples
      /// rather than properties. Each forwards to the base, and stored_ returns whatever the base's
      /// stored_ method returns.
      /// </summary>
      public TCheckConstraints get_Constraints()
      {
         TCheckConstraints __unitResult = base.Constraints;
         return __unitResult;
      }

      public void set_Constraints( TCheckConstraints Value )
      {
         base.Constraints = Value;
      }

      public bool stored_Constraints()
      {
         bool __unitResult = base.stored_Constraints();
         return __unitResult;
      }

      [DefaultValue( (short) 0 )]
      [Browsable( true )]
      public bool DisableStringTrim 
      { 
         get
         {
            bool __unitResult = base.DisableStringTrim;
            return __unitResult;
         }

         set
         { 
            base.DisableStringTrim = value; 
         }
      }

      [Browsable( true )]
      public String FileName 
      { 
         get
         {
            string __unitResult = base.FileName;
            return __unitResult;
         }

         [param: In]
         set
         { 
            base.FileName = value; 
         }
      }

      [Browsable( true )]
      public String Filter 
      { 
         get
         {
            string __unitResult = base.Filter;
            return __unitResult;
         }

         [param: In]
         set
         { 
            base.Filter = value; 
         }
      }

      [DefaultValue( (short) 0 )]
      [Browsable( true )]
      public bool Filtered 
      { 
         get
         {
            bool __unitResult = base.Filtered;
            return __unitResult;
         }

         set
         { 
            base.Filtered = value; 
         }
      }

      [DefaultValue( (short) 0 )]
      [Browsable( true )]
      public TFilterOptions FilterOptions 
      { 
         get
         {
            TFilterOptions __unitResult = base.FilterOptions;
            return __unitResult;
         }

         set
         { 
            base.FilterOptions = value; 
         }
      }

      public TFieldDefs get_FieldDefs()
      {
         TFieldDefs __unitResult = base.FieldDefs;
         return __unitResult;
      }

      public void set_FieldDefs( TFieldDefs Value )
      {
         base.FieldDefs = Value;
      }

      public bool stored_FieldDefs()
      {
         bool __unitResult = base.stored_FieldDefs();
         return __unitResult;
      }

      public TIndexDefs get_IndexDefs()
      {
         TIndexDefs __unitResult = base.IndexDefs;
         return __unitResult;
      }

      public void set_IndexDefs( TIndexDefs Value )
      {
         base.IndexDefs = Value;
      }

      public bool stored_IndexDefs()
      {
         bool __unitResult = base.stored_IndexDefs();
         return __unitResult;
      }

      [Browsable( true )]
      public String IndexFieldNames 
      { 
         get
         {
            string __unitResult = base.IndexFieldNames;
            return __unitResult;
         }

         [param: In]
         set
         { 
            base.IndexFieldNames = value; 
         }
      }

      [Browsable( true )]
      public String IndexName 
      { 
         get
         {
            string __unitResult = base.IndexName;
            return __unitResult;
         }

         [param: In]
         set
         { 
            base.IndexName = value; 
         }
      }

      [Browsable( true )]
      [DefaultValue( (short) -1 )]
      public bool FetchOnDemand 
      { 
         get
         {
            bool __unitResult = base.FetchOnDemand;
            return __unitResult;
         }

         set
         { 
            base.FetchOnDemand = value; 
         }
      }

      [Browsable( true )]
      public String MasterFields 
      { 
         get
         {
            string __unitResult = base.MasterFields;
            return __unitResult;
         }

         [param: In]
         set
         { 
            base.MasterFields = value; 
         }
      }

      [Browsable( true )]
      public TDataSource MasterSource 
      { 
         get
         {
            TDataSource __unitResult = base.MasterSource;
            return __unitResult;
         }

         set
         { 
            base.MasterSource = value; 
         }
      }

      [Browsable( true )]
      [DefaultValue( (short) -1 )]
      public bool ObjectView 
      { 
         get
         {
            bool __unitResult = base.ObjectView;
            return __unitResult;
         }

         [param: In]
         set
         { 
            base.ObjectView = value; 
         }
      }

      [DefaultValue( -1 )]
      [Browsable( true )]
      public System.Int32 PacketRecords 
      { 
         get
         {
            int __unitResult = base.PacketRecords;
            return __unitResult;
         }

         set
         { 
            base.PacketRecords = value; 
         }
      }

      [Browsable( true )]
      public TParams Params 
      { 
         get
         {
            TParams __unitResult = base.Params;
            return __unitResult;
         }

         set
         { 
            base.Params = value; 
         }
      }

      [DefaultValue( (short) 0 )]
      [Browsable( true )]
      public bool ReadOnly 
      { 
         get
         {
            bool __unitResult = base.ReadOnly;
            return __unitResult;
         }

         set
         { 
            base.ReadOnly = value; 
         }
      }

      [Browsable( true )]
      [DefaultValue( (short) 0 )]
      public bool StoreDefs 
      { 
         get
         {
            bool __unitResult = base.StoreDefs;
            return __unitResult;
         }

         set
         { 
            base.StoreDefs = value; 
         }
      }

      /// <summary>
      /// Event accessors are declared as get_/set_ method pairs. MethodImplOptions.Synchronized
      /// makes each one hold the lock on this instance while it runs, so accessor calls on the same
      /// object never overlap.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_BeforeOpen()
      {
         TDataSetNotifyEvent __unitResult = base.BeforeOpen;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeOpen( TDataSetNotifyEvent Value )
      {
         base.BeforeOpen = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_AfterOpen()
      {
         TDataSetNotifyEvent __unitResult = base.AfterOpen;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterOpen( TDataSetNotifyEvent Value )
      {
         base.AfterOpen = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_BeforeClose()
      {
         TDataSetNotifyEvent __unitResult = base.BeforeClose;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeClose( TDataSetNotifyEvent Value )
      {
         base.BeforeClose = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_AfterClose()
      {
         TDataSetNotifyEvent __unitResult = base.AfterClose;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterClose( TDataSetNotifyEvent Value )
      {
         base.AfterClose = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_BeforeInsert()
      {
         TDataSetNotifyEvent __unitResult = base.BeforeInsert;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeInsert( TDataSetNotifyEvent Value )
      {
         base.BeforeInsert = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_AfterInsert()
      {
         TDataSetNotifyEvent __unitResult = base.AfterInsert;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterInsert( TDataSetNotifyEvent Value )
      {
         base.AfterInsert = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_BeforeEdit()
      {
         TDataSetNotifyEvent __unitResult = base.BeforeEdit;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeEdit( TDataSetNotifyEvent Value )
      {
         base.BeforeEdit = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_AfterEdit()
      {
         TDataSetNotifyEvent __unitResult = base.AfterEdit;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterEdit( TDataSetNotifyEvent Value )
      {
         base.AfterEdit = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_BeforePost()
      {
         TDataSetNotifyEvent __unitResult = base.BeforePost;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforePost( TDataSetNotifyEvent Value )
      {
         base.BeforePost = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_AfterPost()
      {
         TDataSetNotifyEvent __unitResult = base.AfterPost;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterPost( TDataSetNotifyEvent Value )
      {
         base.AfterPost = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_BeforeCancel()
      {
         TDataSetNotifyEvent __unitResult = base.BeforeCancel;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeCancel( TDataSetNotifyEvent Value )
      {
         base.BeforeCancel = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_AfterCancel()
      {
         TDataSetNotifyEvent __unitResult = base.AfterCancel;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterCancel( TDataSetNotifyEvent Value )
      {
         base.AfterCancel = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_BeforeDelete()
      {
         TDataSetNotifyEvent __unitResult = base.BeforeDelete;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeDelete( TDataSetNotifyEvent Value )
      {
         base.BeforeDelete = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_AfterDelete()
      {
         TDataSetNotifyEvent __unitResult = base.AfterDelete;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterDelete( TDataSetNotifyEvent Value )
      {
         base.AfterDelete = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_BeforeScroll()
      {
         TDataSetNotifyEvent __unitResult = base.BeforeScroll;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeScroll( TDataSetNotifyEvent Value )
      {
         base.BeforeScroll = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_AfterScroll()
      {
         TDataSetNotifyEvent __unitResult = base.AfterScroll;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterScroll( TDataSetNotifyEvent Value )
      {
         base.AfterScroll = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_BeforeRefresh()
      {
         TDataSetNotifyEvent __unitResult = base.BeforeRefresh;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeRefresh( TDataSetNotifyEvent Value )
      {
         base.BeforeRefresh = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_AfterRefresh()
      {
         TDataSetNotifyEvent __unitResult = base.AfterRefresh;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterRefresh( TDataSetNotifyEvent Value )
      {
         base.AfterRefresh = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_OnCalcFields()
      {
         TDataSetNotifyEvent __unitResult = base.OnCalcFields;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnCalcFields( TDataSetNotifyEvent Value )
      {
         base.OnCalcFields = Value;
      }


      /// <summary>
      /// The error events take TDataSetErrorEvent handlers instead of TDataSetNotifyEvent, but they
      /// are forwarded the same way under the same lock.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetErrorEvent get_OnDeleteError()
      {
         TDataSetErrorEvent __unitResult = base.OnDeleteError;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnDeleteError( TDataSetErrorEvent Value )
      {
         base.OnDeleteError = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetErrorEvent get_OnEditError()
      {
         TDataSetErrorEvent __unitResult = base.OnEditError;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnEditError( TDataSetErrorEvent Value )
      {
         base.OnEditError = Value;
      }


      /// <summary>
      /// The [param: In] marker on Value only adds interop metadata; the setter still just stores
      /// the handler on the base.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public TFilterRecordEvent get_OnFilterRecord()
      {
         TFilterRecordEvent __unitResult = base.OnFilterRecord;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnFilterRecord( [param: In] TFilterRecordEvent Value )
      {
         base.OnFilterRecord = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetNotifyEvent get_OnNewRecord()
      {
         TDataSetNotifyEvent __unitResult = base.OnNewRecord;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnNewRecord( TDataSetNotifyEvent Value )
      {
         base.OnNewRecord = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TDataSetErrorEvent get_OnPostError()
      {
         TDataSetErrorEvent __unitResult = base.OnPostError;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnPostError( TDataSetErrorEvent Value )
      {
         base.OnPostError = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TReconcileErrorEvent get_OnReconcileError()
      {
         TReconcileErrorEvent __unitResult = base.OnReconcileError;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnReconcileError( TReconcileErrorEvent Value )
      {
         base.OnReconcileError = Value;
      }


      /// <summary>
      /// From here to AfterGetParams the handlers are TRemoteEvent values, forwarded under the same
      /// instance lock as the events above.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public TRemoteEvent get_BeforeApplyUpdates()
      {
         TRemoteEvent __unitResult = base.BeforeApplyUpdates;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeApplyUpdates( TRemoteEvent Value )
      {
         base.BeforeApplyUpdates = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TRemoteEvent get_AfterApplyUpdates()
      {
         TRemoteEvent __unitResult = base.AfterApplyUpdates;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterApplyUpdates( TRemoteEvent Value )
      {
         base.AfterApplyUpdates = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TRemoteEvent get_BeforeGetRecords()
      {
         TRemoteEvent __unitResult = base.BeforeGetRecords;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeGetRecords( TRemoteEvent Value )
      {
         base.BeforeGetRecords = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TRemoteEvent get_AfterGetRecords()
      {
         TRemoteEvent __unitResult = base.AfterGetRecords;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterGetRecords( TRemoteEvent Value )
      {
         base.AfterGetRecords = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TRemoteEvent get_BeforeRowRequest()
      {
         TRemoteEvent __unitResult = base.BeforeRowRequest;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeRowRequest( TRemoteEvent Value )
      {
         base.BeforeRowRequest = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TRemoteEvent get_AfterRowRequest()
      {
         TRemoteEvent __unitResult = base.AfterRowRequest;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterRowRequest( TRemoteEvent Value )
      {
         base.AfterRowRequest = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TRemoteEvent get_BeforeExecute()
      {
         TRemoteEvent __unitResult = base.BeforeExecute;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeExecute( TRemoteEvent Value )
      {
         base.BeforeExecute = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TRemoteEvent get_AfterExecute()
      {
         TRemoteEvent __unitResult = base.AfterExecute;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterExecute( TRemoteEvent Value )
      {
         base.AfterExecute = Value;
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      public TRemoteEvent get_BeforeGetParams()
      {
         TRemoteEvent __unitResult = base.BeforeGetParams;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_BeforeGetParams( TRemoteEvent Value )
      {
         base.BeforeGetParams = Value;
      }


      /// <summary>
      /// This is the last republished event; like the others, these accessors add nothing beyond
      /// the instance lock.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public TRemoteEvent get_AfterGetParams()
      {
         TRemoteEvent __unitResult = base.AfterGetParams;
         return __unitResult;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_AfterGetParams( TRemoteEvent Value )
      {
         base.AfterGetParams = Value;
      }


      /// <summary>
      /// Order matters here: AllocDataSet needs FProvider to exist, and AllocConnection needs
      /// FDataSet. After the three calls, the provider reads from the inner dataset, which uses the
      /// internal connection, and FInternalConnection equals FConnection.
      /// </summary>
      public TSimpleDataSet( System.ComponentModel.Component AOwner )
         : base(AOwner)
      {
         AllocProvider();
         AllocDataSet();
         AllocConnection();
      }

      /// <summary>
      /// Disposed_ guards base.Destroy so that a repeated call does nothing. The flag is set only
      /// after base.Destroy returns, so if that call throws, a later call runs it again.
      /// </summary>
      public override void Destroy()
      {
         if ( !((TDataSet) this).Disposed_ )
         {
            base.Destroy();
            ((TDataSet) this).Disposed_ = true;
         }

      }

      /// <summary>
      /// Runs the SimpleDS unit class's type initializer first if it has not already run, just as
      /// TInternalSQLDataSet's static constructor does.
      /// </summary>
      static TSimpleDataSet()
      {
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SimpleDS).TypeHandle);
      }
   }
   #endregion

}
