/*
 * Hands out shared resource descriptions from a TAtomicValues store, serializing access with a
 * monitor on the manager itself. EnterResource takes the lock and asks Resources.GetAtomicValueOf
 * for the value belonging to the given description. It returns that value as TResData and releases
 * the lock in a finally block, so the lock is freed even when the lookup throws.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Graphics
{
	internal partial class TResourceManager
	{
		public TAtomicValues Resources;

		public TResourceManager()
		{
			Resources = new TAtomicValues();
		}

		public TResData EnterResource(TResData ResData)
		{
			Lock();
			try
			{
				// A non-null result that is not a TResData makes the cast throw.
				return (TResData)(Resources.GetAtomicValueOf(ResData));
			}
			finally
			{
				Unlock();
			}
		}

		/// <summary>
		/// Lock and Unlock must be paired on the same thread, since Monitor.Exit on a thread that
		/// does not hold the lock throws SynchronizationLockException. Because the monitor is this
		/// object, any other code locking the manager instance contends for the same lock.
		/// </summary>
		public void Lock()
		{
			System.Threading.Monitor.Enter(this);
		}

		public void Unlock()
		{
			System.Threading.Monitor.Exit(this);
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

		public static bool ClassNameIs(MetaClass Self, [global::System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClassRef)Self, Name);
		}

		[return: TAliasType(typeof (TClass))]
		public static TClassRef ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent((TClassRef)Self);
		}

		public static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TClassRef)Self);
		}

		public static bool InheritsFrom(MetaClass Self, TClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((TClassRef)Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(MetaClass Self, [global::System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress((TClassRef)Self, AName);
		}

		public static string MethodName(MetaClass Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClassRef)Self, ACode);
		}
		public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TResourceManager()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
