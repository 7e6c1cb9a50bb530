/*
 * Owning list of TEventItem objects kept in a TList. Add wraps a MemberInfo and method name in a
 * new TEventItem and appends it; Count and the Items indexer read back through CountItems and
 * GetItem, which casts each entry to TEventItem. Dispose frees each item, then the list, and marks
 * the instance disposed so a second call does nothing.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design {
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public partial class TEvents : IDisposable
    {
        internal TList eventItems;
        protected internal bool Disposed_;
        internal int CountItems() {
            int Result = eventItems.Count;
            return Result;
        }

        internal TEventItem GetItem(int index) {
            // The cast holds for entries added through Add; an out-of-range index is left to the
            // TList indexer.
            TEventItem Result = (TEventItem)eventItems[index];
            return Result;
        }

        public TEvents() {
            eventItems = new TList();
        }

        public virtual void Dispose() {
            if (!Disposed_) {
                int index;
                int count;
                index = 0;
                // Frees indexes 0 to Count-1: for Count 3, count becomes 2, is raised to 3, and
                // the loop frees items 0, 1 and 2. With an empty list count is -1, the check fails
                // and no item is touched.
                count = Count - 1;
                if (count >= index) {
                    count++;
                    do {
                        this[index].Free();
                        index++;
                    } while (index != count);
                }
                // The list is freed only after its items, since the loop reads the items through
                // it.
                eventItems.Free();
                Disposed_ = true;
            }
        }

        public void Add([In] MemberInfo Value, string MethodName) {
            eventItems.Add(new TEventItem(Value, MethodName));
        }

        [Browsable(false)]
        public int Count {
			get {
				int Result = CountItems();
				return Result;
			}
		}

        /// <summary>
        /// Read-only: items can only be appended through Add, not replaced by index.
        /// </summary>
        [Browsable(false)]
        [IndexerName("Items")]
        public TEventItem this[int Index] {
			get {
				TEventItem Result = GetItem(Index);
				return Result;
			}
		}

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

        /// <summary>
        /// Static class-level queries take an EventsFactory as Self and forward it to
        /// TObjectHelper.
        /// </summary>
        [TMethod(4u)]
		public static string ClassName(EventsFactory Self) {
			return TObjectHelper.ClassName(Self);
		}

        [TMethod(4u)]
		public static bool ClassNameIs(EventsFactory Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

        [TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(EventsFactory Self) {
			return TObjectHelper.ClassParent(Self);
		}

        [TMethod(4u)]
		public static Type ClassInfo(EventsFactory Self) {
			return TObjectHelper.ClassInfo(Self);
		}

        [TMethod(4u)]
		public static bool InheritsFrom(EventsFactory Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

        [TMethod(4u)]
		public static MemberInfo MethodAddress(EventsFactory Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

        [TMethod(4u)]
		public static string MethodName(EventsFactory Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref Object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TEvents() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}
