// TSE.NET -- Source Code Interface (SCI) implementation for the CSharp language

using System;

using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	partial class SourceField : SourceMember, SciField
	{
		/// <summary>
		/// rootNode holds the declared type, and nameNode is this field's own name. The Data setter
		/// replaces all three nodes together.
		/// </summary>
		private FieldNode rootNode;
		private Unresolved nameNode;
		private Node initialValue;

		internal SourceField (
			SourceProject project,
			SciScope scope,
			FieldNode rootNode,
			Node nameNode,
			Node initialValue,
			SourceClass type) 
            : base (project, scope, rootNode, type) {
            this.rootNode = rootNode;
            // The cast needs an Unresolved name node, so any other node kind throws
            // InvalidCastException here.
            this.nameNode = (Unresolved)nameNode;
            this.initialValue = initialValue;
        }

		/// <summary>
		/// Reports only the declared type, and only when it resolves to the very element given.
		/// </summary>
		protected override void VisitReferences (SciReferenceVisitor visitor, SciElement referencedElement) {
			SciType reference = ((SciVariable)this).Type;
			if (reference != null && reference.ReferencedElement == referencedElement) {
				visitor (reference);
			}
		}

		protected override void VisitDeclaredTypes (SciReferenceVisitor visitor) {
			VisitDeclaredType (visitor, ((SciVariable)this).Type);
		}

		public override string Signature {
            get {
                return Name;
            }
        }

        /// <summary>
        /// The getter returns the name node's text as it stands, without the verbatim-sign removal
        /// that the base Name getter applies.
        /// </summary>
        internal override string Name {
			get {
                if (newName != null) {
                    return newName;
                }
				string name = nameNode.name;
				return name;
			}
			set {
                newName = CSharp.Identifiers.RemoveVerbatimSign (value);

                string verbatimIdent = CSharp.Identifiers.MakeVerbatimIdentifier (value);

                ReplaceNameNode (nameNode, verbatimIdent);
            }
		}

		internal override SciElementKind Kind {
			get {
				return SciElementKind.Field;
			}
		}

		internal override Symbol GetSymbol () {
			if (symbol == null) {
				// The field is looked up by name in the containing class's type scope on first
				// use, and the result is cached in symbol.
				symbol = containingClass.GetSymbol().type.scope.Find (nameNode.name);
			}
			return symbol;
		}

		internal override object Data
		{
			get
			{
				return this;
			}
			set
			{
				// Takes over the nodes of another SourceField, so value must be one; the cast
				// throws otherwise.
				SourceField fieldData = (SourceField) value;
				rootNode = fieldData.rootNode;
				nameNode = fieldData.nameNode;
				initialValue = fieldData.initialValue;
			}
		}

		#region Interface Implementation

		SciType SciVariable.Type {
			get {
				// A new SourceType is built on each read. Assigning replaces the type's source
				// text with the given type's text.
				return new SourceType (project, scope, rootNode.typeName, this);
			}
			set {
				ReplaceNode (rootNode.typeName, value.GetText ());
			}
		}

		bool SciVariable.CanSetType(SciType type)
		{
			// Allowed whenever the field is modifiable; the requested type itself is not checked.
			return this.Modifiable;
		}

		/// <summary>
		/// Initial values are neither exposed nor editable here.
		/// </summary>
		SciExpression SciVariable.InitialValue {
			get {
				return null;
			}
			set {
			}
		}

		bool SciVariable.CanSetInitialValue(SciExpression value)
		{
			return false;
		}

		/// <summary>
		/// A copy is a TextField built from this field, and cutting is allowed exactly when
		/// deleting is.
		/// </summary>
		public override SciObject Copy () {
			return new TextField(this);
		}

		public override bool CanCut () {
			return CanDelete ();
		}

		#endregion Interface Implementation
	}
}
