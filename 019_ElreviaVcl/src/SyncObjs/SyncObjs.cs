/*
 * Groups several Unit classes. The SyncObjs unit waits on handles and returns an HRESULT plus a
 * signaled index, using the ole32 CoWaitForMultipleHandles export when it exists and otherwise a
 * wait of its own that pumps messages for the thread's OLE window. The ComConst unit holds
 * resource keys that ComObj passes to LoadResString when it raises errors. The ComObj unit turns
 * failing HRESULTs into exceptions, converts between ProgIDs and class IDs, reads and writes
 * registry strings, and creates local or remote COM objects. The Contnrs unit holds a byte mask
 * table and a bucket-list add helper; every Unit's static constructor first runs its dependencies'
 * type initializers, then its own Initialize.
 */
using System;

namespace Elrevia.Vcl.SyncObjs
{
    public class Unit
    {
        /// <summary>
        /// Stays false unless CheckCoWait finds the export, so until then CoWaitForHandles takes
        /// the managed fallback.
        /// </summary>
        internal static bool coWaitAvailable = false;

        /// <summary>
        /// Set before the probe runs, so the lookup happens at most once per process even if ole32
        /// is not loaded yet, in which case the fallback is kept for good.
        /// </summary>
        internal static bool coWaitChecked = false;

        /// <summary>
        /// Thread-static, so each thread caches the window of its own OLE main thread; every thread
        /// begins at 0, which GetMessageWindow treats as not found yet.
        /// </summary>
        [ThreadStatic]
        internal static uint messageWindow = 0;

        /// <summary>
        /// Bound to the ole32 export; in this code it is only reached from CoWaitForHandles after
        /// CheckCoWait has confirmed the export exists.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ole32.dll", EntryPoint="CoWaitForMultipleHandles", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [return: Elrevia.Vcl.Windows.HRESULT]
        internal static extern System.Int32 CoWaitForMultipleHandles(uint flags, uint timeout, uint count, System.Int32[] handles, ref uint index);

        /// <summary>
        /// Forces the System, Windows, SysUtils and Classes type initializers to run first, so the
        /// platform and version values and the Win32 wrappers used below are ready before this
        /// unit's own Initialize.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        // Get an HWND that can be used as a message sink for window messages.
        // This is the OLE main thread window of the calling thread; on NT 5 and later
        // it is searched among the message-only windows.
        [return: Elrevia.Vcl.Windows.HWND]
        internal static uint GetMessageWindow()
        {
            // The cached handle is reused only while IsWindow still accepts it; a destroyed window
            // or the initial 0 starts a new search.
            if ((messageWindow == 0U) || (Elrevia.Vcl.Windows.Unit.IsWindow(messageWindow) == ((Elrevia.Delphi.LongBool)0)))
            {
                uint dw;
                uint dw1;
                // The parent passed to FindWindowEx depends on the platform and major version, as
                // the comment above says; older systems search with parent 0.
                if (((Elrevia.Vcl.Units.SysUtils.Win32Platform == ((int)2)) && (Elrevia.Vcl.Units.SysUtils.Win32MajorVersion >= ((int)5))))
                {
                    dw1 = unchecked((uint)-3);
                }
                else
                {
                    dw1 = ((uint)0);
                }
                // dw is the child-after argument: starting at 0 and then feeding back each match
                // walks every window of the class in turn until one is found whose thread is the
                // current one, or the search returns 0 and 0 is cached.
                dw = ((uint)0);
                do
                {
                    messageWindow = Elrevia.Vcl.Windows.Unit.FindWindowEx(dw1, dw, "OleMainThreadWndClass", System.IntPtr.Zero);
                    dw = messageWindow;
                }
                while (((messageWindow != ((uint)0)) && (Elrevia.Vcl.Windows.Unit.GetWindowThreadProcessId(messageWindow, System.IntPtr.Zero) != Elrevia.Vcl.Windows.Unit.GetCurrentThreadId())));
            }
            return messageWindow;
        }

