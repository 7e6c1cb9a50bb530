namespace ZaldeTix
{
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using ZaldeTix.Units;
    using Elrevia.Vcl.Units;
    /// <summary>
    /// 	<para>
    /// Represents a dbExpress database connection.
    /// </para>
    /// </summary>
    /// <remarks>
    /// 	<para>
    /// Use the <see cref="ZaldeTix.TDBXConnection"/> component to specify what driver to use and to
    /// establish and maintain the database connection.
    /// </para></remarks>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public abstract partial class TDBXConnection
        : System.IDisposable
    {
        internal TDBXDriver FDriverDelegate;

        internal TDBXTransaction FTransactionStack;

        internal TDBXDatabaseMetaData FDatabaseMetaData;

        /// <summary>
        /// Instance of <see cref="TDBXProperties"/> object to configure the connection.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TDBXProperties ConnectionProperties
        {
            get
            {
                var Result = GetConnectionProperties();
                return Result;
            }
            [param: In]
            set
            {
                SetConnectionProperties(value);
            }
        }
        
        internal bool FOpen;

        /// <summary>
        /// Return the DatabaseMetaData object associated with this connection.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TDBXDatabaseMetaData DatabaseMetaData
        {
            get
            {
                var Result = GetDatabaseMetaData();
                return Result;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDBXTraceEvent get_OnTrace()
        {
            TDBXTraceEvent Result = GetTraceInfoEvent();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnTrace([In] TDBXTraceEvent TraceInfoEvent)
        {
            SetTraceInfoEvent(TraceInfoEvent);
        }

        [System.ComponentModel.Browsable(false)]
        public event TDBXTraceEvent OnTrace
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Only one handler is held. Adding a handler replaces the previous one instead of
                // combining them.
                set_OnTrace(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // A handler is cleared only when it is the one currently set, so removing some
                // other delegate leaves the current handler in place.
                if (get_OnTrace() == value)
                {
                    set_OnTrace(null);
                }
            }
        }
        
        /// <summary>
        /// <para><c>Overload:</c> see <see cref="TDBXConnection.TraceFlags"/>; Sets or gets the TraceFlags.</para>
        /// </summary>
        /// <value><para>dbExpress TraceFlags value. See: <see cref="TDBXTraceFlags"/></para></value>
        /// <remarks><para>
        /// The TraceFlags set the amount of tracing information desired. See the <see cref="TDBXTraceFlags"/> for more information.
        /// </para>
        /// </remarks>
        /// <seealso cref="TDBXConnection.TraceFlags">TDBXConnection.TraceFlags</seealso>
        /// <seealso cref="TDBXTraceFlags">TDBXTraceFlags</seealso>
        [System.ComponentModel.Browsable(false)]
        public int TraceFlags
        {
            get
            {
                var Result = GetTraceFlags();
                return Result;
            }
            [param: In]
            set
            {
                SetTraceFlags(value);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDBXErrorEvent get_OnErrorEvent()
        {
            TDBXErrorEvent Result = GetErrorEvent();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnErrorEvent([In] TDBXErrorEvent ErrorEvent)
        {
            SetErrorEvent(ErrorEvent);
        }

        /// <summary>
        /// <para><c>Overload:</c> see <see cref="TDBXConnection.OnErrorEvent"/>; Sets or reads the OnErrorEvent.</para>
        /// </summary>
        /// <value><para>dbExpress OnErrorEvent value. See: <see cref="TDBXErrorEvent"/></para></value>
        /// <remarks><para>
        /// The OnErrorEvent points to a method to be called when a database error is being processed.
        /// </para>
        /// </remarks>
        /// <seealso cref="TDBXConnection.OnErrorEvent">TDBXConnection.OnErrorEvent</seealso>
        /// <seealso cref="TDBXErrorEvent">TDBXErrorEvent</seealso>
        [System.ComponentModel.Browsable(false)]
        public event TDBXErrorEvent OnErrorEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // As with OnTrace, adding a handler replaces the previous one; only a single
                // handler is stored in the context.
                set_OnErrorEvent(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // The handler is cleared only if it matches the current one.
                if (get_OnErrorEvent() == value)
                {
                    set_OnErrorEvent(null);
                }
            }
        }
        
        /// <summary>
        /// <para><c>Overload:</c> see <see cref="TDBXConnection.IsOpen"/></para>
        /// </summary>
        /// <remarks><para>
        /// Call IsOpen to determine if the connection is already open.
        /// </para></remarks>
        [System.ComponentModel.Browsable(false)]
        public bool IsOpen
        {
            get
            {
                var Result = GetIsOpen();
                return Result;
            }
        }
        
        protected int FIsolationLevel;

        /// <summary>
        /// <para><c>Overload:</c> see <see cref="TDBXConnection.DBXFormatter"/>; Sets or returns the DBXFormatter</para>
        /// </summary>
        /// <remarks><para>
        /// Call DBXFormatter to set the formatter.
        /// </para>
        /// </remarks>
        /// <seealso cref="TDBXConnection.DBXFormatter">TDBXConnection.DBXFormatter</seealso>
        [System.ComponentModel.Browsable(false)]
        public TDBXFormatter DBXFormatter
        {
            get
            {
                var Result = GetDBXFormatter();
                return Result;
            }
            [param: In]
            set
            {
                SetDBXFormatter(value);
            }
        }
        
        protected internal TDBXContext FDBXContext;

        /// <summary>
        /// Encapsulated field, see property <see cref="TDBXConnection.ProductVersion"/>
        /// </summary>
        internal string FProductVersion;

        /// <summary>
        /// <para>Returns the version of the database product.</para>
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ProductVersion
        {
            get
            {
                var Result = GetProductVersion();
                return Result;
            }
        }
        
        internal bool FProductVersionInitialized;

        /// <summary>
        /// <para>Returns the name of the database product.</para>
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ProductName
        {
            get
            {
                var Result = GetProductName();
                return Result;
            }
        }
        
        /// <summary>
        /// <para>Reads a connection property with the specified <paramref name="Name"/>.</para>
        /// </summary>
        /// <param name="Name">The name of the connection value to read. </param>
        /// <value><para>The value of the connection property with the specified name.</para></value>
        /// <returns><para>the value of a connection property with the specified name</para></returns>
        [System.Runtime.CompilerServices.IndexerName("ConnectionProperty")]
        [System.ComponentModel.Browsable(false)]
        public string this[[In] string Name]
        {
            get
            {
                var Result = GetConnectionProperty(Name);
                return Result;
            }
        }

        /// <summary>
        /// MetaDataReader. Implementation detail.
        /// </summary>
        internal object FMetaDataReader;

        internal Elrevia.Vcl.Classes.TList FCommands;

        /// <summary>
        /// Returns true if the <paramref name="Transaction"/> is part of the stack of transactions.
        /// </summary>
        internal bool HasTransaction(TDBXTransaction Transaction)
        {
            TDBXTransaction current = FTransactionStack;
            while (current != null)
            {
                // This is a linear walk from the top of the stack, so its cost grows with nesting
                // depth. A null Transaction is never matched, because current is never null inside
                // the loop.
                if (object.Equals(current, Transaction))
                {
                    return true;
                }
                current = current.FNext;
            }
            return false;
        }

        /// <summary>
        /// Test to see if the transaction given is active
        /// </summary>
        internal void CheckTransaction(TDBXTransaction Transaction)
        {
            // The error is reported through this connection's context, so any OnErrorEvent handler
            // set on the connection sees it.
            if ( ! HasTransaction(Transaction))
            {
                FDBXContext.Error(29, Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidTransaction"));
            }
        }

        /// <summary>
        /// Free the transactions from the top of the stack down to and including <paramref name="StartTransaction"/>.
        /// </summary>
        internal void FreeTransactions(TDBXTransaction StartTransaction)
        {
            {
                TDBXTransaction current = FTransactionStack;
                if (current != null)
                {
                    // Each node's FNext is saved before the node is freed, because the link can't
                    // be read safely after Free. The loop frees from the top of the stack down. It
                    // stops right after freeing StartTransaction, so the nodes beneath it stay on
                    // the stack. If StartTransaction is not on the stack at all, every node is
                    // freed and the stack ends empty.
                    do
                    {
                        TDBXTransaction oldNext = current.FNext;
                        // The back link to the connection is cleared before Free, so the freed
                        // transaction no longer points at this connection.
                        current.FConnection = null;
                        current.Free();
                        if (object.Equals(current, StartTransaction))
                        {
                            current = oldNext;
                            break;
                        }
                        current = oldNext;
                    } while(current != null);
                }
                // The node just below StartTransaction becomes the new top, or null when the walk
                // reached the bottom. For example, with a stack C -> B -> A and StartTransaction
                // B, C and B are freed and A is left as the top.
                FTransactionStack = current;
            }
        }

        /// <summary>
        /// Track the <paramref name="Command"/> associated with this connection.
        /// </summary>
        internal void AddCommand(TDBXCommand Command)
        {
            // Tracking a command also sets its back link. RemoveCommand undoes both steps.
            FCommands.Add(Command);
            Command.FConnection = this;
        }

        /// <summary>
        /// Remove the <paramref name="Command"/> from the tracking by this connection
        /// </summary>
        internal void RemoveCommand(TDBXCommand Command)
        {
            FCommands.Remove(Command);
            Command.FConnection = null;
        }

        /// <summary>
        /// Close all commands that are tracked by this connection.
        /// </summary>
        protected internal void CloseAllCommands()
        {
            // Each pass reads index 0 again. The loop therefore ends only if ConnectionClosing
            // takes that command out of FCommands, which RemoveCommand does. A command that stays
            // in the list would keep this loop running.
            while (FCommands.Count > 0)
            {
                (FCommands[0] as TDBXCommand).ConnectionClosing();
            }
        }

        /// <summary>
        /// Close all transactions that are tracked by this connection.
        /// </summary>
        protected internal void RollbackAllTransactions()
        {
            // RollbackFreeAndNil is always given the current top, so FreeTransactions frees just
            // that one node and the stack shrinks by one each pass. The loop runs until the stack
            // is empty.
            while (FTransactionStack != null)
            {
                TDBXTransaction transaction = FTransactionStack;
                RollbackFreeAndNil(ref transaction);
            }
        }

        /// <summary>
        /// 	<para>
        /// Return the <see cref="ZaldeTix.TDBXDatabaseMetaData"/> associated with this
        /// <see cref="ZaldeTix.TDBXConnection"/>.
        /// </para>
        /// </summary>
        /// <returns>
        /// 	<para>An instance of <see cref="ZaldeTix.TDBXDatabaseMetaData"/>.
        /// </para></returns>
        /// <remarks>
        /// 	<para>
        /// Returns an instance of <see cref="ZaldeTix.TDBXDatabaseMetaData"/> that was created
        /// as part of the <see cref="ZaldeTix.TDBXConnection"/>'s <see cref="TDBXConnection.Open"/> method
        /// <b>if</b> the connection was opened as part of the
        /// <see cref="ZaldeTix.TDBXConnectionFactory.GetConnection"/> method.
        /// </para></remarks>
        protected internal virtual TDBXDatabaseMetaData GetDatabaseMetaData()
        {
            // The metadata is created on first use with this connection's context and kept until
            // Close frees it.
            TDBXDatabaseMetaData Result;
            if (FDatabaseMetaData == null)
            {
                FDatabaseMetaData = new TDBXDatabaseMetaData(FDBXContext);
                FDatabaseMetaData.Init(this);
            }
            Result = FDatabaseMetaData;
            return Result;
        }

        /// <summary>
        /// Return the <see cref="ZaldeTix.TDBXProperties"/> for this <see cref="ZaldeTix.TDBXConnection"/>.
        /// </summary>
        /// <returns>
        /// 	<para>The connections <see cref="ZaldeTix.TDBXProperties"/> object.
        /// </para></returns>
        /// <remarks>
        /// 	<para>
        /// Returns the properties that determine how a <see cref="ZaldeTix.TDBXConnection"/> is to
        /// connect to a database.
        /// </para>
        /// 	<para>
        /// If the <see cref="ZaldeTix.TDBXConnection"/> was created as part of the invocation of
        /// <see cref="ZaldeTix.TDBXConnectionFactory.GetConnection"/> method, then this property has
        /// already been set.
        /// </para>
        /// 	<para>
        /// If the <see cref="ZaldeTix.TDBXConnection"/> is being configured through its
        /// properties then the <see cref="ZaldeTix.TDBXProperties"/> need to be set
        /// otherwise the connection will fail to open.
        /// </para></remarks>
        protected internal virtual TDBXProperties GetConnectionProperties()
        {
            TDBXProperties Result = FConnectionProperties;
            return Result;
        }

        /// <summary>
        /// Set the <see cref="ZaldeTix.TDBXProperties"/> for this <see cref="ZaldeTix.TDBXConnection"/>.
        /// </summary>
        /// <param name="Value">
        /// <para>The <see cref="ZaldeTix.TDBXProperties"/> object that specifies how
        /// the <see cref="ZaldeTix.TDBXConnection"/> is to connect to the database.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// Set the properties that determine how a <see cref="ZaldeTix.TDBXConnection"/> is
        /// to connect to a database.
        /// </para>
        /// 	<para>
        /// It is better to use the <see cref="ZaldeTix.TDBXConnectionFactory.GetConnection"/>
        /// to create new connections.
        /// </para></remarks>
        protected internal virtual void SetConnectionProperties([System.Runtime.InteropServices.In] TDBXProperties Value)
        {
            FConnectionProperties = Value;
        }

        /// <summary>
        /// <para>
        /// Get the <see cref="ZaldeTix.TDBXTraceEvent"/> of this <see cref="ZaldeTix.TDBXConnection"/>.
        /// </para>
        /// </summary>
        /// <value>
        /// 	<para><see cref="ZaldeTix.TDBXTraceEvent"/> of the connection.
        /// </para></value>
        /// <remarks>
        /// 	<para>
        /// Returns the method to be called during tracing of a database operation.
        /// </para></remarks>
        /// <seealso cref="ZaldeTix.TDBXTraceEvent"/>
        protected internal virtual TDBXTraceEvent GetTraceInfoEvent()
        {
            // The trace handler is kept in this connection's own context. It starts as a copy of
            // the builder's handler, so a change here does not reach the builder.
            TDBXTraceEvent Result = FDBXContext.get_OnTrace();
            return Result;
        }

        /// <summary>
        /// <para>
        /// Sets the <see cref="ZaldeTix.TDBXTraceEvent"/> that will be called during tracing of the
        /// database connection.
        /// </para>
        /// </summary>
        /// <param name="TraceInfoEvent">
        /// <para>The method to be called during tracing of a database operation.
        /// See <see cref="ZaldeTix.TDBXTraceEvent"/>.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// Sets the method to be called during tracing of a database operation.
        /// </para></remarks>
        /// <seealso cref="ZaldeTix.TDBXTraceEvent"/>
        protected internal virtual void SetTraceInfoEvent([System.Runtime.InteropServices.In] TDBXTraceEvent TraceInfoEvent)
        {
            FDBXContext.set_OnTrace(TraceInfoEvent);
        }

        /// <summary>
        /// <para>
        /// Returns the tracing flags.
        /// </para>
        /// </summary>
        /// <returns><para>
        /// The tracing flags.
        /// </para>
        /// </returns>
        /// <remarks>
        /// 	<para>
        /// The tracing flags dictate the amount of information that will be provided 
        /// by tracing.  The tracing flags are defined in 
        /// <see cref="ZaldeTix.TDBXTraceFlags"/>
        /// </para>
        /// </remarks>
        /// <seealso cref="ZaldeTix.TDBXTraceEvent"/>
        /// <seealso cref="ZaldeTix.TDBXTraceFlags"/>
        protected internal virtual int GetTraceFlags()
        {
            int Result = FDBXContext.TraceFlags;
            return Result;
        }

        /// <summary>
        /// <para>
        /// Sets the tracing flags.
        /// </para>
        /// </summary>
        /// <param name="TraceFlags">
        /// <para>The tracing flags which dictate the amount of information that will
        /// be returned when tracing.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// The tracing flags dictate the amount of information that the driver will 
        /// supply during tracing. The tracing flags are defined in 
        /// <see cref="ZaldeTix.TDBXTraceFlags"/>
        /// </para>
        /// </remarks>
        /// <seealso cref="ZaldeTix.TDBXTraceEvent"/>
        /// <seealso cref="ZaldeTix.TDBXTraceFlags"/>
        protected internal virtual void SetTraceFlags([System.Runtime.InteropServices.In] int TraceFlags)
        {
            // Trace flags are also kept per connection in its context.
            FDBXContext.TraceFlags = TraceFlags;
        }

        /// <summary>
        /// <para>
        /// Get the <see cref="ZaldeTix.TDBXErrorEvent" /> of this <see cref="ZaldeTix.TDBXConnection"/>.
        /// </para>
        /// </summary>
        /// <value>
        /// 	<para><see cref="ZaldeTix.TDBXErrorEvent"/> of the connection.
        /// </para></value>
        /// <remarks>
        /// <para>
        /// Returns the method to call when an error occurs.
        /// </para>
        /// </remarks>
        protected internal virtual TDBXErrorEvent GetErrorEvent()
        {
            TDBXErrorEvent Result = FDBXContext.get_OnError();
            return Result;
        }

        /// <summary>
        /// <para>
        /// Sets the <see cref="ZaldeTix.TDBXErrorEvent" /> which is to be called when an error occurs.
        /// </para>
        /// </summary>
        /// <param name="ErrorEvent">
        /// <para>The method to be called when an error occurs. See <see cref="ZaldeTix.TDBXErrorEvent"/>.
        /// </para></param>
        /// <remarks>
        /// <para>
        /// Sets the method to be called when an error occurs.
        /// </para>
        /// </remarks>
        protected internal virtual void SetErrorEvent([System.Runtime.InteropServices.In] TDBXErrorEvent ErrorEvent)
        {
            FDBXContext.set_OnError(ErrorEvent);
        }

        /// <summary>
        /// <para>
        /// Get the <see cref="ZaldeTix.TDBXFormatter"/> of this <see cref="ZaldeTix.TDBXConnection"/>.
        /// </para>
        /// </summary>
        /// <value>
        /// 	<para><see cref="ZaldeTix.TDBXFormatter"/> of the connection.
        /// </para></value>
        /// <remarks>
        /// 	<para>
        /// Returns the instance of TDBXFormatter to be used for monitoring the database connection.
        /// </para></remarks>
        /// <seealso cref="ZaldeTix.TDBXFormatter"/>
        protected internal virtual TDBXFormatter GetDBXFormatter()
        {
            TDBXFormatter Result = FDBXContext.DBXFormatter;
            return Result;
        }

        /// <summary>
        /// <para>
        /// Sets the <see cref="ZaldeTix.TDBXFormatter"/> used to monitor this connection.
        /// </para>
        /// </summary>
        /// <param name="DBXFormatter">
        /// <para>The formatter to be used to monitor the connection.
        /// See <see cref="ZaldeTix.TDBXFormatter"/>.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// Set to a TDBXFormatter to be used to monitor the database connection.
        /// </para></remarks>
        /// <seealso cref="ZaldeTix.TDBXFormatter"/>
        protected internal virtual void SetDBXFormatter([System.Runtime.InteropServices.In] TDBXFormatter DBXFormatter)
        {
            FDBXContext.DBXFormatter = DBXFormatter;
        }

        /// <summary>
        /// <para>
        /// Returns <see langword="true"/> if the connection is open.
        /// </para>
        /// </summary>
        /// <returns><para>
        /// <see langword="true"/> if the connection is open.
        /// </para>
        /// </returns>
        /// <remarks>
        /// 	<para>
        /// Determine if the connection is open. Returns <see langword="true"/> if the connection is open and <see langword="false"/> otherwise.
        /// </para></remarks>
        protected internal virtual bool GetIsOpen()
        {
            bool Result = FOpen;
            return Result;
        }

        /// <summary>
        /// <para>
        /// Open the connection to the database
        /// </para>
        /// </summary>
        /// <remarks>
        /// 	<para>
        /// Whether this database connection is configured with an invalid or inadequate 
        /// set of properties, or is configured to connect to an unavailable or inaccessible 
        /// connection the Open will fail and an exception will be thrown.
        /// </para>
        /// 	<para>
        ///  Upon return, the <see cref="ZaldeTix.TDBXConnection"/> is open and ready for businesss.
        /// </para></remarks>
        protected internal virtual void Open()
        {
            // Reading DatabaseMetaData right after DerivedOpen makes the metadata object exist as
            // soon as the connection is open, built while the driver is ready.
            FOpen = true;
            try
            {
                DerivedOpen();
            }
            catch
            {
                FOpen = false;
                throw;
            }
            _ = DatabaseMetaData;
        }

        /// <summary>
        /// <para>
        /// Creates a new instance of <see cref="ZaldeTix.TDBXCommand"/>.
        /// </para>
        /// </summary>
        /// <returns><para>
        /// Returns a new instance of <see cref="ZaldeTix.TDBXCommand"/>.
        /// </para>
        /// </returns>
        /// <remarks>
        /// 	<para>
        /// Returns a new instance of <see cref="ZaldeTix.TDBXCommand"/>.
        /// Driver must override this method to provide the appropriate instance of 
        /// <see cref="ZaldeTix.TDBXCommand"/> needed by the driver.
        /// </para></remarks>
        protected internal virtual TDBXCommand DerivedCreateCommand()
        {
            // The default command is a morphic command tied to this connection and its context.
            TDBXCommand Result = new TDBXMorphicCommand(FDBXContext, this);
            return Result;
        }

        /// <summary>
        /// <para>
        /// If a morphic connection then creates a command for the primary driver
        /// which is now active.
        /// </para>
        /// </summary>
        /// <returns><para>If morphic connection, creates a command for the driver
        /// provided by the factory. 
        /// </para>
        /// </returns>
        /// <remarks>
        /// 	<para>
        /// By default, a morphic connection will create a command
        /// from the driver provided by the factory.
        /// </para></remarks>
        protected internal virtual TDBXCommand CreateMorphCommand(TDBXCommand MorphicCommand)
        {
            // The delegate driver builds the real command that stands behind the morphic command
            // created in DerivedCreateCommand.
            TDBXCommand Result = FDriverDelegate.CreateMorphCommand(FDBXContext, this, MorphicCommand);
            return Result;
        }

        /// <summary>
        /// <para>
        /// Get the version of the product connected to.
        /// </para>
        /// </summary>
        /// <returns><para>
        /// the version of the dabatase
        /// </para>
        /// </returns>
        /// <remarks>
        /// <para>
        /// Get the version of the product connected to.
        /// </para>
        /// </remarks>
        protected internal virtual string GetProductVersion()
        {
            string Result;
            // The result is cached behind a separate flag rather than a null check, so an empty
            // version is also stored and is not queried again. The driver's "ProductVersion"
            // property is used first, and the vendor property only when the driver gives nothing.
            if ( ! FProductVersionInitialized)
            {
                string s = FDriverDelegate.DriverProperties["ProductVersion"];
                if (Elrevia.Delphi.Units.System.CompareStr(s, "") != 0)
                {
                    FProductVersion = s;
                }
                else
                {
                    FProductVersion = GetVendorProperty("ProductVersion");
                }
                FProductVersionInitialized = true;
            }
            Result = FProductVersion;
            return Result;
        }

        /// <summary>
        /// <para>
        /// Get the product name of the dbms, database management system, connected to.
        /// </para>
        /// </summary>
        /// <returns><para>
        /// The product name of the database management system.
        /// </para>
        /// </returns>
        /// <remarks>
        /// <para>
        /// Get the product name of the database management system.
        /// </para></remarks>
        protected internal virtual string GetProductName()
        {
            string Result;
            {
                // Nothing is cached here, so each call asks again. The lookup order is the
                // driver's "ProductName", then the vendor property, then the connection's
                // "DriverName".
                string name = FDriverDelegate.DriverProperties["ProductName"];
                if (Elrevia.Delphi.Units.System.CompareStr(name, "") == 0)
                {
                    name = GetVendorProperty("ProductName");
                    if (Elrevia.Delphi.Units.System.CompareStr(name, "") == 0)
                    {
                        name = FConnectionProperties["DriverName"];
                    }
                }
                Result = name;
            }
            return Result;
        }

        /// <summary>
        /// <para>
        /// Gets the specified connection value.
        /// </para>
        /// </summary>
        /// <param name="Name">
        /// <para>The name of the value to get.</para>
        /// </param>
        /// <returns><para>
        /// The value of the connection property.
        /// </para>
        /// </returns>
        /// <remarks>
        /// <para>
        /// Get the specified connection value.
        /// </para>
        /// </remarks>
        protected internal virtual string GetConnectionProperty([In] string Name)
        {
            // The lookup goes through the connection properties, which Dispose frees and sets to
            // null.
            string Result = FConnectionProperties[Name];
            return Result;
        }

        /// <summary>
        /// Create the connection from the driver, properties and context of the builder.
        /// </summary>
        protected internal TDBXConnection(TDBXConnectionBuilder ConnectionBuilder)
        {
            // Only the error handler, trace handler, trace flags and formatter are copied into a
            // fresh context. The connection never holds the builder's context object itself, so
            // the connection can free its own context without affecting the builder.
            FCommands = new Elrevia.Vcl.Classes.TList();
            FDriverDelegate = ConnectionBuilder.FDelegateDriver;
            FConnectionProperties = ConnectionBuilder.ConnectionProperties;
            FDBXContext = new TDBXContext();
            if (ConnectionBuilder.FDBXContext != null)
            {
                FDBXContext.set_OnError(ConnectionBuilder.FDBXContext.get_OnError());
                FDBXContext.set_OnTrace(ConnectionBuilder.FDBXContext.get_OnTrace());
                FDBXContext.TraceFlags = ConnectionBuilder.FDBXContext.TraceFlags;
                FDBXContext.FDBXFormatter = ConnectionBuilder.FDBXContext.FDBXFormatter;
            }
        }

        protected internal bool Disposed_;

        [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
        public virtual void Dispose()
        {
            // Close runs first because it still uses FCommands, the context and the metadata.
            // Freeing those before closing would leave Close working with released objects.
            // Disposed_ makes any second call do nothing.
            if ( ! (Disposed_))
            {
                if (IsOpen)
                {
                    Close();
                }
                object LTemp;
                LTemp = FDriverDelegate;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp);
                FDriverDelegate = LTemp as TDBXDriver;
                object LTemp1;
                LTemp1 = FDBXContext;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp1);
                FDBXContext = LTemp1 as TDBXContext;
                object LTemp2;
                LTemp2 = FMetaDataReader;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp2);
                FMetaDataReader = LTemp2;
                // The properties handed over by the builder are owned by the connection and freed
                // here.
                FConnectionProperties.Free();
                FConnectionProperties = null;
                object LTemp3;
                LTemp3 = FCommands;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp3);
                FCommands = LTemp3 as Elrevia.Vcl.Classes.TList;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Close the connection. This will close all commands and rollback any active transactions.
        /// </summary>
        public virtual void Close()
        {
            // The order matters. Commands are closed first, transactions are rolled back while the
            // driver connection is still open, and only then does DerivedClose release the driver
            // side.
            CloseAllCommands();
            RollbackAllTransactions();
            DerivedClose();
            // The trace handler lives in the per-connection context, so it is cleared on every
            // close.
            SetTraceInfoEvent(null);
            object LTemp;
            LTemp = FDatabaseMetaData;
            // The metadata is freed and set to null, so the next read of DatabaseMetaData after a
            // reopen builds a fresh object.
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp);
            FDatabaseMetaData = LTemp as TDBXDatabaseMetaData;
            FOpen = false;
        }

        /// <summary>
        /// <para>
        /// Start a transaction for this connection.
        /// </para>
        /// </summary>
        /// <param name="Isolation">
        /// <para>One of the Isolation levels defined in <see cref="DBXIsolation"/>.
        /// </para></param>
        /// <returns>
        /// <para>The new <see cref="ZaldeTix.TDBXTransaction"/> instance.
        /// </para></returns>
        /// <remarks>
        /// 	<para>
        /// Start a new transaction at the specified isolation level.
        /// </para></remarks>
        public virtual TDBXTransaction BeginTransaction(int Isolation)
        {
            TDBXTransaction Result;
            Result = CreateAndBeginTransaction(Isolation);
            Result.FConnection = this;
            // The new transaction is pushed on top of the stack, so the most recent transaction is
            // always first. Committing or rolling back an outer transaction later also frees every
            // transaction started after it.
            if (FTransactionStack != null)
            {
                Result.FNext = FTransactionStack;
            }
            FTransactionStack = Result;
            return Result;
        }

        /// <summary>
        /// <para>
        /// Start a new transaction at the isolation level specified by this connection.
        /// </para>
        /// </summary>
        /// <returns>
        /// <para>The <see cref="ZaldeTix.TDBXTransaction"/> instance.
        /// </para></returns>
        /// <remarks>
        /// 	<para>
        /// The transaction isolation level is set by this <see cref="TDBXConnection"/>. 
        /// See: <see cref="TDBXConnection.IsolationLevel"/>
        /// </para></remarks>
        public virtual TDBXTransaction BeginTransaction()
        {
            TDBXTransaction Result = BeginTransaction(FIsolationLevel);
            return Result;
        }

        /// <summary>
        /// <para>
        /// Commit the transaction and mark for garbage collection.
        /// </para>
        /// </summary>
        /// <param name="Transaction">
        /// <para>An instance of <see cref="ZaldeTix.TDBXTransaction"/> to commit.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// Commit the transaction previously started through 
        /// <see cref="TDBXConnection.BeginTransaction"/> and mark it for 
        /// garbage collection.
        /// </para></remarks>
        public virtual void CommitFreeAndNil(ref TDBXTransaction Transaction)
        {
            // CheckTransaction reports an error through the context when the transaction is not on
            // this connection's stack. Only the named transaction is passed to Commit. Any
            // transactions above it are then freed by FreeTransactions without a commit of their
            // own.
            CheckTransaction(Transaction);
            Commit(Transaction);
            FreeTransactions(Transaction);
            Transaction = null;
        }

        /// <summary>
        /// <para>
        /// Rollback the transaction and mark for garbage collection.
        /// </para>
        /// </summary>
        /// <param name="Transaction">
        /// <para>The <see cref="ZaldeTix.TDBXTransaction"/> to rollback.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// Rollback the named transaction that was previously started with 
        /// <see cref="TDBXConnection.BeginTransaction"/> and mark 
        /// it for garbage collection.
        /// </para></remarks>
        public virtual void RollbackFreeAndNil(ref TDBXTransaction Transaction)
        {
            // Only the named transaction is passed to Rollback. Transactions started after it are
            // freed by FreeTransactions with no separate Rollback call.
            CheckTransaction(Transaction);
            Rollback(Transaction);
            FreeTransactions(Transaction);
            Transaction = null;
        }

        /// <summary>
        /// <para>
        /// Perform a rollback of the <paramref name="Transaction"/> if this
        /// transaction was not completed yet, then mark this transaction for 
        /// garbage collection
        /// </para>
        /// </summary>
        /// <param name="Transaction">
        /// <para>The <see cref="ZaldeTix.TDBXTransaction"/> to rollback if not complete.
        /// </para></param>
        /// <remarks>
        /// <para>
        /// Check the transaction and see if it was completed, if not 
        /// rollback and mark for garbage collection.
        /// </para></remarks>
        public virtual void RollbackIncompleteFreeAndNil(ref TDBXTransaction Transaction)
        {
            // A transaction that has already been committed or freed is no longer on the stack, so
            // this call then does nothing except clear the caller's variable. That makes it usable
            // in cleanup code after a possible commit.
            if (HasTransaction(Transaction))
            {
                RollbackFreeAndNil(ref Transaction);
            }
            // The caller's reference is always set to null, whether or not a rollback took place.
            Transaction = null;
        }

        /// <summary>
        /// <para>
        /// Create a new <see cref="ZaldeTix.TDBXCommand"/> instance.
        /// </para>
        /// </summary>
        /// <returns>
        /// <para>An instance of the new <see cref="ZaldeTix.TDBXCommand"/> object.
        /// </para></returns>
        /// <remarks>
        /// <para>
        /// Create a new <see cref="ZaldeTix.TDBXCommand"/> object that will be
        /// used to execute statements against the database.
        /// </para>
        /// </remarks>
        public virtual TDBXCommand CreateCommand()
        {
            // The row set size is applied only when the metadata says the driver supports it. An
            // explicit "RowSetSize" connection property wins; otherwise the size is 20.
            TDBXCommand Result = DerivedCreateCommand();
            if (DatabaseMetaData != null && DatabaseMetaData.SupportsRowSetSize)
            {
                if (Elrevia.Delphi.Units.System.CompareStr(this["RowSetSize"], "") != 0)
                {
                    // StrToInt raises an error on text that is not a whole number, so a malformed
                    // RowSetSize property makes command creation fail.
                    Result.SetRowSetSize(Elrevia.Vcl.Units.SysUtils.StrToInt(this["RowSetSize"]));
                }
                else
                {
                    Result.SetRowSetSize(20L);
                }
            }
            // The command is registered only after it is configured, so Close and CloseAllCommands
            // reach every command this method returned.
            AddCommand(Result);
            return Result;
        }

        /// <summary>
        /// <para>
        /// This method provides a hook for the drivers to register new command types.
        /// </para>
        /// </summary>
        /// <param name="List">
        /// <para>A non-empty instance of <see cref="Elrevia.Vcl.Classes.TStrings"/>
        /// to add the command types to.
        /// </para></param>
        /// <remarks>
        /// <para>
        /// Populates the supplied instance of <see cref="Elrevia.Vcl.Classes.TStrings"/> with the
        /// command types supported by this driver.
        /// </para>
        /// </remarks>
        /// <seealso cref="Elrevia.Vcl.Classes.TStrings"/>
        /// <seealso cref="TDBXConnection.GetCommands"/>
        public void GetCommandTypes(Elrevia.Vcl.Classes.TStrings List)
        {
            // The four built-in command types always come first. The driver's own types are added
            // after them by DerivedGetCommandTypes. The list is not cleared beforehand, so
            // existing entries stay.
            List.Add("Dbx.SQL");
            List.Add("Dbx.StoredProcedure");
            List.Add("Dbx.Table");
            List.Add("Dbx.MetaData");
            DerivedGetCommandTypes(List);
        }

        /// <summary>
        /// <para>
        /// This method provides a hook for the driver to register new commands.
        /// </para>
        /// </summary>
        /// <param name="CommandType">
        /// 	<para>The command type to list the new commands for.
        /// </para></param>
        /// <param name="List">
        /// 	<para>An instance of <see cref="Elrevia.Vcl.Classes.TStrings"/> to add the command types to.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// Populates the supplied instance of <see cref="Elrevia.Vcl.Classes.TStrings"/> with the commands supported 
        /// by this driver for the supplied command type.
        /// </para></remarks>
        /// <seealso cref="TDBXConnection.GetCommands"/>
        /// <seealso cref="Elrevia.Vcl.Classes.TStrings"/>
        public void GetCommands([In] string CommandType, Elrevia.Vcl.Classes.TStrings List)
        {
            // The built-in metadata command names are listed only for "Dbx.MetaData". The driver
            // hook is called for every command type, including that one.
            if (Elrevia.Delphi.Units.System.CompareStr(CommandType, "Dbx.MetaData") == 0)
            {
                List.Add("GetDatabase");
                List.Add("GetTables");
                List.Add("GetColumns");
                List.Add("GetIndexes");
                List.Add("GetPackages");
                List.Add("GetProcedures");
                List.Add("GetProcedureParameters");
                List.Add("GetUsers");
                List.Add("GetDataTypes");
                List.Add("GetCatalogs");
                List.Add("GetSchemas");
                List.Add("GetViews");
                List.Add("GetSynonyms");
                List.Add("GetForeignKeys");
                List.Add("GetForeignKeyColumns");
                List.Add("GetIndexColumns");
                List.Add("GetPackageSources");
                List.Add("GetProcedureSources");
                List.Add("GetRoles");
                List.Add("GetReservedWords");
            }
            DerivedGetCommands(CommandType, List);
        }

        /// <summary>
        /// <para>
        /// Asks the driver if it knows anything about the named property of our database.
        /// </para>
        /// <para><c>Overload:</c> see 
        /// <see cref="TDBXConnection.GetVendorProperty"/>
        /// </para>
        /// </summary>
        /// <param name="Name">
        /// <para>The name of the property to request of the driver.
        /// </para></param>
        /// <returns>
        /// <para>The property value provided by the driver.
        /// </para></returns>
        /// <remarks>
        /// <para>
        /// Asks the driver if it knows anything about the named property of our database.
        /// </para></remarks>
        /// <seealso cref="TDBXConnection.GetVendorProperty"/>
        public virtual string GetVendorProperty([In] string Name)
        {
            // The base class knows no vendor properties and always returns an empty string. The
            // product name and version lookups then fall back to their other sources.
            string Result = "";
            return Result;
        }

        /// <summary>
        /// Free hands this object to the shared runtime helper; Dispose below is where the
        /// connection actually releases its driver, context, properties and command list.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(bt Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(bt Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(bt Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(bt Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(bt Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(bt Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(bt Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TDBXConnection()
        {
            // Runs the DBXCommon unit's static initializer before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXCommon).TypeHandle);
        }

        /// <summary>
        /// <para><c>Abstract Method of TDBXConnection needed by
        /// <see cref="ZaldeTix.TDBXConnection.BeginTransaction"/>. </c></para>
        /// </summary>
        /// <param name="Isolation">
        /// <para>The value for the transactions isolation level.
        /// </para></param>
        /// <returns>
        /// <para>an active transaction with the given isolation level.
        /// </para></returns>
        /// <remarks>
        /// 	<para>
        /// Begin a transaction at the given isolation level.
        /// </para></remarks>
        protected internal abstract TDBXTransaction CreateAndBeginTransaction([In] int Isolation);

        /// <summary>
        /// <para><c>Abstract Method of <see cref="ZaldeTix.TDBXConnection"/> needed by
        /// <see cref="ZaldeTix.TDBXConnection.CommitFreeAndNil"/>.</c>
        /// </para>
        /// </summary>
        /// <param name="Transaction">
        /// 	<para>The transaction to commit.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// Commit the current transaction.
        /// </para></remarks>
        protected internal abstract void Commit([In] TDBXTransaction Transaction);

        /// <summary>
        /// <para><c>Abstract Method of <see cref="ZaldeTix.TDBXConnection"/> needed by
        /// <see cref="ZaldeTix.TDBXConnection.RollbackFreeAndNil"/>.</c>.
        /// </para>
        /// </summary>
        /// <param name="Transaction">
        /// <para>The transaction to rollback.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// Rollback the current transaction.
        /// </para></remarks>
        protected internal abstract void Rollback([In] TDBXTransaction Transaction);

        /// <summary>
        /// <para><c>Abstract Method of <see cref="ZaldeTix.TDBXConnection"/> needed by
        /// <see cref="ZaldeTix.TDBXConnection.Open"/>.</c>.
        /// </para>
        /// </summary>
        /// <remarks>
        /// 	<para>
        /// Open the connection to the database.
        /// </para></remarks>
        protected internal abstract void DerivedOpen();

        /// <summary>
        /// <para>
        /// Provide the method with which a driver for <see cref="ZaldeTix.TDBXConnection"/>  implementation provides information about the command types available to it.
        /// </para>
        /// </summary>
        /// <param name="List">
        /// <para>The instance of <see cref="Elrevia.Vcl.Classes.TStrings"/> where the command types are added.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// Supply the command types available for this connection.
        /// </para></remarks>
        protected internal abstract void DerivedGetCommandTypes([In] Elrevia.Vcl.Classes.TStrings List);

        /// <summary>
        /// <para>
        /// Provide the method with which a driver for <see cref="ZaldeTix.TDBXConnection"/>  implementation provides information about the commands available to it.
        /// </para>
        /// </summary>
        /// <param name="CommandType">
        /// <para>The command type to request commands for.
        /// </para></param>
        /// <param name="List">
        /// <para>The instance of <see cref="Elrevia.Vcl.Classes.TStrings"/> where the commands are added.
        /// </para></param>
        /// <remarks>
        /// 	<para>
        /// Supply the commands available for this connection for the given command type.
        /// </para></remarks>
        protected internal abstract void DerivedGetCommands([In] string CommandType, [In] Elrevia.Vcl.Classes.TStrings List);

        /// <summary>
        /// <para>
        /// Method that must be implemented by the driver to support close.
        /// </para>
        /// </summary>
        /// <remarks>
        /// 	<para>
        /// Method to inform the driver that the connection is being closed.
        /// </para></remarks>
        protected internal abstract void DerivedClose();
    }
    /// <summary>
    /// 	<para>
    /// Encapsulates the data needed to create a database connection.
    /// </para></summary>
    /// <remarks>
    /// 	<para>
    /// The class instance is provided as a parameter to the driver to create a 
    /// database connection.
    /// </para></remarks>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public partial class TDBXConnectionBuilder
        : System.IDisposable
    {
        internal TDBXContext FDBXContext;

        internal TDBXDelegateDriver FDelegateDriver;

        protected internal bool Disposed_;

        /// <summary>
        /// <para>Return the connection properties in <see cref="ZaldeTix.TDBXProperties"/>.
        /// </para></summary>
        /// <value><para>an instance of <see cref="ZaldeTix.TDBXProperties"/>.
        /// </para></value>
        internal TDBXProperties GetConnectionProperties()
        {
            // The properties come from the current first node of the delegate path, which
            // CreateDelegateeConnection moves down temporarily.
            TDBXProperties Result = FDelegatePath.FProperties;
            return Result;
        }

        /// <summary>
        /// <para><c>ReadOnly Property</c>. Returns the connection properties
        /// of the current delegate path.
        /// </para>
        /// </summary>
        /// <value><para></para>returns
        /// <para> an instance of <see cref="ZaldeTix.TDBXProperties"/>.
        /// </para></value>
        /// <remarks>
        /// 	<para>
        /// Returns the instance of <see cref="ZaldeTix.TDBXProperties"/>
        /// for this builder.
        /// </para></remarks>
        [System.ComponentModel.Browsable(false)]
        public TDBXProperties ConnectionProperties
        {
            get
            {
                var Result = GetConnectionProperties();
                return Result;
            }
        }
        
        /// <summary>
        /// Returns 1 or more driver names joined with '/'.
        /// </summary>
        internal string GetDelegationSignature()
        {
            // Joins the FName of each node along the path with '/'. For example, nodes named A, B
            // and C give "A/B/C", and a single node gives just its name.
            string Result;
            TDBXDelegateItem next;
            Result = FDelegatePath.FName;
            next = FDelegatePath.FNext;
            if (next != null)
            {
                do
                {
                    Result = Result + "/" + next.FName;
                    next = next.FNext;
                } while(next != null);
            }
            return Result;
        }
        /// <summary>
        /// FDBXContext gets a new context built from the source's context, so changing handlers on
        /// the copy does not change the source. The factory, the input properties and the delegate
        /// path are shared by reference.
        /// </summary>
        internal void Assign(TDBXConnectionBuilder Source)
        {
            FDBXContext = new TDBXContext(Source.FDBXContext);
            FInputConnectionName = Source.FInputConnectionName;
            FInputUserName = Source.FInputUserName;
            FInputPassword = Source.FInputPassword;
            FConnectionFactory = Source.FConnectionFactory;
            FInputConnectionProperties = Source.FInputConnectionProperties;
            FDelegatePath = Source.FDelegatePath;
        }
        /// <summary>
        /// Builds one connection for the first node of FDelegatePath. It looks the driver up by the
        /// name the factory reads from the node's properties, creates it, and asks it for the
        /// connection. The new connection owns the driver and the properties; the temporary builder
        /// is always released.
        /// </summary>
        internal TDBXConnection CreateConnection()
        {
            TDBXProperties LConnectionReqdProps;
            TDBXConnection Result = null;
            TDBXConnectionBuilder LConnectionBuilder = null;
            TDBXProperties LMorphDriverProps = null;
            TDBXProperties delegateProperties = FDelegatePath.FProperties;
            string driverName = FConnectionFactory.getDriverName(delegateProperties);
            int driverIndex = FConnectionFactory.FDrivers.IndexOf(driverName);
            // A driver name that the factory has not registered uses a clone of the node's own
            // properties. That clone is also remembered in LMorphDriverProps so the finally block
            // can free it. Properties for a registered driver come from the factory and are not
            // freed here.
            if (driverIndex < 0)
            {
                LConnectionReqdProps = delegateProperties.Clone();
                LMorphDriverProps = LConnectionReqdProps;
            }
            else
            {
                LConnectionReqdProps = FConnectionFactory.GetDriverProperties(driverName);
            }
            try
            {
                // The temporary builder copies this one through Assign. It shares the same
                // FDelegatePath node rather than a copy, so anything done to its path also affects
                // this builder's path.
                LConnectionBuilder = new TDBXConnectionBuilder(this);
                LConnectionBuilder.FDelegateDriver = FConnectionFactory.GetDriver(driverName, LConnectionReqdProps);
                try
                {
                    Result = LConnectionBuilder.FDelegateDriver.CreateConnection(LConnectionBuilder);
                    // Adds only the required driver properties that are not already in the
                    // connection's own properties, so values that came with the connection are
                    // kept.
                    Result.ConnectionProperties.AddUniqueProperties(LConnectionReqdProps.Properties);
                }
                catch (System.Exception e)
                {
                    Elrevia.Delphi.Units.System.CurrentException = e;
                    // If the driver fails to create the connection, the driver just obtained is
                    // freed here before the exception is rethrown. On success, ownership of the
                    // driver passes to the connection, whose Dispose frees it.
                    object LTemp;
                    LTemp = LConnectionBuilder.FDelegateDriver;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp);
                    LConnectionBuilder.FDelegateDriver = LTemp as TDBXDelegateDriver;
                    throw;
                }
                // The connection took these same properties as its ConnectionProperties in its
                // constructor and frees them in its own Dispose. Clearing the reference on the
                // shared path node keeps them from being freed a second time along with the path.
                LConnectionBuilder.FDelegatePath.FProperties = null;
            }
            finally
            {
                // Both fields are cleared before Free, because Dispose would otherwise free the
                // delegate path still shared with this builder and the driver now owned by the
                // connection. Only the builder's own copied context is released.
                LConnectionBuilder.FDelegatePath = null;
                LConnectionBuilder.FDelegateDriver = null;
                Elrevia.Delphi.TObjectHelper.Free(LConnectionBuilder);
                // Non-null only when the properties were cloned above, so properties belonging to
                // the factory are never freed here.
                if (LMorphDriverProps != null)
                {
                    LMorphDriverProps.Free();
                }
            }
            return Result;
        }
        /// <summary>
        /// Creates an empty connection builder.
        /// </summary>
        protected internal TDBXConnectionBuilder()
        {
        }

        /// <summary>
        /// This creates a copy of the build for usage with delegate drivers
        /// </summary>
        protected internal TDBXConnectionBuilder(TDBXConnectionBuilder Source)
        {
            Assign(Source);
        }

        [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
        public virtual void Dispose()
        {
            if ( ! (Disposed_))
            {
                // This frees the builder's context, delegate driver and delegate path. A builder
                // whose path or driver has been handed to a connection must have those fields
                // cleared first, as CreateConnection does.
                object LTemp;
                LTemp = FDBXContext;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp);
                FDBXContext = LTemp as TDBXContext;
                object LTemp1;
                LTemp1 = FDelegateDriver;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp1);
                FDelegateDriver = LTemp1 as TDBXDelegateDriver;
                object LTemp2;
                LTemp2 = FDelegatePath;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp2);
                FDelegatePath = LTemp2 as TDBXDelegateItem;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Encapsulated field, see property <see cref="TDBXConnectionBuilder.InputConnectionName"/>
        /// </summary>
        internal string FInputConnectionName;

        /// <summary>
        /// <para>Returns the original string used as the connection name
        /// before any folding was applied to it. Can be null if the
        /// connection was created from properties. Useful to check if the same
        /// connection name or connection properties were used to create the connection.
        /// </para></summary>
        /// <value><para>the Connection Name passed into the original connection builder.
        /// </para></value>
        [System.ComponentModel.Browsable(false)]
        public string InputConnectionName
        {
            get
            {
                var Result = FInputConnectionName;
                return Result;
            }
        }
        
        /// <summary>
        /// Encapsulated field, see property <see cref="TDBXConnectionBuilder.InputUserName"/>
        /// </summary>
        internal string FInputUserName;

        /// <summary>
        /// <para>Returns the original string used as the user name used
        /// originally by the connection builder.
        /// </para></summary>
        /// <value><para>the User Name passed into the original connection builder.
        /// </para></value>
        [System.ComponentModel.Browsable(false)]
        public string InputUserName
        {
            get
            {
                var Result = FInputUserName;
                return Result;
            }
        }
        
        /// <summary>
        /// Encapsulated field, see property <see cref="TDBXConnectionBuilder.InputPassword"/>
        /// </summary>
        internal string FInputPassword;

        /// <summary>
        /// <para>Returns the original string used as the password.
        /// this is opaque to the driver layer and handler by each connection
        /// driver as it sees fit. Often a managed provider will treat this
        /// as an encrytped string or marker to an un-encryptted string.
        /// </para></summary>
        /// <value><para>the Password passed into the original connection builder.
        /// </para></value>
        [System.ComponentModel.Browsable(false)]
        public string InputPassword
        {
            get
            {
                var Result = FInputPassword;
                return Result;
            }
        }
        
        /// <summary>
        /// The connection factory through which connections are built.
        /// </summary>
        internal TDBXConnectionFactory FConnectionFactory;

        /// <summary>
        /// <para>Returns the connection properties passed into the original connection builder.
        /// </para></summary>
        /// <value><para>the connection properties passed into the original connection builder.
        /// </para></value>
        [System.ComponentModel.Browsable(false)]
        public TDBXProperties InputConnectionProperties
        {
            get
            {
                var Result = FInputConnectionProperties;
                return Result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public string DelegationSignature
        {
            get
            {
                var Result = GetDelegationSignature();
                return Result;
            }
        }
        
        internal TDBXDelegateItem FDelegatePath;

        /// <summary>
        /// creates a TDBXConnection using the path starting with the
        /// 'FDelegatePath' skipping the first node
        /// </summary>
        /// <seealso cref="ZaldeTix.TDBXConnectionFactory">TDBXConnectionFactory</seealso>
        public TDBXConnection CreateDelegateeConnection()
        {
            // Moves this builder one node down the delegate path, builds the connection for that
            // node, and puts the original path back in the finally block. The path is restored
            // even when creation throws, so a delegating driver can call this while leaving the
            // builder as it found it.
            TDBXConnection Result;
            TDBXDelegateItem LDelegatePath;
            LDelegatePath = FDelegatePath;
            FDelegatePath = FDelegatePath.FNext;
            try
            {
                Result = CreateConnection();
            }
            finally
            {
                FDelegatePath = LDelegatePath;
            }
            return Result;
        }
        
        /// <summary>
        /// <para><c>ReadOnlyProperty</c>. Returns the ConnectionBuilders
        /// DefaultContext.
        /// </para>
        /// </summary>
        /// <returns><para>the DBX Context.
        /// </para>
        /// </returns>
        /// <remarks>
        /// <para>Holds the context properties such as onError, onTrace and DBXFormatter.
        /// </para></remarks>
        [System.ComponentModel.Browsable(false)]
        public TDBXContext DbxContext
        {
            get
            {
                var Result = FDBXContext;
                return Result;
            }
        }
        
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(bu Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(bu Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(bu Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(bu Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(bu Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(bu Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(bu Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        static TDBXConnectionBuilder()
        {
            // Runs the DBXCommon unit's static initializer before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXCommon).TypeHandle);
        }
    }
}
