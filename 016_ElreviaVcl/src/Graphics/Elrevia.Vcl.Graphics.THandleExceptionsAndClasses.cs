/*
 * Defines TResHandleWrapper, which owns a single GDI handle and deletes it on Dispose, and two
 * graphics exception classes, EInvalidGraphic and EInvalidGraphicOperation. The wrapper's Handle
 * can be read and replaced freely; only the value held at Dispose time is deleted, and it is
 * zeroed afterwards so the delete happens once. The exception classes add static factory methods
 * that build instances through ExceptionHelper from a class reference, plus the three usual
 * Exception constructors. They also carry the same TObjectHelper forwarding members as the other
 * classes here.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Graphics
{
	public partial class TResHandleWrapper : IDisposable
	{
		/// <summary>
		/// Zero means no handle; Dispose deletes only a nonzero value.
		/// </summary>
		internal int FHandle;

		protected internal bool Disposed_;

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// The nonzero check skips DeleteObject when no handle was ever set or it was
				// already cleared.
				if (FHandle != 0)
				{
					Elrevia.Vcl.Windows.Unit.DeleteObject((uint)FHandle);
					FHandle = 0;
				}
				GC.SuppressFinalize(this);
				Disposed_ = true;
			}
		}

		[Browsable(false)]
		public int Handle
		{
			get
			{
				return FHandle;
			}
			// Assigning replaces the stored handle without deleting the previous one, so nothing
			// here releases a handle that gets overwritten.
			set
			{
				FHandle = value;
			}
		}
		/// <summary>
		/// Free and the members below forward to TObjectHelper; the static ones receive the class
		/// reference as Self and cast it to TClassRef.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof (TClass))]
		public TClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName((TClassRef)Self);
		}

		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClassRef)Self, Name);
		}

		[return: TAliasType(typeof (TClass))]
		public static TClassRef ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent((TClassRef)Self);
		}

		public static global::System.Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TClassRef)Self);
		}

		public static bool InheritsFrom(MetaClass Self, TClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((TClassRef)Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress((TClassRef)Self, AName);
		}

		public static string MethodName(MetaClass Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClassRef)Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces Unit's static initializer to run before the wrapper is first used.
		/// </summary>
		static TResHandleWrapper()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TResHandleWrapper()
		{
		}
	}

	public partial class EInvalidGraphic : Exception
	{
		/// <summary>
		/// The factories return the built exception instead of throwing it, so a caller must throw
		/// the result itself; Self, Msg and Args pass unchanged to ExceptionHelper.CreateFmt.
		/// </summary>
		public static Exception CreateFmt(MetaClass Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt((TClassRef)Self, Msg, Args);
		}

		/// <summary>
		/// AHelpContext is handed to ExceptionHelper along with the message.
		/// </summary>
		public static Exception CreateHelp(MetaClass Self, [System.Runtime.InteropServices.In] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp((TClassRef)Self, Msg, AHelpContext);
		}

		public static Exception CreateFmtHelp(MetaClass Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp((TClassRef)Self, Msg, Args, AHelpContext);
		}

		/// <summary>
		/// Reads the result code through ExceptionHelper.HResult rather than from the base
		/// Exception.
		/// </summary>
		public int HResult()
		{
			return ExceptionHelper.HResult(this);
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof (TClass))]
		public TClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName((TClassRef)Self);
		}

		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClassRef)Self, Name);
		}

		[return: TAliasType(typeof (TClass))]
		public static TClassRef ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent((TClassRef)Self);
		}

		public static global::System.Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TClassRef)Self);
		}

		public static bool InheritsFrom(MetaClass Self, TClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((TClassRef)Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress((TClassRef)Self, AName);
		}

		public static string MethodName(MetaClass Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClassRef)Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces Unit's static initializer to run before this exception class is first used.
		/// </summary>
		static EInvalidGraphic()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// The three constructors mirror Exception's forms: no message, a message, and a message
		/// with an inner exception.
		/// </summary>
		public EInvalidGraphic()
		{
		}

		public EInvalidGraphic(string message) : base(message)
		{
		}

		public EInvalidGraphic(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	public partial class EInvalidGraphicOperation : Exception
	{
		/// <summary>
		/// Same factory set as EInvalidGraphic, bound to this class through Self; each result is
		/// returned, not thrown.
		/// </summary>
		public static Exception CreateFmt(MetaClass Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt((TClassRef)Self, Msg, Args);
		}

		public static Exception CreateHelp(MetaClass Self, [System.Runtime.InteropServices.In] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp((TClassRef)Self, Msg, AHelpContext);
		}

		public static Exception CreateFmtHelp(MetaClass Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp((TClassRef)Self, Msg, Args, AHelpContext);
		}

		public int HResult()
		{
			return ExceptionHelper.HResult(this);
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof (TClass))]
		public TClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName((TClassRef)Self);
		}

		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClassRef)Self, Name);
		}

		[return: TAliasType(typeof (TClass))]
		public static TClassRef ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent((TClassRef)Self);
		}

		public static global::System.Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TClassRef)Self);
		}

		public static bool InheritsFrom(MetaClass Self, TClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((TClassRef)Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress((TClassRef)Self, AName);
		}

		public static string MethodName(MetaClass Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClassRef)Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces Unit's static initializer to run before this exception class is first used.
		/// </summary>
		static EInvalidGraphicOperation()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Constructors match Exception's three common forms, passing message and inner exception
		/// to the base.
		/// </summary>
		public EInvalidGraphicOperation()
		{
		}

		public EInvalidGraphicOperation(string message) : base(message)
		{
		}

		public EInvalidGraphicOperation(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
