/*
 * Ordered list of TRenameItem source-to-target pairs that rewrites a name in place. Add appends a
 * new pair. Rename scans from the first pair and replaces the name with the Target of the first
 * pair whose Source compares equal. Count and the Items indexer read the underlying TList. Dispose
 * frees each pair and then the list, with Disposed_ ensuring this happens only once.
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
    public partial class TRenames : IDisposable
    {
        internal TList renameItems;
        protected internal bool Disposed_;
        internal int CountItems() {
            int Result = renameItems.Count;
            return Result;
        }

        internal TRenameItem GetItem(int index) {
            TRenameItem Result = (TRenameItem)renameItems[index];
            return Result;
        }

        public TRenames() {
            renameItems = new TList();
        }

        /// <summary>
        /// For Count 2, count goes from 1 to 2 and items 0 and 1 are freed; an empty list skips the
        /// loop and only the TList is freed.
        /// </summary>
        public virtual void Dispose() {
            if (!Disposed_) {
                int index;
                int count;
                index = 0;
                count = Count - 1;
                if (count >= index) {
                    count++;
                    do {
                        this[index].Free();
                        index++;
                    } while (index != count);
                }
                renameItems.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Duplicates are not checked: a second pair with the same Source is stored but never
        /// reached by Rename, because the first match ends the scan.
        /// </summary>
        public void Add(string Source, string Target) {
            renameItems.Add(new TRenameItem(Source, Target));
        }

        /// <summary>
        /// Name is changed only on a match; with no match, or an empty list, it comes back as
        /// passed in. Example: pairs (Label1, TitleLabel) and (Label2, NameLabel) with Name Label2
        /// give NameLabel after two comparisons.
        /// </summary>
        public void Rename(ref string Name) {
            int index;
            int count;
            index = 0;
            count = Count - 1;
            if (count >= index) {
                count++;
                do {
                    // Equality means a zero result from CompareText; the break stops at the first
                    // match, so the new name is not itself looked up again.
                    if (Elrevia.Vcl.Units.SysUtils.CompareText(this[index].Source, Name) == 0) {
                        Name = this[index].Target;
                        break;
                    }
                    index++;
                } while (index != count);
            }
        }

        [Browsable(false)]
        public int Count {
			get {
				int Result = CountItems();
				return Result;
			}
		}

        [Browsable(false)]
        [IndexerName("Items")]
        public TRenameItem this[int Index] {
			get {
				TRenameItem Result = GetItem(Index);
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

        [TMethod(4u)]
		public static string ClassName(RenamesFactory Self) {
			return TObjectHelper.ClassName(Self);
		}

        [TMethod(4u)]
		public static bool ClassNameIs(RenamesFactory Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

        [TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(RenamesFactory Self) {
			return TObjectHelper.ClassParent(Self);
		}

        [TMethod(4u)]
		public static Type ClassInfo(RenamesFactory Self) {
			return TObjectHelper.ClassInfo(Self);
		}

        [TMethod(4u)]
		public static bool InheritsFrom(RenamesFactory Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

        [TMethod(4u)]
		public static MemberInfo MethodAddress(RenamesFactory Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

        [TMethod(4u)]
		public static string MethodName(RenamesFactory Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref Object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TRenames() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}
