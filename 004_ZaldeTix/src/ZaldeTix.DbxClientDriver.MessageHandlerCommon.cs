/*
 * Provides a base command handler and a set of message objects, each carrying one request. Each
 * message passes itself to the matching Dbx method through its HandleMessage overloads. A caller
 * fills a message's properties and calls HandleMessage with a handler; the message holds both
 * request fields and result fields such as RowsAffected or NextResult. Handlers form an owned
 * chain and create a shared active reader list on first use. Execute messages own the table
 * readers added to them, and command messages own their explicit parameter list, freeing both on
 * Dispose or when the list is replaced. Reset on the execute and prepare messages clears the
 * inputs so that one message object can carry another command.
 */
namespace ZaldeTix
{
    using Elrevia.Delphi;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Units;
    using ZaldeTix.Units;

    // Class TDBXCommandHandler
    [TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
    public abstract partial class TDBXCommandHandler : IDisposable
    {
        /// <summary>
        /// Set once Dispose has run, so later calls do nothing and owned objects are never freed
        /// twice.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Read and written only through the virtual GetCommandHandle and SetCommandHandle, so a
        /// subclass that overrides them also changes what the CommandHandle property reports. It
        /// stays 0 until something sets it.
        /// </summary>
        internal int FCommandHandle;
        /// <summary>
        /// Set once by the constructor and exposed read-only through DBXContext, so a handler stays
        /// bound to the context it was built with. Dispose never frees it, so the handler does not
        /// own the context.
        /// </summary>
        internal TDBXContext FDbxContext;
        /// <summary>
        /// Created on first request by GetActiveStreamerRowList and owned by this handler, which
        /// frees it in Dispose.
        /// </summary>
        internal TDBXActiveTableReaderList FActiveStreamerRowList;
        /// <summary>
        /// Handlers form a chain: each one owns the next, and disposing one frees the rest of the
        /// chain behind it.
        /// </summary>
        internal TDBXCommandHandler FNextOwnedHandler;

        /// <summary>
        /// Only the context is stored. The reader list and the next handler both start as null and
        /// are filled later by GetActiveStreamerRowList and NextOwnedHandler.
        /// </summary>
        public TDBXCommandHandler([In()] TDBXContext ADbxContext)
        {
            this.FDbxContext = ADbxContext;
        }

        // Dispose - Destructor      
        [TIdentifier("Destroy")]
        public virtual void Dispose()
        {
            // The guard makes repeated Dispose calls harmless, because the owned objects below are
            // freed only on the first call.
            if (!this.Disposed_)
            {
                // FreeAndNil takes its argument by ref as an object, so each typed field goes
                // through an object local. The result, now null, is then written back to the
                // field.
                Object Temp;
                // The next handler is freed first, so disposing the head of a chain releases every
                // handler linked after it.
                Temp = this.FNextOwnedHandler;
                SysUtils.FreeAndNil(ref Temp);
                this.FNextOwnedHandler = Temp as TDBXCommandHandler;
                // The reader list is freed even if it was never created; a null field passes
                // through FreeAndNil and stays null.
                Temp = this.FActiveStreamerRowList;
                SysUtils.FreeAndNil(ref Temp);
                this.FActiveStreamerRowList = Temp as TDBXActiveTableReaderList;
                // The flag is set only after both frees have returned. If either FreeAndNil call
                // throws, Disposed_ stays false and a later Dispose call runs the whole sequence
                // again.
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Each abstract Dbx method below receives one kind of message. The messages call them from
        /// their HandleMessage overloads, so a concrete handler must supply all of them.
        /// </summary>
        public abstract void DbxExecute([In()] TDBXExecuteMessage Message);

        /// <summary>
        /// Within these types only TDBXPrepareMessage.HandleMessage reaches this method.
        /// </summary>
        public abstract void DbxPrepare([In()] TDBXPrepareMessage Message);

        public abstract void DbxNextResult([In()] TDBXNextResultMessage Message);

        public abstract void DbxNext([In()] TDBXNextMessage Message);

        /// <summary>
        /// TDBXMoreBlobMessage also has an overload for TDBXConnectionHandler, which calls that
        /// type's own DbxMoreBlob instead of this one.
        /// </summary>
        public abstract void DbxMoreBlob([In()] TDBXMoreBlobMessage Message);

        public abstract void DbxCommandClose([In()] TDBXCommandCloseMessage Message);

        public abstract void DbxReaderClose([In()] TDBXReaderCloseMessage Message);

        public abstract void DbxErrorMessage([In()] TDBXErrorMessage Message);

        // CreateDbxRow - Method      
        public virtual TDBXStreamerRow CreateDbxRow()
        {
            // The base version always throws, with error code 30 and an empty message, and never
            // returns a row. Any handler that has to produce streamed rows must override it.
            throw new TDBXError(30, string.Empty);
        }

        // ClearResources - Method      
        public virtual bool ClearResources()
        {
            // The base version always reports true and frees nothing. The reader list and the
            // owned chain are released only by Dispose.
            bool result = default(bool);
            result = true;
            return result;
        }

        // GetActiveStreamerRowList - Method      
        protected internal TDBXActiveTableReaderList GetActiveStreamerRowList()
        {
            TDBXActiveTableReaderList result = default(TDBXActiveTableReaderList);
            // The list is created on the first call and reused after that, so every caller,
            // including the ActiveStreamerRowList property, works on the same instance. This
            // handler owns that instance.
            if ((object) (this.FActiveStreamerRowList) == null)
            {
                this.FActiveStreamerRowList = new TDBXActiveTableReaderList();
            }
            result = this.FActiveStreamerRowList;
            return result;
        }

        /// <summary>
        /// The property can only be written. Assigning a value stores the reference and does not
        /// free a handler that was linked before, so whoever replaces a link remains responsible
        /// for the old handler. The new handler is freed when this one is disposed.
        /// </summary>
        [Browsable(false)]
        public TDBXCommandHandler NextOwnedHandler
        {
            set
            {
                this.FNextOwnedHandler = value;
            }
        }

        // GetCommandHandle - Method      
        protected internal virtual int GetCommandHandle()
        {
            int result = default(int);
            result = this.FCommandHandle;
            return result;
        }

        // SetCommandHandle - Method      
        protected internal virtual void SetCommandHandle([In()] int Handle)
        {
            this.FCommandHandle = Handle;
        }

        /// <summary>
        /// Reading goes through GetActiveStreamerRowList, which is not virtual, so the getter
        /// always returns a list and never returns null.
        /// </summary>
        [Browsable(false)]
        public TDBXActiveTableReaderList ActiveStreamerRowList
        {
            get
            {
                TDBXActiveTableReaderList result = default(TDBXActiveTableReaderList);
                result = this.GetActiveStreamerRowList();
                return result;
            }
        }

        /// <summary>
        /// Both accessors go through the virtual handle methods. An override of GetCommandHandle or
        /// SetCommandHandle therefore applies to this property too.
        /// </summary>
        [Browsable(false)]
        public int CommandHandle
        {
            get
            {
                int result = default(int);
                result = this.GetCommandHandle();
                return result;
            }

            [param: In()]
            set
            {
                this.SetCommandHandle(value);
            }
        }

        /// <summary>
        /// Read-only. The context can only be given through the constructor.
        /// </summary>
        [Browsable(false)]
        public TDBXContext DBXContext
        {
            get
            {
                TDBXContext result = default(TDBXContext);
                result = this.FDbxContext;
                return result;
            }
        }

        /// <summary>
        /// From here down to the static constructor, each member forwards to TObjectHelper, passing
        /// either this instance or the class reference.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result = default(ClassReference);
            result = TObjectHelper.ClassType(this);
            return result;
        }

        /// <summary>
        /// Each static helper below casts its first argument to ClassReference before it forwards
        /// the call.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(aq Self)
        {
            string result = default(string);
            result = TObjectHelper.ClassName((ClassReference) Self);
            return result;
        }

        [TMethod(4u)]
        public static bool ClassNameIs(aq Self, [In()] string Name)
        {
            bool result = default(bool);
            result = TObjectHelper.ClassNameIs((ClassReference) Self, Name);
            return result;
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(aq Self)
        {
            ClassReference result = default(ClassReference);
            result = TObjectHelper.ClassParent((ClassReference) Self);
            return result;
        }

        [TMethod(4u)]
        public static Type ClassInfo(aq Self)
        {
            Type result = default(Type);
            result = TObjectHelper.ClassInfo((ClassReference) Self);
            return result;
        }

        [TMethod(4u)]
        public static bool InheritsFrom(aq Self, ClassReference AClass)
        {
            bool result = default(bool);
            result = TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
            return result;
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(aq Self, [In()] string AName)
        {
            MemberInfo result = default(MemberInfo);
            result = TObjectHelper.MethodAddress((ClassReference) Self, AName);
            return result;
        }

        [TMethod(4u)]
        public static string MethodName(aq Self, MemberInfo ACode)
        {
            string result = default(string);
            result = TObjectHelper.MethodName((ClassReference) Self, ACode);
            return result;
        }

        public object FieldAddress([In()] string AName)
        {
            object result = default(object);
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the unit's class constructor to run before this type is first used, so unit-level
        /// state is ready. Every message class below does the same.
        /// </summary>
        static TDBXCommandHandler()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);

        }
    }

    // Class TDBXExecuteMessage
    [TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
    public class TDBXExecuteMessage : TDBXCommandMessage
    {
        /// <summary>
        /// Reset does not clear this flag, so a reused message keeps its prepared state until
        /// Prepared is set again.
        /// </summary>
        internal bool FPrepared;
        /// <summary>
        /// Counts the filled slots of FTables and is the next index AddTableReader writes to. After
        /// FreeTableReaders it is 0 while FTables keeps its length, so it can be smaller than the
        /// array.
        /// </summary>
        internal int FTableCount;
        /// <summary>
        /// Grows one slot at a time in AddTableReader. The readers stored in it are owned by this
        /// message.
        /// </summary>
        internal TDBXReader[] FTables;
        internal bool FHasParameters;
        internal bool FHasOutOrReturnParameters;
        internal bool FHasDBXTableReaderOutOrReturnParameter;
        /// <summary>
        /// A plain reference. Neither Dispose nor Reset frees it or clears it.
        /// </summary>
        internal TDBXStreamerRow FRow;
        /// <summary>
        /// Reset sets it to null and Dispose leaves it alone, so the message never frees the return
        /// reader.
        /// </summary>
        internal TDBXReader FReturnReader;
        /// <summary>
        /// A plain reference that is set by callers. This message never frees it.
        /// </summary>
        internal TDBXActiveTableReaderList FActiveStreamerRowList;
        /// <summary>
        /// Reset does not touch it, so the previous isolation level stays on a reused message.
        /// </summary>
        internal int FIsolationLevel;
        /// <summary>
        /// Reset does not clear it either, so a reused message keeps the previous count unless
        /// something sets RowsAffected again.
        /// </summary>
        internal long FRowsAffected;
        /// <summary>
        /// Typed as object so the message does not depend on the connection handler type.
        /// </summary>
        internal object FConnectionHandler;

        // Dispose - Destructor      
        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                // The table readers are freed before the base Dispose runs. Base Dispose frees the
                // explicit parameter list and sets Disposed_. The line after it sets the flag
                // again with no further effect.
                DBXPlatform.FreeObjectArray(this.FTables);
                // Base Dispose frees the explicit parameter list and drops the data-type array. It
                // leaves Parameters, Row and ReturnReader alone.
                base.Dispose();
                Disposed_ = true;
            }
        }

        // HandleMessage - Method      
        public void HandleMessage([In()] TDBXCommandHandler Handler)
        {
            // This overload is chosen when the argument's declared type is TDBXCommandHandler.
            Handler.DbxExecute(this);
        }

        // HandleMessage - Method      
        public void HandleMessage([In()] TDBXConnectionHandler Handler)
        {
            // The compiler picks the overload from the argument's declared type. A value typed as
            // TDBXConnectionHandler therefore reaches that type's DbxExecute, and the command
            // handler is skipped.
            Handler.DbxExecute(this);
        }

        // Reset - Method      
        public void Reset()
        {
            // Prepared, Row, ActiveStreamerRowList, IsolationLevel, RowsAffected and
            // ServerSideCommand are not reset and keep their values across reuse.
            this.CommandHandle = -1;
            this.Updatable = false;
            this.CommandType = null;
            this.Command = null;
            this.HasParameters = false;
            // This goes through SetExplicitParameters, so the list held until now is freed here.
            // Parameters, on the next line, is only dropped, not freed.
            this.ExplicitParameters = null;
            this.Parameters = null;
            this.ParameterDbxDataTypes = null;
            this.ParameterTypeChanged = false;
            this.FReturnReader = null;
            this.FTableCount = 0;
            this.FHasParameters = false;
            this.FHasOutOrReturnParameters = false;
            this.FHasDBXTableReaderOutOrReturnParameter = false;
            this.ParameterDbxDataTypes = null;
            // This goes through the virtual SetConnectionHandler, so an override also sees the
            // reset.
            this.ConnectionHandler = null;
        }

        // AddTableReader - Method      
        public void AddTableReader([In()] TDBXReader Table)
        {
            int i;
            TDBXReader[] NewTables;
            NewTables = default(TDBXReader[]);
            // The first add creates a one-slot array. Later adds reuse free slots or grow the
            // array.
            if ((object) (this.FTables) == null)
            {
                this.FTables = new TDBXReader[1];
            }
            else
            {
                // After FreeTableReaders the count is 0 but the array is kept, so later adds reuse
                // the old slots without growing.
                if ((((object) (this.FTables) != null)? this.FTables.Length : 0) <= this.FTableCount)
                {
                    // The array grows only when it is full. For example, with count 2 and length 2
                    // it becomes a new array of length 3, slots 0 and 1 are copied over, the
                    // reader goes into slot 2, and count becomes 3. Each growth copies every
                    // existing slot.
                    NewTables = new TDBXReader[(((object)(FTables)!=null)?this.FTables.Length:0) + 1];                    
                    // The bound works out to the old Length, so every old slot is copied and only
                    // the new last slot stays null.
                    for (i = 0; i < ((this.FTables != null ? this.FTables.Length : 0) - 1 + 1); i += 1)
                    {
                        NewTables[i] = this.FTables[i];                        
                    }
                    this.FTables = NewTables;
                }
            }
            // From here on the reader belongs to this message, and it is freed by FreeTableReaders
            // or Dispose.
            this.FTables[FTableCount] = Table;
            // The count goes up by exactly one per call, duplicates included. Adding the same
            // reader twice puts it into two slots.
            this.FTableCount = this.FTableCount + 1;
        }

        // GetTableReader - Method      
        public TDBXReader GetTableReader([In()] int Ordinal)
        {
            TDBXReader result = default(TDBXReader);
            // Only the array checks the ordinal. An ordinal past the array length throws
            // IndexOutOfRangeException, and before the first add FTables is null, so any call
            // throws NullReferenceException. An ordinal below the length but at or above
            // TableReaderCount returns whatever is in that slot, which is null after
            // FreeTableReaders.
            result = this.FTables[Ordinal];
            return result;
        }

        // FreeTableReaders - Method      
        public void FreeTableReaders()
        {
            int j;
            // Nothing happens when no reader was ever added. The count is then left as it is.
            if ((object) (this.FTables) != null)
            {
                for (j = 0; j < ((this.FTables != null ? this.FTables.Length : 0) - 1 + 1); j += 1)
                {
                    // The whole array is walked, not just the first FTableCount slots. Empty slots
                    // are skipped so that only stored readers get Free called on them.
                    if ((object) (this.FTables[j]) != null)
                        this.FTables[j].Free();
                    // Clearing the slot means a later FreeTableReaders call or Dispose does not
                    // free the same reader a second time.
                    this.FTables[j] = null;
                }
                // Only the count goes back to 0. The array keeps its length, so later adds fill
                // the old slots without allocating.
                this.FTableCount = 0;
            }
        }

        // SetConnectionHandler - Method      
        protected internal virtual void SetConnectionHandler([In()] object ConnectionHandler)
        {
            // Any object is accepted without a type check. The message only holds the reference
            // and never frees it.
            this.FConnectionHandler = ConnectionHandler;
        }

        // GetConnectionHandler - Method      
        protected internal virtual object GetConnectionHandler()
        {
            object result = default(object);
            result = this.FConnectionHandler;
            return result;
        }

        [Browsable(false)]
        public long RowsAffected
        {
            get
            {
                long result = default(long);
                result = this.FRowsAffected;
                return result;
            }

            set
            {
                this.FRowsAffected = value;
            }
        }

        [Browsable(false)]
        public int IsolationLevel
        {
            get
            {
                int result = default(int);
                result = this.FIsolationLevel;
                return result;
            }

            set
            {
                this.FIsolationLevel = value;
            }
        }

        /// <summary>
        /// Read-only. The count changes only through AddTableReader, FreeTableReaders and Reset.
        /// </summary>
        [Browsable(false)]
        public int TableReaderCount
        {
            get
            {
                int result = default(int);
                result = this.FTableCount;
                return result;
            }
        }

        [Browsable(false)]
        public bool HasParameters
        {
            get
            {
                bool result = default(bool);
                result = this.FHasParameters;
                return result;
            }

            set
            {
                this.FHasParameters = value;
            }
        }

        [Browsable(false)]
        public bool HasDBXTableReaderOutOrReturnParameter
        {
            get
            {
                bool result = default(bool);
                result = this.FHasDBXTableReaderOutOrReturnParameter;
                return result;
            }

            set
            {
                this.FHasDBXTableReaderOutOrReturnParameter = value;
            }
        }

        [Browsable(false)]
        public bool HasOutOrReturnParameters
        {
            get
            {
                bool result = default(bool);
                result = this.FHasOutOrReturnParameters;
                return result;
            }

            set
            {
                this.FHasOutOrReturnParameters = value;
            }
        }

        [Browsable(false)]
        public TDBXStreamerRow Row
        {
            get
            {
                TDBXStreamerRow result = default(TDBXStreamerRow);
                result = this.FRow;
                return result;
            }

            set
            {
                this.FRow = value;
            }
        }

        [Browsable(false)]
        public TDBXReader ReturnReader
        {
            get
            {
                TDBXReader result = default(TDBXReader);
                result = this.FReturnReader;
                return result;
            }

            set
            {
                this.FReturnReader = value;
            }
        }

        /// <summary>
        /// Setting it only stores the reference. Neither this message nor Reset frees or clears the
        /// list.
        /// </summary>
        [Browsable(false)]
        public TDBXActiveTableReaderList ActiveStreamerRowList
        {
            get
            {
                TDBXActiveTableReaderList result = default(TDBXActiveTableReaderList);
                result = this.FActiveStreamerRowList;
                return result;
            }

            set
            {
                this.FActiveStreamerRowList = value;
            }
        }

        [Browsable(false)]
        public bool Prepared
        {
            get
            {
                bool result = default(bool);
                result = this.FPrepared;
                return result;
            }

            set
            {
                this.FPrepared = value;
            }
        }

        /// <summary>
        /// Both directions use the virtual accessors, so subclasses can change how the handler is
        /// stored or checked.
        /// </summary>
        [Browsable(false)]
        public object ConnectionHandler
        {
            get
            {
                object result = default(object);
                result = this.GetConnectionHandler();
                return result;
            }

            [param: In()]
            set
            {
                this.SetConnectionHandler(value);
            }
        }

        static TDBXExecuteMessage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);            
        }
    }

