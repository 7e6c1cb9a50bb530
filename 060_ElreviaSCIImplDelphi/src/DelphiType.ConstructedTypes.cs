/*
 * Models Delphi constructed types (pointers, file and set types, Variant, arrays, inline enums,
 * records and procedural types, subranges, string types) plus a placeholder for a type that could
 * not be built. Each class reports its Kind and overrides GetBaseNode to choose which child of its
 * syntax node is the element type. Each also builds text two ways: GetQualifiedText gives Delphi
 * spelling and recurses through BaseType, while GetCanonicalText gives a second form such as "T*"
 * or "T[]". Where a type carries an expression (an array dimension, range bounds or a string
 * length), VisitReferences adds that expression's references when visitDeep is set. Source spans
 * are read from the file text through an IFileUpdater.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Delphi
{
	internal class DelphiPointerType : DelphiType
	{
		public DelphiPointerType(SourceFile file, SourceObjectBase owner) : base(file, owner)
		{
		}

		public override SciTypeKind Kind
		{
			[return: MarshalAs(UnmanagedType.U4)]
			get
			{
				return SciTypeKind.Pointer;
			}
		}

		internal override Node GetBaseNode(Node n)
		{
			// The pointed-to type is the pointer node's target type.
			return (n as PointerTypeNode).targetType;
		}

		/// <summary>
		/// A pointer to Integer reads "^Integer" here, but GetCanonicalText gives the base
		/// canonical text followed by "*".
		/// </summary>
		public override string GetQualifiedText(string replace_element)
		{
			return "^" + ((DelphiType)base.BaseType).GetQualifiedText(replace_element);
		}

		public override string GetCanonicalText()
		{
			return base.BaseType.GetCanonicalText() + "*";
		}
	}

	internal class DelphiCompoundType : DelphiType
	{
		public DelphiCompoundType(SourceFile file, SourceObjectBase owner) : base(file, owner)
		{
		}

		public override SciTypeKind Kind
		{
			[return: MarshalAs(UnmanagedType.U4)]
			get
			{
				return SciTypeKind.Normal;
			}
		}

		/// <summary>
		/// Cases: an unresolved or dotted name is returned as written; a TypeRef with a type name
		/// gives "file of X" and one without gives "file"; a SetNode gives "set of X"; anything
		/// else gives "&lt;compound&gt;".
		/// </summary>
		public override string GetQualifiedText(string replace_element)
		{
			Node type = Type;
			if (type.kind == Node.Kind.Unresolved || type.kind == Node.Kind.Dot)
			{
				return Node.NameOf(type);
			}
			if (type is TypeRef)
			{
				if (TypeRef_Helper.typename(type as TypeRef) != null)
				{
					return "file of " + ((DelphiType)base.BaseType).GetQualifiedText(replace_element);
				}
				return "file";
			}
			if (type is SetNode)
			{
				return "set of " + ((DelphiType)base.BaseType).GetQualifiedText(replace_element);
			}
			return "<compound>";
		}

		/// <summary>
		/// Matches the cases in GetQualifiedText, so an untyped file and any other node have a null
		/// base node.
		/// </summary>
		internal override Node GetBaseNode(Node n)
		{
			if (n is TypeRef)
			{
				return TypeRef_Helper.typename(n as TypeRef);
			}
			if (n is SetNode)
			{
				return (n as SetNode).ordinalSetType;
			}
			return null;
		}

		/// <summary>
		/// An unresolved type maps to the first class in the project's SystemClass and an untyped
		/// file to the second; everything else uses the base lookup. The setter discards values, in
		/// line with CanSetReferencedElement returning false.
		/// </summary>
		public override SciElement ReferencedElement
		{
			get
			{
				Node type = Type;
				if (type is Unresolved)
				{
					return AlgUtil.Nth(((DelphiProject)base.file.project).SystemClass.Classes, 0) as SciElement;
				}
				if (type is TypeRef && TypeRef_Helper.typename(type as TypeRef) == null)
				{
					return AlgUtil.Nth(((DelphiProject)base.file.project).SystemClass.Classes, 1) as SciElement;
				}
				return base.ReferencedElement;
			}
			set
			{
			}
		}

		public override bool CanSetReferencedElement([In] SciElement element)
		{
			return false;
		}

		/// <summary>
		/// Unresolved nodes give "text", TypeRef nodes give "file" whether typed or not, and
		/// SetNode gives "set".
		/// </summary>
		public override string GetCanonicalText()
		{
			Node type = Type;
			if (type is Unresolved)
			{
				return "text";
			}
			if (type is TypeRef)
			{
				return "file";
			}
			if (type is SetNode)
			{
				return "set";
			}
			return base.GetCanonicalText();
		}
	}

	internal class DelphiVariantType : DelphiType
	{
		public DelphiVariantType(SourceFile file, SourceObjectBase owner) : base(file, owner)
		{
		}

		public override SciTypeKind Kind
		{
			[return: MarshalAs(UnmanagedType.U4)]
			get
			{
				return SciTypeKind.Primitive;
			}
		}

		internal override Node GetBaseNode(Node n)
		{
			return null;
		}

		/// <summary>
		/// A non-null replace_element replaces the whole text.
		/// </summary>
		public override string GetQualifiedText(string replace_element)
		{
			if (replace_element != null)
			{
				return replace_element;
			}
			return "Variant";
		}

		public override string GetCanonicalText()
		{
			return "System.Variant";
		}

		/// <summary>
		/// Resolved again on every read from "System.Variant" in the containing scope; assignments
		/// are ignored.
		/// </summary>
		public override SciElement ReferencedElement
		{
			get
			{
				return Resolver.ResolveType(GetCanonicalText(), base.ContainingScope, -1);
			}
			set
			{
			}
		}
	}

	internal class DelphiArrayType : DelphiType
	{
		public DelphiArrayType(SourceFile file, SourceObjectBase owner) : base(file, owner)
		{
		}

		public override SciTypeKind Kind
		{
			[return: MarshalAs(UnmanagedType.U4)]
			get
			{
				return SciTypeKind.Array;
			}
		}

		public override bool isArray()
		{
			return true;
		}

		/// <summary>
		/// Every array reports rank 1, whatever its node shape.
		/// </summary>
		public override int ArrayRank
		{
			[return: MarshalAs(UnmanagedType.I4)]
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Index arrays give "array of T" and const arrays "array of const". An Open node is
		/// unwrapped to its inner type. An ArrayRangeNode with an index then has that index copied
		/// verbatim from the source, so "array[1..10] of Integer" gives "array[1..10] of " plus the
		/// element text.
		/// </summary>
		public override string GetQualifiedText(string replace_element)
		{
			Node type = Type;
			if (type is ArrayNode)
			{
				switch ((type as ArrayNode).arrayNodeType)
				{
				case ArrayNodeType.Index:
					return "array of " + ((DelphiType)base.BaseType).GetQualifiedText(replace_element);
				case ArrayNodeType.Const:
					return "array of const";
				case ArrayNodeType.Open:
					type = (type as ArrayNode).arrayType;
					break;
				}
			}
			string text = "array";
			if (type is ArrayRangeNode)
			{
				Node arrayIndex = (type as ArrayRangeNode).arrayIndex;
				if (arrayIndex != null)
				{
					using (IFileUpdater updater = base.file.GetUpdater())
					{
						text = text + "[" + updater.FileText.Substring(arrayIndex.startLoc, arrayIndex.endLoc - arrayIndex.startLoc) + "]";
					}
				}
			}
			return text + " of " + ((DelphiType)base.BaseType).GetQualifiedText(replace_element);
		}

		/// <summary>
		/// Only Index arrays ("T[]") and const arrays ("const[]") have a canonical form; ranged and
		/// open arrays give an empty string.
		/// </summary>
		public override string GetCanonicalText()
		{
			ArrayNode arrayNode = Type as ArrayNode;
			if (arrayNode != null)
			{
				if (arrayNode.arrayNodeType == ArrayNodeType.Index)
				{
					return base.BaseType.GetCanonicalText() + "[]";
				}
				if (arrayNode.arrayNodeType == ArrayNodeType.Const)
				{
					return "const[]";
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Uses the same unwrapping as GetQualifiedText: Index and Const arrays return their
		/// element type directly, while Open arrays are unwrapped to a range node whose arrayType
		/// is the element.
		/// </summary>
		internal override Node GetBaseNode(Node n)
		{
			if (n is ArrayNode)
			{
				switch ((n as ArrayNode).arrayNodeType)
				{
				case ArrayNodeType.Index:
				case ArrayNodeType.Const:
					return (n as ArrayNode).arrayType;
				case ArrayNodeType.Open:
					n = (n as ArrayNode).arrayType;
					break;
				}
			}
			if (n is ArrayRangeNode)
			{
				return (n as ArrayRangeNode).arrayType;
			}
			return null;
		}

		/// <summary>
		/// A new expression is built from the index node on each read; it is null when there is no
		/// range node or the range has no index.
		/// </summary>
		internal SciExpression DimensionExpression
		{
			get
			{
				Node type = Type;
				if (type is ArrayNode && (type as ArrayNode).arrayNodeType == ArrayNodeType.Open)
				{
					type = (type as ArrayNode).arrayType;
				}
				if (type is ArrayRangeNode)
				{
					Node arrayIndex = (type as ArrayRangeNode).arrayIndex;
					if (arrayIndex != null)
					{
						return ElementFactory.CreateExpression(arrayIndex, base.file, this);
					}
				}
				return null;
			}
		}

		public override void VisitReferences([In] SciReferenceVisitor visitor, [In] bool visitDeep)
		{
			base.VisitReferences(visitor, visitDeep);
			if (visitDeep)
			{
				SciExpression dimensionExpression = DimensionExpression;
				if (dimensionExpression != null)
				{
					dimensionExpression.VisitReferences(visitor);
				}
			}
		}
	}

	/// <summary>
	/// Base for types declared inline whose details live in an element built by CreateClass.
	/// cashed_class keeps that element after the first read of ReferencedElement, and the element
	/// is never rebuilt. Reference text is empty and can't be set.
	/// </summary>
	internal abstract class DelphiInlineReferenceType : DelphiType
	{
		/// <summary>
		/// Built lazily by ReferencedElement; GetQualifiedText goes through ReferencedElement to
		/// obtain it.
		/// </summary>
		internal SciElement cashed_class;

		protected abstract SciElement CreateClass();

		public DelphiInlineReferenceType(SourceFile file, SourceObjectBase owner) : base(file, owner)
		{
		}

		public override SciTypeKind Kind
		{
			[return: MarshalAs(UnmanagedType.U4)]
			get
			{
				return SciTypeKind.Primitive;
			}
		}

		internal override Node GetBaseNode(Node n)
		{
			return null;
		}

		/// <summary>
		/// Without a replacement, the text is the qualified name of the inline element, which is
		/// created on first use.
		/// </summary>
		public override string GetQualifiedText(string replace_element)
		{
			if (replace_element != null)
			{
				return replace_element;
			}
			return ReferencedElement.QualifiedName;
		}

		public override SciElement ReferencedElement
		{
			get
			{
				if (cashed_class == null)
				{
					cashed_class = CreateClass();
				}
				return cashed_class;
			}
			set
			{
			}
		}

		public override bool CanSetReferencedElement([In] SciElement element)
		{
			return false;
		}

		public override string ReferenceText
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		public override bool CanSetReferenceText([In] string text)
		{
			return false;
		}

		/// <summary>
		/// After the base visit, the inline element is visited with the opposite depth flag.
		/// </summary>
		public override void VisitReferences([In] SciReferenceVisitor visitor, [In] bool visitDeep)
		{
			base.VisitReferences(visitor, visitDeep);
			if (ReferencedElement != null)
			{
				ReferencedElement.VisitReferences(visitor, !visitDeep);
			}
		}
	}

	internal class DelphiInlineEnumType : DelphiInlineReferenceType
	{
		public DelphiInlineEnumType(SourceFile file, SourceObjectBase owner) : base(file, owner)
		{
		}

		protected override SciElement CreateClass()
		{
			return new DelphiInlineClass(SciElementKind.Enum, base.file, this);
		}
	}

	internal class DelphiInlineDelegateType : DelphiInlineReferenceType
	{
		public DelphiInlineDelegateType(SourceFile file, SourceObjectBase owner) : base(file, owner)
		{
		}

		protected override SciElement CreateClass()
		{
			return new DelphiInlineDelegate(base.file, this);
		}

		/// <summary>
		/// A delegate element uses its own GetText; the base qualified-name path applies only when
		/// ReferencedElement is not a DelphiInlineDelegate.
		/// </summary>
		public override string GetQualifiedText(string replace_element)
		{
			if (replace_element != null)
			{
				return replace_element;
			}
			DelphiInlineDelegate delphiInlineDelegate = ReferencedElement as DelphiInlineDelegate;
			if (delphiInlineDelegate != null)
			{
				return delphiInlineDelegate.GetText();
			}
			return base.GetQualifiedText(replace_element);
		}
	}

	internal class DelphiInlineRecordType : DelphiInlineReferenceType
	{
		public DelphiInlineRecordType(SourceFile file, SourceObjectBase owner) : base(file, owner)
		{
		}

		protected override SciElement CreateClass()
		{
			return new DelphiInlineClass(SciElementKind.Struct, base.file, this);
		}
	}

	/// <summary>
	/// Placeholder type: its text is always "&lt;wrong type&gt;" and it reports no references.
	/// </summary>
	internal class DelphiWrongType : DelphiType
	{
		public DelphiWrongType(SourceFile file, SourceObjectBase owner) : base(file, owner)
		{
		}

		public override SciTypeKind Kind
		{
			[return: MarshalAs(UnmanagedType.U4)]
			get
			{
				return SciTypeKind.Primitive;
			}
		}

		internal override Node GetBaseNode(Node n)
		{
			return null;
		}

		public override string GetQualifiedText([In] string replace_element)
		{
			return "<wrong type>";
		}

		public override void VisitReferences([In] SciReferenceVisitor visitor, [In] bool visitDeep)
		{
		}
	}

	/// <summary>
	/// Subrange type whose element resolves to "integer" in the containing scope, and whose text is
	/// its source span.
	/// </summary>
	internal class DelphiRangeType : DelphiType
	{
		public DelphiRangeType(SourceFile file, SourceObjectBase owner) : base(file, owner)
		{
		}

		public override SciTypeKind Kind
		{
			[return: MarshalAs(UnmanagedType.U4)]
			get
			{
				return SciTypeKind.RangeReference;
			}
		}

		internal override Node GetBaseNode(Node n)
		{
			return null;
		}

		public override SciElement ReferencedElement
		{
			get
			{
				return Resolver.ResolveType("integer", base.ContainingScope, -1);
			}
			set
			{
			}
		}

		public override bool CanSetReferencedElement([In] SciElement element)
		{
			return false;
		}

		public override string ReferenceText
		{
			get
			{
				return GetCanonicalText();
			}
			set
			{
			}
		}

		public override bool CanSetReferenceText([In] string text)
		{
			return false;
		}

		/// <summary>
		/// The type node's span in the current file text, for example "1..10"; empty when there is
		/// no node.
		/// </summary>
		public override string GetCanonicalText()
		{
			using (IFileUpdater updater = base.file.GetUpdater())
			{
				Node type = Type;
				if (type != null)
				{
					return updater.FileText.Substring(type.startLoc, type.endLoc - type.startLoc);
				}
			}
			return string.Empty;
		}

		public override string GetQualifiedText(string replace_element)
		{
			return GetCanonicalText();
		}

		/// <summary>
		/// Built from RawType, not Type, as a new expression on each read.
		/// </summary>
		internal SciExpression RangeExpression
		{
			get
			{
				return ElementFactory.CreateExpression(RawType, base.file, this);
			}
		}

		public override void VisitReferences([In] SciReferenceVisitor visitor, [In] bool visitDeep)
		{
			base.VisitReferences(visitor, visitDeep);
			if (visitDeep)
			{
				SciExpression rangeExpression = RangeExpression;
				if (rangeExpression != null)
				{
					rangeExpression.VisitReferences(visitor);
				}
			}
		}
	}

	/// <summary>
	/// String reference type created with reference text "string"; a declared length is exposed as
	/// an expression.
	/// </summary>
	internal class DelphiStringReferenceType : DelphiReferenceType
	{
		internal DelphiStringReferenceType(SourceFile file, SourceObjectBase owner) : base(file, owner, "string")
		{
		}

		/// <summary>
		/// For a sized string such as string[255], the length node is held in the ArrayNode's
		/// arrayType; plain strings give null.
		/// </summary>
		internal SciExpression StringLengthExpression
		{
			get
			{
				Node type = Type;
				if (type is ArrayNode && (type as ArrayNode).arrayNodeType == ArrayNodeType.String)
				{
					return ElementFactory.CreateExpression((type as ArrayNode).arrayType, base.file, this);
				}
				return null;
			}
		}

		public override void VisitReferences([In] SciReferenceVisitor visitor, [In] bool visitDeep)
		{
			base.VisitReferences(visitor, visitDeep);
			if (visitDeep)
			{
				SciExpression stringLengthExpression = StringLengthExpression;
				if (stringLengthExpression != null)
				{
					stringLengthExpression.VisitReferences(visitor);
				}
			}
		}

		/// <summary>
		/// Assigning an element whose qualified name is exactly "System.String" (case-sensitive
		/// compare) is ignored. Any other element goes to the base setter, and the getter is
		/// inherited.
		/// </summary>
		public override SciElement ReferencedElement
		{
			set
			{
				if (string.Compare(value.QualifiedName, "System.String") != 0)
				{
					base.ReferencedElement = value;
				}
			}
		}
	}
}
