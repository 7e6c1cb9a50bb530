/*
 * Implements IReadWriteSync over System.Threading.ReaderWriterLock, allowing many readers or one
 * writer at a time. BeginRead/EndRead and BeginWrite/EndWrite must be paired on the same thread,
 * since that lock tracks ownership per thread. RevisionLevel exposes the lock's writer sequence
 * number, which advances on each writer-lock acquisition. The remaining instance and static
 * members forward to TObjectHelper with this object or the metaclass.
 */
using System.Runtime.CompilerServices;

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

using Elrevia.Vcl;
using Variant = Elrevia.Vcl.Variant;
using TObject = System.Object;
using MetaClass = Elrevia.Vcl.SysUtils.TMultiReadExclusiveWriteSynchronizer.MetaTMultiReadExclusiveWriteSynchronizer;

namespace Elrevia.Vcl.SysUtils
{
	[TUnitName("Elrevia.Vcl.SysUtils")]
	public partial class TMultiReadExclusiveWriteSynchronizer : IReadWriteSync
	{
		/// <summary>
		/// Created in the constructor; every lock call goes through it.
		/// </summary>
		internal System.Threading.ReaderWriterLock FReaderWriterLock;
		internal  int GetRevisionLevel()
		{
			return FReaderWriterLock.WriterSeqNum;
		}
	
		
		public TMultiReadExclusiveWriteSynchronizer() : base()
		{
			FReaderWriterLock = new System.Threading.ReaderWriterLock();
		}
		
		public void BeginRead()
		{
			// Timeout -1 waits without limit until the reader lock is granted instead of giving up
			// after a delay.
			FReaderWriterLock.AcquireReaderLock(-1);
		}
		
		public void EndRead()
		{
			// ReaderWriterLock throws ApplicationException if the calling thread holds no reader
			// lock, so each call needs a prior BeginRead on this thread.
			FReaderWriterLock.ReleaseReaderLock();
		}
		
		public bool BeginWrite()
		{
			FReaderWriterLock.AcquireWriterLock(-1);
			// With an infinite wait the call returns only once the lock is held, so this is true;
			// a timeout would throw rather than yield false.
			return FReaderWriterLock.IsWriterLockHeld;
		}
		
		public void EndWrite()
		{
			FReaderWriterLock.ReleaseWriterLock();
		}
		[Browsable(false)]
		public int RevisionLevel
		{
			get
			{
				return GetRevisionLevel();
			}
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TMultiReadExclusiveWriteSynchronizer()
		{
			// Runs the Units.SysUtils class constructor before this type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.SysUtils).TypeHandle);
		}
	}
	
}