    // Class TDBXCommandMessage
    [TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
    public abstract class TDBXCommandMessage : TDBXMessage, IDisposable
    {
        /// <summary>
        /// Set by Dispose in this class. TDBXExecuteMessage uses the same field through
        /// inheritance, so the flag is shared along the class chain.
        /// </summary>
        protected internal bool Disposed_;
        internal int FCommandHandle;
        internal bool FUpdatable;
        internal string FCommandType;
        internal string FCommand;
        internal bool FParameterTypeChanged;
        /// <summary>
        /// Not owned. Setting or disposing never frees it, unlike FExplicitParameters.
        /// </summary>
        internal TDBXParameterList FParameters;
        /// <summary>
        /// Owned by this message. It is freed when it is replaced through SetExplicitParameters or
        /// when Dispose runs.
        /// </summary>
        internal TDBXParameterList FExplicitParameters;
        /// <summary>
        /// Stored by reference. Because it is an array, assigning it does not copy it, so later
        /// changes made by the caller are visible here.
        /// </summary>
        internal int[] FParameterDbxDataTypes;
        /// <summary>
        /// Neither Reset touches this flag, so it carries over when a message is reused.
        /// </summary>
        internal bool FServerSideCommand;

        // Dispose - Destructor      
        [TIdentifier("Destroy")]
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                Object Temp;
                // The type array is only dropped. The explicit list is freed, because this message
                // owns it.
                this.FParameterDbxDataTypes = null;
                Temp = this.FExplicitParameters;
                SysUtils.FreeAndNil(ref Temp);
                this.FExplicitParameters = Temp as TDBXParameterList;
                // The flag is set only after the free has returned. A failure in FreeAndNil leaves
                // the message able to run Dispose again.
                Disposed_ = true;
            }
        }

