/*
 * Models a catch clause as a code-model statement and exposes its exception variable as a
 * parameter object. CatchBlock wraps a CatchClause, passes its block to the statement base, and
 * adds the exception type's reference ahead of the base's references when visiting. The nested
 * CatchParameter takes its name, type text and type position from the clause's ExceptionType node,
 * then resolves and caches the type on first read. Many of its element and variable members only
 * call Diagnostics.NotSupported and return fixed defaults. Explicit com.tormera.openapi.sci
 * members cast and forward to the matching Elrevia.SCI members, wrapping incoming visitors in
 * ReferenceVisitorProxy.
 */
using System;
using Elrevia.SCI;

internal class CatchBlock :  StatementBase2, SciCatchBlockStatement, com.tormera.openapi.sci.SciCatchBlockStatement
{
	/// <summary>
	/// Source clause; its Block becomes the statement's node and its ExceptionType feeds the
	/// parameter's name, text and position.
	/// </summary>
	private CatchClause tryClause;
	/// <summary>
	/// Cached parameter, built on first access to Parameter and left null while the clause has no
	/// exception type.
	/// </summary>
	private SciParameter parameter;

	/// <summary>
	/// The base receives tryClause.Block rather than the clause itself, so the statement's own node
	/// is the catch block.
	/// </summary>
	public CatchBlock(SciFile sciFile, CatchClause tryClause, SciObject owner, CodeBlock bodyBlock) : base(sciFile, tryClause.Block, owner, bodyBlock)
	{
		this.tryClause = tryClause;
	}

	SciStatementKind SciStatement.Kind
	{
		get
		{
			return SciStatementKind.CatchBlock;
		}
	}

	/// <summary>
	/// The exception variable's span is tested before delegating, so an offset on it yields the
	/// parameter rather than whatever the base would find there.
	/// </summary>
	internal override SciObject ObjectAtPosition(int offset)
	{
		SciParameter exVar = ((SciCatchBlockStatement)this).Parameter;
		if (StatementBase.ContainsOffset(exVar, offset))
		{
			return exVar;
		}
		else
		{
			return base.ObjectAtPosition(offset);
		}
	}

	SciParameter SciCatchBlockStatement.Parameter
	{
		get
		{
			// With no exception type there is no variable; both VisitReferences overloads check
			// for this null.
			if (tryClause.ExceptionType == null)
			{
				return null;
			}
			// Built once and reused, so callers keep one object identity and its type is resolved
			// only once.
			if (parameter == null)
			{
				parameter = new CatchParameter(sciFile, this.tryClause, this, this.BodyBlock());
			}
			return parameter;
		}
	}

	void SciStatement.VisitReferences(SciReferenceVisitor visitor)
	{
		// add catch exception class to references
		SciParameter exVar = ((SciCatchBlockStatement)this).Parameter;
		if (exVar != null)
		{
			// The exception type is reported first, cast to SciReference, followed by the
			// references the base collects.
			visitor.Invoke((SciReference)(exVar).Type);
		}
		base.VisitReferences(visitor);
	}

	void SciStatement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
	{
		// add catch exception class to references
		SciParameter exVar = ((SciCatchBlockStatement)this).Parameter;
		if (exVar != null)
		{
			SciType type = (exVar).Type;
			SciElement element = ((SciReference)type).ReferencedElement;
			// Reference comparison: the type is reported only when it resolves to exactly the
			// requested element object.
			if ((object)element == (object)referencedElement)
			{
				visitor.Invoke((SciReference)type);
			}
		}
		// The base's references go through a ReferenceFilter built from the same visitor and
		// element, instead of straight to the visitor.
		base.VisitReferences(new SciReferenceVisitor(new ReferenceFilter(visitor, referencedElement).Visit));
	}
	
	// wrappers
	private SciCatchBlockStatement AsCatchBlock()
	{
		return this;
	}

	com.tormera.openapi.sci.SciParameter com.tormera.openapi.sci.SciCatchBlockStatement.getParameter()
	{
		// A null Parameter passes through the reference cast, so the openapi getter also returns
		// null for a clause without an exception type.
		return (com.tormera.openapi.sci.SciParameter)((AsCatchBlock().Parameter));
	}
	////////////////////////////////////////////////
	
