/*
 * Implements the CompilerGlobals hooks by forwarding each one to a stdcall export of
 * delphicoreide280.bpl through the nested Externs class, with no logic of its own. File names
 * cross as null-terminated UTF-16 strings or as BSTRs depending on the export, and bool results
 * use default four-byte Win32 BOOL marshaling.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi {
	internal class ExternalCompilerGlobals : CompilerGlobals
	{
		private class Externs
		{
			[DllImport("delphicoreide280.bpl", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetKibitzedSinceCompiled([MarshalAs(UnmanagedType.LPWStr)]string filename);
			/// <summary>
			/// options is a BSTR passed by reference, so native code can hand back a new string
			/// that the marshaler converts into the caller's variable; compState is written back
			/// through its ref too.
			/// </summary>
			[DllImport("delphicoreide280.bpl", CallingConvention = CallingConvention.StdCall)]
			public static extern void GetCompilerOptions([MarshalAs(UnmanagedType.BStr)]string filename, [MarshalAs(UnmanagedType.BStr)]ref string options, ref int compState);
			[DllImport("delphicoreide280.bpl", CallingConvention = CallingConvention.StdCall)]
			public static extern bool IsDebuggerRunning();
			[DllImport("delphicoreide280.bpl", CallingConvention = CallingConvention.StdCall)]
			public static extern bool IsBackgroundCompileActive();
			[DllImport("delphicoreide280.bpl", CallingConvention = CallingConvention.StdCall)]
			public static extern bool IsCodeInsightActive();
			[DllImport("delphicoreide280.bpl", CallingConvention = CallingConvention.StdCall)]
			internal static extern void Lock();
			[DllImport("delphicoreide280.bpl", CallingConvention = CallingConvention.StdCall)]
			internal static extern void UnLock();
			[DllImport("delphicoreide280.bpl", CallingConvention = CallingConvention.StdCall)]
			internal static extern bool MainThreadRequest();
			[DllImport("delphicoreide280.bpl", CallingConvention = CallingConvention.StdCall)]
			internal static extern void ShowFileInEditor([MarshalAs(UnmanagedType.LPWStr)]string SFileName, int LineNum, bool AddHistory);
		}

		/// <summary>
		/// The MarshalAs attribute on this override's parameter does nothing for managed callers;
		/// conversion to UTF-16 happens only at the Externs call.
		/// </summary>
		protected internal override void SetKibitzedSinceCompiled([MarshalAs(UnmanagedType.LPWStr)]string filename)
		{
			Externs.SetKibitzedSinceCompiled(filename);
		}

		protected internal override void GetCompilerOptions(String filename, ref String options, ref int compState)
		{
			Externs.GetCompilerOptions(filename, ref options, ref compState);
		}

		protected internal override bool IsDebuggerRunning()
		{
			return Externs.IsDebuggerRunning();
		}

		protected internal override bool IsBackgroundCompileActive()
		{
			return Externs.IsBackgroundCompileActive();
		}

		protected internal override bool IsCodeInsightActive()
		{
			return Externs.IsCodeInsightActive();
		}

        /// <summary>
        /// Lock and UnLock forward straight to the native pair with no bookkeeping here, so keeping
        /// them balanced is up to the caller.
        /// </summary>
        protected internal override void Lock()
        {
            Externs.Lock();
        }

        protected internal override void UnLock()
        {
            Externs.UnLock();
        }

		protected internal override bool MainThreadRequest()
		{
			return Externs.MainThreadRequest();
		}

		/// <summary>
		/// The file name crosses as a null-terminated UTF-16 string, and LineNum and AddHistory
		/// pass through unchanged.
		/// </summary>
		protected internal override void ShowFileInEditor([MarshalAs(UnmanagedType.LPWStr)]string SFileName, int LineNum, bool AddHistory)
		{
			Externs.ShowFileInEditor(SFileName, LineNum, AddHistory);
		}
	}
}