        // SetExplicitParameters - Method      
        protected internal void SetExplicitParameters([In()] TDBXParameterList ExplicitParameters)
        {
            object Tmp;
            // Assigning the list that is already held does nothing, so the caller's list is not
            // freed while it is being set. For example, setting null while a list is held frees
            // that list and stores null. Setting null when nothing is held changes nothing.
            if (!object.Equals((object) (this.FExplicitParameters), (object) (ExplicitParameters)))
            {
                Tmp = this.FExplicitParameters;
                SysUtils.FreeAndNil(ref Tmp);
                this.FExplicitParameters = Tmp as TDBXParameterList;
                // The new list becomes owned by this message and is freed on the next replacement
                // or on Dispose.
                this.FExplicitParameters = ExplicitParameters;
            }
        }

        [Browsable(false)]
        public string Command
        {
            get
            {
                string result = default(string);
                result = this.FCommand;
                return result;
            }

            set
            {
                this.FCommand = value;
            }
        }

        [Browsable(false)]
        public int CommandHandle
        {
            get
            {
                int result = default(int);
                result = this.FCommandHandle;
                return result;
            }

            set
            {
                this.FCommandHandle = value;
            }
        }

        [Browsable(false)]
        public string CommandType
        {
            get
            {
                string result = default(string);
                result = this.FCommandType;
                return result;
            }

            set
            {
                this.FCommandType = value;
            }
        }

