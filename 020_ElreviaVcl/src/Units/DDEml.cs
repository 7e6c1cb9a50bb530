/*
 * Declares the Dynamic Data Exchange Management Library functions from user32.dll as P/Invoke
 * methods. A program gets an instance id from DdeInitialize and passes it to the calls that create
 * string handles, register names, connect, create data and read errors, then releases it with
 * DdeUninitialize. The static constructor only forces the System and Windows initializers to run,
 * and InitializeDDEml is empty.
 */
namespace Elrevia.Vcl.Units
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using tagCONVINFO = Elrevia.Vcl.DDEml.tagCONVINFO;
	using tagHSZPAIR = Elrevia.Vcl.DDEml.tagHSZPAIR;
	using Elrevia.Vcl.Windows;
	using System.Resources;
	using System;
	using System.Text;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <remarks>
	/// This compilation unit contains declarations imported from user32.dll.
	/// </remarks>
	internal sealed class DDEml
	{
		/// <summary>
		/// The new instance id comes back through a ref int, while every other method here that
		/// takes the id declares it as uint, so callers cast it, as DDECheck does with DdeInstId.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeInitialize")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int DdeInitialize(ref int Inst, PFNCALLBACK Callback, int Cmd, int Res);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeUninitialize")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DdeUninitialize(uint Inst);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeConnect")]
		[SuppressUnmanagedCodeSecurity]
		[return: THandle]
		internal extern static IntPtr DdeConnect(uint Inst, [THandle] IntPtr Service, [THandle] IntPtr Topic, IntPtr CC);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeDisconnect")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DdeDisconnect([THandle] IntPtr Conv);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeQueryConvInfo")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint DdeQueryConvInfo([THandle] IntPtr Conv, uint Transaction, ref tagCONVINFO ConvInfo);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdePostAdvise")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DdePostAdvise(uint Inst, [THandle] IntPtr Topic, [THandle] IntPtr Item);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeNameService")]
		[SuppressUnmanagedCodeSecurity]
		[return: THandle]
		internal extern static IntPtr DdeNameService(uint Inst, [THandle] IntPtr hsz1, [THandle] IntPtr hsz2, uint Cmd);
		/// <summary>
		/// Returns zero when the transaction fails; the cause is then read for the instance through
		/// DdeGetLastError, and the transaction status is written to Result.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeClientTransaction")]
		[SuppressUnmanagedCodeSecurity]
		[return: THandle]
		internal extern static IntPtr DdeClientTransaction([THandle] IntPtr Data, uint DataLen, [THandle] IntPtr Conv, [THandle] IntPtr Item,
														   uint Fmt, uint DataType, uint Timeout, out uint Result);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeCreateDataHandle")]
		[SuppressUnmanagedCodeSecurity]
		[return: THandle]
		internal extern static IntPtr DdeCreateDataHandle(uint Inst, IntPtr Src, uint cb, uint Off, [THandle] IntPtr Item, uint Fmt, uint Cmd);
		/// <summary>
		/// Returns a pointer to the object's bytes and writes their count to DataSize; the pointer
		/// is valid only until the matching DdeUnaccessData call on the same handle.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeAccessData")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static IntPtr DdeAccessData([THandle] IntPtr Data, out uint DataSize);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeUnaccessData")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DdeUnaccessData([THandle] IntPtr Data);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeFreeDataHandle")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DdeFreeDataHandle([THandle] IntPtr Data);
		/// <summary>
		/// DDEML reports failures per instance through this call rather than through the thread's
		/// last Win32 error, and DDECheck turns its result into an exception.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeGetLastError")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint DdeGetLastError(uint Inst);
		/// <summary>
		/// The explicit A entry point together with CharSet.Ansi marshals psz as a single-byte
		/// string, unlike the CharSet.Auto declarations. Each handle made here is released with
		/// DdeFreeStringHandle on the same instance.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="DdeCreateStringHandleA")]
		[SuppressUnmanagedCodeSecurity]
		[return: THandle]
		internal extern static IntPtr DdeCreateStringHandleA(uint Inst, string psz, int CodePage);
		/// <summary>
		/// Copies the handle's text into psz and returns its length; Max counts characters
		/// including the terminating null, so psz needs at least that capacity.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="DdeQueryStringA")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint DdeQueryStringA(uint Inst, [THandle] IntPtr HSZ, StringBuilder psz, uint Max, int CodePage);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeFreeStringHandle")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DdeFreeStringHandle(uint Inst, [THandle] IntPtr HSZ);
		/// <summary>
		/// Compares the text of the two handles without regard to case and returns -1, 0 or 1.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="DdeCmpStringHandles")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int DdeCmpStringHandles([THandle] IntPtr hsz1, [THandle] IntPtr hsz2);




		static DDEml()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DDEml).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			InitializeDDEml();
		}

		internal static void InitializeDDEml()
		{
		}

		// region For internal use only
		private class DdeStructCache
		{
			private tagHSZPAIR THSZPair;
			private tagHSZPAIR HSZPAIR;
			private tagCONVINFO TConvInfo;
			private tagCONVINFO CONVINFO;
			private PFNCALLBACK TFNCallback;
		}
	}
}