        /// <summary>
        /// Fallback wait with the same contract as CoWaitForMultipleHandles: returns 0 and sets
        /// index on success, or one of two fixed failure codes.
        /// </summary>
        [return: Elrevia.Vcl.Windows.HRESULT]
        internal static System.Int32 WaitForMultipleHandles(uint flags, uint timeout, uint count, System.Int32[] handles, ref uint index)
        {
            uint waitResult;
            uint window;
            int result;
            waitResult = ((uint)0);
            // With an OLE window on this thread, the wait keeps that window's messages flowing;
            // without one, a plain kernel wait is used.
            window = GetMessageWindow();
            if ((window != ((uint)0)))
            {
                for ( ; ; )
                {
                    // The caller's flags go straight through as the wait flags. A result equal to
                    // count means input arrived rather than a handle being signaled, so the loop
                    // handles a message and waits again with the full timeout; any other result
                    // ends the loop.
                    waitResult = Elrevia.Vcl.Windows.Unit.MsgWaitForMultipleObjectsEx(count, handles, timeout, ((uint)191), flags);
                    if (!(waitResult == (((uint)0) + count)))
                    {
                        break;
                    }
                    Elrevia.Vcl.Windows.tagMSG msg;
                    // Only messages addressed to the OLE window are fetched; if none is found the
                    // loop simply waits again.
                    if ((Elrevia.Vcl.Windows.Unit.PeekMessage(out msg, window, ((uint)0), ((uint)0), ((uint)1)) != ((Elrevia.Delphi.LongBool)0)))
                    {
                        Elrevia.Vcl.Windows.Unit.TranslateMessage(ref msg);
                        Elrevia.Vcl.Windows.Unit.DispatchMessage(ref msg);
                    }
                }
            }
            else
            {
                // Bit 1 of flags becomes the wait-all argument and bit 2 the alertable argument,
                // each passed as a LongBool of -1 or 0.
                waitResult = Elrevia.Vcl.Windows.Unit.WaitForMultipleObjectsEx(count, handles, ((Elrevia.Delphi.LongBool)(((flags & 1) != 0) ? -1 : 0)), timeout, ((Elrevia.Delphi.LongBool)(((flags & 2) != 0) ? -1 : 0)));
            }
            // Two specific wait results become fixed failure HRESULTs and leave index unchanged;
            // every other result counts as success.
            if ((waitResult == ((uint)258)))
            {
                result = -2147417825;
            }
            else
            {
                if ((waitResult == ((uint)192)))
                {
                    result = -2147417835;
                }
                else
                {
                    result = 0;
                    // Results in the abandoned range are rebased to a handle index, e.g. 130 with
                    // count 4 gives index 2; any other result is stored as is, e.g. 1 gives index
                    // 1.
                    if (((waitResult >= ((uint)128)) && (waitResult < (((uint)128) + count))))
                    {
                        index = waitResult - ((uint)128);
                    }
                    else
                    {
                        index = waitResult - ((uint)0);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks only an ole32 module that is already loaded; GetModuleHandle does not load it, so
        /// a zero handle leaves coWaitAvailable false.
        /// </summary>
        internal static void CheckCoWait()
        {
            coWaitChecked = true;
            int li = Elrevia.Vcl.Windows.Unit.GetModuleHandle("ole32.dll");

            // Grab the address to the function.
            if (li != 0)
            {
                coWaitAvailable = (Elrevia.Vcl.Windows.Unit.GetProcAddress(li, "CoWaitForMultipleHandles") != ((System.IntPtr)System.IntPtr.Zero));
            }
        }

        /// <summary>
        /// Probes for the export on first use, then sends every call to the native export or to
        /// WaitForMultipleHandles, which share the same arguments and result meaning.
        /// </summary>
        [return: Elrevia.Vcl.Windows.HRESULT]
        internal static System.Int32 CoWaitForHandles(uint flags, uint timeout, uint count, System.Int32[] handles, ref uint index)
        {
            System.Int32 result;
            if ((!coWaitChecked))
            {
                CheckCoWait();
            }
            if ((coWaitAvailable))
            {
                result = CoWaitForMultipleHandles(flags, timeout, count, handles, ref index);
            }
            else
            {
                result = WaitForMultipleHandles(flags, timeout, count, handles, ref index);
            }
            return result;
        }
    }

}

namespace Elrevia.Vcl.ComConst
{

    // Exception messages
    public class Unit
    {
        /// <summary>
        /// Each constant is a resource key of the form unit name, colon, identifier; ComObj passes
        /// it with this type to LoadResString to get the message text.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SCreateRegKeyError = "Elrevia.Vcl.ComConst:SCreateRegKeyError";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SOleError = "Elrevia.Vcl.ComConst:SOleError";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SObjectFactoryMissing = "Elrevia.Vcl.ComConst:SObjectFactoryMissing";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string STypeInfoMissing = "Elrevia.Vcl.ComConst:STypeInfoMissing";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBadTypeInfo = "Elrevia.Vcl.ComConst:SBadTypeInfo";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SDispIntfMissing = "Elrevia.Vcl.ComConst:SDispIntfMissing";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SNoMethod = "Elrevia.Vcl.ComConst:SNoMethod";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SVarNotObject = "Elrevia.Vcl.ComConst:SVarNotObject";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string STooManyParams = "Elrevia.Vcl.ComConst:STooManyParams";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SDCOMNotInstalled = "Elrevia.Vcl.ComConst:SDCOMNotInstalled";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SDAXError = "Elrevia.Vcl.ComConst:SDAXError";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SAutomationWarning = "Elrevia.Vcl.ComConst:SAutomationWarning";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SNoCloseActiveServer1 = "Elrevia.Vcl.ComConst:SNoCloseActiveServer1";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SNoCloseActiveServer2 = "Elrevia.Vcl.ComConst:SNoCloseActiveServer2";

        /// <summary>
        /// Runs the System unit's type initializer before Initialize, as the other units do for
        /// their own dependencies.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        static public void Initialize()
        {
        }

    }

}

namespace Elrevia.Vcl.ComObj
{
    public class Unit
    {
        /// <summary>
        /// Makes sure the Windows, ActiveX, Variants, SysUtils and ComConst units are set up before
        /// any helper here runs, since each helper calls into them.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComConst.Unit).TypeHandle);
            Initialize();
        }

        // Raises an OLE system error for the given error code.
        public static void OleError([Elrevia.Vcl.Windows.HRESULT] int ErrorCode)
        {
            // Always throws, so a caller never resumes after it; the error code is kept on the
            // EOleSysError.
            throw new EOleSysError("", ErrorCode, 0);
        }

        // Raises an exception if Result is not a success code.
        public static void OleCheck([Elrevia.Vcl.Windows.HRESULT] int Result)
        {
            // Any code that Succeeded rejects is raised through OleError; success codes, including
            // nonzero ones, return quietly.
            if (Elrevia.Vcl.Windows.Unit.Succeeded(Result) == ((Elrevia.Delphi.LongBool)0))
            {
                OleError(Result);
            }
        }

        // Convert a prog id to a class id using the OLE API
        public static System.Guid ProgIDToClassID([System.Runtime.InteropServices.In()] string ProgID)
        {
            System.Guid a;
            System.IntPtr b;

            // The ProgID is copied into COM task memory as Unicode for the native call; the
            // finally frees it even when OleCheck throws.
            b = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(ProgID);
            try
            {
                OleCheck(Elrevia.Vcl.ActiveX.Unit.CLSIDFromProgID(b, out a));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(b);
            }

            return a;
        }

        // Convert a class id to a prog id using the OLE API
        public static string ClassIDToProgID([System.Runtime.InteropServices.In()] System.Guid ClassID)
        {
            string a;
            System.IntPtr b;

            // On success the native call returns a COM-allocated string, which is copied into a
            // managed string before the buffer is freed.
            OleCheck(Elrevia.Vcl.ActiveX.Unit.ProgIDFromCLSID(ClassID, out b));
            a = System.Runtime.InteropServices.Marshal.PtrToStringUni(b);
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(b);

            return a;
        }

        // Registry access
        // Creates the key and sets the value entry of the specified key
        public static void CreateRegKey([System.Runtime.InteropServices.In()] string Key, [System.Runtime.InteropServices.In()] string ValueName, [System.Runtime.InteropServices.In()] string Value, 
                [System.Runtime.InteropServices.DefaultParameterValue(((uint)0x80000000))] uint RootKey)
        {
            System.Int32 osResultCode;
            uint resHkey;
            uint dwDisposition;
            byte[] valueBytes;

            // Opens the key, or creates it if missing, under RootKey. A failure here skips the
            // write and reaches the same exception as a failed write.
            osResultCode = Elrevia.Vcl.Windows.Unit.RegCreateKeyEx(RootKey, Key, ((uint)0), "", ((uint)0), ((uint)131103), System.IntPtr.Zero, out resHkey, out dwDisposition);
            if (osResultCode == 0)
            {
                // A null character is appended before conversion so that the stored byte count
                // covers the terminator.
                valueBytes = Elrevia.Delphi.Units.System.BytesOf(Value + "\0");
                osResultCode = Elrevia.Vcl.Windows.Unit.RegSetValueEx(resHkey, ValueName, ((uint)0), ((uint)1), valueBytes, ((uint)valueBytes.Length));
                // The key is closed whether or not the write succeeded; a nonzero code from either
                // call then raises EOleRegistrationError with the ComConst message.
                Elrevia.Vcl.Windows.Unit.RegCloseKey(resHkey);
            }

            if (osResultCode != 0)
            {
                throw new EOleRegistrationError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComConst.Unit), Elrevia.Vcl.ComConst.Unit.SCreateRegKeyError));
            }
        }

