/*
 * Shares one TList between threads by guarding it with a monitor lock on the TThreadList object
 * itself. Add, Clear and Remove each take the lock through LockList, work on the inner list and
 * release it in a finally block. A caller needing several steps as one unit calls LockList, uses
 * the returned TList, and then calls UnlockList on the same thread. Duplicates decides how Add
 * treats an item already present: dupIgnore (the default) drops it, dupAccept stores it again, and
 * dupError reports it through TList.Error.
 */
#region Uses

using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;

#endregion

namespace Elrevia.Vcl.Classes
{
    public partial class TThreadList
    {
		/// <summary>
		/// The shared list; read or change it only while holding the lock, either inside these
		/// methods or between LockList and UnlockList.
		/// </summary>
		internal TList _list;
		internal TDuplicates _Duplicates;

		public TThreadList()
		{
			_list = (TList)new TList();
            // Silently skipping repeats is the starting behavior until Duplicates is set.
            _Duplicates = TDuplicates.dupIgnore;
		}

		public void Add(object Item)
		{
			LockList();
			try
			{
				// The item is stored when repeats are allowed or IndexOf reports it absent (-1);
				// adding the same object twice leaves one entry under dupIgnore and two under
				// dupAccept.
				if (Duplicates == TDuplicates.dupAccept || _list.IndexOf(Item) == -1)
					_list.Add(Item);
				else if (Duplicates == TDuplicates.dupError)
                    TList.Error(Elrevia.Delphi.Units.System.GetMetaFromObject(_list) as TList.MetaTList, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SDuplicateItem"), (int)Item);
			}
			finally
			{
				// Releasing in finally keeps the list from staying locked when the list or the
				// duplicate error throws.
				UnlockList();
			}
		}

		public void Clear()
		{
			LockList();
			try
			{
				_list.Clear();
			}
			finally
			{
				UnlockList();
			}
		}

		/// <summary>
		/// Monitor.Enter is reentrant, so a thread already holding the list may still call Add,
		/// Clear or Remove; each LockList call needs its own matching UnlockList.
		/// </summary>
		public TList LockList()
		{
		    Monitor.Enter(this);
			return _list;
		}

		public void Remove(object Item)
		{
			LockList();
			try
			{
				_list.Remove(Item);
			}
			finally
			{
				UnlockList();
			}
		}

		public void UnlockList()
		{
		    // Monitor.Exit throws SynchronizationLockException when the calling thread does not
		    // hold the lock.
		    Monitor.Exit(this);
		}

		[Browsable(false)]
		public TDuplicates Duplicates
		{
			get { return _Duplicates; }
			set { _Duplicates = value; }
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
            return TObjectHelper.ClassType(this);
		}

        public static string ClassName(MetaTThreadList Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(MetaTThreadList Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(MetaTThreadList Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(MetaTThreadList Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(MetaTThreadList Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(MetaTThreadList Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(MetaTThreadList Self, MemberInfo ACode)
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
    }
}
