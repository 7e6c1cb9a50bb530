/*
 * Syntax tree nodes for Delphi type constructs: class-of references, interfaces and
 * dispinterfaces, basic and type-of types, records with variant and case sections, enums, sets,
 * array ranges, arrays and fields. Each constructor tags the node with its Node.Kind through the
 * base constructor and stores the child nodes it is given. Traversal goes through VisitChildren:
 * every override first runs the base class's VisitChildren, then passes each of its own child
 * fields to the visitor and skips null ones, so a missing optional part simply produces no visit.
 * Fields that VisitChildren does not pass on, such as BasicTypeNode's int and bool fields, stay on
 * the node but are not reached by a traversal.
 */
using System;

namespace Elrevia.Delphi
{
	#region ClassOfNode

	[Serializable]
	public class ClassOfNode : ClassNode
	{
		public Node typeName;

		internal ClassOfNode(Node typeName) : base(Node.Kind.ClassOf)
		{
			this.typeName = typeName;
		}

		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			// typeName is the only child this class adds, and it is visited after whatever the
			// base ClassNode visits.
			if (typeName != null)
			{
				visitor(typeName);
			}
		}
	}
	#endregion

	#region InterfaceNode

	[Serializable]
	public class InterfaceNode : AggregateNode
	{
		/// <summary>
		/// Chains to the kind-taking constructor with Node.Kind.Interface; DispInterfaceNode calls
		/// that second constructor to reuse the same setup under its own kind.
		/// </summary>
		internal InterfaceNode(Node typeList, NodeList members, Modifier directives) : this(Node.Kind.Interface, typeList, members, directives) {}

		/// <summary>
		/// Passes null as the second base argument and sets the inherited directives field only
		/// after the base constructor has run.
		/// </summary>
		internal InterfaceNode(Node.Kind kind, Node typeList, NodeList members, Modifier directives) :
			base(kind, null, typeList, members)
		{
			this.directives = directives;
		}
	}

	#endregion

	#region DispInterfaceNode

	[Serializable]
	public class DispInterfaceNode : InterfaceNode
	{
		internal DispInterfaceNode(Node typeList, NodeList members, Modifier directives) : base(Node.Kind.DispInterface, typeList, members, directives) {}
	}

	#endregion

	#region BasicTypeNode

	[Serializable]
	public class BasicTypeNode : ScopedNode
	{
		public Node typeDecl;
		/// <summary>
		/// Neither this flag nor semicolon is set by the constructor or visited below, so they stay
		/// false and 0 unless assigned from outside.
		/// </summary>
		public bool fromVarCaseMiddle;
		public int semicolon;

		internal BasicTypeNode(Node typeDecl) : base(Node.Kind.BasicType, null)
		{
			this.typeDecl = typeDecl;
		}

		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			if (typeDecl != null)
			{
				visitor(typeDecl);
			}
		}
	}

	[Serializable]
	public class TypeTypeNode : ScopedNode
	{
		public Node typeDecl;

		internal TypeTypeNode(Node typeDecl) : base(Node.Kind.TypeType, null)
		{
			this.typeDecl = typeDecl;
		}

		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			if (typeDecl != null)
			{
				visitor(typeDecl);
			}
		}
	}

	#endregion

	#region RecordNode

	[Serializable]
	public class RecordNode : AggregateNode
	{
		public NodeList	variantSection;
		public Node		forTypeId;
		public ConstExprNode align;

		internal RecordNode(NodeList members, Node typeList) : base(Node.Kind.Record, null, typeList, members) {}

		internal RecordNode(Node.Kind kind, NodeList members, Node typeList) : base(kind, null, typeList, members) {}

		/// <summary>
		/// Runs the base traversal, then variantSection, then align; for a record with an align
		/// value but no variant section, the visitor sees the base children and then only align.
		/// forTypeId is not passed to the visitor here.
		/// </summary>
		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			if(variantSection != null)
			{
				visitor(variantSection);
			}

			if(align != null)
			{
				visitor(align);
			}
		}
	}

	#endregion

	#region TRecordVariantSection

	[Serializable]
	public class RecordVariantSection : Node
	{
		public Node constExpressions;
		public Node fieldList;
		
		internal RecordVariantSection(Node constExpressions, Node fieldList) : base(Node.Kind.RecordVarSection)
		{
			this.fieldList = fieldList;
			this.constExpressions = constExpressions;
		}

		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			if (constExpressions != null)
			{
				visitor(constExpressions);
			}

			if (fieldList != null)
			{
				visitor(fieldList);
			}
		}
	}

	#endregion

	#region TRecordCaseSection

	[Serializable]
	public class RecordCaseSection : Node
	{
		public Node caseTypeDecl;
		public NodeList  caseOf;

		internal RecordCaseSection(Node caseTypeDecl, NodeList caseOf) : base(Node.Kind.RecordCaseSection)
		{
			this.caseOf = caseOf;
			this.caseTypeDecl = caseTypeDecl;
		}

		/// <summary>
		/// After the base children, caseTypeDecl is visited before caseOf, whatever order the
		/// constructor assigned them in.
		/// </summary>
		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			if (caseTypeDecl != null)
			{
				visitor(caseTypeDecl);
			}

			if(caseOf != null)
			{
				visitor(caseOf);
			}
		}
	}

	#endregion

	#region EnumNode

	[Serializable]
	public class EnumNode : ScopedNode
	{
		public Node enums;
		/// <summary>
		/// membersStart is internal while membersEnd is public; the constructor sets neither and
		/// VisitChildren does not visit them.
		/// </summary>
		internal int membersStart;
		public int membersEnd;
		// not children - runtime semantic info 
		public SectionNode typeSection;

		internal EnumNode(Node enums) : base(Node.Kind.Enum, null)
		{
			this.enums = enums;
		}

		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			if (enums != null)
			{
				visitor(enums);
			}
		}
	}

	#endregion

	#region SetNode

	[Serializable]
	public class SetNode : ScopedNode
	{
		public Node ordinalSetType;

		internal SetNode(Node ordinalSetType) : base(Node.Kind.Set, null)
		{
			this.ordinalSetType = ordinalSetType;
		}

		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			if (ordinalSetType != null)
			{
				visitor(ordinalSetType);
			}
		}
	}

	#endregion

	#region TArrayRangeNode

	[Serializable]
	public class ArrayRangeNode : Node
	{
		public Node arrayIndex;
		public Node arrayType;
		public ArrayRangeType arangeType;

		/// <summary>
		/// Unlike the other constructors in this document this one is public; the three arguments
		/// are stored as given, and VisitChildren visits arrayIndex before arrayType.
		/// </summary>
		public ArrayRangeNode(Node arrayIndex, Node arrayType, ArrayRangeType arangeType) : base(Node.Kind.ArrayRange)
		{
			this.arrayType = arrayType;
			this.arrayIndex = arrayIndex;
			this.arangeType = arangeType;
		}

		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			if (arrayIndex != null)
			{
				visitor(arrayIndex);
			}
			if (arrayType != null)
			{
				visitor(arrayType);
			}
		}
	}

	#endregion

	#region ArrayNode

	[Serializable]
	public class ArrayNode : ScopedNode
	{
		public Node arrayType;
		/// <summary>
		/// arrayNodeType is stored but not visited, so arrayType is the only child this class adds
		/// to the traversal.
		/// </summary>
		public ArrayNodeType arrayNodeType;

		internal ArrayNode(Node arrayType, ArrayNodeType arrayNodeType) : base(Node.Kind.Array, null)
		{
			this.arrayType = arrayType;
			this.arrayNodeType = arrayNodeType;
		}

		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			if (arrayType != null)
			{
				visitor(arrayType);
			}
		}
	}

	#endregion

	#region FieldNode

	[Serializable]
	public class FieldNode : ScopedNode
	{
		public Node typeName;
		public Node initializer;

		internal FieldNode(Node typeName, Node name, NodeList attributes, Node initializer) : base(Node.Kind.Field, name)
		{
			this.typeName = typeName;
			// attributes is an inherited field assigned here rather than passed to the base
			// constructor, and this override does not visit it itself; only typeName and then
			// initializer follow the base traversal.
			this.attributes = attributes;
			this.initializer = initializer;
		}

		internal override void VisitChildren(Node.Visitor visitor)
		{
			base.VisitChildren(visitor);

			if (typeName != null)
			{
				visitor(typeName);
			}

			if (initializer != null)
			{
				visitor(initializer);
			}
		}
	}

	#endregion
}
