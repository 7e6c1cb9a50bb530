/*
 * Helpers for Win32 interop: copying managed arrays and structures to and from unmanaged memory,
 * creating hidden utility windows whose messages go to a managed method, packing a point into a
 * message parameter, reading the startup show mode, turning failed safe-array HRESULTs into
 * exceptions, and looking up module instance handles. The static constructor first runs the class
 * constructors of the units it depends on, then fills the shared window class record that
 * AllocateHWnd registers on first use. AllocateHWnd stores each window's callback delegate in
 * ObjectInstances, and DeallocateHWnd removes it.
 */
using System.Reflection;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl
{
	namespace WinUtils
	{
		public class Unit
		{
			/// <summary>
			/// Shared class record filled by the static constructor; AllocateHWnd overwrites its
			/// hInstance before each registration check.
			/// </summary>
			internal static tagWNDCLASS UtilWindowClass;
			/// <summary>
			/// Maps a window handle to the window-procedure delegate installed for it; created on
			/// the first AllocateHWnd call that passes a method.
			/// </summary>
			internal static System.Collections.Hashtable ObjectInstances;
			
			/// <summary>
			/// Reads Data.Length elements of the array's element type from Buffer into Data and
			/// returns the same array. Element b is read at Buffer + b × element size and stored at
			/// index b + lower bound; with 8-byte elements, the third element comes from offset 16.
			/// An empty array skips the loop.
			/// </summary>
			public static Array NativeBufToArray(IntPtr Buffer, Array Data)
			{
				object Result = Data;
				int b, c, d;
				int me;
				me = Data.GetLowerBound(0);
				d = Marshal.SizeOf(Data.GetType().GetElementType());
				c = Data.Length - 1;
				b = 0;
				if (c >= b)
				{
					do
					{
						Data.SetValue(Marshal.PtrToStructure(new IntPtr(Buffer.ToInt32() + (b * d)), Data.GetType().GetElementType()), b + me);
						b++;
					}
					while (!(b == c + 1));
				}
				return (Array) Result;
			}
			
			/// <summary>
			/// With a zero Buffer, allocates Length × element size bytes with AllocHGlobal, and the
			/// caller must free the result. On a copy failure only a buffer allocated here is freed
			/// before rethrowing.
			/// </summary>
			public static IntPtr ArrayToNativeBuf(Array Data, [Optional] IntPtr Buffer)
			{
				IntPtr Result;
				int b, c, d, me;
				me = Data.GetLowerBound(0);
				d = Marshal.SizeOf(Data.GetType().GetElementType());
				if (Buffer == IntPtr.Zero)
				{
					Result = Marshal.AllocHGlobal(d * Data.Length);
				}
				else
				{
					Result = Buffer;
				}
				try
				{
					c = Data.Length - 1;
					b = 0;
					if (c >= b)
					{
						do
						{
							Marshal.StructureToPtr(Data.GetValue(b + me), new IntPtr(Result.ToInt32() + (b * d)), false);
							b++;
						}
						while (!(b == c + 1));
					}
				}
				catch
				{
					if (Buffer == IntPtr.Zero)
					{
						Marshal.FreeHGlobal(Result);
					}
					throw;
				}
				return Result;
			}
			
			/// <summary>
			/// Wraps the method in a TObjectInstance and returns a delegate to that object's
			/// WndProc.
			/// </summary>
			public static TFNWndProc MakeObjectInstance(TWndMethod Method)
			{
				TObjectInstance Result = new TObjectInstance(Method);
				return new TFNWndProc(Result.WndProc);
			}
			
			public static void FreeObjectInstance(TFNWndProc ObjectInstance)
			{
			}
			
			[return: HWND]
			public static uint AllocateHWnd(TWndMethod Method)
			{
				uint Result = 0;
				UtilWindowClass.hInstance = Unit.HInstance();
				TWndClassInfo ClassInfo;
				// GetClassInfo returning 0 means the class is not yet registered for this
				// instance, so it is registered once.
				if (Elrevia.Vcl.Windows.Unit.GetClassInfo(Elrevia.Vcl.WinUtils.Unit.HInstance(), UtilWindowClass.lpszClassName, out ClassInfo) == 0)
				{
					Elrevia.Vcl.Windows.Unit.RegisterClass(ref UtilWindowClass);
				}
				// WS_EX_TOOLWINDOW, WS_POPUP
				Result = Elrevia.Vcl.Windows.Unit.CreateWindowEx(0x80u, UtilWindowClass.lpszClassName, "", 0x80000000u, 0, 0, 0, 0, 0u, 0u, Elrevia.Vcl.WinUtils.Unit.HInstance(), IntPtr.Zero);
				// Without a method, the window keeps the class procedure, DefWindowProc.
				if (Method != null)
				{
					TFNWndProc ObjInstance = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(Method);
					if (ObjectInstances == null)
					{
						ObjectInstances = new System.Collections.Hashtable();
					}
					ObjectInstances[Result] = ((object) ObjInstance);
					// GWL_WNDPROC
					Elrevia.Vcl.Windows.Unit.SetWindowLong(Result, -4, ObjInstance);
				}
				return Result;
			}
			
			/// <summary>
			/// Destroys the window first, then drops its delegate entry if the table exists.
			/// </summary>
			public static void DeallocateHWnd([HWND] uint Wnd)
			{
				Elrevia.Vcl.Windows.Unit.DestroyWindow(Wnd);
				if (ObjectInstances != null)
					ObjectInstances.Remove(Wnd);
			}
			
			public static int PointToLParam(TPoint P)
			{
				// X keeps only its low 16 bits and Y is shifted into the high half; X=5, Y=3 gives
				// 0x00030005.
				return (int)((int)P.X & (int)0xffff | (int) P.Y << 16);
			}
			
			public static int GetCmdShow()
			{
				int Result = 0;
				// SW_SHOWDEFAULT
				Result = 10;
				_STARTUPINFO StartupInfo;
				Elrevia.Vcl.Windows.Unit.GetStartupInfo(out StartupInfo);
				// STARTF_USESHOWWINDOW
				if ((StartupInfo.dwFlags & 1u) != 0u)
				{
					Result = (int)StartupInfo.wShowWindow;
				}
				return Result;
			}
			
			internal static void RaiseSafeArrayError([HRESULT] int b)
			{
				// Two codes map to the bounds and locked exceptions with their messages; any other
				// code raises the base exception with an empty message.
				switch (b)
				{
					case unchecked((int)0x8002000B):
						throw new ESafeArrayBoundsError(b, 
																						Elrevia.Vcl.SysConst.Unit.SVarArrayBounds);
					case unchecked((int)0x8002000D):
						throw new ESafeArrayLockedError(b, 
																						Elrevia.Vcl.SysConst.Unit.SVarArrayLocked);
					default:
						throw new ESafeArrayError(b, "");
				}
			}
			
			public static void SafeArrayCheck([HRESULT] int AResult)
			{
				// Tests the sign bit, so only failure codes such as 0x8002000B raise; zero and
				// positive codes pass.
				if ((AResult & int.MinValue) != 0)
				{
					RaiseSafeArrayError(AResult);
				}
			}
			
			public static object BytesToStructure([In] byte[] Bytes, Type AType)
			{
				
				// Exactly SizeOf(AType) bytes are copied, so Bytes must hold at least that many or
				// Marshal.Copy throws; the temporary buffer is always freed.
				int s = Marshal.SizeOf(AType);
                IntPtr ptr = Marshal.AllocHGlobal(s);
				try
				{
					Marshal.Copy(Bytes, 0, ptr, s);
					return Marshal.PtrToStructure(ptr, AType);
				}
				finally
				{
					Marshal.FreeHGlobal(ptr);
				}
			}
			
			public static byte[] StructureToBytes([In] object Struct)
			{
				byte[] Result = null;
				// Marshals the structure into a temporary unmanaged block, then copies that block
				// into a new array of its marshaled size.
				int size = Marshal.SizeOf(Struct.GetType());
				IntPtr ptr = Marshal.AllocHGlobal(size);
				try
				{
					Marshal.StructureToPtr(Struct, ptr, false);
					Result = new byte[size];
					Marshal.Copy(ptr, Result, 0, Result.Length);
				}
				finally
				{
					Marshal.FreeHGlobal(ptr);
				}
				return Result;
			}
			
			[return: HINST]
			public static int HInstance()
			{
				// Uses the first module of the assembly that called this method.
				return Marshal.GetHINSTANCE(Assembly.GetCallingAssembly().GetModules()[0]).ToInt32();
			}
			
			[return: HINST]
			public static int MainInstance()
			{
				// A library returns 0.
				if (!Elrevia.Delphi.Units.System.IsLibrary())
				{
					return Marshal.GetHINSTANCE(Assembly.GetEntryAssembly().GetModules()[0]).ToInt32();
				}
				else
				{
					return 0;
				}
			}
			
			static Unit()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysConst.Unit).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
				
				UtilWindowClass.style = 0u;
				UtilWindowClass.lpfnWndProc = new TFNWndProc(Elrevia.Vcl.Windows.Unit.DefWindowProc);
				UtilWindowClass.cbClsExtra = 0;
				UtilWindowClass.cbWndExtra = 0;
				UtilWindowClass.hInstance = 0;
				UtilWindowClass.hIcon = 0;
				UtilWindowClass.hCursor = 0;
				UtilWindowClass.hbrBackground = 0;
				UtilWindowClass.lpszMenuName = "";
				UtilWindowClass.lpszClassName = "TPUtilWindow";
			}
		}
	}
}
