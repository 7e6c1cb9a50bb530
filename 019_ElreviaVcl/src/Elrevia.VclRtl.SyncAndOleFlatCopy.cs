namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event synchronization object
    /// </summary>
    [TUnitName("Elrevia.Vcl.SyncObjs")]
    public class TSimpleEvent : TEvent
    {
        /// <summary>
        /// Forces the SyncObjs unit's class constructor to run first, so unit-level initialization
        /// is complete before any event instance is built. The other static constructors here do
        /// the same for their own unit.
        /// </summary>
        static TSimpleEvent()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SyncObjs).TypeHandle);
        }

        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public TSimpleEvent(ref _SECURITY_ATTRIBUTES EventAttributes, bool ManualReset, bool InitialState, [In] string Name, [DefaultParameterValue(false)]bool UseCOMWait) : base(ref EventAttributes, ManualReset, InitialState, Name, UseCOMWait)
        {
        }

        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public TSimpleEvent(IntPtr EventAttributes, bool ManualReset, bool InitialState, [In] string Name, [DefaultParameterValue(false)]bool UseCOMWait) : base(EventAttributes, ManualReset, InitialState, Name, UseCOMWait)
        {
        }

        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public TSimpleEvent([DefaultParameterValue(false)]bool UseCOMWait) : base(UseCOMWait)
        {
        }
    }

    /// <summary>
    /// Mutual exclusion synchronization object
    /// </summary>
    [TUnitName("Elrevia.Vcl.SyncObjs")]
    public class TMutex : THandleObject
    {
        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public TMutex([DefaultParameterValue(false)]bool UseCOMWait) : this(IntPtr.Zero, false, "", UseCOMWait)
        {
        }
        

        static TMutex()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SyncObjs).TypeHandle);
        }

        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public TMutex(ref _SECURITY_ATTRIBUTES MutexAttributes, bool InitialOwner, [In] string Name, [DefaultParameterValue(false)]bool UseCOMWait) : base(UseCOMWait)
        {
            // A zero handle means CreateMutex failed. RaiseLastOSError reads the thread's last OS
            // error, so it must run before any other API call can overwrite that code.
            FHandle = Windows.CreateMutex(MutexAttributes, InitialOwner, Name);
            if (FHandle == IntPtr.Zero)
            {
                SysUtils.RaiseLastOSError();
            }
        }

        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public TMutex(IntPtr MutexAttributes, bool InitialOwner, [In] string Name, [DefaultParameterValue(false)]bool UseCOMWait) : base(UseCOMWait)
        {
            FHandle = Windows.CreateMutex(MutexAttributes, InitialOwner, Name);
            if (FHandle == IntPtr.Zero)
            {
                SysUtils.RaiseLastOSError();
            }
        }

        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public TMutex(uint DesiredAccess, bool InheritHandle, [In] string Name, [DefaultParameterValue(false)]bool UseCOMWait) : base(UseCOMWait)
        {
            // Opens an existing mutex by name instead of creating one, so it fails when no mutex
            // with that name exists or access is denied.
            FHandle = Windows.OpenMutex(DesiredAccess, InheritHandle, Name);
            if (FHandle == IntPtr.Zero)
            {
                SysUtils.RaiseLastOSError();
            }
        }

        /// <summary>
        /// Acquire
        /// </summary>
        public override void Acquire()
        {
            // uint.MaxValue is the infinite timeout, so this blocks until the mutex is obtained.
            // Only wrError raises; any other wait result returns normally.
            if (WaitFor(uint.MaxValue) == TWaitResult.wrError)
            {
                SysUtils.RaiseLastOSError();
            }
        }

        /// <summary>
        /// Release
        /// </summary>
        public override void Release()
        {
            // ReleaseMutex fails when the calling thread does not own the mutex. That failure is
            // turned into an exception instead of being ignored.
            if (Windows.ReleaseMutex(FHandle) == default(LongBool))
            {
                SysUtils.RaiseLastOSError();
            }
        }
    }

    /// <summary>
    /// Critical section mutual exclusion synchronization object
    /// </summary>
    [TUnitName("Elrevia.Vcl.SyncObjs")]
    public class TCriticalSection : TSynchroObject, IDisposable
    {
        /// <summary>
        /// Passed by ref to every Windows call, so the OS works on this field itself rather than on
        /// a copy.
        /// </summary>
        protected _RTL_CRITICAL_SECTION FSection;
        /// <summary>
        /// Records that the section was initialized, so DeleteCriticalSection runs at most once for
        /// it.
        /// </summary>
        protected bool FValid;
        /// <summary>
        /// Guards Dispose so that repeated calls do nothing after the first.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public TCriticalSection()
        {
            Windows.InitializeCriticalSection(out FSection);
            FValid = true;
        }

        /// <summary>
        /// Destroy as_dtor
        /// </summary>
        [TIdentifier("Destroy")]
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // The section is deleted only while FValid is set. Clearing FValid afterwards
                // keeps a second delete from ever reaching the OS.
                if (FValid)
                {
                    Windows.DeleteCriticalSection(ref FSection);
                    FValid = false;
                }
                
                GC.SuppressFinalize(this);
                
                Disposed_ = true;
            }
        }
    
        /// <summary>
        /// Acquire
        /// </summary>
        public override void Acquire()
        {
            // Windows critical sections are reentrant for the owning thread. Each Acquire needs a
            // matching Release from that same thread.
            Windows.EnterCriticalSection(ref FSection);
        }

        /// <summary>
        /// Release
        /// </summary>
        public override void Release()
        {
            Windows.LeaveCriticalSection(ref FSection);
        }

        /// <summary>
        /// Attempts to gain access to a critical section
        /// </summary>
        public bool TryEnter()
        {
            // Never blocks. A nonzero result means the section was entered and Leave must be
            // called; false means another thread holds it.
            bool Result = (int)Windows.TryEnterCriticalSection(ref FSection) != 0;
            return Result;
        }

        /// <summary>
        /// Enter a critical section
        /// </summary>
        public void Enter()
        {
            // Goes through the virtual Acquire, so an override in a subclass also applies to
            // Enter. Leave does the same with Release.
            Acquire();
        }

        /// <summary>
        /// Leave a critical section
        /// </summary>
        public void Leave()
        {
            Release();
        }

        static TCriticalSection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SyncObjs).TypeHandle);
        }
    }

    /// <summary>
    /// OLE exception
    /// </summary>
    [TUnitName("Elrevia.Vcl.ComObj")]
    public partial class EOleError : Exception
    {
        /// <summary>
        /// Class-method style factory. Self selects which exception class ExceptionHelper builds,
        /// so a derived class gets an instance of its own type. The other Create* methods follow
        /// the same pattern.
        /// </summary>
        [TMethod(4u)]
        public static Exception CreateFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
        {
            Exception Result = ExceptionHelper.CreateFmt(Self, Msg, Args);
            return Result;
        }
        
        [TMethod(4u)]
        public static Exception CreateHelp(MetaClass Self, [In] string Msg, int AHelpContext)
        {
            Exception Result = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
            return Result;
        }
        
        [TMethod(4u)]
        public static Exception CreateFmtHelp(MetaClass Self, [In] string Msg, [In] object[]  Args, int AHelpContext)
        {
            Exception Result = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
            return Result;
        }
        
        [TMethod(4u)]
        public static Exception CreateRes(MetaClass Self, [In] string Msg)
        {
            Exception Result = ExceptionHelper.CreateRes(Self, Msg);
            return Result;
        }
        
        [TMethod(4u)]
        public static Exception CreateResFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
        {
            Exception Result = ExceptionHelper.CreateResFmt(Self, Msg, Args);
            return Result;
        }

        /// <summary>
        /// Free the object
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        /// <summary>
        /// Get the class type of a class or the class of an object instance
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result = TObjectHelper.ClassType(this);
            return Result;
        }
        
        /// <summary>
        /// Get the name of a class type
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(MetaClass Self)
        {
            string Result = TObjectHelper.ClassName((ClassReference)Self);
            return Result;
        }
        
        /// <summary>
        /// Determine whether a class type is a descendant of a named class
        /// </summary>
        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            bool Result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);
            return Result;
        }
        
        /// <summary>
        /// Get the class type for the direct ancestor of a class type
        /// </summary>
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MetaClass Self)
        {
            ClassReference Result = TObjectHelper.ClassParent((ClassReference)Self);
            return Result;
        }
        
        /// <summary>
        /// Get the Delphi type information for a class type
        /// </summary>
        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            Type Result = TObjectHelper.ClassInfo((ClassReference)Self);
            return Result;
        }
        
        /// <summary>
        /// Determine whether a class type is the same as or is a descendant of a specific type
        /// </summary>
        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
        {
            bool Result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
            return Result;
        }
        
        /// <summary>
        /// Convert a method name lookup in a class to the .NET MethodInfo for the method
        /// </summary>
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress((ClassReference)Self, AName);
            return Result;
        }
        
        /// <summary>
        /// Provides information about a private method using the .NET MethodInfo type and return the method name
        /// </summary>
        [TMethod(4u)]
        public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
        {
            string Result = TObjectHelper.MethodName((ClassReference)Self, ACode);
            return Result;
        }

        /// <summary>
        /// Provides access to a field for a given instance using the RTTI type to the field
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            object Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
        
        /// <summary>
        /// Dispatch the handling of a Windows message to one of several methods based on the message index or message string, and call the DefaultHandler method if no matching message handler can be found
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static EOleError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComObj).TypeHandle);
        }

        public EOleError()
        {
        }

        public EOleError(string message) : base(message)
        {
        }

        public EOleError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// OLE system error carrying an error code
    /// </summary>
    [TUnitName("Elrevia.Vcl.ComObj")]
    public partial class EOleSysError : EOleError
    {
        internal int FErrorCode;

        /// <summary>
        /// Error code
        /// </summary>
        [Browsable(false)]
        [HRESULT]
        public int ErrorCode
        {
            [return: HRESULT]
            get
            {
                int Result = FErrorCode;
                return Result;
            }
            [param: HRESULT]
            set
            {
                FErrorCode = value;
            }
        }

        static EOleSysError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComObj).TypeHandle);
        }
    }

    /// <summary>
    /// OLE exception with error source and help file
    /// </summary>
    [TUnitName("Elrevia.Vcl.ComObj")]
    public class EOleException : EOleSysError
    {
        internal string FSource;
        internal string FHelpFile;

        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public EOleException([In] string Message, [HRESULT] int ErrorCode, [In] string Source, [In] string HelpFile, int HelpContext) : base(Vcl.Units.ComObj.TrimPunctuation(Message), ErrorCode, HelpContext)
        {
            FSource = Source;
            FHelpFile = HelpFile;
        }

        /// <summary>
        /// Help file
        /// </summary>
        [Browsable(false)]
        public string HelpFile
        {
            get
            {
                string Result = FHelpFile;
                return Result;
            }
            set
            {
                FHelpFile = value;
            }
        }

        /// <summary>
        /// Error source
        /// </summary>
        [Browsable(false)]
        public string Source
        {
            get
            {
                string Result = FSource;
                return Result;
            }
            set
            {
                FSource = value;
            }
        }

        static EOleException()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComObj).TypeHandle);
        }
    }

    /// <summary>
    /// OLE registration error
    /// </summary>
    [TUnitName("Elrevia.Vcl.ComObj")]
    public class EOleRegistrationError : EOleError
    {
        static EOleRegistrationError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComObj).TypeHandle);
        }

        public EOleRegistrationError()
        {
        }

        public EOleRegistrationError(string message) : base(message)
        {
        }

        public EOleRegistrationError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// TComponentList instances contain zero or more TComponent instances.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Contnrs")]
    public class TComponentList : TObjectList
    {
        internal Component FNexus;

        static TComponentList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
        }

        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public TComponentList()
        {
        }

        /// <summary>
        /// Construct/Consume as_ctor
        /// </summary>
        public TComponentList(bool AOwnsObjects) : base(AOwnsObjects)
        {
        }

        /// <summary>
        /// Implement Notify
        /// </summary>
        protected internal override void Notify(object Instance, TListNotification Action)
        {
            // The nexus is created lazily on the first notification. It receives free
            // notifications from every component in the list and forwards them to
            // HandleFreeNotify.
            if (FNexus == null)
            {
                FNexus = new TComponentListNexus(null);
                (FNexus as TComponentListNexus).OnFreeNotify = this.HandleFreeNotify;
            }
            switch (Action)
            {
                // Each added component registers the nexus, so freeing that component elsewhere
                // takes it out of this list. Null entries register nothing.
                case TListNotification.lnAdded:
                    {
                        if (Instance != null)
                        {
                            TComponentHelper.FreeNotification(Instance as Component, FNexus);
                        }
                        break;
                    }

                // Extracted and deleted components unregister, so a component that has left the
                // list no longer triggers HandleFreeNotify. The case order does not matter,
                // because both share one body.
                case TListNotification.lnExtracted:
                case TListNotification.lnDeleted:
                    {
                        if (Instance != null)
                        {
                            TComponentHelper.RemoveFreeNotification(Instance as Component, FNexus);
                        }
                        break;
                    }
            }
            // The base handler runs only after the free-notification links have been updated.
            base.Notify(Instance, Action);
        }

        /// <summary>
        /// Implement GetItems
        /// </summary>
        protected internal Component GetItems(int Index)
        {
            // An entry that is not a Component reads as null here. It does not throw.
            Component Result = base[Index] as Component;
            return Result;
        }

        /// <summary>
        /// Implement SetItems
        /// </summary>
        protected internal void SetItems(int Index, Component AComponent)
        {
            base[Index] = AComponent;
        }
        
        /// <summary>
        /// Implement event HandleFreeNotify
        /// </summary>
        protected internal void HandleFreeNotify(object Sender, Component AComponent)
        {
            // Extracts the component instead of removing it, so a list that owns its objects does
            // not try to free a component that is already being freed. The search runs from the
            // start, so only the first occurrence is taken out.
            base.ExtractItem(AComponent, TList.TDirection.FromBeginning);
        }

        /// <summary>
        /// Destroy as_dtor
        /// </summary>
        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // The base Dispose runs first because clearing the items raises Notify, which
                // still uses FNexus to unregister each component. The nexus is freed only after
                // that.
                base.Dispose();
                TObjectHelper.Free(FNexus);
                
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Add a component to the list
        /// </summary>
        public int Add(Component AComponent)
        {
            int Result = base.Add(AComponent);
            return Result;
        }

        /// <summary>
        /// Extract a component from the list
        /// </summary>
        public Component Extract(Component Item)
        {
            // Takes the item out of the list without the ownership freeing that Remove may apply.
            Component Result = base.ExtractItem(Item, TList.TDirection.FromBeginning) as Component;
            return Result;
        }

        /// <summary>
        /// Extract an item using a certain seach method
        /// </summary>
        public new object ExtractItem(object Item, TList.TDirection Direction)
        {
            // The result is cast with as, so an extracted item that is not a Component comes back
            // as null.
            object Result = base.ExtractItem(Item, Direction) as Component;
            return Result;
        }

        /// <summary>
        /// Remove a component from the list
        /// </summary>
        public int Remove(Component AComponent)
        {
            // Unlike Extract, this goes through RemoveItem and so follows the list's OwnsObjects
            // setting.
            int Result = base.RemoveItem(AComponent, TList.TDirection.FromBeginning);
            return Result;
        }

        /// <summary>
        /// Remove an item using a certain seach method
        /// </summary>
        public new int RemoveItem(Component AComponent, TList.TDirection ADirection)
        {
            int Result = base.RemoveItem(AComponent, ADirection);
            return Result;
        }

        /// <summary>
        /// Find a component in the list
        /// </summary>
        public int IndexOf(Component AComponent)
        {
            int Result = base.IndexOf(AComponent);
            return Result;
        }

        /// <summary>
        /// Find an item in the list using a certain seach method
        /// </summary>
        public new int IndexOfItem(Component AComponent, TList.TDirection ADirection)
        {
            int Result = base.IndexOfItem(AComponent, ADirection);
            return Result;
        }

        /// <summary>
        /// Get the first component in the list
        /// </summary>
        public Component First()
        {
            Component Result = base.First() as Component;
            return Result;
        }

        /// <summary>
        /// Get the last component in the list
        /// </summary>
        public Component Last()
        {
            Component Result = base.Last() as Component;
            return Result;
        }

        /// <summary>
        /// Insert a component into the list at an arbitray position
        /// </summary>
        public new void Insert(int Index, Component AComponent)
        {
            base.Insert(Index, AComponent);
        }

        /// <summary>
        /// Get or set the list of component references
        /// </summary>
        [IndexerName("Items"), Browsable(false)]
        public Component this[int Index]
        {
            get
            {
                // Same as GetItems: a non-Component entry reads as null.
                Component Result = base[Index] as Component;
                return Result;
            }
            set
            {
                base[Index] = value;
            }
        }
    }
}