        // Deletes a key from the registry.
        public static void DeleteRegKey([System.Runtime.InteropServices.In()] string Key, [System.Runtime.InteropServices.DefaultParameterValue(((uint)0x80000000))] uint RootKey)
        {
            // The result of the delete is not checked, so a missing key raises nothing.
            Elrevia.Vcl.Windows.Unit.RegDeleteKey(RootKey, Key);
        }

        // Returns the value of the requested entry
        public static string GetRegStringValue([System.Runtime.InteropServices.In()] string Key, [System.Runtime.InteropServices.In()] string ValueName, 
                [System.Runtime.InteropServices.DefaultParameterValue(((uint)0x80000000))] uint RootKey)
        {
            System.Text.StringBuilder buf;
            string cs;
            uint resHkey;
            int bufSize;

            cs = "";
            // If the key cannot be opened the method returns an empty string instead of throwing.
            if ((Elrevia.Vcl.Windows.Unit.RegOpenKey(RootKey, Key, out resHkey) == 0))
            {
                try
                {
                    // The buffer starts at 256 and bufSize is passed by reference for the call to
                    // use as the buffer size; a failed query also gives an empty string, and the
                    // finally closes the key on every path.
                    bufSize = ((int)256);
                    buf = new System.Text.StringBuilder(bufSize);
                    if ((Elrevia.Vcl.Windows.Unit.RegQueryValueEx(resHkey, ValueName, System.IntPtr.Zero, System.IntPtr.Zero, buf, ref bufSize) == 0))
                    {
                        cs = buf.ToString();
                    }
                    else
                    {
                        cs = "";
                    }
                }
                finally
                {
                    Elrevia.Vcl.Windows.Unit.RegCloseKey(resHkey);
                }
            }

            return cs;
        }

