// TSE.NET -- Source Code Interface (SCI) implementation for the CSharp language

using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using J = com.elrevia.tg.sci;
using JE = com.elrevia.tg.sci.enums;
using JV = com.elrevia.tg.sci.visitor;
using A = Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.CSharp.SCI
{
	/// <summary>
	/// A method's body: the scope of the references found in it (SourceElement's VisitReferences),
	/// so the refactorings change them in the body's text; or a new body's text from the generic
	/// factory, which a method's Body takes. It lists no statements.
	/// </summary>
	internal class SourceBody : SourceObject, SciCodeBlock, J.SciCodeBlock
	{
		private SourceObject owner;
		internal readonly string NewText;

		internal SourceBody(SourceProject project, SciScope scope, Node node, SourceObject owner)
			: base(project, scope, node)
		{
			this.owner = owner;
		}

		internal SourceBody(string text)
			: base(null, null, null)
		{
			NewText = text;
		}

		internal override string UniqueName { get { return owner != null ? owner.UniqueName : ""; } }

		IEnumerable SciCodeBlock.Statements { get { return new object[0]; } }
		SciObject SciCodeBlock.Owner { get { return owner; } }
		IEnumerable SciScope.DeclaredElements { get { return new object[0]; } }
		bool SciScope.IsDeleted { get { return deleted; } }
		void SciScope.VisitReferences(SciReferenceVisitor visitor) { }
		void SciScope.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) { }
		void SciScope.VisitExpressions(SciExpressionVisitor visitor) { }
		void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind) { }
		void SciScope.VisitStatements(SciStatementVisitor visitor) { }
		void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind) { }
		IEnumerable SciContainer.Objects { get { return new object[0]; } }
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) { return null; }
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) { return false; }

		JE.SciStatementEnumeration J.SciCodeBlock.statements() { return new A.SciStatementEnumerationAdapter(new object[0]); }
		J.SciObject J.SciCodeBlock.getOwner() { return owner; }
		JE.SciElementEnumeration J.SciScope.declaredElements() { return new A.SciElementEnumerationAdapter(new object[0]); }
		void J.SciScope.visitReferences(JV.SciReferenceVisitor visitor) { }
		void J.SciScope.visitReferences(JV.SciReferenceVisitor visitor, J.SciElement referencedElement) { }
		void J.SciScope.visitExpressions(JV.SciExpressionVisitor visitor) { }
		void J.SciScope.visitExpressions(JV.SciExpressionVisitor visitor, int expressionKind) { }
		void J.SciScope.visitStatements(JV.SciStatementVisitor visitor) { }
		void J.SciScope.visitStatements(JV.SciStatementVisitor visitor, int statementKind) { }
		bool J.SciScope.isDeleted() { return deleted; }
		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(new object[0]); }
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return null; }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return false; }
	}
}
