/*
 * Holds one 32-bit integer, fixed at construction, and returns it through IntValue. Dispose only
 * sets the Disposed_ flag, and the other members forward class and instance queries to
 * TObjectHelper.
 */
using System;
using ZaldeTix;
using Elrevia.Delphi;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	/// <summary>
	/// Wrapper for a native 32 bit integer
	/// </summary>
	[TUnitName("ZaldeTix.DBXPlatformUtil")]
	public partial class TDBXInt32Object : IDisposable
	{
		/// <summary>
		/// Set by the first Dispose call, after which later calls find it true and do nothing;
		/// IntValue still returns the value after Dispose.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Assigned only by the constructor.
		/// </summary>
		internal int FValue;
		
		public TDBXInt32Object([In] int Value)
		{
			FValue = Value;
		}
		
		/// <summary>
		/// Virtual; an override that skips this base call leaves Disposed_ false.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
			}
		}
		
		public int IntValue()
		{
			int Result = FValue;
			return Result;
		}
		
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
		/// The class-level members cast MetaClass to ClassReference before they forward to
		/// TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TDBXInt32Object.MetaClass Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TDBXInt32Object.MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TDBXInt32Object.MetaClass Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TDBXInt32Object.MetaClass Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TDBXInt32Object.MetaClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TDBXInt32Object.MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TDBXInt32Object.MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
