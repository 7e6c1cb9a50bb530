/*
 * Models the body of one Delphi method or nested routine as a code block. It exposes the body's
 * statements, the elements declared in its declaration sections, and lookups and reference visits
 * over both. DeclaredElements walks the return type and the declaration sections once, through
 * CollectLocalTypes and CollectLocalVars, and caches the result. The visiting and position methods
 * read from that cached list. Statements are built lazily from the deep node of the body's
 * statement part and wrapped in a single compound statement. Local variables flagged as fake, such
 * as the result variable this class adds, are skipped by reference visits and position lookups.
 */
using System.Collections;

using Elrevia.Delphi;

using Elrevia.Studio.Delphi.STAPI;

using Elrevia.SCI.Impl.Delphi;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Statements;

#pragma warning disable 618
namespace Elrevia.SCI.Impl.Delphi.DeepObjects {
	/// <summary>
	/// represent a block representing a Delphi method
	/// </summary>
	/// <threadsafety conditions="unsafe"/>
	internal class MethodBodyBlock:SourceCodeBlock {
		#region Data
			/// <summary>
			/// The parsed body of the method; its statements, declaration sections and start and
			/// end offsets feed the members below.
			/// </summary>
			internal Block block;
			/// <summary>
			/// The method node itself, read for its return type when the result variable is added.
			/// </summary>
			internal MethodNode mnode;

			/// <summary>
			/// Cache for DeclaredElements; it is null until first built and then reused for the
			/// life of this object.
			/// </summary>
			private ArrayList cashed_elements = null;
		#endregion

		/// <summary>
		/// The body is taken from mn.body. If that is null, DeclaredElements returns an empty
		/// enumerable.
		/// </summary>
		public MethodBodyBlock (SourceFile file, SourceObjectBase owner, Elrevia.Delphi.MethodNode mn, SciScope scope) : base (file, scope, null, owner, null, null, false) {
			this.block = mn.body;
			this.mnode = mn;
		}


		protected override IDelphiNode Node {
			get {
				// The deep node is fetched through the project's DeepNodeGate. An exception leaves
				// _node null, so the next read tries again.
				if (_node==null) {
					try {
                        _node =  ((DelphiProject)this.file.project).DeepNodeGate.GetDeepNode(this.file, this.block.statements);
					}
					catch {
					}
				}
				return _node;
			}
		}
		
		/// <summary>
		/// Wraps the whole statement part in one DelphiStatementCompound, using compound both as
		/// its node and as its inner statements node, so statements gains a single entry. If either
		/// argument is null, nothing is added.
		/// </summary>
		protected override void fillStatements ( IDelphiNode compound, ArrayList statements) {
			if (compound == null || statements == null)
				return;

			StatementCreationContext data = new StatementCreationContext (file, this, this.BodyBlock);
			SciStatement st = new DelphiStatementCompound (null, compound, compound, data);
			if (st != null)
				statements.Add (st);
		}

        /// <summary>
        /// Visits the base block's references first, then those of each declared element except
        /// fake local variables.
        /// </summary>
        public override void VisitReferences(SciReferenceVisitor visitor)
        {
			base.VisitReferences (visitor);

			IEnumerable elems = this.DeclaredElements;

			foreach ( SciElement elem in elems) {
				// The cast to DelphiLocalVar runs only for LocalVariable elements. Fake ones are
				// skipped; their positions are set to the body start and not to source text of
				// their own.
				if ( elem.Kind != SciElementKind.LocalVariable || ((DelphiLocalVar)elem).fake == false) {
					elem.VisitReferences (visitor);
				}
			}
        }


		public override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {		
			base.VisitReferences (visitor, referencedElement);

			IEnumerable elems = this.DeclaredElements;


			foreach ( SciElement elem in elems) {
				if ( elem.Kind != SciElementKind.LocalVariable || ((DelphiLocalVar)elem).fake == false) {
					elem.VisitReferences (visitor, referencedElement);
				}
			}

        }

        /// <summary>
        /// Returns the inner object of the first non-fake declared element whose span contains
        /// offset, with both ends included. If no element matches, the base lookup is used.
        /// </summary>
        internal override SciObject ObjectAtPosition(int offset)
		{
			IEnumerable elems = this.DeclaredElements;
			foreach ( SciElement elem in elems)
			{
				if ( elem.Kind != SciElementKind.LocalVariable || ((DelphiLocalVar)elem).fake == false)
				{
					SciTextPositions p = elem.Positions;
					if ( p.StartOffset <= offset && p.EndOffset >= offset)
					{
						// The element's own ObjectAtPosition narrows the hit; an element that is
						// not a DelphiLocalElement is cast to DelphiLocalRecord.
						return elem is DelphiLocalElement ? ((DelphiLocalElement)elem).ObjectAtPosition(offset) : ((DelphiLocalRecord)elem).ObjectAtPosition (offset);
					}
				}
			}
			return base.ObjectAtPosition(offset);

		}

