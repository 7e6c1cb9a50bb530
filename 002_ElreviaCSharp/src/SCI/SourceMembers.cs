/*
 * Wraps parsed C# nodes as editable model elements: properties and events with their accessors,
 * parameters and fields as variables, and type references. Compound members and variables answer
 * type questions through a SourceType built over the node's typeName. Changing a member's type
 * goes through SourceType.SetText, which reparses the new text and replaces the node. The accessor
 * list is built by GetChildrenFor from a PropertyNode, stored by Adopt, and read after
 * EnsureChildren.
 */
using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using Elrevia.CSharp;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	using CSharpNode = Elrevia.CSharp.Node;

	// -----------------------------------------------------------------------
	internal partial class SourceCompoundMember : SourceMember, SciCompoundMember
	{
		/// <summary>
		/// Reports the type reference to the visitor only when it resolves to the element being
		/// searched for; a null Type is skipped.
		/// </summary>
		protected override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			SciType c = Type;
			if (c != null && c.ReferencedElement == referencedElement)
			{
				visitor(c);
			}
		}

		protected override void VisitDeclaredTypes(SciReferenceVisitor visitor)
		{
			VisitDeclaredType(visitor, Type);
		}

		/// <summary>
		/// Only an Event node maps to Event; every other node kind, including unexpected ones,
		/// counts as a property.
		/// </summary>
		internal override SciElementKind Kind
		{get
		{
			switch (Node.kind)
			{
				case CSharpNode.Kind.Property:
					return SciElementKind.Property;
				case CSharpNode.Kind.Event:
					return SciElementKind.Event;
				default:
					return SciElementKind.Property;
			}
		}}

		/// <summary>
		/// The signature is the bare name, with no type or accessor part.
		/// </summary>
		public override string Signature
		{get
		{
			return Name;
		}}

		IEnumerable SciCompoundMember.Accessors
		{get
		{
			EnsureChildren();
			return accessors;
		}}

		/// <summary>
		/// Unlike Accessors and Objects, this does not call EnsureChildren, so it returns null
		/// until Adopt has stored a list.
		/// </summary>
		internal override IEnumerable GetChildren()
		{
			return accessors;
		}

		internal override void Adopt(IEnumerable children)
		{
			accessors = children;
		}

		/// <summary>
		/// Wraps the get slot as Event_Add for an event or Property_Get otherwise, and the set slot
		/// as Event_Remove or Property_Set, in that order. Non-PropertyNode data or a missing
		/// accessor list gives an empty list, not null.
		/// </summary>
		internal override IEnumerable GetChildrenFor(object data)
		{
			IList children = new ArrayList();

			// CSharpNode data is list of accessors

			PropertyNode p = data as PropertyNode;
			if (p != null)
			{
				if (p.accessors != null)
				{
					if (p.accessors.get != null)
						children.Add(new SourceAccessor(project, scope, p.accessors.get, this,
														Node.kind == CSharpNode.Kind.Event
														? SciElementKind.Event_Add
														: SciElementKind.Property_Get));
					if (p.accessors.set != null)
						children.Add(new SourceAccessor(project, scope, p.accessors.set, this,
														Node.kind == CSharpNode.Kind.Event
														? SciElementKind.Event_Remove
														: SciElementKind.Property_Set));
				}
			}

			return children;
		}

		/// <summary>
		/// Rejects the change if the member is not modifiable, if the new type is null, a null type
		/// or void, or if its canonical text does not parse as a type for the current node.
		/// </summary>
		bool SciCompoundMember.CanSetType(SciType newType)
		{
			if (!Modifiable) return false;
			if (newType == null) return false;
			if (newType.isNull()) return false;
			if (newType.isVoid()) return false;
			if (!Type.CanSetText(newType.GetCanonicalText())) return false;
			return true;
		}

		public SciType Type
		{get
		{
			// A new SourceType is built on every read; the cast throws if Node is not a
			// PropertyNode.
			return new SourceType(project, scope, ((PropertyNode) Node).typeName, this);
		} set {

			SciType oldType = Type;

			// don't modify if the same type

			SciType newType = value;
			// Types are compared by canonical text, so assigning `int` over `int` leaves the
			// source untouched. SetText itself drops text that CanSetText rejects, without any
			// error.
			if (oldType.GetCanonicalText().Equals(newType.GetCanonicalText())) return;

			String newTypeName = newType.GetCanonicalText();
			oldType.SetText(newTypeName);
		}}

		IEnumerable SciContainer.Objects
		{get
		{
			EnsureChildren();
			return accessors;
		}}

		/// <summary>
		/// Paste returns null and CanPaste returns false, so accessors cannot be added through the
		/// container interface.
		/// </summary>
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		/// <summary>
		/// Copy yields a TextCompoundMember built from this member; cutting is allowed exactly when
		/// deleting is.
		/// </summary>
		public override SciObject Copy()								{ return new TextCompoundMember(this); }
		public override bool CanCut()									{ return CanDelete(); }

		internal SourceCompoundMember(SourceProject project, SciScope scope, PropertyNode node, SourceClass type)
			: base(project, scope, node, type)
		{
		}

		/// <summary>
		/// Null until Adopt stores the accessor list.
		/// </summary>
		private IEnumerable accessors;
	}

	// -----------------------------------------------------------------------
	internal partial class SourceVariable : SourceElement, SciVariable
	{
		protected override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			SciType c = Type;
			if (c != null && c.ReferencedElement == referencedElement)
			{
				visitor(c);
			}
		}

		internal override SciElementKind Kind
		{get
		{
			return SciElementKind.LocalVariable;
		}}

		/// <summary>
		/// Built once and cached in the type field. A FormalParamNode supplies its own typeName;
		/// any other node is cast to FieldNode. The setter ignores the value.
		/// </summary>
		public SciType Type
		{get
		{
			if (type == null)
			{
				if (Node is FormalParamNode)
					type = new SourceType(project, scope, ((FormalParamNode) Node).typeName, this);
				else
					type = new SourceType(project, scope, ((FieldNode) Node).typeName, this);
			}
			return type;
		}
			set {}
		}

		/// <summary>
		/// Variables cannot be changed through this interface: CanSetType and CanSetInitialValue
		/// return false, InitialValue is null, and its setter does nothing.
		/// </summary>
		bool SciVariable.CanSetType(SciType newType)
		{
			return false;
		}

		SciExpression SciVariable.InitialValue
		{get
		{
			return null;
		} 
			set{}
		}

		bool SciVariable.CanSetInitialValue(SciExpression value)
		{
			return false;
		}

		internal SourceVariable(SourceProject project, SciScope scope, Node node)
			: base(project, scope, node)
		{
		}

		private SourceType type;
	}

	// -----------------------------------------------------------------------
	internal partial class SourceType : SourceReference, SciType
	{
		/// <summary>
		/// The text must parse as a type. A null result or an Error node rejects it.
		/// </summary>
		public bool CanSetText(String text)
		{
			if (!Modifiable) return false;
			Node n = Parser.parseType(text);
			if (n == null || n.kind == CSharpNode.Kind.Error) return false;
			return true;
		}
		void SciType.SetText(String text)
		{
			// ReplaceNode runs only after the check, so invalid text leaves the node unchanged.
			if (!CanSetText(text)) return;
			// change the node
			ReplaceNode(Node, text);
		}

		/// <summary>What the type's node is: an array (the parser's Index node), a pointer, void, a predefined type or a name.</summary>
		SciTypeKind SciType.Kind
		{
			get
			{
				CSharpNode n = Node;
				if (n == null) return SciTypeKind.Unknown;
				// Node kind is tested before text, so `int[]` is an Array even though its text is
				// not primitive. Next comes the literal "void", then the language's primitive
				// list.
				if (n.kind == CSharpNode.Kind.Index) return SciTypeKind.Array;
				if (n.kind == CSharpNode.Kind.Deref) return SciTypeKind.Pointer;
				string text = Text;
				if (text == "void") return SciTypeKind.Void;
				if (SourceProject.LanguageHelper.IsPrimitiveType(text)) return SciTypeKind.Primitive;
				return SciTypeKind.Normal;
			}
		}

		/// <summary>An array's or pointer's element type.</summary>
		SciType SciType.BaseType
		{
			get
			{
				CSharpNode n = Node;
				// Returns the left operand of an Index or Deref BinaryOp; for `int[]` that is
				// `int`. Other nodes give null.
				if (n != null && (n.kind == CSharpNode.Kind.Index || n.kind == CSharpNode.Kind.Deref) && n is BinaryOp)
					return new SourceType(project, scope, ((BinaryOp)n).left, this);
				return null;
			}
		}

		/// <summary>An array's rank, counted in its last brackets; 0 for another type.</summary>
		int SciType.ArrayRank
		{
			get
			{
				// Counts the commas after the last '[' and adds one. "int[,]" gives "[,]", which
				// splits into 2 parts, so the rank is 2. "int[][,,]" gives 3. With no '[' the rank
				// is 1.
				if (((SciType)this).Kind != SciTypeKind.Array) return 0;
				string text = Text;
				int open = text.LastIndexOf('[');
				return open < 0 ? 1 : text.Substring(open).Split(',').Length;
			}
		}

		String SciType.CanonicalText
		{get
		{
			return ((SciType) this).GetCanonicalText();
		}}

		/// <summary>
		/// Prefers the resolved canonical name spliced into the written text, and falls back to the
		/// raw Text.
		/// </summary>
		internal String Signature()
		{ //signature
			String b = "";
			String s = GetReferenceCanonicalText();

			if (null != s)
				return SubstReferenceCanonicalText(s);

			b = Text;
			return b;
		}

		internal String GetUniqueName() {
			String fqn = GetUniqueName(Node);
			return fqn;
		}

		internal static String GetUniqueName(Node typeNode) {
			String fqn = AstUtil.NameOf(typeNode);
			return fqn;
		}

		/// <summary>
		/// Keeps what the user wrote before and after the reference node and swaps in the canonical
		/// name. Both offsets are relative to node.startLoc. Example: text "Bar[]" with the node at
		/// 10 and the reference at 10..13 gives prefix "" and suffix "[]", so "N.Bar" becomes
		/// "N.Bar[]". If the text is shorter than the node span, the canonical name is returned
		/// unchanged so Substring stays in range.
		/// </summary>
		private String SubstReferenceCanonicalText(String referenceCanonicalText)
		{
			Node node = this.Node;
			Node refNode = ReferenceNode;
			if (node == null || refNode == null)
				return referenceCanonicalText;			// Cannot do much without the nodes

			String text = Text;
			if (text.Length < node.endLoc - node.startLoc)
				return referenceCanonicalText;

			// compensate for any qualification that the user might have entered manually
			int offset = refNode.startLoc - node.startLoc;
			String prefix = text.Substring(0, offset);

			int endOffset = refNode.endLoc - node.startLoc;

			String suffix = text.Substring(endOffset);

			return prefix + referenceCanonicalText + suffix;
		}

		private String GetReferenceCanonicalText()
		{
			// An edited reference reports the qualified name of its newly referenced element, or
			// null if it has none.
			if (IsChanged)
			{
				if (HasNewReferencedElement)
				{
					SciElement elm = ReferencedElement;
					return elm.QualifiedName;
				}

				return null;
			}

			Node node = ReferenceNode;
			if (node == null) return null;
			
			String str = null;
			// An unedited reference uses the resolved symbol's type name. Failing that, a name
			// node's own text is used, and anything else gives null.
			Symbol info = project.ReferencedSymbol(node);
			if (info != null && info.type != null)
			{
				str = CSharpTypes.GetTypeName(info.type);
			}

			// Refactor detects Elrevia.Globalization.PercentDouble as referring to 
			// assembly:Elrevia.Globalization.dll;type:Elrevia.Globalization.PercentDouble.dll if the
			// symbol is not resolved. Therfore check for referring symbol type and return the name of
			// the node as it is a more correct result

			else if (CSharpNode.IsName(node))
			{
				str = CSharpNode.NameOf(node);
			}
			return str;
		}

		String SciType.GetCanonicalText()
		{
			String str = GetReferenceCanonicalText();

			if (str == null)
			{
				Node node = Node;
				// Falls back to the file text only for a valid node offset; the result is ""
				// rather than null.
				if (node != null && Sources.OffsetValid(node.startLoc))
					str = File.TextFor(node);
			}
			if (str == null) return "";
			return str;
		}

		bool SciType.isArray()
		{
			return false;
		}

		bool SciType.isNull()
		{
			return false;
		}

		bool SciType.isVoid()
		{
			return false;
		}

		/// <summary>
		/// Every type reference has the same unique name.
		/// </summary>
		internal override string UniqueName
		{get
		{
			return "$Type";
		}}

		/// <summary>
		/// Tries the node's own type, then a TypeRef's type, then a lookup in the current global
		/// scope without reporting errors, and finally the node's name text.
		/// </summary>
		private String TypeNameOf(Node node)
		{
			if (node.type != null) return CSharpTypes.GetTypeName(node.type);
			switch (node.kind)
			{
				case CSharpNode.Kind.Type:
					return CSharpTypes.GetTypeName(((TypeRef) node).type);
			}
			Type type = CSharpResolver.FindTypeNoErrors(GlobalList.Current.scope, node);
			if (type != null)
			{
				return CSharpTypes.GetTypeName(type);
			}
			return CSharpNode.NameOf(node);
		}

		internal SourceType(SourceProject project, SciScope scope, Node node, SourceObject owner)
			: base(project, scope, node, owner)
		{
		}
	}
}