	private class CatchParameter : NamedElementBase, IReferenceTextSource, ITypePositioned, IBodyBlockHolder, 
		SciParameter, com.tormera.openapi.sci.SciParameter
	{
		/// <summary>
		/// The enclosing CatchBlock; it supplies ContainingScope and Owner.
		/// </summary>
		private SciObject owner;
		private CatchClause tryClause;
		/// <summary>
		/// Resolved type cache, filled on the first read of SciVariable.Type.
		/// </summary>
		private SciType type;
		private CodeBlock bodyBlock;

		public CatchParameter(SciFile sciFile, CatchClause tryClause, SciObject owner, CodeBlock bodyBlock) 
			: base( sciFile, null, tryClause.ExceptionType)
		{
			this.tryClause = tryClause;
			this.owner = owner;
			this.bodyBlock = bodyBlock;
		}

		CodeBlock IBodyBlockHolder.BodyBlock
		{
			get
			{
				return bodyBlock;
			}
		}

		SciTextPositions ITypePositioned.TypePosition
		{
			get
			{
				SciTextPositions pos = new SciTextPositions();
                SyntaxNode typeNode = tryClause.ExceptionType.TypeNameNode;
				// Without a separate type-name node, the whole exception type node gives the span.
				if (typeNode == null)
				{
					typeNode = tryClause.ExceptionType;	
				}
				pos .StartOffset = typeNode.StartPosition;
				pos.EndOffset = typeNode.EndPosition;

				return pos;
			}
		}

		/// <summary>
		/// Picks the same node as TypePosition: whole-node text through SyntaxText.FromNode when
		/// there is no type-name node, otherwise GetText on that name node.
		/// </summary>
		private string GetReferenceText()
		{
            string typeName;
            if (tryClause.ExceptionType.TypeNameNode == null)
            {
                typeName = SyntaxText.FromNode(tryClause.ExceptionType);
            }
            else
            {
                typeName = GetText(sciFile, tryClause.ExceptionType.TypeNameNode);
            }
            return typeName;
		}

		ReferenceTextProvider IReferenceTextSource.GetReferenceTextCallback
		{
			get
			{
				// Hands out a callback, not a string, so the resolver can fetch the text again on
				// its own.
				return new ReferenceTextProvider(GetReferenceText);
			}
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				// The parameter reports the scope of its owning catch statement.
				return owner.ContainingScope;
			}
		}

		SciObject SciParameter.Owner
		{
			get
			{
				return owner;
			}
		}

		SciType SciVariable.Type
		{
			get
			{
				if (type == null)
				{
					// Resolution gets both the text callback and the current text, with this
					// parameter as the variable being typed.
					type = StatementBase.ResolveType( ((IReferenceTextSource)this).GetReferenceTextCallback, this.GetReferenceText(), (SciVariable)this);
				}
				return type;
			}
			set
			{
				// The type comes only from source text, so it cannot be assigned.
				Diagnostics.NotSupported();
			}
		}

		/// <summary>
		/// This member and those below it, except Kind and Name, report NotSupported and return
		/// fixed defaults: false, null, an empty string or 0.
		/// </summary>
		bool SciVariable.CanSetType(SciType type)
		{
			Diagnostics.NotSupported();
			return false;
		}

		SciExpression SciVariable.InitialValue
		{
			get
			{
				Diagnostics.NotSupported();
				return null;
			}
			set
			{
				Diagnostics.NotSupported();
			}
		}

		bool SciVariable.CanSetInitialValue(SciExpression expression)
		{
			Diagnostics.NotSupported();
			return false;
		}

		string SciElement.QualifiedName
		{
			get
			{
				Diagnostics.NotSupported();
				return "";
			}
		}

		SciElementKind SciElement.Kind
		{
			get
			{
				return SciElementKind.Parameter;
			}
		}

		string SciElement.Name
		{
			get
			{
				// An empty name is returned when the exception type has no type-name node.
				if (tryClause.ExceptionType.TypeNameNode == null)
				{
					return "";
				}
				// Otherwise the name is the identifier text of the declaration node's Name.
				return ((tryClause.ExceptionType as DeclarationNode).Name as IdentifierNode).Text;
			}
			set
			{
				Diagnostics.NotSupported();
			}
		}

		SciTagList SciElement.TagList
		{
			get
			{
				Diagnostics.NotSupported();
				return null;
			}
		}

		SciProperties SciElement.SciProperties
		{
			get
			{
				Diagnostics.NotSupported();
				return null;
			}
		}

		string SciElement.DeclarationText
		{
			get
			{
				Diagnostics.NotSupported();
				return null;
			}
		}

		bool SciElement.Deleted
		{
			get
			{
				Diagnostics.NotSupported();
				return false;
			}
		}

		long SciElement.TimeStamp
		{
			get
			{
				Diagnostics.NotSupported();
				return 0;
			}
		}

		void SciElement.VisitReferences(SciReferenceVisitor visitor)
		{
			Diagnostics.NotSupported();
		}