        /// <summary>
        /// Adds one element for each recognised declaration in a type section. A section whose node
        /// list is missing or is not a List adds nothing.
        /// </summary>
        internal void CollectLocalTypes(ArrayList list, SectionNode sect)
		{
			if ( sect.nodes != null && sect.nodes.kind == Elrevia.Delphi.Node.Kind.List)
			{
				foreach ( Node node in sect.nodes)
				{
					switch ( node.kind)
					{
						case Elrevia.Delphi.Node.Kind.BasicType:
							// A basic type is kept only when its declared type was parsed to a
							// known kind. Node kinds other than the four below are skipped.
							if ( ((BasicTypeNode)node).typeDecl != null && ( ((BasicTypeNode)node).typeDecl).kind != Elrevia.Delphi.Node.Kind.Unknown)
							{
								list.Add (new DelphiLocalTypedef(node, file, this));
							}
							break;
						case Elrevia.Delphi.Node.Kind.Record:
							list.Add (new DelphiLocalRecord (SciElementKind.Other, node, file, this));
							break;
						case Elrevia.Delphi.Node.Kind.Enum:
							list.Add (new DelphiLocalEnum (node, file, this));
							break;
						case Elrevia.Delphi.Node.Kind.Delegate:
							list.Add (new DelphiLocalDelegate (node, file, this));
							break;
					}
				}
			}
		}


		/// <summary>
		/// Turns const and var declarations into DelphiLocalVar elements, each created with fake
		/// set to false.
		/// </summary>
		internal void CollectLocalVars(ArrayList list, SectionNode sect)
		{
			if ( sect.nodes != null && sect.nodes.kind == Elrevia.Delphi.Node.Kind.List)
			{
				foreach ( Node node in sect.nodes)
				{
					switch ( node.kind)
					{
						case Elrevia.Delphi.Node.Kind.Const:
							// A const has no field node, so one is made from the const node and
							// its name.
							list.Add (new DelphiLocalVar(new FakeFieldNode(node, ((ConstNode)node).name), file, this, false));
							break;
						case Elrevia.Delphi.Node.Kind.Var:
							ArrayList fieldsList = new ArrayList ();
							// CollectFieldsNames fills fieldsList with the name nodes of this
							// declaration, and each one becomes a separate variable.
							NewNodeHelper.CollectFieldsNames (fieldsList, node, ((NamedNode)node).name, false);

							foreach (Node name in fieldsList) {
								list.Add (new DelphiLocalVar (name, file, this, false));
							}
							break;
					}
				}
			}
		}
		#region Properties
		public override IEnumerable DeclaredElements {
			get {
				// Without a body or a file there is nothing to declare, so a shared empty
				// enumerable is returned and nothing is cached.
				if ( (block == null) || (file == null))
					return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
					
				if ( cashed_elements != null)
					return cashed_elements;


                				
				ArrayList lst = new ArrayList ();
								
				// The result variable is added only when the return type has a known kind and an
				// inner return type node; it is then first in the list.
				if (mnode.returnType != null && mnode.returnType.kind != Elrevia.Delphi.Node.Kind.Unknown) {

					// add "result" variable to declaration section
					if (mnode.returnType.returnType != null) {

						Unresolved resultName = new Unresolved ("result");

						FakeFieldNode ffn = new FakeFieldNode (
							new VarNode (resultName, mnode.returnType.returnType, null),
							resultName);
						// Every position of the made-up result variable points at the body start,
						// because it has no declaration text.
						ffn.field.startLoc = ffn.field.endLoc = resultName.startLoc = resultName.endLoc = block.startLoc;

						lst.Add (new DelphiLocalVar (ffn, file, this, true));
					}
				}
				// Sections are read in list order, so their elements follow result in that order.
				if (block.declSections != null && block.declSections.kind != Elrevia.Delphi.Node.Kind.Unknown)
				{
					foreach ( Node node in block.declSections)
					{
						switch (node.kind)
						{
							case Elrevia.Delphi.Node.Kind.TypeSection:
								CollectLocalTypes(lst, (SectionNode) node);
								break;
							case Elrevia.Delphi.Node.Kind.VarSection:
							case Elrevia.Delphi.Node.Kind.ConstSection:
								CollectLocalVars(lst, (SectionNode)node);
								break;
							// A nested method becomes a DelphiInnerFunction, whose own body is
							// again a MethodBodyBlock.
							case Elrevia.Delphi.Node.Kind.Method:
								lst.Add (new DelphiInnerFunction(node, file, this));
								break;
							// Label sections and all other kinds add nothing.
							case Elrevia.Delphi.Node.Kind.LabelSection:
							default:
								break;
						}
					}
				}
				cashed_elements = lst;
				return lst;
			}
		}

		public override string GetText ()
		{
			// The text is cut from the file between the body's start and end offsets, with the end
			// excluded.
			return ((SciObject)file).GetText().Substring (block.startLoc, block.endLoc-block.startLoc);
		}

		public override SciTextPositions GetPositions ()
		{
			return new SciTextPositions (block.startLoc, block.endLoc);
		}
		#endregion
	}
}
