/*
 * Base for images whose handles are shared between several owners through a manual reference
 * count. Reference adds an owner and Release removes one. When the count reaches zero, Release
 * frees the subclass's handles through FreeHandle and then calls Free. Dispose also calls
 * FreeHandle, guarded by Disposed_ so it runs once.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Graphics
{
	public abstract partial class TSharedImage : IDisposable
	{
		/// <summary>
		/// Starts at 0, so each owner needs a Reference call before its Release is balanced against
		/// it.
		/// </summary>
		internal int FRefCount;

		protected internal bool Disposed_;

		protected internal abstract void FreeHandle();

		protected internal void Reference()
		{
			FRefCount++;
		}

		protected internal void Release()
		{
			if (this != null)
			{
				// Only an exact drop to 0 frees: after two Reference calls the first Release
				// leaves 1 and the second frees, while a Release on a count already at 0 goes to
				// -1 and frees nothing.
				FRefCount--;
				if (FRefCount == 0)
				{
					FreeHandle();
					Free();
				}
			}
		}

		protected internal int RefCount
		{
			get
			{
				return FRefCount;
			}
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FreeHandle();
				GC.SuppressFinalize(this);
				Disposed_ = true;
			}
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

		public static Type ClassInfo(MetaClass Self)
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
		/// Forces Unit's static initializer to run before any shared image is first used.
		/// </summary>
		static TSharedImage()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TSharedImage()
		{
		}
	}
}
