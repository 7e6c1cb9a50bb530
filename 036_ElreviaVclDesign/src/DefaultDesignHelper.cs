/*
 * DefaultDesignHelper carries a Group number and the same object-style members as BucketEntry,
 * each forwarding to TObjectHelper. Its class-level members take a DefaultDesignHelperFactory as
 * Self, so they can be called without an instance of the helper itself.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Interop;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Actions;
using Elrevia.Vcl.Interop;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using System;

namespace Elrevia.Vcl.Design {
	internal partial class DefaultDesignHelper
	{
		/// <summary>
		/// Plain integer with no logic attached in this class.
		/// </summary>
		public int Group;
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Static class-level form: the factory passed as Self is handed straight to TObjectHelper.
		/// </summary>
		[TMethod(4)]
		public static string ClassName(DefaultDesignHelperFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4)]
		public static bool ClassNameIs(DefaultDesignHelperFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(DefaultDesignHelperFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4)]
		public static Type ClassInfo(DefaultDesignHelperFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4)]
		public static bool InheritsFrom(DefaultDesignHelperFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4)]
		public static MemberInfo MethodAddress(DefaultDesignHelperFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4)]
		public static string MethodName(DefaultDesignHelperFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		/// <summary>
		/// The field is looked up by name at run time through TObjectHelper on this instance.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Passed by reference so the handler can replace the message.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
