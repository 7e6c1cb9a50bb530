using System;
using System.Text;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.Delphi;


namespace Elrevia.SCI.Impl.Delphi {
    using Node = Elrevia.Delphi.Node;
    /// <summary>
    /// Event declared as a property of a class; deleting it removes the property node.
    /// </summary>
    internal class DelphiEvent: SourceEvent {
        public DelphiEvent(SourceFile file, SourceObject owner): base(file, owner) {}
        public override SourceObject CloneTo(SourceFile file, SourceObject owner) {
            DelphiEvent e = new DelphiEvent(file, owner);
            this.CloneTo(e);
            return e;
        }

        protected override void doDelete() {
            using(IFileUpdater fu = file.GetUpdater()) {
                Node n = NewParserHelper.Convert(fu.Get(this));
                PropertyNode prn = (PropertyNode)n; 
                NewNodeHelper.DeleteNode(prn, fu);
            }
        }

        /// <summary>
        /// The assigned type can be read but not written.
        /// </summary>
        protected override SciPropertiesAsFlags GetReadible() {
            return SciPropertiesAsFlags.VISIBILITY_ALL
                | SciPropertiesAsFlags.OPERATION_KIND_VIRTUAL_ALLFLAGS
                | SciPropertiesAsFlags.None;
        }

        protected override SciPropertiesAsFlags GetWritable() 
        {
            return SciPropertiesAsFlags.VISIBILITY_ALL 
                | SciPropertiesAsFlags.OPERATION_KIND_VIRTUAL_ALLFLAGS;
        }

        /// <summary>
        /// Members of an interface carry no visibility, so visibility changes are refused there;
        /// every other property is allowed.
        /// </summary>
        protected override Boolean doCanSetProperty(SciProperty p) {
            if(GetContainingClass().Kind == SciElementKind.Interface
                && SourceProperties.isVisibilityProperty(p)) 
            {
                return false;
            }
            return true;
        }

        protected override Boolean doCanClearProperty(SciProperty p) {
            if(GetContainingClass().Kind == SciElementKind.Interface
               && SourceProperties.isVisibilityProperty(p)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the start offset of the earliest property whose accessor refers to member, or 0
        /// when none does or there is no containing class. Each property is counted once, at its
        /// first matching accessor.
        /// </summary>
        internal static Int32 GetRelatedPropertyPosition(SciMember member) {
            Int32 pos = Int32.MaxValue;
            SciClass parent = member.ContainingClass;
            if(parent != null)
            foreach (SciMember mem in parent.Members) {
                if (mem.Kind == SciElementKind.Property) {
                    DelphiProperty prop = (DelphiProperty)mem;
                    foreach (DelphiAccessor accessor in prop.accessors) {
                        if (accessor.GetReferencedMember() == member) {
                            pos = Math.Min(pos, mem.Positions.StartOffset);
                            break;
                        }
                    }
                }
            }
            return pos == Int32.MaxValue ? 0: pos;
        }

        /// <summary>
        /// Returns the largest end offset of the members this event's accessors refer to, or 0 when
        /// none resolve.
        /// </summary>
        private Int32 GetLatestAccessorMemberPos() {
            Int32 pos = 0;
            foreach (DelphiAccessor accessor in accessors){
                SciMember member = accessor.GetReferencedMember();
                if (member != null) {
                    pos = Math.Max(pos, member.Positions.EndOffset);
                }
            }
            return pos;
        }

        /// <summary>
        /// Making the event virtual also makes every referenced accessor member virtual; an
        /// accessor that refers to no member of the class is skipped.
        /// </summary>
        protected override void SetProperty(SciProperty p, Boolean value) {
            base.SetProperty(p, value);
            if (p == SciProperty.Virtual) {
                foreach (DelphiAccessor accessor in accessors) {
                    SciMember m = accessor.GetReferencedMember();
                    if (m != null)
                        m.SciProperties[p] = value;
                }
            }
        }

        protected override void doSetProperty(SciProperty p) {
            using(IFileUpdater fu = file.GetUpdater()) {
                INode n = fu.Get(this);
                switch (p) 
                {
                    // ProtectedAndPrivate is written as public.
                    case SciProperty.PrivateProtected: NewNodeHelper.SetMemberVisibility(this, SciProperty.Public); break;
                    case SciProperty.Public:
                    case SciProperty.Private:
                    case SciProperty.Protected:
                    case SciProperty.Internal:
                    case SciProperty.Protected_Internal:
                    case SciProperty.Published:
#if SCI_OTHER_VERSION_NAMES
                    case SciProperty.Internal:
#endif
                        NewNodeHelper.SetMemberVisibility(this, p); break;
                    // Virtual is written as a directive into the event's own declaration text.
                    case SciProperty.Virtual: NewNodeHelper.InsertProperty((NamedNode)NewParserHelper.Convert(n), p, file.project.Helper, fu); break;
                }
            }
        }

        public override void doClearProperty(SciProperty p) {
            using(IFileUpdater fu = file.GetUpdater()) {
                INode n = fu.Get(this);
                switch(p) {
                    case SciProperty.Public:
                    case SciProperty.Private:
                    case SciProperty.Protected:
                    case SciProperty.Internal:
                    case SciProperty.Protected_Internal:
                    // Clearing any visibility falls back to public.
                    case SciProperty.Published: NewNodeHelper.SetMemberVisibility(this, SciProperty.Public); break;
                    case SciProperty.Virtual: NewNodeHelper.ClearProperty((NamedNode)NewParserHelper.Convert(n), p, fu); break;
                }
            }
        }
    }
}
