/*
 * Builds and holds a list of ParentPairing entries that match the children of one component
 * against the children of another by name. VisitChildren feeds the filer's child enumeration into
 * RecordComponent. RecordComponent either completes an existing half-filled pairing or appends a
 * new one, and the mode flag decides which side it fills. The list owns its entries and frees them
 * on Clear and Dispose. The HasNew flag can be raised along the chain of enclosing pairings.
 */
namespace Elrevia.Vcl.Design
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design.ColnEdit;
    using Elrevia.Vcl.Design.Extctrls;
    using Elrevia.Vcl.Design.GraphEdit;
    using Elrevia.Vcl.Design.ImgEdit;
    using Elrevia.Vcl.Design.ImpIntf;
    using Elrevia.Vcl.Design.ImpPrjIntf;
    using Elrevia.Vcl.Design.Menus;
    using Elrevia.Vcl.Design.StdCtrls;
    using Elrevia.Vcl.Design.TypInfo;
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Vcl.Units;
    using CollEditForm;
    using Controls;
    using DSnap;
    using FileCtrl;
    using FilEditF;
    using GraphCtrls;
    using ListActns;
    using ListEdit;
    using Mask;
    using MMEditorEx;
    using PageCtrlEx;
    using Printers;

    internal partial class PairingChild : System.IDisposable
    {
        /// <summary>
        /// Owned list of ParentPairing entries, each freed by Clear.
        /// </summary>
        internal TList PairList;
        /// <summary>
        /// Chooses which side RecordComponent fills: true sets Ancestor, false sets Component.
        /// VisitChildren sets it only for the length of one enumeration.
        /// </summary>
        internal bool IsComponentMode;
        internal bool NewMarked;
        internal ParentPairing OwningPairing;
        protected internal bool Disposed_;

        static PairingChild()
        {
            // Forces the Update type's static constructor to run before this class is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Update).TypeHandle);
        }

        // Methods
        internal void VisitChildren(System.ComponentModel.Component instance, System.ComponentModel.Component root, bool componentMode)
        {
            // The previous mode is restored in finally, so a nested or failing enumeration leaves
            // the flag as it was.
            bool savedMode = this.IsComponentMode;
            this.IsComponentMode = componentMode;
            try
            {
                System.ComponentModel.Component rootComponent = root;
                // GetChildren calls RecordComponent once for each child it reports, with root
                // passed through as the root component.
                new TFilerAccess((MarshalByRefObject) instance).GetChildren(new TGetChildProc(this.RecordComponent), rootComponent);
            }
            finally
            {
                this.IsComponentMode = savedMode;
            }
        }

        internal void RecordComponent(System.ComponentModel.Component child)
        {
            // In component mode every child is recorded; otherwise only children whose component
            // state has bit 0x20 set are recorded.
            if (this.IsComponentMode || (((int) TComponentHelper.get_ComponentState(child) & 0x20) != 0))
            {
                ParentPairing match = null;
                // The search for a partner runs only when the owning pairing has the opposite side
                // present; otherwise each recorded child gets a new pairing.
                if ((this.IsComponentMode && (this.Pairing.Component != null)) || (!this.IsComponentMode && (this.Pairing.Ancestor != null)))
                {
                    int start = 0;
                    int limit = (this.PairList.Count - 1);
                    int index = start;
                    if (limit >= index)
                    {
                        limit++;
                        do
                        {
                            match = ((ParentPairing) this.PairList.get_Items(index));
                            if (this.IsComponentMode)
                            {
                                // Example: a pairing whose Component is named "Button1" and whose
                                // Ancestor is null matches a child named "BUTTON1", because
                                // CompareText ignores case. A pairing that already has an Ancestor
                                // is skipped, so each pairing is completed at most once.
                                if ((match.Ancestor == null) && (Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(match.Component), TComponentHelper.get_Name(child)) == 0))
                                {
                                    break;
                                }
                            }
                            else if ((match.Component == null) && (Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(match.Ancestor), TComponentHelper.get_Name(child)) == 0))
                            {
                                break;
                            }
                            // Reset on every miss, so running off the end of the loop leaves match
                            // null.
                            match = null;
                            index++;
                        }
                        while (index != limit);
                    }
                }
                if (match == null)
                {
                    // When no partner is found, a fresh pairing owned by this list is appended,
                    // and only the current side is filled.
                    match = new ParentPairing(this);
                    this.PairList.Add(match);
                }
                if (this.IsComponentMode)
                {
                    match.Ancestor = child;
                }
                else
                {
                    match.Component = child;
                }
                // Newness comes from the owning pairing; a match that is not new keeps whatever
                // New value it already had.
                if (this.Pairing.New)
                {
                    match.New = true;
                }
            }
        }

        internal int GetCount() => 
            this.PairList.Count;

        internal ParentPairing GetPairingAt(int index) => 
            ((ParentPairing) this.PairList.get_Items(index));

        internal void SetHasNew(bool value)
        {
            if (value != this.NewMarked)
            {
                // Setting the flag walks up through Pairing.Parent and marks this list and every
                // enclosing one, with no early stop. Clearing it affects only this list.
                if (value)
                {
                    PairingChild pairings = this;
                    while (pairings != null)
                    {
                        pairings.NewMarked = true;
                        pairings = pairings.Pairing.Parent;
                    }
                }
                else
                {
                    this.NewMarked = false;
                }
            }
        }

        public PairingChild(ParentPairing APairing)
        {
            this.OwningPairing = APairing;
            this.PairList = new TList();
        }

        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                // Entries are freed before the list itself. Disposed_ turns a second Dispose into
                // a no-op.
                this.Clear();
                this.PairList.Free();
                this.Disposed_ = true;
            }
        }

        public void Clear()
        {
            int start = 0;
            int limit = (this.Count - 1);
            int index = start;
            if (limit >= index)
            {
                limit++;
                do
                {
                    // Each entry is freed here, so callers must not free pairings obtained from
                    // the indexer.
                    this[index].Free();
                    index++;
                }
                while (index != limit);
            }
            // Empties the list after its entries are freed, so no freed entries remain reachable
            // through Count or the indexer.
            this.PairList.Clear();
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

        [TMethod(4)]
        public static string ClassName(PairingChild.ObjectType Self)
        {
            return TObjectHelper.ClassName((ClassReference) Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(PairingChild.ObjectType Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference) Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(PairingChild.ObjectType Self)
        {
            return TObjectHelper.ClassParent((ClassReference) Self);
        }

        [TMethod(4)]
        public static Type ClassInfo(PairingChild.ObjectType Self)
        {
            return TObjectHelper.ClassInfo((ClassReference) Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(PairingChild.ObjectType Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(PairingChild.ObjectType Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference) Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(PairingChild.ObjectType Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference) Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        // Properties
        [Browsable(false)]
        public int Count
        {
            get
            {
                return this.GetCount();
            }
        }

        [Browsable(false)]
        public bool HasNew
        {
            get
            {
                return this.NewMarked;
            }
            set
            {
                this.SetHasNew(value);
            }
        }

        [Browsable(false)]
        public ParentPairing Pairing =>
            this.OwningPairing;

        /// <summary>
        /// Index runs from 0 to Count - 1. The cast expects every item to be a ParentPairing, which
        /// holds for the items RecordComponent adds.
        /// </summary>
        [IndexerName("Pairings")]
        [Browsable(false)]
        public ParentPairing this[int Index] =>
            this.GetPairingAt(Index);
    }
}
