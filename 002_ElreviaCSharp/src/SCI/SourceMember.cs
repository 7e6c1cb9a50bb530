// TSE.NET -- Source Code Interface (SCI) implementation for the CSharp language

using System;
using System.Collections;

using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
    abstract partial class SourceMember : SourceElement, SciMember
    {
        /// <summary>
        /// The class this member belongs to. Its Objects are scanned for name clashes, and its
        /// QualifiedName prefixes this member's.
        /// </summary>
        protected readonly SourceClass containingClass;

        /// <summary>
        /// Cache for UniqueName, where null means not yet computed. Update and ResetUniqueName
        /// clear it.
        /// </summary>
        private string uniqueName = null;

        internal SourceMember (SourceProject project, SciScope scope, NamedNode node, SourceClass
            containingClass) : base (project, scope, node) {
                this.containingClass = containingClass;
        }

        internal override void Update (object data, IList updates, bool recursive) {
            base.Update (data, updates, recursive);
            ResetUniqueName ();
        }

        // If explicit interface member implementation, return true; it is false otherwise)
        bool IsExplicitInterfaceMemberImplementationName (string name) {
            // A dot after the first character marks an explicit interface implementation name:
            // "IList.Add" counts, while ".Add" and "Add" do not.
            return ((name != null) && (name.IndexOf (".") > 0));
        }

        protected override bool IsValidName (string newName) {
            // Such dotted names skip the identifier check entirely.
            if (IsExplicitInterfaceMemberImplementationName (newName)) {
                return true;
            }
            return base.IsValidName (newName);
        }

        internal override string Name {
            get {
                return base.Name;
            }
            set {
                base.Name = value;
            }
        }

        internal override string UniqueName {
            get {
                if (uniqueName == null) {
                    // Computed on first read from GetUniqueName, which by default is just Name.
                    uniqueName = GetUniqueName ();
                }
                return uniqueName;
            }
        }

        internal void ResetUniqueName () {
            uniqueName = null;
        }

        /// <summary>
        /// Returns false when any other SourceObject in the containing class already has that
        /// unique name, by case-sensitive string equality, so a changed signature cannot duplicate
        /// a sibling.
        /// </summary>
        internal bool IsSafeUniqueName (string newUniqueName) {
            foreach (SciObject obj in containingClass.Objects) {
                if (this != obj) {
                    SourceObject obj2 = obj as SourceObject;
                    if (obj2 != null) {
                        if (obj2.UniqueName.Equals (newUniqueName)) {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        internal void SetUniqueName (FormalParamList newFormalParamList) {
            string newUniqueName = MakeUniqueName (newFormalParamList);

            // The cache is replaced only when MakeUniqueName gives a name. The base MakeUniqueName
            // returns null, so members that do not override it keep their cached name.
            if (newUniqueName != null) {
                uniqueName = newUniqueName;
            }
        }

        protected virtual string GetUniqueName () {
            return Name;
        }

        internal virtual string MakeUniqueName (FormalParamList newFormalParamList) {
            return null;
        }

        public override string QualifiedName {
            get {
                // The member's signature is prefixed with the class, so class "N.C" and signature
                // "x" give "N.C.x".
                return containingClass.QualifiedName + QN_SEPARATOR + Signature;
            }
        }

        #region Interface Implementation

        public abstract string Signature  {
            get;
        }

        SciClass SciMember.ContainingClass {
            get {
                return containingClass;
            }
        }

        SciMemberDefinition SciMember.Definition {
            get {
                // No definition is reported for source members.
                return null;
            }
        }

        #endregion SciMember Interface
    }
}
