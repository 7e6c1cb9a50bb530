/*
 * Models Delphi local declarations (procedural types, enums, variables and parameters) as
 * read-only code-model elements built from parser nodes. Each element implements the .NET Sci*
 * interfaces and the com.elrevia.tg.sci interfaces; the lowercase Java-style methods cast this to
 * the .NET interface and wrap the result in an enumeration adapter or a cast. DelphiLocalClass
 * supplies class defaults, and its subclasses only supply members through GetMembers and
 * GetFields. Members, parameter lists and types are built from the node on first access and then
 * cached in fields. Editing calls are no-ops, CanSet/CanPaste return false, and a few members
 * throw.
 */
using System;
using System.Collections;
using Elrevia.Delphi;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// Summary description for DelphiLocalClass.
	/// </summary>
	internal abstract class DelphiLocalClass : DelphiLocalElement, SciClass, com.elrevia.tg.sci.SciClass, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciScope
	{
		/// <summary>
		/// Single source for SciClass.Members, SciScope.DeclaredElements and SciContainer.Objects,
		/// so all three views list the same elements.
		/// </summary>
		protected abstract IEnumerable GetMembers();
		internal DelphiLocalClass (SciElementKind kind, Node varnode, SourceFile file, SourceObjectBase owner) : base(kind, varnode, file, owner)
		{
		}
		/// <summary>
		/// Default of no fields; DelphiLocalEnum overrides this to return its members, so enum
		/// constants also reach attributes() through Fields.
		/// </summary>
		protected virtual IEnumerable GetFields()
		{
			return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
		}
		
		/// <summary>
		/// Local classes report no methods, no inheritance, no nested classes, an empty namespace
		/// and no containing class; these getters return shared empty stubs, String.Empty or null.
		/// </summary>
		IEnumerable SciClass.Methods
		{
			get
			{
				return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
			}
		}
		SciInheritanceList SciClass.ImplementsList
		{
			get
			{
				return StubEmptyInheritanceList.Instance;
			}
		}
		IEnumerable SciClass.Inheritances
		{
			get
			{
				return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
			}
		}
		IEnumerable SciClass.Members
		{
			get
			{
				return GetMembers();
			}
		}
		string SciClass.Namespace
		{
			get
			{
				return String.Empty;
			}
		}
		IEnumerable SciClass.Fields
		{
			get
			{
				return GetFields();
			}
		}
		SciInheritanceList SciClass.ExtendsList
		{
			get
			{
				return StubEmptyInheritanceList.Instance;
			}
		}
		/// <summary>
		/// Null here makes getContainingClass return null as well, because casting null gives null.
		/// </summary>
		SciClass SciClass.ContainingClass
		{
			get
			{
				return null;
			}
		}
		IEnumerable SciClass.Classes
		{
			get
			{
				return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
			}
		}
		SciNamespace SciClass.ContainingNamespace
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Always true, so callers must not read Parts, which throws; getParts goes through Parts
		/// and therefore also throws.
		/// </summary>
		bool SciClass.IsSingleParted
		{
			get
			{
				return true;
			}
		}
		System.Collections.Generic.List<SciClassPart> SciClass.Parts 
		{
			get 
			{
				throw new Exception("Class is single parted");
			}
		}

		IEnumerable SciScope.DeclaredElements
		{
			get
			{
				return GetMembers();
			}
		}
		/// <summary>
		/// Local elements are never reported as deleted.
		/// </summary>
		bool SciScope.IsDeleted
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Statement and expression visits do nothing; only the reference visits below are
		/// forwarded.
		/// </summary>
		void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
		{ }
		void SciScope.VisitExpressions(SciExpressionVisitor visitor)
		{ }
		void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
		{ }
		void SciScope.VisitStatements(SciStatementVisitor visitor)
		{ }
		/// <summary>
		/// Casting to SciElement routes the call to the element's own reference visiting instead of
		/// back into this explicit SciScope member.
		/// </summary>
		void SciScope.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{	((SciElement)this).VisitReferences(visitor, referencedElement);	}
		void SciScope.VisitReferences(SciReferenceVisitor visitor)
		{	((SciElement)this).VisitReferences(visitor);	}
		

		/// <summary>
		/// Pasting is not supported: CanPaste is false and Paste returns null, for this class and
		/// for DelphiLocalParameterList.
		/// </summary>
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}
		IEnumerable SciContainer.Objects
		{
			get
			{
				return GetMembers();
			}
		}
		/// <summary>
		/// Explicit interface members cannot be called through this directly, so the Java-style
		/// methods reach them through this cast.
		/// </summary>
		SciClass AsSciClass
		{
			get
			{
				return (SciClass)this;
			}
		}
		/// <summary>
		/// Each Java-style method reads its .NET counterpart and wraps an IEnumerable in the
		/// matching enumeration adapter, or casts a single object to its com.elrevia type; null
		/// results pass through as null.
		/// </summary>
		com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciClass.inheritances()
		{
			return new SciInheritanceEnumerationAdapter(AsSciClass.Inheritances);
		}
		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciClass.getContainingNamespace()
		{
			return (com.elrevia.tg.sci.SciNamespace)AsSciClass.ContainingNamespace;
		}
		com.elrevia.tg.sci.enums.SciAttributeEnumeration com.elrevia.tg.sci.SciClass.attributes()
		{
			return new SciAttributeEnumerationAdapter(AsSciClass.Fields);
		}
		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getImplementsList()
		{
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ImplementsList;
		}
		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getExtendsList()
		{
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ExtendsList;
		}
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciClass.getContainingClass()
		{
			return (com.elrevia.tg.sci.SciClass)AsSciClass.ContainingClass;
		}
		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciClass.innerClasses()
		{
			return new SciClassEnumerationAdapter(AsSciClass.Classes);
		}
		com.elrevia.tg.sci.enums.SciOperationEnumeration com.elrevia.tg.sci.SciClass.operations()
		{
			return new SciOperationEnumerationAdapter(AsSciClass.Methods);
		}
		com.elrevia.tg.sci.enums.SciMemberEnumeration com.elrevia.tg.sci.SciClass.members()
		{
			return new SciMemberEnumerationAdapter(AsSciClass.Members);
		}

		SciScope AsSciScope
		{
			get
			{
				return (SciScope)this;
			}
		}
		bool com.elrevia.tg.sci.SciScope.isDeleted()
		{
			return AsSciScope.IsDeleted;
		}
		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
		{
			return new SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
		}
		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			// The proxy wraps the Java-style visitor so the .NET visiting path can drive it;
			// referencedElement is cast to the .NET SciElement, so it must implement both
			// interfaces.
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
		}
		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(proxy.ReferenceVisitor);
		}
		/// <summary>
		/// Empty, matching the empty .NET statement and expression visits.
		/// </summary>
		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind)
		{
		}
		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
		{
		}
		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
		{
		}
		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
		{
		}

		SciContainer AsSciContainer
		{
			get
			{
				return (SciContainer)this;
			}
		}
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before);
		}
		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
		}
		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

		/// <summary>
		/// Always throws, because Parts throws for these single-part classes.
		/// </summary>
		public com.elrevia.tg.sci.enums.SciClassPartEnumeration getParts() {
			return new SciClassPartEnumeration(AsSciClass.Parts);
		}
		public bool isSingleParted() {
			return AsSciClass.IsSingleParted;
		}
	}

	/// <summary>
	/// Summary description for DelphiLocalDelegate.
	/// </summary>
	internal class DelphiLocalDelegate : DelphiLocalClass, SciDelegate, com.elrevia.tg.sci.SciDelegate
	{
		/// <summary>
		/// Return type built by TypeBuilder on the first ReturnType read and reused afterwards.
		/// </summary>
		private DelphiType cashed_type;
		/// <summary>
		/// Stays null until ParameterList is first read, then holds the built list.
		/// </summary>
		private DelphiLocalParameterList parameters;

		internal DelphiLocalDelegate(Node varnode, SourceFile file, SourceObjectBase owner) : base(SciElementKind.Delegate, varnode, file, owner)
		{
		}

		/// <summary>
		/// A procedural type has no members of its own.
		/// </summary>
		protected override IEnumerable GetMembers() {
			return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
		}
		/// <summary>
		/// Visits the return type's references, then each parameter's, then the base element's.
		/// </summary>
		protected override void Visit(SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			SourceTypedef.VisitType( ((SciDelegate)this).ReturnType, visitor, inDeclarationsOnly);
			foreach (SciParameter param in ((SciDelegate)this).ParameterList.Parameters)
			{
				((SciElement)param).VisitReferences(visitor, inDeclarationsOnly);
			}
			base.Visit (visitor, inDeclarationsOnly);
		}

		/// <summary>
		/// Reads the flag from the parse node, which must be a MethodNode; any other node type
		/// makes the cast throw.
		/// </summary>
		internal bool IsOfObject
		{
			get 
			{
				return ((MethodNode)varnode).isOfObject;
			}
		}
		/// <summary>
		/// Built once and cached; the setter throws instead of changing the type.
		/// </summary>
		SciType SciDelegate.ReturnType
		{
			get
			{
				if(cashed_type == null)
				{
					cashed_type = TypeBuilder.NewType(this);
				}
				return cashed_type;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}
		/// <summary>
		/// Builds and caches the list on first read. The text runs from the first formal
		/// parameter's start to the last one's end, e.g. startLoc 20 and endLoc 35 give
		/// Substring(20, 15) of the file text. With no parms node, an Unknown kind or zero
		/// parameters, the text stays empty and the list has no parameters.
		/// </summary>
		SciParameterList SciDelegate.ParameterList
		{
			get
			{
				if (parameters == null)
				{
					ArrayList parms = new ArrayList();
					string text = String.Empty;
					FormalParameters pars = ((MethodNode )this.varnode).parms;
					if (pars != null && pars.kind != Node.Kind.Unknown && pars.Count > 0)
					{
						int startLoc = pars[0].startLoc;
						int length = pars[pars.Count-1].endLoc - startLoc;
						// A zero or negative length leaves the text empty instead of passing it to
						// Substring.
						if (length > 0)
						{
							text = ((SciObject)file).GetText().Substring(startLoc, length);
						}

						// The parameter elements come from the project's child performer applied
						// to the converted node, not from pars; each becomes a
						// DelphiLocalParameter owned by this delegate.
						foreach(Unresolved unresolved in file.project.Helper.ChildPerformer.Parameters(NewParserHelper.Convert(varnode)))
						{
							parms.Add(new DelphiLocalParameter(unresolved, file, this));
						}
					}
					// Created even when empty and cached, so later reads return this same list.
					parameters = new DelphiLocalParameterList(text, parms);
				}
				return parameters;
			}
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciDelegate.getReturnType()
		{
			return (com.elrevia.tg.sci.SciType)((SciDelegate)this).ReturnType;
		}
		com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciDelegate.getParameterList()
		{
			return (com.elrevia.tg.sci.SciParameterList)((SciDelegate)this).ParameterList;
		}

		/// <summary>
		/// Throws rather than returning false.
		/// </summary>
		bool SciDelegate.CanSetReturnType(SciType type)
		{
			throw new Exception("The method or operation is not implemented.");
		}

	}

	/// <summary>
	/// Summary description for DelphiLocalParameterList.
	/// </summary>
	internal class DelphiLocalParameterList : SciParameterList, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciParameterList
	{
		/// <summary>
		/// Text and parameters are fixed at construction; nothing in this class changes them.
		/// </summary>
		string text;
		ArrayList parms;
		internal DelphiLocalParameterList(string text, ArrayList parms)
		{
			this.text = text;
			this.parms = parms;
		}
		/// <summary>
		/// The setter ignores its value and CanSetText is false, so setText through the Java-style
		/// interface has no effect.
		/// </summary>
		string SciParameterList.Text
		{
			get
			{
				return text;
			}
			set
			{
			}
		}
		bool SciParameterList.CanSetText(string text)
		{
			return false;
		}
		/// <summary>
		/// Returns the ArrayList passed to the constructor itself, so the delegate's cached list
		/// and this view share it.
		/// </summary>
		IEnumerable SciParameterList.Parameters
		{
			get
			{
				return parms;
			}
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}
		/// <summary>
		/// The container's objects are the parameters.
		/// </summary>
		IEnumerable SciContainer.Objects
		{
			get
			{
				return ((SciParameterList)this).Parameters;
			}
		}

		SciContainer AsSciContainer
		{
			get
			{
				return (SciContainer)this;
			}
		}
		SciParameterList AsSciParameterList
		{
			get
			{
				return (SciParameterList)this;
			}
		}
		com.elrevia.tg.sci.enums.SciParameterEnumeration com.elrevia.tg.sci.SciParameterList.parameters()
		{
			return new SciParameterEnumerationAdapter(AsSciParameterList.Parameters);
		}
		string com.elrevia.tg.sci.SciParameterList.getText()
		{
			return AsSciParameterList.Text;
		}
		void com.elrevia.tg.sci.SciParameterList.setText(string text)
		{
			AsSciParameterList.Text = text;
		}
		bool com.elrevia.tg.sci.SciParameterList.canSetText(string text)
		{
			return AsSciParameterList.CanSetText(text);
		}
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before);
		}
		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
		}
		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

	}

	/// <summary>
	/// Summary description for DelphiLocalEnum.
	/// </summary>
	internal class DelphiLocalEnum : DelphiLocalClass
	{
		/// <summary>
		/// Enum fields, built on the first GetMembers call and reused afterwards.
		/// </summary>
		ArrayList members;

		internal DelphiLocalEnum(Node varnode, SourceFile file, SourceObjectBase owner) : base(SciElementKind.Enum, varnode, file, owner)
		{
		}

		/// <summary>
		/// CollectCommaSeparatedNames_ gathers the enum node's comma-separated names into a list;
		/// each name node becomes a DelphiLocalEnumField owned by this enum.
		/// </summary>
		protected override IEnumerable GetMembers() {
			if (members == null)
			{
				members = new ArrayList();
				ArrayList enums = new ArrayList();
				NewNodeHelper.CollectCommaSeparatedNames_(enums, ((EnumNode)varnode).enums);
				foreach(Node enumNode in enums)
				{
					members.Add(new DelphiLocalEnumField(enumNode, file, this));
				}
			}
			return members;
		}
		/// <summary>
		/// Enum constants are reported both as members and as fields.
		/// </summary>
		protected override IEnumerable GetFields()
		{
			return GetMembers ();
		}
	}


	/// <summary>
	/// Summary description for DelphiLocalEnumField.
	/// </summary>
	internal class DelphiLocalEnumField : DelphiLocalElement, SciField, com.elrevia.tg.sci.SciMember, com.elrevia.tg.sci.SciVariable
	{
		/// <summary>
		/// Enum constants use the Field element kind.
		/// </summary>
		internal DelphiLocalEnumField(Node varnode, SourceFile file, SourceObjectBase owner ) : base(SciElementKind.Field, varnode, file, owner)
		{
		}

		/// <summary>
		/// Enum constants have no separate definition.
		/// </summary>
		SciMemberDefinition SciMember.Definition
		{
			get
			{
				return null;
			}
		}
		string SciMember.Signature
		{
			get
			{
				return GetSignature();
			}
		}
		/// <summary>
		/// Null when the owner is not a SciClass.
		/// </summary>
		SciClass SciMember.ContainingClass
		{
			get
			{
				return Owner as SciClass;
			}
		}
		/// <summary>
		/// An initial value or type cannot be set; the setters below ignore their values and
		/// InitialValue is always null.
		/// </summary>
		bool SciVariable.CanSetInitialValue(SciExpression expression)
		{
			return false;
		}
		bool SciVariable.CanSetType(SciType type)
		{
			return false;
		}
		SciExpression SciVariable.InitialValue
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		/// <summary>
		/// A new reference to the owning enum is created on each read (no caching), so an enum
		/// constant is typed as its own enum.
		/// </summary>
		SciType SciVariable.Type
		{
			get
			{
				return new DelphiReferenceToKnownObjectType(file, this, (SciElement)Owner);
			}
			set
			{
			}
		}

		SciMember AsSciMember
		{
			get
			{
				return (SciMember)this;
			}
		}
		string com.elrevia.tg.sci.SciMember.getSignature()
		{
			return AsSciMember.Signature;
		}
		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition()
		{
			return (com.elrevia.tg.sci.SciMemberDefinition)AsSciMember.Definition;
		}
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass()
		{
			return (com.elrevia.tg.sci.SciClass)AsSciMember.ContainingClass;
		}

		SciVariable AsSciVariable
		{
			get
			{
				return (SciVariable)this;
			}
		}
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType()
		{
			return (com.elrevia.tg.sci.SciType)AsSciVariable.Type;
		}
		void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type)
		{
			AsSciVariable.Type = (SciType)type;
		}
		bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type)
		{
			return AsSciVariable.CanSetType((SciType)type);
		}
		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue()
		{
			return (com.elrevia.tg.sci.SciExpression)AsSciVariable.InitialValue;
		}
		void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			AsSciVariable.InitialValue = (SciExpression)expr;
		}
		bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			return AsSciVariable.CanSetInitialValue((SciExpression)expr);
		}
	}


	/// <summary>
	/// Summary description for DelphiLocalVar.
	/// </summary>
	internal class DelphiLocalVar : DelphiLocalElement, SciVariable, com.elrevia.tg.sci.SciVariable
	{
		/// <summary>
		/// Set by the first constructor; the kind-taking constructor, used by DelphiLocalParameter,
		/// sets it to false.
		/// </summary>
		internal bool fake;
		/// <summary>
		/// Access flags filled in by AdjustNode; zero until then.
		/// </summary>
		SciPropertiesAsFlags properties;
		/// <summary>
		/// Type built by TypeBuilder on the first Type read and reused afterwards.
		/// </summary>
		DelphiType cashed_type;
		internal DelphiLocalVar(Node varnode, SourceFile file, SourceObjectBase owner, bool fake ) : base(SciElementKind.Field, varnode, file, owner)
		{
			this.fake = fake;
		}

		internal DelphiLocalVar(SciElementKind kind, Node varnode, SourceFile file, SourceObjectBase owner) : base(kind, varnode, file, owner)
		{
			fake = false;
		}
		/// <summary>
		/// Visits the base element, then the declared type, and the initial value only when not
		/// limited to declarations.
		/// </summary>
		protected override void Visit(SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			base.Visit (visitor, inDeclarationsOnly);
			SourceTypedef.VisitType( AsSciVariable.Type, visitor, inDeclarationsOnly);
			if (!inDeclarationsOnly)
			{
				SciExpression expr = ((SciVariable)this).InitialValue;
				if (expr != null)
				{
					expr.VisitReferences(visitor);
				}
			}
		}

		/// <summary>
		/// Assumes the node is a FakeFieldNode; the range covers its field subnode, not the name.
		/// </summary>
		public override SciTextPositions GetPositions ()
		{
			FakeFieldNode fn = ((FakeFieldNode)this.varnode);
			return new SciTextPositions(fn.field.startLoc, fn.field.endLoc);
		}

		/// <summary>
		/// After the base adjustment, the access flags are recomputed from the new node.
		/// </summary>
		public override void AdjustNode(Impl.Common.INode n)
		{
			base.AdjustNode (n);
			this.properties = this.file.project.Helper.Characteristics.GetProperties(n);
		}

		/// <summary>
		/// Zero flags give empty properties; otherwise the flags go into a read-only properties
		/// object along with the private, family, public and published flag set.
		/// </summary>
		internal override SciProperties GetProperties()
		{
			if (properties == 0)
				return new Elrevia.SCI.Impl.SourcePropertiesEmpty();

			return new DCU.ReadOnlyProperties( properties, SciPropertiesAsFlags.Clr_Private| SciPropertiesAsFlags.Clr_Family |	SciPropertiesAsFlags.Clr_Public |	SciPropertiesAsFlags.Published );
		}

		bool SciVariable.CanSetInitialValue(SciExpression expression)
		{
			return false;
		}
		bool SciVariable.CanSetType(SciType type)
		{
			return false;
		}
		/// <summary>
		/// Only yields a value when the name node is Unresolved and a field node exists: a Const
		/// node gives its value and a FormalParam node gives its initializer, each turned into a
		/// new expression on every read; any other case returns null.
		/// </summary>
		SciExpression SciVariable.InitialValue
		{
			get
			{
				Node id = ((FakeFieldNode)this.varnode).name;
				Node ini = ((FakeFieldNode)this.varnode).field;
				if (id.kind == Node.Kind.Unresolved && ini != null)
				{
					if (ini.kind == Node.Kind.Const)
					{
						ConstNode cini = (ConstNode)ini;
						return ElementFactory.CreateExpression(cini.value, file, this);
					}
					if (ini.kind == Node.Kind.FormalParam)
					{
						FormalParamNode paramini = (FormalParamNode)ini;
						return ElementFactory.CreateExpression(paramini.initializer, file, this);
					}
				}
				return null;
			}
			set
			{

			}
		}
		/// <summary>
		/// Built once and cached; the setter ignores its value.
		/// </summary>
		SciType SciVariable.Type
		{
			get
			{
				if (cashed_type == null)
				{
					cashed_type = TypeBuilder.NewType(this);
				}
				return cashed_type;
			}
			set
			{
			}
		}

		SciVariable AsSciVariable
		{
			get
			{
				return (SciVariable)this;
			}
		}
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType()
		{
			return (com.elrevia.tg.sci.SciType)AsSciVariable.Type;
		}
		void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type)
		{
			AsSciVariable.Type = (SciType)type;
		}
		bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type)
		{
			return AsSciVariable.CanSetType((SciType)type);
		}
		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue()
		{
			return (com.elrevia.tg.sci.SciExpression)AsSciVariable.InitialValue;
		}
		void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			AsSciVariable.InitialValue = (SciExpression)expr;
		}
		bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			return AsSciVariable.CanSetInitialValue((SciExpression)expr);
		}
	}

	/// <summary>
	/// Summary description for DelphiLocalParameter.
	/// </summary>
	internal class DelphiLocalParameter : DelphiLocalVar, SciParameter, com.elrevia.tg.sci.SciParameter
	{
		/// <summary>
		/// Uses the Parameter kind, so fake is false; it keeps DelphiLocalVar's casts of the node
		/// to FakeFieldNode for positions and initial value.
		/// </summary>
		internal DelphiLocalParameter(Node varnode, SourceFile file, SourceObjectBase owner ) : base(SciElementKind.Parameter, varnode, file, owner)
		{
		}
		/// <summary>
		/// The owner given at construction, such as the delegate that built this parameter.
		/// </summary>
		SciObject SciParameter.Owner
		{
			get
			{
				return this.Owner;
			}
		}
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciParameter.getOwner()
		{
			return (com.elrevia.tg.sci.SciObject)((SciParameter)this).Owner;
		}
	}
}