        [Browsable(false)]
        public bool Updatable
        {
            get
            {
                bool result = default(bool);
                result = this.FUpdatable;
                return result;
            }

            set
            {
                this.FUpdatable = value;
            }
        }

        [Browsable(false)]
        public bool ParameterTypeChanged
        {
            get
            {
                bool result = default(bool);
                result = this.FParameterTypeChanged;
                return result;
            }

            set
            {
                this.FParameterTypeChanged = value;
            }
        }

        /// <summary>
        /// A plain setter. The previous list is not freed, unlike the ExplicitParameters setter
        /// below.
        /// </summary>
        [Browsable(false)]
        public TDBXParameterList Parameters
        {
            get
            {
                TDBXParameterList result = default(TDBXParameterList);
                result = this.FParameters;
                return result;
            }

            set
            {
                this.FParameters = value;
            }
        }

        /// <summary>
        /// The setter goes through SetExplicitParameters, so assigning a different value frees the
        /// list held until now.
        /// </summary>
        [Browsable(false)]
        public TDBXParameterList ExplicitParameters
        {
            get
            {
                TDBXParameterList result = default(TDBXParameterList);
                result = this.FExplicitParameters;
                return result;
            }

            [param: In()]
            set
            {
                this.SetExplicitParameters(value);
            }
        }

