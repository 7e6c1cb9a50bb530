/*
 * Writes messages to the Windows event log and runs the service control dispatcher on a worker
 * thread. TEventLogger registers its event source on the first LogMessage call and deregisters it
 * in Dispose, copying each message into unmanaged memory for ReportEvent. TServiceStartThread
 * takes the service table, resumes itself from its constructor, blocks in
 * StartServiceCtrlDispatcher and stores success or the last error in ReturnValue. When it ends, it
 * posts a quit message to the application window so the main message loop stops.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.WinSvc;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using static Elrevia.Vcl.Forms.Unit;
using Elrevia.Vcl.StdCtrls;
using static Elrevia.Vcl.SvcMgr.Unit;

namespace Elrevia.Vcl.SvcMgr
{
    #region Ported declarations from unit 'SvcMgr'

    public partial class TEventLogger : System.IDisposable
    {
        internal string FName;
        /// <summary>
        /// Event source handle; 0 means not registered, which both LogMessage and Dispose test.
        /// </summary>
        internal int FEventSource;
        /// <summary>
        /// Set by the first Dispose, so later calls skip deregistration.
        /// </summary>
        protected internal bool Disposed_;
        public TEventLogger(string Name)
            : base()
        {
            FName = Name;
            FEventSource = 0;
        }
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FEventSource != 0)
                {
                    Elrevia.Vcl.Windows.Unit.DeregisterEventSource(FEventSource);
                    // Resetting to 0 keeps the released handle from being used again.
                    FEventSource = 0;
                }
                GC.SuppressFinalize(this);
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Registers the source under the logger name on first use. ReportEvent takes an array of
        /// string pointers, so the message is copied to unmanaged memory and its pointer placed in
        /// a one-slot array; the call passes 1 string and 0 bytes of raw data. The nested finally
        /// blocks free the array, then the string, even if ReportEvent throws.
        /// </summary>
        public unsafe void LogMessage(string Message, [DefaultParameterValue((uint)1)] uint EventType, [DefaultParameterValue((ushort)0)] ushort Category, [DefaultParameterValue((uint)0)] uint ID)
        {
            if (FEventSource == 0)
                FEventSource = Elrevia.Vcl.Windows.Unit.RegisterEventSource(IntPtr.Zero, FName);
            IntPtr _MessageNative = Marshal.StringToHGlobalAuto(Message);
            try
            {
                IntPtr _LocalArrStrsNative = Marshal.AllocHGlobal(sizeof(IntPtr));
                try
                {
                    Marshal.WriteIntPtr(_LocalArrStrsNative, _MessageNative);
                    Elrevia.Vcl.Windows.Unit.ReportEvent(FEventSource, (ushort)EventType, Category, ID, IntPtr.Zero, 1, 0, _LocalArrStrsNative, IntPtr.Zero);
                }
                finally
                {
                    Marshal.FreeHGlobal(_LocalArrStrsNative);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(_MessageNative);
            }
        }

        /// <summary>
        /// The members below forward class-introspection calls to TObjectHelper with this instance
        /// or its metaclass.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(TEventLogger.Meta Self) => TObjectHelper.ClassName((ClassReference)Self);

        public static bool ClassNameIs(TEventLogger.Meta Self, [In] string Name) => TObjectHelper.ClassNameIs((ClassReference)Self, Name);

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(TEventLogger.Meta Self) => TObjectHelper.ClassParent((ClassReference)Self);

        public static Type ClassInfo(TEventLogger.Meta Self) => TObjectHelper.ClassInfo((ClassReference)Self);

        public static bool InheritsFrom(TEventLogger.Meta Self, ClassReference AClass) => TObjectHelper.InheritsFrom((ClassReference)Self, AClass);

        public static System.Reflection.MemberInfo MethodAddress(TEventLogger.Meta Self, [In] string AName) => TObjectHelper.MethodAddress((ClassReference)Self, AName);

        public static string MethodName(TEventLogger.Meta Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName((ClassReference)Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

        static TEventLogger()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    #endregion
}
namespace Elrevia.Vcl.SvcMgr
{
    #region Ported code from unit 'SvcMgr'

    internal class TServiceStartThread : Elrevia.Vcl.Classes.TThread
    {
        /// <summary>
        /// Service table for the dispatcher, set by the constructor before the thread is resumed.
        /// </summary>
        internal _SERVICE_TABLE_ENTRY[] Services;
        /// <summary>
        /// Runs after Execute returns, so the application's message loop is told to quit only once
        /// the dispatcher has finished.
        /// </summary>
        protected override void DoTerminate()
        {
            base.DoTerminate();
            // WM_QUIT
            Elrevia.Vcl.Windows.Unit.PostMessage(Elrevia.Vcl.Forms.Unit.Application.Handle, 18u, 0, 0);
        }

        protected override void Execute()
        {
            // The whole Services table is passed on, including the terminating entry that the
            // caller supplies, so every service and the end marker reach the dispatcher.
            var Tmp = new _SERVICE_TABLE_ENTRY[Services.Length];
            Array.Copy(Services, Tmp, Services.Length);
            // StartServiceCtrlDispatcher blocks until the services stop; a zero result means
            // failure, and the Windows error code is stored instead.
            if (Elrevia.Vcl.WinSvc.Unit.StartServiceCtrlDispatcher(Tmp) != 0)
                ReturnValue = 0;
            else
                ReturnValue = (int)Elrevia.Vcl.Windows.Unit.GetLastError();
        }
        protected internal new int ReturnValue
        {
            get => base.ReturnValue;
            set => base.ReturnValue = value;
        }
        /// <summary>
        /// Created suspended so Services and ReturnValue are set before Resume starts Execute.
        /// FreeOnTerminate false keeps the object alive so ReturnValue can still be read after the
        /// thread ends.
        /// </summary>
        public TServiceStartThread(_SERVICE_TABLE_ENTRY[] Services)
            : base(true)
        {
            FreeOnTerminate = false;
            ReturnValue = 0;
            this.Services = Services;
            Resume();
        }
        static TServiceStartThread()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    #endregion
}