		void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			Diagnostics.NotSupported();
		}

		void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
			Diagnostics.NotSupported();
		}

		bool SciElement.CanSetName(string name)
		{
			Diagnostics.NotSupported();
			return false;
		}

		/// <summary>
		/// Moving is refused quietly: false and null here, with no NotSupported report.
		/// </summary>
		bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			return false;
		}

		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			return null;
		}

		//wrappers

		private SciElement AsElement()
		{
			return this;
		}

		/// <summary>
		/// These casts reach the explicitly implemented native members from the openapi wrappers
		/// below.
		/// </summary>
		private SciParameter AsParameter()
		{
			return (SciParameter)this;
		}

		private SciVariable AsVariable()
		{
			return (SciVariable)this;
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciParameter.getOwner()
		{
			return (com.tormera.openapi.sci.SciObject)(AsParameter().Owner);
		}

		bool com.tormera.openapi.sci.SciElement.isDeleted() { return AsElement().Deleted; }

		/// <summary>
		/// The openapi layer passes properties as ints; each is cast to SciProperty before indexing
		/// SciProperties.
		/// </summary>
		void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value) { AsElement().SciProperties[(SciProperty)property] = value; }

		string com.tormera.openapi.sci.SciElement.getName() { return AsElement().Name; }

		long com.tormera.openapi.sci.SciElement.getTimeStamp() { return AsElement().TimeStamp; }

		bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property) { return AsElement().SciProperties.Writable((SciProperty)property); }

		/// <summary>
		/// Yields false when SciProperties is null instead of indexing it.
		/// </summary>
		bool com.tormera.openapi.sci.SciElement.hasProperty(int property) { return AsElement().SciProperties != null && AsElement().SciProperties[(SciProperty)property]; }

		void com.tormera.openapi.sci.SciElement.setName(string name) { AsElement().Name = name; }

		bool com.tormera.openapi.sci.SciElement.canSetName(string name) { return AsElement().CanSetName(name); }

		bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property) { return AsElement().SciProperties.Readable((SciProperty)property); }

		int com.tormera.openapi.sci.SciElement.getKind() { return (int)AsElement().Kind; }

		com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList() { return (com.tormera.openapi.sci.SciTagList)(AsElement().TagList); }

		string com.tormera.openapi.sci.SciElement.getQualifiedName() { return AsElement().QualifiedName; }

		string com.tormera.openapi.sci.SciElement.getDeclarationText() { return AsElement().DeclarationText; }

		bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value) { return AsElement().SciProperties.CanSet((SciProperty)property, value); }

		void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) { 

			// The openapi visitor is wrapped so its ReferenceVisitor delegate can be passed to the
			// native VisitReferences overload.
			Elrevia.SCI.VS.ReferenceVisitorProxy visitorProxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
			AsElement().VisitReferences(visitorProxy.ReferenceVisitor, inDeclarationsOnly); 
		}

		void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement) 
		{ 
			Elrevia.SCI.VS.ReferenceVisitorProxy visitorProxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
			AsElement().VisitReferences(visitorProxy.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor) 
		{ 
			Elrevia.SCI.VS.ReferenceVisitorProxy visitorProxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
			AsElement().VisitReferences(visitorProxy.ReferenceVisitor); 
		}

		/// <summary>
		/// Fixed answers: no modifier array, name changes refused, and null from accept without
		/// visiting.
		/// </summary>
		int[] com.tormera.openapi.sci.SciElement.getModifiers(bool declaredOnly) { return null; }

		bool com.tormera.openapi.sci.SciElement.canChangeName() { return false; }

		object com.tormera.openapi.sci.SciElement.accept(com.tormera.openapi.sci.visitor.SciElementVisitor visitor) { return null; }

		/// <summary>
		/// Type, initial value and their setters cross between the two interface families by plain
		/// casts in both directions.
		/// </summary>
		com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciVariable.getType() { return (com.tormera.openapi.sci.SciType)(AsVariable().Type); }

		void com.tormera.openapi.sci.SciVariable.setType(com.tormera.openapi.sci.SciType type) { AsVariable().Type = (SciType)(type); }

		bool com.tormera.openapi.sci.SciVariable.canSetType(com.tormera.openapi.sci.SciType type) { return AsVariable().CanSetType((SciType)(type)); }

		com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciVariable.getInitialValue() { return (com.tormera.openapi.sci.SciExpression)(AsVariable().InitialValue); }

		void com.tormera.openapi.sci.SciVariable.setInitialValue(com.tormera.openapi.sci.SciExpression expr) { AsVariable().InitialValue = (SciExpression)(expr); }

		bool com.tormera.openapi.sci.SciVariable.canSetInitialValue(com.tormera.openapi.sci.SciExpression expr) { return AsVariable().CanSetInitialValue((SciExpression)(expr)); }
	}
}