        /// <summary>
        /// The array is stored and returned as is, without copying, so the caller and the message
        /// share one array.
        /// </summary>
        [Browsable(false)]
        public int[] ParameterDbxDataTypes
        {
            get
            {
                int[] result = default(int[]);
                result = this.FParameterDbxDataTypes;
                return result;
            }

            set
            {
                this.FParameterDbxDataTypes = value;
            }
        }

        [Browsable(false)]
        public bool ServerSideCommand
        {
            get
            {
                bool result = default(bool);
                result = this.FServerSideCommand;
                return result;
            }

            set
            {
                this.FServerSideCommand = value;
            }
        }

        static TDBXCommandMessage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);            
        }

        /// <summary>
        /// Fields start at their defaults, so CommandHandle is 0 here and only becomes -1 after a
        /// Reset.
        /// </summary>
        public TDBXCommandMessage()
        {
        }
    }

    // Class TDBXMessage
    [TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
    public abstract partial class TDBXMessage
    {

        /// <summary>
        /// This class does not implement IDisposable and declares no Dispose. Message types that
        /// derive directly from it never free the readers or lists they refer to.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result = default(ClassReference);
            result = TObjectHelper.ClassType(this);
            return result;
        }

        /// <summary>
        /// As in the handler, each static helper casts its first argument to ClassReference and
        /// forwards the call to TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(au Self)
        {
            string result = default(string);
            result = TObjectHelper.ClassName((ClassReference) Self);
            return result;
        }

        [TMethod(4u)]
        public static bool ClassNameIs(au Self, [In()] string Name)
        {
            bool result = default(bool);
            result = TObjectHelper.ClassNameIs((ClassReference) Self, Name);
            return result;
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(au Self)
        {
            ClassReference result = default(ClassReference);
            result = TObjectHelper.ClassParent((ClassReference) Self);
            return result;
        }

        [TMethod(4u)]
        public static Type ClassInfo(au Self)
        {
            Type result = default(Type);
            result = TObjectHelper.ClassInfo((ClassReference) Self);
            return result;
        }

        [TMethod(4u)]
        public static bool InheritsFrom(au Self, ClassReference AClass)
        {
            bool result = default(bool);
            result = TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
            return result;
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(au Self, [In()] string AName)
        {
            MemberInfo result = default(MemberInfo);
            result = TObjectHelper.MethodAddress((ClassReference) Self, AName);
            return result;
        }

        [TMethod(4u)]
        public static string MethodName(au Self, MemberInfo ACode)
        {
            string result = default(string);
            result = TObjectHelper.MethodName((ClassReference) Self, ACode);
            return result;
        }

        public object FieldAddress([In()] string AName)
        {
            object result = default(object);
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TDBXMessage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);
        }

        public TDBXMessage()
        {
        }
    }

    // Class TDBXPrepareMessage
    [TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
    public class TDBXPrepareMessage : TDBXCommandMessage
    {

        // Reset - Method      
        public void Reset()
        {
            // Clears fewer fields than the execute message's Reset. ParameterTypeChanged and
            // ServerSideCommand keep their values.
            this.CommandHandle = -1;
            this.Updatable = false;
            this.CommandType = null;
            this.Command = null;
            this.Parameters = null;
            // This frees the explicit list held until now through SetExplicitParameters, while
            // Parameters on the line above is only dropped.
            this.ExplicitParameters = null;
            this.ParameterDbxDataTypes = null;
        }

        // HandleMessage - Method      
        public void HandleMessage([In()] TDBXCommandHandler Handler)
        {
            // A prepare message has a single overload, which targets command handlers only.
            Handler.DbxPrepare(this);
        }

        static TDBXPrepareMessage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);
        }
    }

    // Class TDBXNextResultMessage
    [TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
    public class TDBXNextResultMessage : TDBXMessage
    {
        internal int FCommandHandle;
        internal bool FUpdateable;
        internal long FRowsAffected;
        /// <summary>
        /// A plain reference. This class has no Dispose, so the message never frees the reader.
        /// </summary>
        internal TDBXReader FNextResult;

        // HandleMessage - Method      
        public void HandleMessage([In()] TDBXCommandHandler Handler)
        {
            // Goes to DbxNextResult. The message's fields are the only link between this request
            // and the handler's answer.
            Handler.DbxNextResult(this);
        }

        [Browsable(false)]
        public int CommandHandle
        {
            get
            {
                int result = default(int);
                result = this.FCommandHandle;
                return result;
            }

            set
            {
                this.FCommandHandle = value;
            }
        }

        [Browsable(false)]
        public TDBXReader NextResult
        {
            get
            {
                TDBXReader result = default(TDBXReader);
                result = this.FNextResult;
                return result;
            }

            set
            {
                this.FNextResult = value;
            }
        }

        [Browsable(false)]
        public bool Updateable
        {
            get
            {
                bool result = default(bool);
                result = this.FUpdateable;
                return result;
            }

            set
            {
                this.FUpdateable = value;
            }
        }

        [Browsable(false)]
        public long RowsAffected
        {
            get
            {
                long result = default(long);
                result = this.FRowsAffected;
                return result;
            }

            set
            {
                this.FRowsAffected = value;
            }
        }

        static TDBXNextResultMessage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);
        }
    }

    // Class TDBXNextMessage
    [TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
    public class TDBXNextMessage : TDBXMessage
    {
        internal int FCommandHandle;
        /// <summary>
        /// A separate value from CommandHandle. Both are plain integers that the message only
        /// stores.
        /// </summary>
        internal int FRowHandle;
        internal long FPosition;
        /// <summary>
        /// A plain reference. This message never frees the list.
        /// </summary>
        internal TDBXActiveTableReaderList FActiveStreamerRowList;

        // HandleMessage - Method      
        public void HandleMessage([In()] TDBXCommandHandler Handler)
        {
            // The handler receives the message and can read CommandHandle, RowHandle, Position and
            // the shared reader list from it.
            Handler.DbxNext(this);
        }

        [Browsable(false)]
        public int CommandHandle
        {
            get
            {
                int result = default(int);
                result = this.FCommandHandle;
                return result;
            }

            set
            {
                this.FCommandHandle = value;
            }
        }

        [Browsable(false)]
        public long Position
        {
            get
            {
                long result = default(long);
                result = this.FPosition;
                return result;
            }

            set
            {
                this.FPosition = value;
            }
        }

        [Browsable(false)]
        public int RowHandle
        {
            get
            {
                int result = default(int);
                result = this.FRowHandle;
                return result;
            }

            set
            {
                this.FRowHandle = value;
            }
        }

        [Browsable(false)]
        public TDBXActiveTableReaderList ActiveStreamerRowList
        {
            get
            {
                TDBXActiveTableReaderList result = default(TDBXActiveTableReaderList);
                result = this.FActiveStreamerRowList;
                return result;
            }

            set
            {
                this.FActiveStreamerRowList = value;
            }
        }

        static TDBXNextMessage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);            
        }
    }

    // Class TDBXMoreBlobMessage
    [TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
    public class TDBXMoreBlobMessage : TDBXMessage
    {
        internal int FCommandHandle;
        internal int FRowHandle;
        internal int FBlobHandle;
        /// <summary>
        /// Unlike the int RowHandle, this is a 64-bit value. The two are set and read
        /// independently.
        /// </summary>
        internal long FRow;
        internal int FOrdinal;
        /// <summary>
        /// True when the value comes from an output parameter rather than from a row of a reader.
        /// </summary>
        internal bool FOutParameter;
        /// <summary>
        /// A plain reference. Like the other fields of this class, the message never frees it.
        /// </summary>
        internal TDBXStreamReader FStreamReader;
        internal bool FEos;

        // HandleMessage - Method      
        public void HandleMessage([In()] TDBXConnectionHandler Handler)
        {
            // The compiler picks between the two overloads from the argument's declared type, so a
            // connection handler and a command handler each receive the message through their own
            // DbxMoreBlob.
            Handler.DbxMoreBlob(this);
        }

        // HandleMessage - Method      
        public void HandleMessage([In()] TDBXCommandHandler Handler)
        {
            Handler.DbxMoreBlob(this);
        }

        [Browsable(false)]
        public int CommandHandle
        {
            get
            {
                int result = default(int);
                result = this.FCommandHandle;
                return result;
            }

            set
            {
                this.FCommandHandle = value;
            }
        }

        [Browsable(false)]
        public int BlobHandle
        {
            get
            {
                int result = default(int);
                result = this.FBlobHandle;
                return result;
            }

            set
            {
                this.FBlobHandle = value;
            }
        }

        [Browsable(false)]
        public int Ordinal
        {
            get
            {
                int result = default(int);
                result = this.FOrdinal;
                return result;
            }

            set
            {
                this.FOrdinal = value;
            }
        }

        [Browsable(false)]
        public long Row
        {
            get
            {
                long result = default(long);
                result = this.FRow;
                return result;
            }

            set
            {
                this.FRow = value;
            }
        }

        [Browsable(false)]
        public bool OutParameter
        {
            get
            {
                bool result = default(bool);
                result = this.FOutParameter;
                return result;
            }

            set
            {
                this.FOutParameter = value;
            }
        }

        [Browsable(false)]
        public TDBXStreamReader StreamReader
        {
            get
            {
                var result = default(TDBXStreamReader);
                result = this.FStreamReader;
                return result;
            }

            set
            {
                this.FStreamReader = value;
            }
        }

        [Browsable(false)]
        public int RowHandle
        {
            get
            {
                int result = default(int);
                result = this.FRowHandle;
                return result;
            }

            set
            {
                this.FRowHandle = value;
            }
        }

        [Browsable(false)]
        public bool Eos
        {
            get
            {
                bool result = default(bool);
                result = this.FEos;
                return result;
            }

            set
            {
                this.FEos = value;
            }
        }

        static TDBXMoreBlobMessage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);            
        }
    }

    // Class TDBXCommandCloseMessage
    [TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
    public class TDBXCommandCloseMessage : TDBXMessage
    {
        internal int FCommandHandle;

        // HandleMessage - Method      
        public void HandleMessage([In()] TDBXCommandHandler Handler)
        {
            // Only the command handle travels with this message, and the handler decides what
            // closing means.
            Handler.DbxCommandClose(this);
        }

        [Browsable(false)]
        public int CommandHandle
        {
            get
            {
                int result = default(int);
                result = this.FCommandHandle;
                return result;
            }

            set
            {
                this.FCommandHandle = value;
            }
        }

        static TDBXCommandCloseMessage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);
        }
    }

    // Class TDBXReaderCloseMessage
    [TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
    public class TDBXReaderCloseMessage : TDBXMessage
    {
        /// <summary>
        /// A reader close identifies the reader by this handle together with the command handle
        /// below. Both are plain integers that the message only stores.
        /// </summary>
        internal int FReaderHandle;
        internal int FCommandHandle;

        // HandleMessage - Method      
        public void HandleMessage([In()] TDBXCommandHandler Handler)
        {
            // Goes to DbxReaderClose on the handler. As with the other messages here, the message
            // itself frees nothing.
            Handler.DbxReaderClose(this);
        }

        [Browsable(false)]
        public int CommandHandle
        {
            get
            {
                int result = default(int);
                result = this.FCommandHandle;
                return result;
            }

            set
            {
                this.FCommandHandle = value;
            }
        }

        [Browsable(false)]
        public int ReaderHandle
        {
            get
            {
                int result = default(int);
                result = this.FReaderHandle;
                return result;
            }

            set
            {
                this.FReaderHandle = value;
            }
        }

        static TDBXReaderCloseMessage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);
        }
    }
}
