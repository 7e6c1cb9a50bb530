/*
 * Wraps an ISelections source and exposes its selected objects, registering itself as a listener
 * so selection changes reach a single OnChanged handler. The constructor subscribes, and Dispose
 * unsubscribes once, guarded by Disposed_. Reads go through selections: the indexer casts each
 * entry to IPersistentItem and unwraps it with GetItem. Items returns the raw ISelections, and
 * FindItemFor maps an object back to its entry.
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
    public partial class TSelections : ISelectionsListener, IDisposable
    {
        internal ISelections selections;
        internal TNotifyEvent changedHandler;
        protected internal bool Disposed_;
        internal int CountPersistents() {
            int Result = selections.Count;
            return Result;
        }

        internal MarshalByRefObject GetPersistent(int index) {
            // Throws InvalidCastException if an entry does not implement IPersistentItem.
            MarshalByRefObject Result = ((IPersistentItem)selections[index]).GetItem();
            return Result;
        }

        /// <summary>
        /// Calls the handler with this wrapper as sender, not the ISelections that raised the
        /// change; with no handler set, the notification is dropped.
        /// </summary>
        protected internal void SelectionChanged([In] ISelections Selections) {
            if (changedHandler != null) {
                changedHandler(this);
            }
        }

        void ISelectionsListener.SelectionChanged(ISelections Selections) {
            this.SelectionChanged(Selections);
        }

        public TSelections([In] ISelections Selections) {
            selections = Selections;
            selections.AddListener(this);
            // GetIUnknownForObject returns a COM pointer with an added reference; releasing it at
            // once leaves the reference count where it was.
            Marshal.Release(Marshal.GetIUnknownForObject(this));
        }

        public virtual void Dispose() {
            if (!Disposed_) {
                // The null check covers a source that was never set; RemoveListener runs so the
                // source stops calling this wrapper after disposal.
                if (selections != null) {
                    selections.RemoveListener(this);
                }
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Linear scan comparing each unwrapped object with Obj through object.Equals; returns the
        /// ISelections entry, not the unwrapped object, or null when nothing matches, including for
        /// an empty selection.
        /// </summary>
        public IItem FindItemFor([In] MarshalByRefObject Obj) {
            int index;
            int last;

            last = selections.Count - 1;
            for (index = 0; index <= last; index++) {
                if (Equals(GetPersistent(index), Obj)) {
                    return selections[index];
                }
            }
            return null;
        }

        [Browsable(false)]
        public int Count {
			get {
				int Result = CountPersistents();
				return Result;
			}
		}

        [Browsable(false)]
        public ISelections Items {
			get {
				ISelections Result = selections;
				return Result;
			}
		}

        [Browsable(false)]
        [IndexerName("Persistents")]
        public MarshalByRefObject this[int Index] {
			get {
				MarshalByRefObject Result = GetPersistent(Index);
				return Result;
			}
		}


        [MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChanged() {
			TNotifyEvent Result = changedHandler;
			return Result;
		}


        [MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChanged(TNotifyEvent Value) {
			changedHandler = Value;
		}

        /// <summary>
        /// Holds one handler only: adding replaces the current one, and removing clears it only
        /// when the same delegate is passed, so a stale remove cannot drop a newer handler.
        /// </summary>
        [Browsable(false)]
		public event TNotifyEvent OnChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChanged(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (changedHandler == value) set_OnChanged(null); }
		}

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

        [TMethod(4u)]
		public static string ClassName(SelectionsFactory Self) {
			return TObjectHelper.ClassName(Self);
		}

        [TMethod(4u)]
		public static bool ClassNameIs(SelectionsFactory Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

        [TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(SelectionsFactory Self) {
			return TObjectHelper.ClassParent(Self);
		}

        [TMethod(4u)]
		public static Type ClassInfo(SelectionsFactory Self) {
			return TObjectHelper.ClassInfo(Self);
		}

        [TMethod(4u)]
		public static bool InheritsFrom(SelectionsFactory Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

        [TMethod(4u)]
		public static MemberInfo MethodAddress(SelectionsFactory Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

        [TMethod(4u)]
		public static string MethodName(SelectionsFactory Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref Object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TSelections() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}
