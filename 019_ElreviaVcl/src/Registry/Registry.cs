/*
 * Declares data types for registry work: an exception for registry errors, two value records
 * describing a key and a value, and a class holding a raw key handle with a lazy-write flag. None
 * of the code in this file calls the registry. The records and the handle class only carry values
 * that callers set and read. Each type forces the Registry Unit type's static constructor to run
 * before first use, so that initialization always comes before these types are used.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Registry
{
	public partial class ERegistryException : global::System.Exception
	{
		/// <summary>
		/// Returns the formatted exception from ExceptionHelper for the caller to throw. Args is
		/// params here but a plain array in CreateFmtHelp.
		/// </summary>
		public static global::System.Exception CreateFmt(ERegistryException.na Self, [global::System.Runtime.InteropServices.InAttribute()] string Msg, [global::System.Runtime.InteropServices.InAttribute()] params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		public static global::System.Exception CreateHelp(ERegistryException.na Self, [global::System.Runtime.InteropServices.InAttribute()] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}

		public static global::System.Exception CreateFmtHelp(ERegistryException.na Self, [global::System.Runtime.InteropServices.InAttribute()] string Msg, [global::System.Runtime.InteropServices.InAttribute()] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}

		public int HResult()
		{
			return ExceptionHelper.HResult(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.TClass))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These static queries take the instance as Self and forward unchanged to the
		/// TObjectHelper routine of the same name.
		/// </summary>
		public static string ClassName(ERegistryException.na Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(ERegistryException.na Self, [global::System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.TClass))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(ERegistryException.na Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static global::System.Type ClassInfo(ERegistryException.na Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(ERegistryException.na Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(ERegistryException.na Self, [global::System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(ERegistryException.na Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([global::System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message is passed by reference, so TObjectHelper.Dispatch may replace the object the
		/// caller holds.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Running the Registry Unit type's static constructor here makes its initialization happen
		/// before any member of this exception is used.
		/// </summary>
		static ERegistryException()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Registry.Unit).TypeHandle);
		}

		public ERegistryException()
			: base()
		{
		}

		public ERegistryException(string message) : base(message)
		{
		}

		public ERegistryException(string message, global::System.Exception innerException) : base(message, innerException)
		{
		}

	}

	/// <summary>
	/// LayoutKind.Auto lets the runtime choose the field order, so this record cannot be passed to
	/// native code as a block of memory in a fixed order.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	public struct TRegKeyInfo
	{
		/// <summary>
		/// The counts and maximum lengths are unsigned 32-bit values, and the record applies no
		/// checks to what callers store in them.
		/// </summary>
		public uint NumSubKeys;

		public uint MaxSubKeyLen;

		public uint NumValues;

		public uint MaxValueLen;

		public uint MaxDataLen;

		public global::Elrevia.Vcl.Windows._FILETIME FileTime;

		static TRegKeyInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Registry.Unit).TypeHandle);
		}

	}

	[StructLayout(LayoutKind.Auto)]
	public struct TRegDataInfo
	{
		/// <summary>
		/// Pairs a value's data type with its size; DataSize is not checked against RegData.
		/// </summary>
		public TRegDataType RegData;

		public uint DataSize;

		static TRegDataInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Registry.Unit).TypeHandle);
		}

	}

	public partial class TRegKeyHandle
	{
		/// <summary>
		/// Zero until a caller assigns the handle through the Handle property.
		/// </summary>
		internal uint
			handle = 0;

		/// <summary>
		/// Stored flag only; nothing in this class acts on it.
		/// </summary>
		internal bool
			lazyWrite = false;

		/// <summary>
		/// BrowsableAttribute(false) hides the property from design-time property grids. The HKEY
		/// attributes tag the getter's return value and the setter's parameter, but the stored
		/// value is still a plain uint.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public uint Handle
		{
			[return: global::Elrevia.Vcl.Windows.HKEY]
			get
			{
				return this.handle;
			}

			[param: global::Elrevia.Vcl.Windows.HKEY]
			set
			{
				this.handle = value;
			}
		}

		/// <summary>
		/// Plain pass-through to lazyWrite; changing it has no side effects.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public bool LazyWrite
		{
			get
			{
				return this.lazyWrite;
			}

			set
			{
				this.lazyWrite = value;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.TClass))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TRegKeyHandle.nb Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TRegKeyHandle.nb Self, [global::System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.TClass))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(TRegKeyHandle.nb Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static global::System.Type ClassInfo(TRegKeyHandle.nb Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TRegKeyHandle.nb Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(TRegKeyHandle.nb Self, [global::System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TRegKeyHandle.nb Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([global::System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Makes the Registry Unit initialization run before this class is first used.
		/// </summary>
		static TRegKeyHandle()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Registry.Unit).TypeHandle);
		}

	}

}