        // Called to create any OLE automation object given a registered class ID
        // We do not dynamically register any OLE servers therefore it is assumed
        // that they have been self registered prior to attempting to create and instance
        public static object CreateComObject([System.Runtime.InteropServices.In()] System.Guid ClassID)
        {
            // Resolves the class ID to a COM type and instantiates it; errors come from those
            // library calls as exceptions, not from OleCheck.
            return System.Activator.CreateInstance(System.Type.GetTypeFromCLSID(ClassID));
        }

        // Creates an object with optional network support
        public static object CreateRemoteComObject([System.Runtime.InteropServices.In()] string MachineName, [System.Runtime.InteropServices.In()] System.Guid ClassID)
        {
            uint flags;
            int lib;

            lib = Elrevia.Vcl.Windows.Unit.GetModuleHandle("ole32.dll");
            // Raises an exception with the SDCOMNotInstalled message when ole32 lacks
            // CoCreateInstanceEx, before any COM structures are built.
            if (Elrevia.Vcl.Windows.Unit.GetProcAddress(lib, "CoCreateInstanceEx") == ((System.IntPtr)System.IntPtr.Zero))
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComConst.Unit), Elrevia.Vcl.ComConst.Unit.SDCOMNotInstalled));
            }
            {
                Elrevia.Vcl.ActiveX.tagMULTI_QI[] QIA;
                Elrevia.Vcl.ActiveX._COSERVERINFO cs = new Elrevia.Vcl.ActiveX._COSERVERINFO();
                System.Runtime.InteropServices.GCHandle IID_IUnknown;
                cs.pwszName = MachineName;
                // The IUnknown interface ID is pinned so that its address can go into the MULTI_QI
                // entry; the finally frees the handle after the call.
                IID_IUnknown = System.Runtime.InteropServices.GCHandle.Alloc((System.Guid)new System.Guid("00000000-0000-0000-C000-000000000046"), System.Runtime.InteropServices.GCHandleType.Pinned);
                try
                {
                    QIA = new Elrevia.Vcl.ActiveX.tagMULTI_QI[((int)1)];
                    QIA[((int)0)].IID = IID_IUnknown.AddrOfPinnedObject();
                    // The context flags depend on the machine name. A null or empty name, or one
                    // equal to this computer's name compared with AnsiCompareText, gives 21; any
                    // other name gives 16.
                    if ((MachineName == null ? 0 : MachineName.Length) > 0)
                    {
                        System.Text.StringBuilder Buffer;
                        uint Size;
                        // The name buffer holds 16 characters; if GetComputerName fails, for
                        // example on a longer name, the remote value 16 is used.
                        Size = ((uint)16);
                        Buffer = new System.Text.StringBuilder((int)Size);
                        if ((Elrevia.Vcl.Windows.Unit.GetComputerName(Buffer, ref Size) != ((Elrevia.Delphi.LongBool)0) && (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Buffer.ToString(), MachineName) == 0)))
                        {
                            flags = ((uint)21);
                        }
                        else
                        {
                            flags = ((uint)16);
                        }
                    }
                    else
                    {
                        flags = ((uint)21);
                    }
                    // Two checks are needed: the call's own HRESULT, then the per-interface result
                    // in the single MULTI_QI entry; only when both pass is its interface pointer
                    // returned.
                    OleCheck(Elrevia.Vcl.ActiveX.Unit.CoCreateInstanceEx(ClassID, null, ((int)flags), ref cs, ((int)1), QIA));
                    OleCheck(QIA[((int)0)].hr);
                    return QIA[((int)0)].Itf;
                }
                finally
                {
                    if (IID_IUnknown.IsAllocated)
                    {
                        IID_IUnknown.Free();
                    }
                }
            }
        }

        static public void Initialize()
        {
        }
    }

}

namespace Elrevia.Vcl.Contnrs
{

    public class Unit
    {
        /// <summary>
        /// Entry i has its low i+1 bits set: index 0 is 1, index 2 is 7, index 7 is 255.
        /// </summary>
        internal static readonly byte[] lowBitMasks;

        static Unit()
        {
            // Filled before the dependent units are initialized, so the table exists before
            // Initialize runs.
            lowBitMasks = new byte[] { ((byte)(1)), ((byte)(3)), ((byte)(7)), ((byte)(15)), ((byte)(31)), ((byte)(63)), ((byte)(127)), ((byte)(255)) };
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// Adds item with its data to the list cast to TCustomBucketList and always reports proceed
        /// as true.
        /// </summary>
        internal static void AddToBucketList(object list, object item, object data, out bool proceed)
        {
            proceed = true;
            (list as TCustomBucketList).Add(item, data);
        }

        static public void Initialize()
        {
        }
    }

}
