/*
 * Turns edit requests on a parsed Delphi unit, program or library tree into text insertions and
 * deletions, recorded on per-file code updaters chosen by each node's fileMarker. Finder helpers
 * walk the tree by source offsets to find the scope, section or aggregate around a node. Insert
 * methods build text with indented, wrapping writers and add it at computed offsets. Delete
 * methods record each removed node in deletedNodes with the offset its deletion started at, so
 * later calls can skip, reuse or undo it. Cached offsets (type-section positions, insert spots per
 * aggregate, implementation spots per aggregate) persist across calls on one instance. Static
 * type-suggestion helpers infer a Delphi type name for an identifier from the statement and
 * expression around it.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.IO;
using Elrevia.Delphi;
using System.Text;
using Elrevia.Studio.ToolsAPI;
using System.Globalization;


namespace Elrevia.Studio.Delphi
{
	/// <summary>
	/// Edits go to the updaters as offset-based Add and Delete requests; the node tree itself is
	/// only read, so offsets taken from nodes keep referring to the text as it was parsed.
	/// </summary>
	internal class ASTUpdater
	{
        /// <summary>
        /// Indexed by fileMarker. Nodes that come from another file carry their own marker, so
        /// edits are always routed through updaters[node.fileMarker] or the root's marker.
        /// </summary>
        private UpdaterList			updaters; 
		/// <summary>
		/// The root of the parsed file. Whether it is a UnitNode, ProgramNode or LibraryNode
		/// decides which branch most lookup and insert methods take.
		/// </summary>
		private CompiledNode		compiledNode;
		/// <summary>
		/// Maps each deleted node to the start offset used when its text was removed. Created
		/// lazily. UnDeleteNode reads the offset back to cancel the deletion, and DeleteSectionNode
		/// compares it with markLoc to see whether leading whitespace went too.
		/// </summary>
		private Hashtable			deletedNodes;
		/// <summary>
		/// Used to turn an offset into a line and column when wrapping uses lists, and handed to
		/// ASTPrinter when printing modifiers.
		/// </summary>
		private DelphiProjectSymbolManager	projectManager;
		private DelphiCodeGeneratorOptions options;
        /// <summary>
        /// One InsertSpots per aggregate, built on first use and reused for later member insertions
        /// into the same type.
        /// </summary>
        private Hashtable           insertSpotCache;
        /// <summary>
        /// Holds, per aggregate, the offset where member implementations are appended. It is filled
        /// together with updaterIndices, which holds the fileMarker of that offset, so both must
        /// stay in step.
        /// </summary>
        private Hashtable           memberImplLocations;
        private Hashtable           updaterIndices;

		/// <summary>
		/// Column at which WrappedTextWriter breaks lines at '|' markers.
		/// </summary>
		private int WrapColumn
		{
			get
			{
				return options.WrapLocation;
			}
		}
		
		private string IndentString
		{
			get
			{
				return options.IndentString;
			}
		}
        /// <summary>
        /// These three return null when the root is of another kind, so callers test them or rely
        /// on a prior type check.
        /// </summary>
        private UnitNode CompiledAsUnit
        {
            get
            {
                return compiledNode as UnitNode;
            }
        }
        private ProgramNode CompiledAsProgram
        {
            get
            {
                return compiledNode as ProgramNode;
            }
        }
        private LibraryNode CompiledAsLibrary
        {
            get
            {
                return compiledNode as LibraryNode;
            }
        }
        /// <summary>
        /// Fallback suggestion whenever no better type can be inferred for an identifier.
        /// </summary>
        static private string defaultType = "TObject";
        /// <summary>
        /// Cached insert offsets for type declarations in the interface and implementation
        /// sections; -1 means not computed yet. GetUnitNodeTypeLocation fills them, and
        /// InvalidateImplSectionsIf resets the implementation one.
        /// </summary>
        int intTypeSection = -1;
        int implTypeSection = -1;

		/// <summary>
		/// The caller supplies an updater for every file the tree may touch.
		/// </summary>
		public ASTUpdater(UpdaterList updaters, CompiledNode	compiledNode, DelphiProjectSymbolManager compileInfo, DelphiCodeGeneratorOptions options)
        {
            this.updaters = updaters;
			this.compiledNode = compiledNode;
			projectManager = compileInfo;
			this.options = options;
		}
		
		/// <summary>
		/// Only the root's fileMarker is registered here, so this form suits edits confined to the
		/// root file.
		/// </summary>
		public ASTUpdater(CodeUpdater updater, CompiledNode compiledNode, DelphiProjectSymbolManager compileInfo, DelphiCodeGeneratorOptions options)
		{
            updaters = new UpdaterList();
            updaters.AddUpdater(compiledNode.fileMarker, updater);

			this.compiledNode = compiledNode;
			projectManager = compileInfo;
			this.options = options;
		}

        /// <summary>
        /// Every structural check that fails ends here with a CodeUpdatingException carrying a
        /// localized message.
        /// </summary>
        private void ThrowCodeNotFormatted()
        {
            throw new CodeUpdatingException(GlobalResources.GetString("strCodeNotFormattedWellEnough"));
        }
        /// <summary>
        /// Requires a UnitNode root, since CompiledAsUnit is dereferenced before the check.
        /// </summary>
        private void ValidateUnitNodeInterface()
        {
            if (CompiledAsUnit.interfaceSection == null)
            {
                ThrowCodeNotFormatted();
            }
        }
        private void ValidateUnitNodeImplementations()
        {
            if (CompiledAsUnit.implementationSection == null)
            {
                ThrowCodeNotFormatted();
            }
        }
        /// <summary>
        /// Direct cast, so a root that is not a ProgramNode fails with InvalidCastException rather
        /// than the formatted-code message. Both the title and the block must exist for the program
        /// insert paths that follow.
        /// </summary>
        private void ValidateProgramNodeBlock()
        {
            ProgramNode pgmNode = (ProgramNode)compiledNode;
            if (pgmNode.titleNode == null || pgmNode.block == null)
            {
                ThrowCodeNotFormatted();
            }
        }
        /// <summary>
        /// Recursive search for the innermost node of the requested type, or a subclass, whose span
        /// contains containing.startLoc. In the node's own file, each matching container overwrites
        /// result and the search descends only into the first child holding the offset, so the
        /// deepest match wins. When the container is from another file, every child is searched
        /// until something is found. Example: a field inside TFoo inside a type section, searched
        /// with AggregateNode, ends with TFoo.
        /// </summary>
        static private void FindNode(Node containing, Node container, ref Node result, Type type)
        {
            if( containing == null )
                return;
                
            Type containerType = container.GetType();
            if( containing.fileMarker == container.fileMarker )
            {
                if( (containerType.IsSubclassOf(type)) || (containerType == type) )
                {
                    if( container.ContainsOffset(containing.startLoc))
                    {
                        result = container;
                    }
                }
            }

            if( containing.fileMarker == container.fileMarker )
            {
                foreach( Node child in container )
                {
                    if( child.ContainsOffset(containing.startLoc) )
                    {
                        FindNode(containing, child, ref result, type);
                        break;
                    }
                }
            }
            else
            {
                foreach( Node child in container )
                {
                    FindNode(containing, child, ref result, type);
                    if( result != null )
                        break;
                }
            }
        }
        /// <summary>
        /// Same descent as FindNode, but by offset only and without file checks. agg ends as the
        /// innermost AggregateNode on the path to child.startLoc, or stays null if none contains
        /// it.
        /// </summary>
        void FindAggregateNode(ref AggregateNode agg, Node parent, Node child)
        {
            if( parent.ContainsOffset(child.startLoc))
            {
                if( parent is AggregateNode )
                {
                    agg = (AggregateNode)parent;
                }
                foreach( Node node in parent)
                {
                    if( node.ContainsOffset(child.startLoc) )
                    {
                        this.FindAggregateNode(ref agg, node, child);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A symbol's Data holds its declaring node. The enclosing aggregate is found first, and
        /// the static overload then looks inside it for a MethodNode. DeleteNode uses this to reach
        /// a property's read and write accessor methods.
        /// </summary>
        private Node FindNodeFromSymbol(Symbol s)
        {
            if( s != null && s.Data != null && s.Data is Node )
            {
                Node mnode = (Node)s.Data;
                AggregateNode containingType = null;
                this.FindAggregateNode(ref containingType, compiledNode, mnode);
                if( containingType != null )
                    return FindNodeFromSymbol(containingType, s);
            }
            return null;
        }
        /// <summary>
        /// Returns the end offset of the block's first declaration section of the given kind. A
        /// return of 0 means there is none, which CreateSectionWriter treats as a signal to write a
        /// new section keyword.
        /// </summary>
        int FindSection(Block block, Node.Kind kind)
        {
            if( block.declSections != null )
            {
                foreach( Node node in block.declSections )
                {
                    if( node.kind == kind )
                    {
                        return node.endLoc;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Yields the section holding node, or null when the parent found is not a SectionNode.
        /// </summary>
        Elrevia.Delphi.SectionNode FindSectionNode(Node node)
        {
            Node anode = InternalFindSectionNode(compiledNode, node);
            return anode as SectionNode;
        }
        /// <summary>
        /// Descends along the child whose span contains node.startLoc. If node is a direct child,
        /// the current parent is returned. Otherwise a deeper SectionNode result is passed up, and
        /// any other result is replaced by this parent, so the nearest enclosing list is what
        /// reaches FindSectionNode.
        /// </summary>
        Node InternalFindSectionNode(Node parent, Node node)
        {
            foreach( Node pnode in parent )
            {
                if( node == pnode )
                    return parent;
                if( pnode.ContainsOffset(node.startLoc))
                {
                    Node fnode = InternalFindSectionNode(pnode, node);
                    if( fnode is SectionNode )
                        return fnode;
                    else
                        return parent;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns true with the end of the first type section in the section's declarations.
        /// Otherwise it returns false with the section's own end offset as a fallback insert point.
        /// </summary>
        bool FindTypeSection(UsesSectionNode section, ref int insertLoc)
        {
            if( section.section != null )
            {
                foreach(Node node in section.section)
                {
                    if( node.kind == Node.Kind.TypeSection )
                    {
                        insertLoc = node.endLoc;
                        return true;
                    }
                }
            }
            insertLoc = section.endLoc;
            return false;
        }
        /// <summary>
        /// When the section has no type section, a "type" keyword is queued at the section end and
        /// that same offset is returned. Text added there later lands after the keyword.
        /// GetUnitNodeTypeLocation caches the result so later insertions can reuse the offset
        /// without queuing the keyword again.
        /// </summary>
        int FindTypeSectionInUnitNode(UsesSectionNode section)
        {
            if( section.section != null )
            {
                foreach(Node node in section.section)
                {
                    if( node.kind == Node.Kind.TypeSection )
                    {
                        return node.endLoc;
                    }
                }
            }
            int insert = section.endLoc;
            InsertTypeKeyword(insert);
            return insert;
        }
        /// <summary>
        /// Counts nesting levels on the path from parent down to findLocation. Class, class helper,
        /// record, interface, compound and section parents add one. If, while and repeat parents
        /// add one unless the child is a compound, or an if that does not start exactly at the
        /// offset, so "else if" chains and begin..end bodies do not indent twice. A method adds one
        /// only inside its body's local declarations.
        /// </summary>
        void FindCurrentIndent(Node parent, int findLocation, ref int indent) 
        {
            foreach( Node child in parent )
            {
                if( child.ContainsOffset(findLocation) )
                {
                    if( parent.kind == Node.Kind.Class ||
                        parent.kind == Node.Kind.ClassHelper ||
                        parent.kind == Node.Kind.Record ||
                        parent.kind == Node.Kind.Interface ||
                        parent.kind == Node.Kind.Compound ||
                        parent is SectionNode )
                    {
                        ++indent;
                    }
                    else if( parent.kind == Node.Kind.If ||
                        parent.kind == Node.Kind.While ||
                        parent.kind == Node.Kind.Repeat )
                    {
                        if( child.kind != Node.Kind.Compound &&
                            child.kind != Node.Kind.If )
                        {
                            ++indent;
                        }
                        else if( child.kind == Node.Kind.If &&
                            child.startLoc == findLocation )
                        {
                            ++indent;
                        }
                    }
                    else if( parent.kind == Node.Kind.Method )
                    {
                        MethodNode m = (MethodNode)parent;
                        if( m.body != null &&
                            m.body.ContainsOffset(findLocation) &&
                            m.body.declSections != null &&
                            m.body.declSections.ContainsOffset(findLocation) )
                        {
                            ++indent;
                        }
                    }
                    this.FindCurrentIndent(child, findLocation, ref indent);
                    break;
                }
            }
        }
        /// <summary>
        /// Returns null for non-unit roots or a null node. For a unit, a node lying outside both
        /// the interface and implementation spans is treated as unformatted code and throws.
        /// </summary>
        UsesSectionNode FindContainingSectionNode(Node n)
        {
            UsesSectionNode containingSectionNode = null;
            if( compiledNode is UnitNode && n != null)
            {
                if( CompiledAsUnit.interfaceSection != null &&
                    n.startLoc >= CompiledAsUnit.interfaceSection.startLoc &&
                    n.endLoc <= CompiledAsUnit.interfaceSection.endLoc )
                {
                    containingSectionNode = CompiledAsUnit.interfaceSection;
                }
                else if( CompiledAsUnit.implementationSection != null &&
                    n.startLoc >= CompiledAsUnit.implementationSection.startLoc &&
                    n.endLoc <= CompiledAsUnit.implementationSection.endLoc )
                {
                    containingSectionNode = CompiledAsUnit.implementationSection;
                }
                else
                    ThrowCodeNotFormatted();
            }
            return containingSectionNode;
        }
        /// <summary>
        /// Walks the declarations in source order and returns the first resourcestring section that
        /// starts no later than beforeNode. Reaching a declaration that starts after beforeNode
        /// returns null, so a new section gets created ahead of the node instead of reusing a later
        /// one.
        /// </summary>
        SectionNode FindResourceStringSection(Node beforeNode)
        {
            if( compiledNode is UnitNode )
            {
                UsesSectionNode containingSectionNode = FindContainingSectionNode(beforeNode);
                foreach( Node child in containingSectionNode.section )
                {
                    if( child.startLoc > beforeNode.startLoc )
                        return null;
                    if( child.kind == Node.Kind.ResourceStrSection )
						return (SectionNode)child;
                }
            }
            else if( compiledNode is ProgramNode )
            {
                this.ValidateProgramNodeBlock();
                foreach( Node declNode in ((ProgramNode)compiledNode).block.block.declSections )
                {
                    if( declNode.startLoc > beforeNode.startLoc )
                        return null;
                    if( declNode.kind == Node.Kind.ResourceStrSection )
						return (SectionNode)declNode;
                }
            }
            else
                ThrowCodeNotFormatted();
            return null;
        }
        /// <summary>
        /// Linear walk of the next-linked directive chain. It returns the first directive of that
        /// kind, or null for an empty chain.
        /// </summary>
        private Modifier FindDirective(Modifiers modifier, Modifier firstNode)
        {
            if( firstNode != null )
            {
                for( Modifier m = firstNode; m != null; m = m.next )
                {
                    if( m.modifier == modifier )
                        return m;
                }
            }
            return null;
        }
        /// <summary>
        /// Names are compared case-insensitively with the invariant culture, matching how Delphi
        /// treats unit names.
        /// </summary>
        static private Node FindUsesNodeForUsesName(string usesName, UsesNode usesClause)
        {
            foreach( Node usesNode in usesClause )
            {
                if( String.Compare(usesName, Node.NameOf(usesNode), true, CultureInfo.InvariantCulture) == 0 )
                    return usesNode;
            }
            return null;
        }
        /// <summary>
        /// Recursively checks whether an attribute expression names symbol. Lists check every item;
        /// Index checks only its left side; Cast, Dot, Call and Comma check both sides; Unresolved
        /// compares the symbol reference; Attribute checks its parameters. Any other kind, or null,
        /// counts as no reference.
        /// </summary>
        bool AttributeReferencesSymbol(Node node, Symbol symbol)
        {
            if( node != null )
            {
			    switch( node.kind )
			    {
				    case Node.Kind.List:
				        foreach( Node item in node )
				        {
				            if( AttributeReferencesSymbol(item, symbol) )
				                return true;
				        }
	                break;

				    case Node.Kind.Index:
					{
						BinaryOp nc = (BinaryOp)node;
						return AttributeReferencesSymbol(nc.left, symbol);
					}

				    case Node.Kind.Cast:
				    case Node.Kind.Dot:
				    case Node.Kind.Call:
				    case Node.Kind.Comma:
					{
						BinaryOp nc = (BinaryOp)node;
						if( AttributeReferencesSymbol(nc.left, symbol) )
						    return true;
						return AttributeReferencesSymbol(nc.right, symbol);
					}

				    case Node.Kind.Unresolved:
					{
						Unresolved nc = (Unresolved)node;
						if( nc.symbol == symbol )
						    return true;
					    break;
					}

				    case Node.Kind.Attribute:
					{
						Elrevia.Delphi.Attribute nc = (Elrevia.Delphi.Attribute)node;
						return AttributeReferencesSymbol(nc.parms, symbol);
					}
			    }
		    }
		    return false;
        }
        /// <summary>
        /// Case-insensitive match against the keyword file.
        /// </summary>
        static private bool IsFileType(string value)
        {
            return (String.Compare(value, "file", true, CultureInfo.InvariantCulture) == 0);
        }
        /// <summary>
        /// Accepts identifiers plus the keywords string and file, compared case-insensitively, so
        /// these can appear as type names.
        /// </summary>
        static private bool IsValidTypeName(string value)
        {
            if( IsValidIdentifier(value) )
                return true;
            return (String.Compare(value, "string", true, CultureInfo.InvariantCulture) == 0) || IsFileType(value);
        }
        /// <summary>
        /// Picks the first statement in the linked list whose span holds the target. If none does,
        /// the result is TObject.
        /// </summary>
        static string SuggestTypeStatementList(Statement statement, Node targetNode)
        {
            for( Statement s = statement; s != null; s = s.next )
            {
                if( s.ContainsOffset(targetNode.startLoc) )
                    return SuggestType(s, targetNode);
            }
            return defaultType;
        }
        /// <summary>
        /// Returns null for missing, error or void types so callers fall through to other hints. A
        /// procedure type stands for its result type, or for its declaring type when it is a
        /// constructor. Shortint, Byte and Smallint are widened to Integer, so a call returning
        /// Byte suggests Integer.
        /// </summary>
        static string TypeSuggestionFromType(SymType type)
        {
            if( type == null || type == SymType.ErrorType || type == SymType.VoidType )
                return null;

            if( type.Form == TypeForm.TF_PROCEDURE )
            {
                ProcedureType proc = (ProcedureType)type;
                if( proc.ResultType != null && proc.ResultType != SymType.VoidType && proc.ResultType != SymType.ErrorType )
                    type = proc.ResultType;
                else if( proc.ContainsFlag(ProcFlags.PF_CONSTRUCTOR) && proc.Container != null )
                    type = proc.Container;
                else
                    return null;
            }
            string suggestedType = type.GetTypeDeclaration(null);
            if( suggestedType == "Shortint" || suggestedType == "Byte" || suggestedType == "Smallint" )
                return "Integer";
            return suggestedType;
        }
        /// <summary>
        /// Infers a type for targetNode from the expression around it and falls back to
        /// defaultType. When the expression is the target itself, defaultType comes straight back.
        /// This is how callers pass context such as Boolean for conditions.
        /// </summary>
        static string SuggestTypeFromExpression(Node expr, Node targetNode, string defaultType)
        {
            if( expr == targetNode )
                return defaultType;

            string typeSuggestion;

            // A target inside a call's argument list takes the declared type of the matching
            // parameter, trying each overload in turn.
            if( expr.kind == Node.Kind.Call && expr.type is ProcedureType )
            {
                ProcedureType proc = (ProcedureType)expr.type;
                BinaryOp call = (BinaryOp)expr;
                if( call.right != null && call.right.ContainsOffset(targetNode.startLoc) )
                {
                    // offset counts the comma items before the target. Example: in F(a, X), X is
                    // item 1, so parameter 1 of the first overload with at least two parameters
                    // and a usable type gives the suggestion.
                    int offset = 0;
                    if( call.right.kind == Node.Kind.Comma )
                    {
                        foreach( Node item in call.right )
                        {
                            if( item == targetNode )
                            {
                                while( proc != null )
                                {
                                    if( offset < proc.ParamCount )
                                    {
                                        Symbol param = (Symbol)proc.Parameters[offset];
                                        typeSuggestion = TypeSuggestionFromType(param.SymType);
                                        if( typeSuggestion != null )
                                            return typeSuggestion;
                                    }
                                    if( proc.NextOverload == null )
                                        break;
                                    proc = (ProcedureType)proc.NextOverload.SymType;
                                }
                                break;
                            }
                            else if( item.ContainsOffset(targetNode.startLoc) )
                            {
                                return SuggestTypeFromExpression(item, targetNode, defaultType);
                            }
                            ++offset;
                        }
                    }
                    else
                    {
                        // A single argument skips overloads that take no parameters, then uses the
                        // first parameter of the overload reached.
                        while( proc != null && proc.ParamCount == 0 )
                        {
                            if( proc.NextOverload == null )
                                break;
                            proc = (ProcedureType)proc.NextOverload.SymType;
                        }
                        if( call.right == targetNode && proc.ParamCount > 0 )
                        {
                            Symbol param = (Symbol)proc.Parameters[0];
                            typeSuggestion = TypeSuggestionFromType(param.SymType);
                            if( typeSuggestion != null )
                                return typeSuggestion;
                        }
                        else if( call.right.ContainsOffset(targetNode.startLoc))
                        {
                            return SuggestTypeFromExpression(call.right, targetNode, defaultType);
                        }
                    }
                }
            }
            // Without a usable parameter hint, the expression's own computed type is tried before
            // the kind-based guesses below.
            typeSuggestion = TypeSuggestionFromType(expr.type);
            if( typeSuggestion != null )
                return typeSuggestion;
            switch( expr.kind )
            {
                // Negations and equality tests produce Boolean, and address-of produces Pointer,
                // whatever the target is.
                case Node.Kind.Not:
                case Node.Kind.EQ:
                    return "Boolean";

                case Node.Kind.AddressOf:
                    return "Pointer";

                // For a comma pair the side containing the target is examined, with the left side
                // taken when the right does not contain it.
                case Node.Kind.Comma:
                {
                    BinaryOp comma = (BinaryOp)expr;
                    if( comma.right != null && comma.right.ContainsOffset(targetNode.startLoc) )
                        return SuggestTypeFromExpression(comma.right, targetNode, defaultType);
                    else if( comma.left != null )
                        return SuggestTypeFromExpression(comma.left, targetNode, defaultType);
                    break;
                }
                // An assignment suggests the type of its right-hand side, which covers a target on
                // the left receiving that value.
                case Node.Kind.Assign:
                {
                    BinaryOp assign = (BinaryOp)expr;
                    if( assign.right != null )
                        return SuggestTypeFromExpression(assign.right, targetNode, defaultType);
                    break;
                }
                case Node.Kind.Inherited:
                {
                    BinaryOp inherited = (BinaryOp)expr;

                    break;
                }
                // A target that is not the cast's left operand takes its hint from the right
                // operand.
                case Node.Kind.Cast:
                {
                    BinaryOp cast = (BinaryOp)expr;
                    if( cast.left != targetNode && cast.right != null )
                        return SuggestTypeFromExpression(cast.right, targetNode, defaultType);
                    break;
                }
            }
            return defaultType;
        }
		/// <summary>
		/// Wraps output so that long lines can break at '|' markers, with later lines indented.
		/// </summary>
		IndentedTextWriter WrapTextWriter(TextWriter w)
		{
            return WrapTextWriter(w, true);			
		}
		
		/// <summary>
		/// Builds the chain IndentedTextWriter over WrappedTextWriter over w. The wrapping writer
		/// keeps a back-reference to the indenting one so the lines it breaks use the current
		/// indent. '|' is the break marker, which is why generated text such as ": |" carries it.
		/// </summary>
		IndentedTextWriter WrapTextWriter(TextWriter w, bool indentNextLines)
		{
			WrappedTextWriter wtw = new WrappedTextWriter(w, '|', WrapColumn, indentNextLines);
			IndentedTextWriter itw = new IndentedTextWriter(wtw, IndentString);
			wtw.IndentedWriter = itw;
			return itw;
		}

		/// <summary>
		/// Finds where a local declaration goes in a method body. If the section kind exists, text
		/// is appended at its end one level deeper than the method. Otherwise a new keyword line is
		/// written, placed after the existing declaration sections, or else at declEnd. When
		/// declEnd is 0 it goes at the body start, and addNL asks the caller to end the text with a
		/// line break.
		/// </summary>
		IndentedTextWriter CreateSectionWriter(TextWriter outerWriter, MethodNode method, out int insertLocation, Node.Kind kind, string sectionText, ref bool addNL)
		{
			IndentedTextWriter iw = WrapTextWriter(outerWriter);
			iw.Indent = FindCurrentIndent(method);
			insertLocation = FindSection(method.body, kind);
			if(insertLocation == 0)
			{
				if( method.body.declSections != null )
				{
					insertLocation = method.body.declSections.endLoc;
				}
				else
				{
					insertLocation = method.declEnd;
					if( insertLocation == 0 )
					{
						insertLocation = method.body.startLoc;
						addNL = true;
					}
				}

				iw.WriteLine();
				iw.WriteLine(sectionText);
				iw.Indent += 1;
			}
			else
			{
				iw.Indent += 1;
				iw.WriteLine();
			}
			return iw;
		}

        /// <summary>
        /// Two line breaks then the keyword, so the new type section starts on its own line after a
        /// blank one.
        /// </summary>
        void InsertTypeKeyword(int insertLoc)
		{
            TextWriter tw = new StringWriter();
			tw.WriteLine();
			tw.WriteLine();
			tw.Write("type");
            updaters[compiledNode.fileMarker].Add(insertLoc, tw.ToString());
        }

        /// <summary>
        /// The InsertSpots for an aggregate is built once, with the deletedNodes table current at
        /// that moment, and reused for later member insertions into that aggregate.
        /// </summary>
        InsertSpots GetInsertSpots(AggregateNode parentNode)
        {
            if( insertSpotCache == null )
                insertSpotCache = new Hashtable();
            InsertSpots spots = (InsertSpots)insertSpotCache[parentNode];
            if( spots == null )
            {
                spots = new InsertSpots(parentNode, deletedNodes);
                insertSpotCache[parentNode] = spots;
            }
            return spots;
        }
        /// <summary>
        /// Where a new resourcestring section goes in a unit. It goes after the uses clause of the
        /// section holding n, or otherwise right after the interface or implementation keyword,
        /// whose lengths the offsets 9 and 14 match.
        /// </summary>
        int GetNewUsesInsertLocForUnit(Node n)
        {
            UsesSectionNode usesSectionNode = FindContainingSectionNode(n);

            if( usesSectionNode.usesClause != null)
            {
                return usesSectionNode.usesClause.endLoc;
            }
            else if( usesSectionNode.kind == Node.Kind.InterfaceSection )
                return usesSectionNode.startLoc + 9; // "interface".Length
            else
                return usesSectionNode.startLoc + 14; // "implementation".Length
        }
        /// <summary>
        /// For programs the new section goes after the uses clause, or after the program title when
        /// there is none.
        /// </summary>
        int GetNewUsesInsertLocForProgram()
        {
            this.ValidateProgramNodeBlock();
            UsesNode usesNode = CompiledAsProgram.block.uses;
            if( usesNode != null )
                return usesNode.endLoc;
            else
            {
                return CompiledAsProgram.titleNode.endLoc;
            }
        }
        /// <summary>
        /// Finds the member with the smallest startLoc and the one with the largest endLoc, so
        /// enumeration order does not matter. A section with one member makes it both first and
        /// last. Null inputs leave both flags false.
        /// </summary>
        void GetPosInSection(ClassSectionNode section, Node node, out bool isFirst, out bool isLast)
        {
            isFirst = false;
            isLast = false;
            if( section == null)
                return;
            if( node == null)
                return;
                
            Node firstNode = null;
            Node lastNode = null;
            foreach( Node child in section )
            {
                if( firstNode == null )
                {
                    firstNode = child;
                    lastNode = child;
                }
                else
                {
                    if( child.startLoc < firstNode.startLoc )
                        firstNode = child;
                    if( child.endLoc > lastNode.endLoc )
                        lastNode = child;
                }
            }
            isFirst = node == firstNode;
            isLast = node == lastNode;
        }

        /// <summary>
        /// Returns -1 until GetUnitNodeTypeLocation has filled the matching field.
        /// </summary>
        int GetCachedInsertLocationForType(InsertLocation insertLocation)
        {
            if( insertLocation == InsertLocation.InterfaceSection )
                return intTypeSection;
            return implTypeSection;
        }
        /// <summary>
        /// Computes the type-declaration offset for the chosen unit section and stores it in the
        /// matching cache field. Computing it may queue a "type" keyword.
        /// </summary>
        int GetUnitNodeTypeLocation(InsertLocation insertLocation)
        {
            int currinsertrec;
            if( insertLocation == InsertLocation.InterfaceSection )
            {
                this.ValidateUnitNodeInterface();
                currinsertrec = intTypeSection = this.FindTypeSectionInUnitNode(CompiledAsUnit.interfaceSection);
            }
            else
            {
                this.ValidateUnitNodeImplementations();
                currinsertrec = implTypeSection = this.FindTypeSectionInUnitNode(CompiledAsUnit.implementationSection);
            }
            return currinsertrec;
        }
        /// <summary>
        /// Program roots use the end of the first type section in the program block.
        /// </summary>
        int GetProgramNodeTypeLocation()
        {
            ValidateProgramNodeBlock();
            return GetBlockTypeLocation(((ProgramNode)compiledNode).block.block);
        }
        /// <summary>
        /// With no type section, "type" is queued at block.startLoc and that offset is returned, so
        /// declarations added there follow the keyword.
        /// </summary>
        int GetBlockTypeLocation(Block block)
        {
            if( block.declSections != null )
            {
                foreach(Node declNode in block.declSections)
                {
                    if( declNode.kind == Node.Kind.TypeSection )
                    {
                        return declNode.endLoc;
                    }
                }
            }
            InsertTypeKeyword(block.startLoc);
            return block.startLoc;
        }
        /// <summary>
        /// Two line breaks put the new section after a blank line. The trailing line break lets the
        /// caller write the first entry on the next line.
        /// </summary>
        void WriteResourceStringKeyword(TextWriter writer)
        {
			writer.WriteLine();
			writer.WriteLine();
			writer.WriteLine("resourcestring");
        }
        /// <summary>
        /// Called before text is added at an implementation offset. When it equals the cached type
        /// offset, the cache is cleared, so the next implementation-section type declaration
        /// recomputes its spot instead of reusing that one.
        /// </summary>
        void InvalidateImplSectionsIf(int location)
        {
            if( this.implTypeSection == location )
                this.implTypeSection = -1;
        }

        /// <summary>
        /// Visibility.None maps to null, and the strict forms map to two-word keywords.
        /// </summary>
        string VisToText(Visibility vis)
        {
            switch( vis )
            {
                case Visibility.None:
                    return null;

                case Visibility.Private:
                    return "private";

                case Visibility.Protected:
                    return "protected";

                case Visibility.Public:
                    return "public";

                case Visibility.Published:
                    return "published";

                case Visibility.Automated:
                    return "automated";

                case Visibility.StrictPrivate:
                    return "strict private";

                case Visibility.StrictProtected:
                    return "strict protected";
            }
            return null;
        }
        /// <summary>
        /// Removes only the node's own text and records it. Unlike DeleteNode there is no attribute
        /// handling and no cascade to sections or implementations. A node already recorded is left
        /// alone, so repeated calls delete nothing twice.
        /// </summary>
        void InternalDeleteNode(Node node, bool deleteWhitespace)
        {
            if( this.deletedNodes == null )
                this.deletedNodes = new Hashtable();
            if( this.deletedNodes.Contains(node) )
                return;
            int startLoc;
            // markLoc sits before startLoc and takes in the whitespace ahead of the node, so
            // deleting from it leaves no blank gap.
            if (deleteWhitespace)
                startLoc = node.markLoc;
            else
                startLoc = node.startLoc;
            this.deletedNodes[node] = startLoc;
            
			updaters[compiledNode.fileMarker].Delete(startLoc, node.endLoc - startLoc);
        }
        /// <summary>
        /// Removes one name from a uses clause. In a comma list only that name and its separator
        /// go. When DeleteNodeInCommaNodes reports that every name is gone, the text before the
        /// first name and after the last one (the keyword and terminator) is deleted as well. A
        /// clause holding a single name is deleted whole.
        /// </summary>
        void RemoveFromUsesList(string usesName, UsesNode usesNode)
        {
            if( usesNode == null )
                return;
            Node usesListNode = FindUsesNodeForUsesName(usesName, usesNode);
            if( usesListNode != null && !this.IsDeleted(usesListNode) )
            {
                Node list = usesNode.usesList;
                if( list.kind == Node.Kind.Comma )
                {
                    bool handled = this.DeleteNodeInCommaNodes(usesListNode, (CommaNode)list);
                    if( !handled )
                    {                          
                        Node leftMost = list;
                        while( leftMost.kind == Node.Kind.Comma )
                        {
                            leftMost = ((BinaryOp)leftMost).left;
                        }
                        updaters[usesNode.fileMarker].Delete(usesNode.markLoc, leftMost.startLoc - usesNode.markLoc);

                        Node rightMost = ((BinaryOp)list).right;
                        updaters[usesNode.fileMarker].Delete(rightMost.endLoc, usesNode.endLoc - rightMost.endLoc);
                    }
                }
                else
                {
                    DeleteNode(usesNode);
                }
            }
        }
        /// <summary>
        /// The comma tree nests to the left, so "A, B, C" parses as ((A, B), C). After deleting the
        /// name, the code finds the comma node holding it directly, then climbs past comma nodes
        /// already deleted. The first live one loses its separator text. Example: removing B
        /// deletes ", " from A's end to B's start, leaving "A, C". The return value is false only
        /// when no name in the list survives.
        /// </summary>
        bool DeleteNodeInCommaNodes(Node nameNode, CommaNode topMostCommaNode)
        {
            this.DeleteNode(nameNode, false);
            CommaNode currNode = topMostCommaNode;
            while( currNode.left != nameNode && currNode.right != nameNode )
            {
                currNode = (CommaNode)currNode.left;
            }
            // Comma nodes whose separators were removed by earlier calls are skipped, so a
            // separator is never deleted twice.
            while( currNode != null && this.deletedNodes.Contains(currNode) )
            {
                currNode = currNode.parent;
            }
            if( currNode != null )
            {	
                int newStart = currNode.left.endLoc;
                updaters[nameNode.fileMarker].Delete(newStart, currNode.right.startLoc - newStart);
                this.deletedNodes[currNode] = newStart;
                return true;
            }
            else
            {
                // Every comma on the path is already gone. The scan starts at the leftmost comma
                // and climbs, and any comma with a surviving child means names remain.
                currNode = topMostCommaNode;
                while( currNode.left.kind == Node.Kind.Comma )
                    currNode = (CommaNode)currNode.left;
                while( currNode != null )
                {
                    if( !this.deletedNodes.Contains(currNode.left) ||
                        !this.deletedNodes.Contains(currNode.right) )
                        return true;
                    currNode = currNode.parent;
                }
            }
            return false;
        }
        /// <summary>
        /// Deletes attributes that name symbol on top-level types in the unit's interface section,
        /// or in a program's declarations. Only attributes directly on those types are examined.
        /// </summary>
        void DeleteAttributeReferences(Symbol symbol)
        {
            Node node = null;
            if( compiledNode is UnitNode )
            {
                this.ValidateUnitNodeInterface();
                node = CompiledAsUnit.interfaceSection.section;
            }
            else if( compiledNode is ProgramNode )
            {
                this.ValidateProgramNodeBlock();
                node = ((ProgramNode)compiledNode).block.block.declSections;
            }
            else
                node = null;
            
            if( node == null )
                return;

            foreach( Node ln in node )
            {
                if( ln.kind == Node.Kind.TypeSection )
                {
                    foreach( Node typeNode in ln )
                    {
                        AttributableNode aNode = typeNode as AttributableNode;
                        if( aNode != null && aNode.attributes != null )
                        {
                            DeleteAttributeNodes(aNode.attributes, symbol);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each attribute that references the symbol is removed with its leading whitespace.
        /// </summary>
        void DeleteAttributeNodes(Node attributes, Symbol symbol)
        {
            foreach( Node attrNode in attributes )
            {
                if( this.AttributeReferencesSymbol(attrNode, symbol) )
                {
                    InternalDeleteNode(attrNode, true);
                }
            }
        }
		void RemoveDirective(Modifiers modifier, Modifier firstNode)
		{
			DeleteDirective(FindDirective(modifier, firstNode));
		}
		void DeleteDirective(Modifier m)
		{
			if( m != null && m.markLoc != 0 )
			{
				this.InternalDeleteNode(m, true);
			}
		}
        /// <summary>
        /// For classes and records the method implementations are deleted first. The type section
        /// is then scanned in order for an earlier aggregate of the same name (compared
        /// case-insensitively), such as a forward declaration, and the first one found is deleted.
        /// The scan stops on reaching the node itself, so later declarations are never touched.
        /// </summary>
        void DeleteAggNode(AggregateNode node, bool deleteWhitespace)
        {
            if( node.kind == Node.Kind.Class ||
                node.kind == Node.Kind.Record )
            {
                this.DeleteTypeImplementation(node.members);
            }

            string typeName = Node.NameOf(node.name);
            NodeList list = node.typeSection.nodes;
            for( int i = 0; i < list.Count; ++i )
            {
                AggregateNode anode = list[i] as AggregateNode;
                if( anode == node )
                    return;
                if( anode != null &&
                    String.Compare(Node.NameOf(anode.name), typeName, true, CultureInfo.InvariantCulture) == 0 )
                {
                    this.InternalDeleteNode(anode, true);
                    return;
                }
            }
        }
        /// <summary>
        /// Removes a section header once all its members are gone. The section is kept while any
        /// member is undeleted or was deleted without its leading whitespace. Implicit class
        /// sections with Visibility.None are never removed, and class sections still in use by the
        /// aggregate's InsertSpots are kept too.
        /// </summary>
        void DeleteSectionNode(Node section, bool deleteWhitespace)
        {
            if( section == null || deletedNodes == null )
                return;
            if( (section is ClassSectionNode) && ((ClassSectionNode)section).visibility == Visibility.None )
                return;
            
            Node lastnode = null;
            NodeList list;
            if( section is ClassSectionNode )
                list = (ClassSectionNode)section;
            else
                list = ((SectionNode)section).nodes;

            // lastnode ends as the first member, whose recorded deletion start marks where the
            // header text ends.
            foreach( Node node in list )
            {
                if( !deletedNodes.Contains(node) )
                    return;
                int loc = (int)deletedNodes[node];
                if( loc != node.markLoc )
                    return;
                if( lastnode == null )
                    lastnode = node;
            }
            if( section is ClassSectionNode )
            {
                AggregateNode containingType = null;
                this.FindAggregateNode(ref containingType, compiledNode, section);
                if( containingType != null )
                {
                    InsertSpots spots = this.GetInsertSpots(containingType);
                    if( spots.IsSectionUsed((ClassSectionNode)section) )
                        return;
                }
            }

            // Deletes from the section start to the start recorded for its first member. Example:
            // "var" followed by deleted members loses only the keyword and the whitespace before
            // it, since the members' own text was removed earlier.
            int startLoc;
            if( deleteWhitespace )
                startLoc = section.markLoc;
            else
                startLoc = section.startLoc;

            deletedNodes[section] = startLoc;
            int end = (int)deletedNodes[lastnode];
			updaters[section.fileMarker].Delete(startLoc, end - startLoc);

            // A scoped section also carries its enclosing section, which is checked the same way
            // so that emptied outer sections go too.
            if( section is ScopedNode )
            {
                ScopedNode snode = section as ScopedNode;
                if( snode.sectionNode != null ) 
                {
                    if( deleteWhitespace )
                        this.DeleteSectionNode(snode.sectionNode, deleteWhitespace);
                }
			}
        }
        /// <summary>
        /// Recursively deletes the implementations of methods, constructors and destructors
        /// declared in nested type sections, class sections, classes and records. Declarations are
        /// left for the caller to delete.
        /// </summary>
        void DeleteTypeImplementation(Node nodes)
        {
            foreach( Node node in nodes )
            {
                switch( node.kind )
                {
                    case Node.Kind.TypeSection:
                        this.DeleteTypeImplementation(node);
                        break;

                    case Node.Kind.Class:
                    case Node.Kind.Record:
                        this.DeleteTypeImplementation(((AggregateNode)node).members);
                        break;

                    case Node.Kind.ClassSection:
                        this.DeleteTypeImplementation(node);
                        break;

                    case Node.Kind.Method:
					case Node.Kind.Ctor:
					case Node.Kind.Dtor:
					{
						MethodNode m = (MethodNode)node;
						MethodNode impl = m.implNode;
						if( impl != null )
							this.InternalDeleteNode(impl, true);
	                    break;
					}
                }
            }
        }
        /// <summary>
        /// When the directive is absent, " modifier" is printed by ASTPrinter and inserted before
        /// the base-type list, or before the member list when there is no base list. A directive
        /// that exists but was deleted earlier in this session is restored instead.
        /// </summary>
        void SetClassModifier(AggregateNode node, Modifiers modifier)
        {
            Modifier mod = FindDirective(modifier, node.directives);
            if( mod == null )
            {    
                ASTPrinter print = new ASTPrinter(options, projectManager);
                StringWriter writer = new StringWriter();
                print.SetWriter(writer, 0);
                writer.Write(" ");
                print.PrintModifier(modifier);
                if( node.typeList != null )
                    updaters[node.fileMarker].Add(node.typeList.markLoc, writer.ToString());
                else
                    updaters[node.fileMarker].Add(node.members.markLoc, writer.ToString());
            }
            else if( deletedNodes != null && deletedNodes.Contains(mod))
            {
                this.UnDeleteNode(mod);
            }
        }
        /// <summary>
        /// Moves a member to another visibility. The member's text is copied from the file, deleted
        /// with its whitespace, and re-added under the new visibility through InsertTypeMember. Any
        /// earlier deletion is undone first, because InternalDeleteNode ignores nodes already
        /// recorded. Only members in the root file are moved.
        /// </summary>
        void InternalSetVisibility(AggregateNode aggNode, Node node, Visibility vis)
        {
            if( node != null && node.fileMarker == compiledNode.fileMarker )
            {
                string text = TextFor(compiledNode.filename, node.markLoc, node.endLoc);
				if( text == null )
					return;
				if( deletedNodes != null && deletedNodes.Contains(node) )
				{
                    this.UnDeleteNode(node);
				}
                InternalDeleteNode(node, true);
                // The old visibility section may now be empty, and is removed if so.
                ScopedNode sc = node as ScopedNode;
                if( sc != null && sc.sectionNode != null )
                    this.DeleteSectionNode(sc.sectionNode, true);
                InsertTypeMember(text, aggNode, vis, node.kind);
            }
        }
        /// <summary>
        /// New parameters go where the old list started, since the old list is deleted separately.
        /// A method without a list gets them right after its name.
        /// </summary>
        void InternalAddParams(MethodNode m, string text)
        {
            int loc;
            if( m.parms != null )
                loc = m.parms.startLoc;
            else
                loc = m.name.endLoc;
            updaters[m.fileMarker].Add(loc, text);
        }
        /// <summary>
        /// Renames symbol references in the implementation names of methods declared in this
        /// aggregate and in its nested types. Sections and members already deleted are skipped.
        /// </summary>
        void RenameAggregateMethods(Symbol renamedSymbol, string newName, AggregateNode startingNode)
        {
            if( startingNode.members == null ) return;

            foreach( Node section in startingNode.members )
            {
                if( section.kind != Node.Kind.ClassSection )
                    continue;
                if( this.deletedNodes != null && this.deletedNodes.Contains(section) )
                    continue;

                foreach( Node node in section )
                {
                    if( this.deletedNodes != null && this.deletedNodes.Contains(node) )
                        continue;

                    switch( node.kind )
                    {
                        case Node.Kind.TypeSection:
                            foreach( Node childNode in node )
                            {
                                AggregateNode anode = childNode as AggregateNode;
                                if( anode != null )
                                    this.RenameAggregateMethods(renamedSymbol, newName, anode);
                            }
                            break;

                        case Node.Kind.Method:
                        case Node.Kind.Ctor:
                        case Node.Kind.Dtor:
                            this.RenameAggregateMethodName((MethodNode)node, renamedSymbol, newName);
                            break;
					}
                }
            }
        }
        /// <summary>
        /// Renames inside the implementation's qualified name, for example TFoo in "TFoo.Bar".
        /// </summary>
        private void RenameAggregateMethodName(MethodNode method, Symbol renamedSymbol, string newName)
        {
            if( method.implNode != null )
            {
                if( deletedNodes == null || !deletedNodes.Contains(method.implNode) )
                {
                    RenameSymbolName(method.implNode.name, renamedSymbol, newName);
                }
            }
        }
        /// <summary>
        /// Replaces the text of an Unresolved name whose symbol matches. Dotted names are searched
        /// left side first, and the search stops at the first rename. Example: renaming TFoo in
        /// "TFoo.Bar" changes only the left part.
        /// </summary>
        bool RenameSymbolName(Node name, Symbol renamedSymbol, string newName)
        {
            if( name != null )
            {
                if( name.kind == Node.Kind.Unresolved )
                {
                    if( name.symbol == renamedSymbol )
                    {
                        updaters[name.fileMarker].Delete(name.startLoc, name.endLoc-name.startLoc);
                        updaters[name.fileMarker].Add(name.startLoc, newName);
                        return true;
                    }
                }
                else if( name.kind == Node.Kind.Dot )
                {
                    BinaryOp dot = (BinaryOp)name;
                    if( RenameSymbolName(dot.left, renamedSymbol, newName) )
                        return true;
                    return RenameSymbolName(dot.right, renamedSymbol, newName);
                }
            }
            return false;
        }
        /// <summary>
        /// Walks attribute lists and index expressions. Only names in the argument part of
        /// attribute calls are renamed.
        /// </summary>
        void RenameAttributes(Symbol symRenaming, string newName, Node attributes)
        {
			if( attributes == null )
				return;
                
			switch( attributes.kind )
			{
				case Node.Kind.List:
                    foreach( Node attribute in attributes )
                    {
                        RenameAttributes(symRenaming, newName, attribute);
                    }
                    break;

				case Node.Kind.Index:
				{
					BinaryOp nc = (BinaryOp)attributes;
					this.RenameAttributes(symRenaming, newName, nc.left);
					this.RenameAttributes(symRenaming, newName, nc.right);
					break;
				}

				case Node.Kind.Attribute:
				{
					Elrevia.Delphi.Attribute attr = (Elrevia.Delphi.Attribute)attributes;
					if( attr.parms != null )
                    {
						// Only call-shaped parameters are handled; other attribute parameter forms
						// are left unchanged.
						if( attr.parms.kind == Node.Kind.Call )
                        {
							BinaryOp call = (BinaryOp)attr.parms;
							if( call.right != null )
							{
								RenameSymbolName(call.right, symRenaming, newName);
							}
                        }
                    }
					break;
				}
            }
        }
        /// <summary>
        /// Rewrites a declaration keyword. Nine characters are removed at the start after
        /// attributes and "function" is written there, then ": resultType" is appended after the
        /// parameters, or after the name when there are none.
        /// </summary>
        void InternalProcedureToFunction(MethodNode methodNode, string resultType)
        {
			updaters[methodNode.fileMarker].Delete(methodNode.nonAttrStart, 9);
			updaters[methodNode.fileMarker].Add(methodNode.nonAttrStart, "function");
            int insertLoc = methodNode.name.endLoc;
            if( methodNode.parms != null )
                insertLoc = methodNode.parms.endLoc;
			updaters[methodNode.fileMarker].Add(insertLoc, ": " + resultType);
        }
        /// <summary>
        /// The reverse rewrite. Eight characters are removed at the keyword and "procedure" is
        /// written there, then the return-type node is removed from its markLoc so no stray spacing
        /// stays.
        /// </summary>
        void InternalFunctionToProcedure(MethodNode methodNode)
        {
			updaters[methodNode.fileMarker].Delete(methodNode.nonAttrStart, 8);
			updaters[methodNode.fileMarker].Add(methodNode.nonAttrStart, "procedure");
			if( methodNode.returnType != null )
			{
				updaters[methodNode.fileMarker].Delete(methodNode.returnType.markLoc, methodNode.returnType.endLoc-methodNode.returnType.markLoc);
			}
        }

        /// <summary>
        /// Searches typeDecl for the MethodNode that contains the symbol's declaring node; the
        /// result is null when there is none.
        /// </summary>
        static public ScopedNode FindNodeFromSymbol(AggregateNode typeDecl, Symbol s)
        {
            if( s != null )
            {
                Node mnode = (Node)s.Data;
                if( mnode != null )
                {
                    return (MethodNode)FindContainerNodeOfType(typeDecl, mnode, typeof(MethodNode));
                }
            }
            return null;
        }
        /// <summary>
        /// Finds the innermost ScopedNode around child, for example the method or type that holds
        /// it.
        /// </summary>
        static public ScopedNode FindScopeForNode(CompiledNode compiledNode, Node child)
        {
            Node result = null;
            FindNode(child, compiledNode, ref result, typeof(ScopedNode));
            return (ScopedNode)result;
        }

        public AggregateNode FindAggregateNodeContaining(Node n)
        {
            Node result = null;
            FindNode(n, compiledNode, ref result, typeof(AggregateNode));
            return (AggregateNode)result;
        }
        public AggregateNode FindAggregateNodeContaining(CompiledNode compiledNode, Node containingNode)
        {
            Node result = null;
            FindNode(containingNode, compiledNode, ref result, typeof(AggregateNode));
            return (AggregateNode)result;
        }
        /// <summary>
        /// The search keys on nodeToLookFor's start offset, so a container is found even when the
        /// node is not its direct child.
        /// </summary>
        static public Node FindContainerNodeOfType(Node startingContainer, Node nodeToLookFor, Type typeToLookFor)
        {
            Node result = null;
            FindNode(nodeToLookFor, startingContainer, ref result, typeToLookFor);
            return result;
        }
        /// <summary>
        /// Within the nearest section around nameNode, returns the declaration whose span holds the
        /// name, or null.
        /// </summary>
        static public Node FindTypeNodeDeclaration(CompiledNode compiledNode, Node nameNode)
        {
            SectionNode sectionNode = (SectionNode)FindContainerNodeOfType(compiledNode, nameNode, typeof(SectionNode));
            if( sectionNode != null )
            {
                foreach( Node node in sectionNode )
                {
                    if( node.ContainsOffset(nameNode.startLoc) )
                        return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Indent levels are counted from the root down to n's start offset and start at zero.
        /// </summary>
        public int FindCurrentIndent(Node n)
        {
            int indent = 0;
            FindCurrentIndent(compiledNode, n.startLoc, ref indent);
            return indent;
        }
        /// <summary>
        /// Also creates the deletion table on first use, so later code can test it without a null
        /// check.
        /// </summary>
        public bool IsDeleted(Node node)
        {
            if( deletedNodes == null )
            {
                deletedNodes = new Hashtable();
                return false;
            }
            
            if( deletedNodes.Contains(node) )
                return true;
            return false;
        }

        static public bool IsValidIdentifier(string value)
        {
            return CodeGenUtils.IsValidIdentifier(value);
        }
        /// <summary>
        /// Splits a dotted name. Each part must be an identifier, string or file. A part other than
        /// the first that fails is retried with a leading '&amp;'. A null or empty value is
        /// rejected outright.
        /// </summary>
        static public bool IsValidType(string value)
        {
            if( value == null || value == "" )
                return false;
            
            string[] names = value.Split('.');
            for( int i = 0; i < names.Length; ++i )
            {	
                string name = names[i];
                if( !IsValidTypeName(name) )
                {
                    if( i <= 0 )
                        return false;
                    if( !IsValidTypeName("&" + name) )
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// System always counts as present when a clause exists. A null clause reports false even
        /// for System.
        /// </summary>
        static public bool InUsesList(string usesName, UsesNode usesClause)
        {
            if( usesClause == null )
                return false;
            if( String.Compare(usesName, "System", true, CultureInfo.InvariantCulture) == 0)
                return true;
            return FindUsesNodeForUsesName(usesName, usesClause) != null;
        }

        /// <summary>
        /// Looks for a forward declaration (a named aggregate without members) whose name exactly
        /// matches, case-sensitively. One placed after aggNode is deleted and true is returned,
        /// since a new forward must go earlier. One placed before returns false, and none found
        /// returns true.
        /// </summary>
        public bool NeedForwardInsertion(AggregateNode aggNode, string name)
        {
            if( aggNode == null || aggNode.typeSection == null )
                return true;

            foreach( Node node in aggNode.typeSection.nodes )
            {
                AggregateNode containingAgg = node as AggregateNode;
                if( containingAgg == null || containingAgg.name == null || containingAgg.members != null )
                    continue;

                string sName = Node.NameOf(containingAgg.name);
                if( sName.Equals(name) )
                {
                    if( containingAgg.startLoc > aggNode.startLoc )
                    {
                        this.InternalDeleteNode(containingAgg, true);
                        return true;
                    }
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Entry point for a method body. Only its statements are searched, and without them the
        /// result is TObject.
        /// </summary>
        static public string SuggestType(Block block, Node targetNode)
        {
            if( block != null && block.statements != null )
            {
                return SuggestType(block.statements, targetNode);
            }
            return defaultType;
        }
        static public string SuggestType(CompoundStatement compoundStatement, Node targetNode)
        {
            return SuggestTypeStatementList(compoundStatement.statementList, targetNode);
        }

        /// <summary>
        /// Chooses a type for targetNode from the statement holding it, recursing into nested
        /// statements. Some contexts force a result: labels give "label", case labels and
        /// exception-handler declarations give null, and a raise "at" part defaults to Pointer.
        /// </summary>
        static public string SuggestType(Statement statement, Node targetNode)
        {
			switch( statement.kind )
			{
				case Node.Kind.Labeled:
				{
					Labeled ln = (Labeled)statement;
					if( ln.label == targetNode )
						return "label";
					return SuggestType(ln.statement, targetNode);
				}

				case Node.Kind.Drop:
				{
					Drop d = (Drop)statement;
					return SuggestTypeFromExpression(d.expression, targetNode, defaultType);
				}

				case Node.Kind.Goto:
				{
					Goto g = (Goto)statement;
					if( targetNode == g.label )
						return "label";
					break;
				}

				case Node.Kind.Raise:
				{
					Raise r = (Raise)statement;
					if( r.atAddress != null && r.atAddress.ContainsOffset(targetNode.startLoc) )
					{
						return SuggestTypeFromExpression(r.atAddress, targetNode, "Pointer");
					}
					if( r.expression != null )
						return SuggestTypeFromExpression(r.expression, targetNode, defaultType);
					break;
				}

				case Node.Kind.Compound:
				{
					CompoundStatement cs = (CompoundStatement)statement;
					return SuggestTypeStatementList(cs.statementList, targetNode);
				}

				// A target in the condition defaults to Boolean. Otherwise the branch holding it
				// is searched.
				case Node.Kind.If:
				{
					If i = (If)statement;
					if( i.expression != null && i.expression.ContainsOffset(targetNode.startLoc) )
						return SuggestTypeFromExpression(i.expression, targetNode, "Boolean");
					if( i.thenPart != null && i.thenPart.ContainsOffset(targetNode.startLoc) )
						return SuggestType(i.thenPart, targetNode);
					if( i.elsePart != null && i.elsePart.ContainsOffset(targetNode.startLoc) )
						return SuggestType(i.elsePart, targetNode);
					break;
				}

				// A target in the selector defaults to Integer. A target among a selector's labels
				// returns null, while one in a branch statement is searched within it.
				case Node.Kind.Case:
				{
					CaseStatement cs = (CaseStatement)statement;
					if( cs.expression != null && cs.expression.ContainsOffset(targetNode.startLoc) )
						return SuggestTypeFromExpression(cs.expression, targetNode, "Integer");
					if( cs.elseStatementList != null && cs.elseStatementList.ContainsOffset(targetNode.startLoc) )
						return SuggestTypeStatementList(cs.elseStatementList, targetNode);
					if( cs.caseSelectors != null )
					{
						foreach( CaseSelector sel in cs.caseSelectors )
						{
							if( sel.ContainsOffset(targetNode.startLoc) )
							{
								if( sel.labels != null && sel.labels.ContainsOffset(targetNode.startLoc) )
									return null;
								if( sel.statement != null )
									return SuggestType(sel.statement, targetNode);
							}
						}
					}
					break;
				}

				case Node.Kind.Repeat:
				{
					Repeat r = (Repeat)statement;
					if( r.expression != null && r.expression.ContainsOffset(targetNode.startLoc) )
						return SuggestTypeFromExpression(r.expression, targetNode, "Boolean");
					if( r.statementList != null && r.statementList.ContainsOffset(targetNode.startLoc) )
						return SuggestTypeStatementList(r.statementList, targetNode);
					break;
				}

				case Node.Kind.While:
				{
					While w = (While)statement;
					if( w.expression != null && w.expression.ContainsOffset(targetNode.startLoc) )
						return SuggestTypeFromExpression(w.expression, targetNode, "Boolean");
					if( w.statement != null )
						return SuggestType(w.statement, targetNode);
					break;
				}

				// For a loop variable, the initializer's type is used, defaulting to Integer. A
				// target inside the initializer defaults to what the terminator suggests, and one
				// in the terminator defaults to what the initializer suggests. Example: in "for i
				// := X to Count", X takes the type suggested by Count. The body is searched only
				// when no bound gave a type.
				case Node.Kind.For:
				{
					For f = (For)statement;
					string type = null;
					if( f.forSymbol == targetNode )
					{
						if( f.initializer != null )
							type = SuggestTypeFromExpression(f.initializer, targetNode, "Integer");
					}
					else if( f.initializer != null && f.initializer.ContainsOffset(targetNode.startLoc) )
					{
						string term = defaultType;
						if( f.terminator != null )
							term = SuggestTypeFromExpression(f.terminator, targetNode, "Integer");
						type = SuggestTypeFromExpression(f.initializer, targetNode, term);
					}
					else if( f.inExpression != null && f.inExpression.ContainsOffset(targetNode.startLoc) )
					{
						type = SuggestTypeFromExpression(f.inExpression, targetNode, defaultType);
					}
					else if( f.terminator != null && f.terminator.ContainsOffset(targetNode.startLoc) )
					{
						string init = defaultType;
						if( f.initializer != null )
							init = SuggestTypeFromExpression(f.initializer, targetNode, "Integer");
						type = SuggestTypeFromExpression(f.terminator, targetNode, init);
					}
					if( type != null )
						return type;
					if( f.statement != null )
						return SuggestType(f.statement, targetNode);
					break;
				}

				// A with statement's expressions are used whenever present, even when the target
				// sits in its body.
				case Node.Kind.With:
				{
					With wn = (With)statement;
					if( wn.expressionList != null )
						return SuggestTypeFromExpression(wn.expressionList, targetNode, defaultType);
					if( wn.statement != null )
						return SuggestType(wn.statement, targetNode);
					break;
				}

				// Except handlers are searched first. A target in an "on" declaration returns
				// null. Finally-statements are chosen when the target starts at or after them, and
				// the protected statements otherwise.
				case Node.Kind.Try:
				{
					Try wn = (Try)statement;
					if( wn.exceptClause != null && wn.exceptClause.ContainsOffset(targetNode.startLoc) )
					{
						foreach( Node node in wn.exceptClause )
						{
							Statement sn = node as Statement;
							if( sn != null && sn.ContainsOffset(targetNode.startLoc) )
								return SuggestType(sn, targetNode);
							if( sn == null )
							{
								OnStatement os = node as OnStatement;
								if( os != null && os.ContainsOffset(targetNode.startLoc) )
								{
									if( os.declaration != null && os.declaration.ContainsOffset(targetNode.startLoc) )
										return null;
									if( os.statement != null )
										return SuggestType(os.statement, targetNode);
								}
							}
						}
					}
					if( wn.finallyStatements != null && targetNode.startLoc >= wn.finallyStatements.startLoc )
						return SuggestTypeStatementList(wn.finallyStatements, targetNode);
					else
						return SuggestTypeStatementList(wn.statements, targetNode);
				}
			}
            return defaultType;
        }
        
        /// <summary>
        /// Reads the text between two offsets through the IDE's virtual file service, so unsaved
        /// editor content is included. The bytes are decoded as UTF-8, which treats the offsets as
        /// byte offsets. An empty or inverted range, or no reader, gives an empty string, and the
        /// reader is closed even if reading throws.
        /// </summary>
        static public string TextFor(string filename, int startLoc, int endLoc)
        {
            if( startLoc >= endLoc )
                return string.Empty;

            IOTAFileReader r = ElreviaIDE.VirtualFileService.GetReader(filename, startLoc);
			if (r != null)
			{
				try
				{
					byte[] buffer = r.Read(endLoc - startLoc, 0);
					System.Text.Encoding decoder = System.Text.Encoding.UTF8;
					string s = decoder.GetString(buffer, 0, buffer.Length);
					return s;
				}
				finally
				{
					r.Close();
				}
			}

            return string.Empty;
        }
		#region "AST calculation

        /// <summary>
        /// Local declarations are supported for method scopes only; see AddToSection.
        /// </summary>
        public void AddConst(ScopedNode scope, string constName, string constType, string initializer)
		{
			AddToSection(scope, constName, constType, initializer, Node.Kind.ConstSection);
		}

        /// <summary>
        /// The insert spot and whether a visibility keyword must be written come from the
        /// aggregate's InsertSpots. The writer starts one level shallower than the aggregate's
        /// depth so a new keyword sits at section level. It then steps one deeper for the field
        /// line.
        /// </summary>
        public void AddField(AggregateNode parentNode, Visibility visibility, string varName, string varType)
        {
            InsertSpots spots = this.GetInsertSpots(parentNode);
            bool needVisDef;
            int insertLoc = spots.GetLocation(visibility, Node.Kind.Field, out needVisDef);

            TextWriter wr = new StringWriter();
            IndentedTextWriter itw = this.WrapTextWriter(wr);
            itw.Indent = FindCurrentIndent(parentNode) - 1;
            if( needVisDef )
            {
                itw.WriteLine();
                itw.Write(VisToText(visibility));
            }
            itw.WriteLine();
            itw.Indent += 1;

            itw.Write(varName);
            itw.Write(": ");
            itw.Write(varType);
            itw.Write(";");
            updaters[parentNode.fileMarker].Add(insertLoc, wr.ToString());
        }
        /// <summary>
        /// Same placement rules as AddConst, with a var section and no initializer.
        /// </summary>
        public void AddVar(ScopedNode scope, string varName, string varType)
		{
			AddToSection(scope, varName, varType, null, Node.Kind.VarSection);
		}
        public void AddThreadVar(ScopedNode scope, string varName, string varType)
        {
            AddToSection(scope, varName, varType, null, Node.Kind.ThreadVarSection);
        }

        /// <summary>
        /// Appends to an existing resourcestring section that comes before beforeNode. Otherwise a
        /// new section keyword is written where a new uses clause would go, so the string is
        /// declared ahead of its use.
        /// </summary>
        public void AddResourceString(Node beforeNode, string strName, string strValue)
		{
            TextWriter tw = new StringWriter();
            IndentedTextWriter itw = WrapTextWriter(tw);
			int insertLoc = 0;

            SectionNode resourceSection = FindResourceStringSection(beforeNode);
            if( resourceSection == null )
            {
                if( compiledNode is UnitNode )
                {
                    insertLoc = GetNewUsesInsertLocForUnit(beforeNode);
                }
                else if( compiledNode is ProgramNode )
                {
                    insertLoc = GetNewUsesInsertLocForProgram();
                }
                WriteResourceStringKeyword(itw);
                itw.Indent += 1;
            }
            else
            {
                insertLoc = resourceSection.endLoc;
                itw.WriteLine();
                itw.Indent += 1;
            }

            itw.Write(strName);
            itw.Write(" = ");

            // The '|' wrap marker is switched off during quoting so a '|' inside the string value
            // is written as is. The finally block puts it back even if quoting throws.
            WrappedTextWriter wtw = (WrappedTextWriter)itw.InnerWriter;
            char tmp = wtw.WrapChar;
            try
            {
                wtw.WrapChar = '\0';
                CodeGenUtils.QuoteSnippetString(itw, strValue, WrapColumn);
            }
			finally
			{
				wtw.WrapChar = tmp;
			}

            itw.Write(";");
            updaters[beforeNode.fileMarker].Add(insertLoc, tw.ToString());
        }
		/// <summary>
		/// Handles only method, constructor and destructor scopes, and only the var, const,
		/// resourcestring and threadvar kinds. Other scopes or kinds leave the source unchanged.
		/// The name, optional type and optional initializer are written with '|' break points after
		/// the colon and the equals sign.
		/// </summary>
		public void AddToSection(ScopedNode scope, string varName, string varType, string initializer, Node.Kind kind)
		{
			if( scope.kind == Node.Kind.Method ||
				scope.kind == Node.Kind.Ctor ||
				scope.kind == Node.Kind.Dtor )
			{
                TextWriter tw = new StringWriter();
                MethodNode mn = (MethodNode)scope;
                int insertLoc;
                
                IndentedTextWriter itw;
				bool addNL = false;
                if( kind == Node.Kind.VarSection )
                {
                    itw = CreateSectionWriter(tw, mn, out insertLoc, kind, "var", ref addNL);
                }
                else if( kind == Node.Kind.ConstSection )
                {
                    itw = CreateSectionWriter(tw, mn, out insertLoc, kind, "const", ref addNL);
                }
                else if( kind == Node.Kind.ResourceStrSection ) 
                {
                    itw = CreateSectionWriter(tw, mn, out insertLoc, kind, "resourcestring", ref addNL);
                }
                else if( kind == Node.Kind.ThreadVarSection )
                {
                    itw = CreateSectionWriter(tw, mn, out insertLoc, kind, "threadvar", ref addNL);
                }
                else
                    return;

                itw.Write(varName);
                if( varType != null )
                {
                    itw.Write(": |");
                    itw.Write(varType);
                }
                if( initializer != null )
                {
                    itw.Write(" = |");
                    // Resourcestring initializers are emitted as quoted strings, while other
                    // initializers are written verbatim as expressions.
                    if( kind == Node.Kind.ResourceStrSection )
                    {
                        CodeGenUtils.QuoteSnippetString(itw, initializer, WrapColumn);
                    }
                    else
                        itw.Write(initializer);
                }
                itw.Write(";");
				// When the text went in at the body start, a line break plus one space per indent
				// level keeps the following code off the inserted line.
				if( addNL )
				{
					itw.Write(itw.NewLine);
					for( int i = 0; i < itw.Indent; ++i )
						itw.Write(" ");
				}
                updaters[scope.fileMarker].Add(insertLoc, tw.ToString());
            }
		}
        /// <summary>
        /// Uses the cached section offset when available. Otherwise it computes one, which may
        /// queue a "type" keyword first, so the declaration text follows it.
        /// </summary>
        public void InsertTypeDeclaration(string typeText, InsertLocation insertLocation)
        {
            int currinsertrec = this.GetCachedInsertLocationForType(insertLocation);
            if( currinsertrec == -1 )
            {
                if( compiledNode is UnitNode ) 
                {
                    currinsertrec = this.GetUnitNodeTypeLocation(insertLocation);
                }
                else if( compiledNode is ProgramNode )
                {
                    currinsertrec = this.GetProgramNodeTypeLocation();
                }
            }
			updaters[compiledNode.fileMarker].Add(currinsertrec, typeText);
        }
        /// <summary>
        /// Adds at the very end of the implementation section, and clears the cached implementation
        /// type offset if it is the same spot.
        /// </summary>
        public void InsertTypeImplementation(string typeText)
        {
            ValidateUnitNodeImplementations();
            int currinsertimpl = CompiledAsUnit.implementationSection.endLoc;
            InvalidateImplSectionsIf(currinsertimpl);
            updaters[compiledNode.fileMarker].Add(currinsertimpl, typeText);
        }
        /// <summary>
        /// New assembly attributes follow any existing ones, or else go at the end of the interface
        /// section. An endLoc of 0 counts as no existing attributes.
        /// </summary>
        public void InsertAssemblyAttributes(UnitNode unitNode, string attributeText)
        {
            int insertLoc = unitNode.interfaceSection.endLoc;
            if( unitNode.assemblyAttributes != null && unitNode.assemblyAttributes.endLoc != 0 )
            {
                insertLoc = unitNode.assemblyAttributes.endLoc;
            }
            updaters[unitNode.fileMarker].Add(insertLoc, attributeText);
        }
		public void InsertAttributes(AttributableNode node, string attributeText)
		{
			updaters[node.fileMarker].Add(node.startLoc, attributeText);
		}

        /// <summary>
        /// markLoc puts the forward declarations ahead of the type, including the whitespace before
        /// it.
        /// </summary>
        public void InsertForwardDeclarations(AggregateNode node, string declarations)
        {
            updaters[node.fileMarker].Add(node.markLoc, declarations);
        }

        /// <summary>
        /// The visibility header, plus "type" for nested type declarations, and the member text are
        /// added at the same offset, header first. When no header is needed, a nested type
        /// declaration still gets a line break first.
        /// </summary>
        public void InsertTypeMember(string memberText, AggregateNode parentNode, Visibility visibility, Node.Kind nodeKind)
        {
            InsertSpots spots = this.GetInsertSpots(parentNode);
            int insertLoc;
            bool isTypeDecl = InsertSpots.IsTypeDecl(nodeKind);
            bool needVisDef;
            insertLoc = spots.GetLocation(visibility, nodeKind, out needVisDef);
            
            TextWriter textWriter = new StringWriter();
            if( needVisDef )
            {
                textWriter.WriteLine();
                textWriter.Write(this.IndentString);
                textWriter.Write(this.VisToText(visibility));
                if( isTypeDecl )
                {
                    textWriter.WriteLine();
                    textWriter.Write(this.IndentString);
                    textWriter.Write("type");
                }
            }
            else
            {
                if( isTypeDecl )
                    textWriter.WriteLine();
            }
            updaters[parentNode.fileMarker].Add(insertLoc, textWriter.ToString());
            updaters[parentNode.fileMarker].Add(insertLoc, memberText);
        }
        /// <summary>
        /// Picks where a member's implementation goes and caches it per aggregate. For units the
        /// first call searches sections and members backwards for the last method that has an
        /// implementation, and uses its end. Without one, a "{ TypeName }" comment is queued at the
        /// end of the implementation section and that offset is used. The fileMarker is kept
        /// alongside, since an implementation may live in another file.
        /// </summary>
        public void InsertTypeMemberImpl(string memberText, AggregateNode parentNode)
        {
            int memberImplLocation = -1;
            int memberIndex = -1;
            if( CompiledAsUnit != null )
            {
                ValidateUnitNodeImplementations();
                if( memberImplLocations == null )
                {
                    memberImplLocations = new Hashtable();
                    updaterIndices = new Hashtable();
                }
                if( memberImplLocations.Contains(parentNode) )
                {
                    memberImplLocation = (int)memberImplLocations[parentNode];
                    memberIndex = (int)updaterIndices[parentNode];
                }
                else
                {
                    memberImplLocation = -1;
                    if( parentNode.members != null )
                    {
                        for( int i = parentNode.members.Count - 1; i >= 0; --i )
                        {
                            ClassSectionNode section = parentNode.members[i] as ClassSectionNode;
                            if( section != null )
                            {
                                for( int j = section.Count - 1; j >= 0; --j )
                                {
                                    MethodNode method = section[j] as MethodNode;
                                    if( method != null && method.implNode != null )
                                    {
                                        memberImplLocation = method.implNode.endLoc;
										memberIndex = method.implNode.fileMarker;
                                        break;
                                    }
                                }
                            }
                            if( memberImplLocation != -1 )
                                break;
                        }
                    }
                    if( memberImplLocation == -1 )
                    {
						// Add at end of implementation section
                        memberImplLocation = CompiledAsUnit.implementationSection.endLoc;
						memberIndex = CompiledAsUnit.fileMarker;
                        TextWriter textWriter = new StringWriter();
                        textWriter.WriteLine();
                        textWriter.WriteLine();
                        textWriter.Write("{ ");
                        textWriter.Write(Node.NameOf(parentNode.name));
                        textWriter.WriteLine(" }");
                        updaters[parentNode.fileMarker].Add(memberImplLocation, textWriter.ToString());
                    }
                    this.memberImplLocations[parentNode] = memberImplLocation;
                    this.updaterIndices[parentNode] = memberIndex;
                    InvalidateImplSectionsIf(memberImplLocation);
                }
            }
			else if( CompiledAsProgram != null )
			{
				// Add at end of class definition
				memberImplLocation = parentNode.endLoc;
				memberIndex = parentNode.fileMarker;
				if( parentNode.members != null )
				{
					for( int i = parentNode.members.Count - 1; i >= 0; --i )
					{
						ClassSectionNode section = parentNode.members[i] as ClassSectionNode;
						if( section != null )
						{
							for( int j = section.Count - 1; j >= 0; --j )
							{
								MethodNode method = section[j] as MethodNode;
								if( method != null && method.implNode != null && method.implNode.endLoc > memberImplLocation )
								{
									memberImplLocation = method.implNode.endLoc;
									memberIndex = method.implNode.fileMarker;
								}
							}
						}
					}
				}
				InvalidateImplSectionsIf(memberImplLocation);
			}

	        // Nothing is written when no spot was found, which is the case for roots that are
	        // neither units nor programs.
	        if (memberImplLocation != -1 && memberIndex != -1)
			{
				updaters[memberIndex].Add(memberImplLocation, memberText);
	        }
		}

        /// <summary>
        /// A method without a body or statements is treated as unformatted code. The statement goes
        /// on a new line at a fixed offset into the statement list, one level deeper than the list.
        /// </summary>
        public void InsertStatement(MethodNode method, string statement)
        {
            if( method == null || method.body == null || method.body.statements == null )
            {
                this.ThrowCodeNotFormatted();
            }

            IndentedTextWriter writer = new IndentedTextWriter(new StringWriter(), this.IndentString);
            writer.Indent = this.FindCurrentIndent(method.body.statements) + 1;
            int insertLoc = method.body.statements.startLoc+5;
            writer.WriteLine();
            writer.Write(statement);
            updaters[method.fileMarker].Add(insertLoc, writer.InnerWriter.ToString());
        }

		public void DeleteNode(Node node)
		{
			DeleteNode(node, true, true);
		}

        public void DeleteNode(Node node, bool deleteWhitespace)
        {
            DeleteNode(node, deleteWhitespace, true);
        }
		
		/// <summary>
		/// Deletes a node and everything tied to it. The deletion starts at the attributes when
		/// present, from markLoc when whitespace goes too. With deleteBody false, a method with a
		/// declEnd loses only its heading. Whitespace deletions also remove forward declarations,
		/// emptied sections and property accessors. Methods take their implementation with them,
		/// and types without their own symbol take the attributes that reference their type's
		/// symbol.
		/// </summary>
		public void DeleteNode(Node node, bool deleteWhitespace, bool deleteBody)
		{
            if( this.deletedNodes == null )
                this.deletedNodes = new Hashtable();

            if( this.deletedNodes.Contains(node) )
                return;
            int startLoc;
            if( deleteWhitespace )
            {
                if( node is AttributableNode && (node as AttributableNode).attributes != null )
                {
                    startLoc = (node as AttributableNode).attributes.markLoc;
                }
                else
                    startLoc = node.markLoc;
            }
            else
            {
                if( node is AttributableNode && (node as AttributableNode).attributes != null )
                {
                    startLoc = (node as AttributableNode).attributes.startLoc;
                }
                else
                    startLoc = node.startLoc;
            }
            // Recorded before the cascade so that recursive calls reaching this node again stop at
            // the Contains check.
            this.deletedNodes[node] = startLoc;
            int endLoc = node.endLoc;
            if( !deleteBody )
            {
                MethodNode methodNode = node as MethodNode;
                if( methodNode != null && methodNode.declEnd > 0)
                {
                    endLoc = methodNode.declEnd;
                }
            }            
            int length = endLoc - startLoc;
			updaters[node.fileMarker].Delete(startLoc, length);
            
            AggregateNode anode = node as AggregateNode;
            if( anode != null )
            {
                if( deleteWhitespace )
                {
                    this.DeleteAggNode(anode, deleteWhitespace);
                }
            }

            if( deleteWhitespace )
            {
                switch( node.kind )
                {
                    case Node.Kind.Const:
                    case Node.Kind.Var:
                    case Node.Kind.ThreadVar:
                    case Node.Kind.Method:

                    case Node.Kind.Record:
                    case Node.Kind.Interface:
                    case Node.Kind.Class:
                    case Node.Kind.ClassHelper:

                    case Node.Kind.Label:
                    case Node.Kind.Export:

                    case Node.Kind.BasicType:
                    case Node.Kind.TypeType:

                        // After a declaration goes, its section is checked and removed if every
                        // member is gone. An aggregate falls back to its type section.
                        SectionNode sn = FindSectionNode(node);
                        if( sn == null && anode != null )
                            sn = anode.typeSection;
                        if( sn != null )
                            this.DeleteSectionNode(sn, deleteWhitespace);
                        break;

                    case Node.Kind.ClassSection:
                    case Node.Kind.ClassOf:
                    case Node.Kind.OnDecl:
                    case Node.Kind.ResourceString:
                    case Node.Kind.RecordVarSection:
                    case Node.Kind.RecordCaseSection:
                        break;
                }
                if( node is ScopedNode )
                {
                    ScopedNode inode = node as ScopedNode;
                    if( inode.sectionNode != null ) 
                    {
                        this.DeleteSectionNode(inode.sectionNode, deleteWhitespace);
                    }
                }
            }
            // The getter and setter methods named by a property are removed with it, but only when
            // whitespace is being deleted.
            if( node.kind == Node.Kind.Property )
            {
                PropertyNode pnode = (PropertyNode)node;
                Node nodeToDelete = this.FindNodeFromSymbol(pnode.readSymbol);
                if( nodeToDelete != null )
                {
                    if( deleteWhitespace )
                        this.DeleteNode(nodeToDelete, deleteWhitespace);
                }
                nodeToDelete = this.FindNodeFromSymbol(pnode.writeSymbol);
                if( nodeToDelete != null )
                {
                    if( deleteWhitespace )
                        DeleteNode(nodeToDelete, deleteWhitespace);
                }
            }

            if( node.kind == Node.Kind.Method ||
				node.kind == Node.Kind.Ctor ||
				node.kind == Node.Kind.Dtor )
            {
                MethodNode method = (MethodNode)node;
                if( method.implNode != null )
                {
                    this.DeleteNode(method.implNode, deleteWhitespace, deleteBody);
                }
            }
            else if( node.kind == Node.Kind.Class ||
                node.kind == Node.Kind.ClassHelper ||
                node.kind == Node.Kind.Record ||
                node.kind == Node.Kind.Interface )
            {
                Symbol sym = node.symbol;
                if( sym == null && node.type != null )
                {
                    sym = node.type.Symbol;
                    if( sym != null )
                    {
                        this.DeleteAttributeNodes(compiledNode.assemblyAttributes, sym);
                        this.DeleteAttributeReferences(sym);
                    }
                }
            }
		}
		/// <summary>
		/// Removes one name from a declaration such as "var A, B: Integer;". When every name in the
		/// list is gone, the text before the names and everything after them (type and terminator)
		/// is deleted too. The emptied section is then checked for removal.
		/// </summary>
		public void DeleteVarNameNode(VarNode varNode, Node nameNode)
		{
		    if(IsDeleted(varNode) || IsDeleted(nameNode))
		        return;

            if( varNode.name.kind == Node.Kind.Comma )
            {
                bool handled = this.DeleteNodeInCommaNodes(nameNode, (CommaNode)varNode.name);
                if( !handled )
                {
                    this.deletedNodes[varNode] = varNode.markLoc;
                    updaters[varNode.fileMarker].Delete(varNode.markLoc, varNode.startLoc - varNode.markLoc);

                    int varStart = varNode.name.endLoc;
                    updaters[varNode.fileMarker].Delete(varStart, varNode.endLoc-varStart);

                    SectionNode sectionNode = FindSectionNode(varNode);
                    if( sectionNode != null )
                        this.DeleteSectionNode(sectionNode, true);
                }
            }
            else
            {
                this.DeleteNode(varNode);
            }
		}
		
		/// <summary>
		/// A label section's names are the section's first node. A single label deletes the whole
		/// section. The label is pre-marked with offset 0 so IsDeleted reports it, though its own
		/// text goes with the section.
		/// </summary>
		public void DeleteLabelNode(Node node)
		{
            if( this.IsDeleted(node) )
                return;
            SectionNode sn = (SectionNode)FindContainerNodeOfType(compiledNode, node, typeof(SectionNode));
            if( sn == null || sn.nodes.Count == 0 )
                throw new CodeUpdatingException(GlobalResources.GetString("strExpectedToFindNode"));

            Node declNode = sn.nodes[0];
            if( declNode.kind == Node.Kind.Comma )
            {
                bool handled = this.DeleteNodeInCommaNodes(node, (CommaNode)declNode);
                if( !handled )
                {
                    Node leftMost = declNode;
                    while( leftMost.kind == Node.Kind.Comma )
                    {
                        leftMost = ((BinaryOp)leftMost).left;
                    }
                    updaters[node.fileMarker].Delete(sn.markLoc, leftMost.startLoc - sn.markLoc);

                    Node rightMost = ((BinaryOp)declNode).right;
                    updaters[node.fileMarker].Delete(rightMost.endLoc, sn.endLoc - rightMost.endLoc);
                }
            }
            else
            {
                this.deletedNodes[node] = 0;
                DeleteNode(sn, true);
            }
		}
		
		/// <summary>
		/// For units only the interface and implementation sections are removed, each from its
		/// markLoc, so the unit heading and anything after the implementation stay. Other roots are
		/// deleted as a single node.
		/// </summary>
		public void DeleteEverything()
		{
            if( compiledNode is UnitNode )
            {
                UnitNode un = (UnitNode)compiledNode;
                Node section = un.interfaceSection;
                if( section != null )
                    updaters[compiledNode.fileMarker].Delete(section.markLoc, section.endLoc - section.markLoc);
                section = un.implementationSection;
                if( section != null )
                    updaters[compiledNode.fileMarker].Delete(section.markLoc, section.endLoc - section.markLoc);
            }
            else
                DeleteNode(this.compiledNode);
		}
		
		/// <summary>
		/// Deletes from startLoc so surrounding whitespace is kept, then writes the new text at the
		/// same offset.
		/// </summary>
		public void ReplaceNode(Node node, string value)
		{
			this.InternalDeleteNode(node, false);
			updaters[node.fileMarker].Add(node.startLoc, value);
		}

        /// <summary>
        /// The node must be in deletedNodes, since its recorded start is unboxed without a check.
        /// It is the offset handed to RemoveDeletion to cancel the pending delete.
        /// </summary>
        public void UnDeleteNode(Node n)
        {
            int startLoc = (int)deletedNodes[n];
            deletedNodes.Remove(n);
            updaters[n.fileMarker].RemoveDeletion(startLoc);
        }
		public void ReplaceTypeMember(string memberText, int offset)
        {
            updaters[compiledNode.fileMarker].Add(offset, memberText);
        }
        /// <summary>
        /// Only qualified implementation names such as "TFoo.Bar" are handled. The part after the
        /// dot is replaced when it differs.
        /// </summary>
        public void UpdateImplNodeName(MethodNode node, string newName)
        {
            BinaryOp dotName = node.name as BinaryOp;
            if( dotName != null )
            {
                Unresolved unres = dotName.right as Unresolved;
                if( unres != null && unres.name != newName )
                {
                    updaters[node.fileMarker].Delete(unres.startLoc, unres.endLoc-unres.startLoc);
                    updaters[node.fileMarker].Add(unres.startLoc, newName);
                }
            }
        }
        /// <summary>
        /// Only simple Unresolved names are renamed, and an unchanged name returns before any edit.
        /// For aggregates, related declarations are renamed as well.
        /// </summary>
        public void UpdateNodeName(NamedNode node, string newName)
        {
            Symbol renamedSymbol = null;
            string oldName = null;
            if( node.name.kind == Node.Kind.Unresolved )
            {
                Unresolved nc = (Unresolved)node.name;
                oldName = nc.name;
                renamedSymbol = nc.symbol;
                if( oldName != newName )
                {
                    updaters[node.fileMarker].Delete(nc.startLoc, nc.endLoc-nc.startLoc);
                    updaters[node.fileMarker].Add(nc.startLoc, newName);
                }
                else
                    return;
            }
            else
                return;

            if( node is AggregateNode )
            {
                UpdateAggregateName((AggregateNode)node, newName, oldName, renamedSymbol);
            }
        }
        /// <summary>
        /// Renames the first earlier declaration with the old name (case-insensitive) in the same
        /// type section, such as a forward declaration. It then renames references in assembly
        /// attributes and in the qualified names of the type's method implementations.
        /// </summary>
        void UpdateAggregateName(AggregateNode node, string newName, string oldName, Symbol symRenaming)
        {
            SectionNode typeSection = node.typeSection;
            int nodeIndex = typeSection.nodes.IndexOf(node);
            for( int i = 0; i < nodeIndex; ++i )
            {
                AggregateNode an = typeSection.nodes[i] as AggregateNode;
                if( an != null && String.Compare(Node.NameOf(an.name), oldName, true) == 0 )
                {
                    updaters[node.fileMarker].Delete(an.name.startLoc, an.name.endLoc-an.name.startLoc);
                    updaters[node.fileMarker].Add(an.name.startLoc, newName);
                    break;
                }
            }

            this.RenameAttributes(symRenaming, newName, compiledNode.assemblyAttributes);
            if( symRenaming != null )
            {
                this.RenameAggregateMethods(symRenaming, newName, node);
            }
        }

        public void UpdateUsesList(InsertLocation insertLocation, IEnumerable items)
        {
            this.UpdateUsesList(insertLocation, items, new Hashtable());
        }
        /// <summary>
        /// Puts each name in the uses clause of the chosen section. A name found in the other
        /// section's clause is removed from there, so it is moved rather than duplicated. Names
        /// already present, and names in allOldImports (stored lowercased), are not added. When
        /// nothing is missing the method returns after the removals.
        /// </summary>
        public void UpdateUsesList(InsertLocation insertLocation, IEnumerable items, Hashtable allOldImports)
        {
            UsesNode intUsesNode = null;
            UsesNode implUsesNode = null;
            if( compiledNode is UnitNode )
            {
                if( CompiledAsUnit.interfaceSection != null )
                    intUsesNode = CompiledAsUnit.interfaceSection.usesClause;
                else if( insertLocation == InsertLocation.InterfaceSection )
                    ThrowCodeNotFormatted();
                if( CompiledAsUnit.implementationSection != null )
                    implUsesNode = CompiledAsUnit.implementationSection.usesClause;
                else if( insertLocation == InsertLocation.ImplementationSection )
                    ThrowCodeNotFormatted();
            }
            else if( compiledNode is ProgramNode )
            {
                ValidateProgramNodeBlock();
                intUsesNode = implUsesNode = CompiledAsProgram.block.uses;
            }
            else if( compiledNode is LibraryNode )
            {
                intUsesNode = implUsesNode = CompiledAsLibrary.block.uses;
            }

            UsesNode usesNode;
            if( insertLocation == InsertLocation.InterfaceSection )
                usesNode = intUsesNode;
            else
                usesNode = implUsesNode;

            int insertLoc;
            bool addUses = false;
            foreach( string name in items )
            {
                if( insertLocation == InsertLocation.InterfaceSection )
                {
                    if( !InUsesList(name, intUsesNode) )
                        addUses = true;
                    RemoveFromUsesList(name, implUsesNode);
                }
                else
                {
                    if( !InUsesList(name, implUsesNode))
                        addUses = true;
                    RemoveFromUsesList(name, intUsesNode);
                }
            }
            if( !addUses )
                return;

            StringWriter tw = new StringWriter();
            int startLoc = 1;
            bool isFirst = true;
            string firstCh;
            // With no clause, one is created right after the section keyword or the program title.
            // For units the keyword's last letter is deleted and written back at insertLoc, and
            // the new clause text is added at that same offset afterwards.
            if( usesNode == null )
            {
                if( compiledNode is UnitNode )
                {
                    if( insertLocation == InsertLocation.InterfaceSection )
                    {
                        insertLoc = CompiledAsUnit.interfaceSection.startLoc+8; // "interface".Length-1;
                        firstCh = "e";
                    }
                    else
                    {
                        insertLoc = CompiledAsUnit.implementationSection.startLoc+13; // "implementation".Length-1;
                        firstCh = "n";
                    }
                    
                    tw.WriteLine();
                    tw.WriteLine();
                    updaters[compiledNode.fileMarker].Delete(insertLoc, 1);
                    updaters[compiledNode.fileMarker].Add(insertLoc, firstCh);
                }
                else if( compiledNode is ProgramNode )
                {
                    if( CompiledAsProgram.titleNode == null )
                        this.ThrowCodeNotFormatted();
                    insertLoc = CompiledAsProgram.titleNode.endLoc;
                    tw.WriteLine();
                    tw.WriteLine();
                }
                else
                {
                    insertLoc = 0;
                    this.ThrowCodeNotFormatted();
                }
            }
            else
            {
                // An existing clause is extended after its last name, and the current column is
                // tracked from the location of that end offset.
                insertLoc = usesNode.usesList.endLoc;
                startLoc = projectManager.LocationFromOffset(usesNode.usesList.fileMarker, insertLoc).Column;
                isFirst = false;
            }
            bool needUses = false;
            foreach( string name in items )
            {
                if( !InUsesList(name, usesNode) && !allOldImports.Contains(name.ToLower(CultureInfo.InvariantCulture)) )
                {
                    if( !isFirst )
                        tw.Write(", ");
                    else
                    {
                        isFirst = false;
                        if( usesNode == null )
                        {
                            tw.WriteLine("uses");
                            tw.Write(IndentString);
                            needUses = true;
                        }
                    }
                    // Column tracking for wrapping counts name lengths only, not the ", "
                    // separators. Example: at column 70 with WrapLocation 80, a 12-character name
                    // gives 82, so a line break and indent come first and the column restarts at
                    // 12 plus the indent length.
                    startLoc += name.Length;
                    if( startLoc >= options.WrapLocation )
                    {
                        tw.WriteLine();
                        tw.Write(IndentString);
                        startLoc = name.Length + IndentString.Length;
                    }
                    tw.Write(name);
                }
            }
            // Only a newly created clause gets its terminator here; an existing clause keeps its
            // own.
            if( needUses )
                tw.Write(';');
            updaters[compiledNode.fileMarker].Add(insertLoc, tw.ToString());
        }
        /// <summary>
        /// Compares the declared base list with baseTypes by walking the left-nested comma tree
        /// from the rightmost name while counting the list down from its last index. Names are
        /// compared case-sensitively. Example: "(TBase, IFoo)" against ["TBase", "IFoo"] matches
        /// IFoo with index 1 and TBase with index 0, and ends with the index at -1, so nothing
        /// changes. A third entry would leave the index at 0 and force a rewrite.
        /// </summary>
        public bool UpdateBaseTypes(AggregateNode aggNode, IList baseTypes)
        {
            Node baseTypesNode = aggNode.typeList;
            bool changed = (((baseTypesNode == null)&&(baseTypes.Count != 0)) || ((baseTypesNode != null)&&(baseTypes.Count == 0)));
            int baseIndex=baseTypes.Count-1;
            for(; !changed && baseIndex>=0 && baseTypesNode != null; )
            {
				if (baseTypesNode.kind == Node.Kind.Paren)
				{
					baseTypesNode = ((BinaryOp)baseTypesNode).left;
					if (baseTypesNode == null)
						break;
				}

                if(baseTypesNode.kind == Node.Kind.Comma)
                {
                    BinaryOp binaryOp = (BinaryOp)baseTypesNode;
                    if(binaryOp.right != null)
                    {
                        string oldName = Node.NameOf(binaryOp.right);
                        string newName = (string)baseTypes[baseIndex];
                        if(newName != oldName)
                        {
                            changed = true;
                            break;
                        }
                        baseIndex--;
                    }
                    baseTypesNode = binaryOp.left;
                }
                else
                {
                    string oldName = Node.NameOf(baseTypesNode);
                    string newName = (string)baseTypes[baseIndex];
                    if(newName != oldName)
                    {
                        changed = true;
                    }
                    baseIndex--;
                    baseTypesNode = null;
                    break;
                }
            }
            // Leftover names on either side mean the counts differ.
            if(!changed && (baseIndex >= 0 || baseTypesNode != null))
                changed = true;
            // Any change rewrites the whole list as "(A, B)". An existing list is replaced in
            // place, and a new one goes before the members. An empty new list only deletes the old
            // one.
            if(changed)
            {
                int insertLocation;
                if( aggNode.typeList != null )
                {
					// Replace existing base types
                    updaters[aggNode.fileMarker].Delete(aggNode.typeList.startLoc, aggNode.typeList.endLoc - aggNode.typeList.startLoc);
                    insertLocation = aggNode.typeList.startLoc;
                }
                else
                    insertLocation = aggNode.members.markLoc;

                if(baseTypes.Count > 0)
                {
                    bool first = true;
                    StringBuilder builder = new StringBuilder();
					builder.Append("(");
                    foreach(string baseName in baseTypes)
                    {
                        if(first)
                            first = false;
                        else
                            builder.Append(", ");
                        builder.Append(baseName);
                    }
					builder.Append(")");
                    updaters[aggNode.fileMarker].Add(insertLocation, builder.ToString());
                }
			}
			return changed;
        }

        /// <summary>
        /// Abstract is looked for first, then sealed. When the existing one differs from the
        /// requested modifier it is deleted and the new one added, unless Modifiers.None was
        /// requested. Returns whether anything changed.
        /// </summary>
        public bool UpdateClassModifiers(AggregateNode aggNode, Modifiers modifier)
        {
            Modifier mod = FindDirective(Modifiers.Abstract, aggNode.directives);
			if(mod == null)
				mod = FindDirective(Modifiers.Sealed, aggNode.directives);

            if( mod == null || mod.modifier != modifier )
            {
                if( mod != null )
                {
                    this.InternalDeleteNode(mod, true);
                }
				if(modifier != Modifiers.None)
					SetClassModifier(aggNode, modifier);
                return true;
            }
			return false;
        }

		/// <summary>
		/// Old attributes are removed with their whitespace before the new text is inserted at the
		/// node's start.
		/// </summary>
		public void SetAttributes(AttributableNode node, string attributeText)
		{
			if( node.attributes != null )
			{
                this.InternalDeleteNode(node.attributes, true);
			}
			InsertAttributes(node, attributeText);
		}
        /// <summary>
        /// Directive modifiers are appended after the last directive other than class, or after the
        /// node when there are none. Existing directives other than class, reintroduce and static
        /// are deleted first, except those whose markLoc is 0. Class instead prefixes "class " to
        /// the declaration and its implementation, or restores a deleted class directive. Unlisted
        /// modifiers leave the source unchanged.
        /// </summary>
        public void SetMethodModifier(MethodNode node, Modifiers modifier)
        {
		    string text = null;
		    switch( modifier )
		    {
			    case Elrevia.Delphi.Modifiers.Abstract:
				    text = " abstract;";
				    break;

			    case Elrevia.Delphi.Modifiers.Reintroduce:
				    text = " reintroduce;";
				    break;

			    case Elrevia.Delphi.Modifiers.Override:
				    text = " override;";
				    break;
    					
			    case Elrevia.Delphi.Modifiers.Static:
				    text = " static;";
				    break;
    					
			    case Elrevia.Delphi.Modifiers.Virtual:
				    text = " virtual;";
				    break;
				    
			    case Elrevia.Delphi.Modifiers.Class:
                    text = null;
				    break;

			    default:
				    return;
		    }
		    if( text != null )
		    {
                int loc = node.endLoc;
			    for( Modifier directive = node.directives; directive != null; directive = directive.next )
			    {
                    if( directive.markLoc != 0 )
                    {
				        switch( directive.modifier )
				        {
					        case Elrevia.Delphi.Modifiers.Class:
                            case Elrevia.Delphi.Modifiers.Reintroduce:
                            case Elrevia.Delphi.Modifiers.Static:
                                break;
						            
					        default:
						        DeleteDirective(directive);
						        break;
				        }
                    }
                    if( directive.modifier != Elrevia.Delphi.Modifiers.Class )
					    loc = directive.endLoc;
			    }
                updaters[node.fileMarker].Add(loc, text);
                return;
		    }
		    else
		    {
				Modifier classModifier = FindDirective(Modifiers.Class, node.directives);
                if( classModifier == null )
                {
                    updaters[node.fileMarker].Add(node.nonAttrStart, "class ");
                    if( node.implNode != null )
                    {
                        updaters[node.fileMarker].Add(node.implNode.nonAttrStart, "class ");
                    }
                }
                else if( this.deletedNodes != null && this.deletedNodes.Contains(classModifier))
                {
                    this.UnDeleteNode(classModifier);
                }
		    }
        }
        /// <summary>
        /// The class directive is removed from the implementation too, since it appears on both
        /// headings.
        /// </summary>
        public void RemoveMethodModifier(MethodNode node, Modifiers modifier)
        {
			RemoveDirective(modifier, node.directives);
			if( modifier == Modifiers.Class && node.implNode != null )
				RemoveDirective(Modifiers.Class, node.implNode.directives);
        }

        /// <summary>
        /// The declaration's and the implementation's parameter lists are both replaced with the
        /// same text.
        /// </summary>
        public void SetMethodParameters(MethodNode methodNode, string paramText)
        {
            if( methodNode.parms != null )
            {
                this.InternalDeleteNode(methodNode.parms, true);
			}
			InternalAddParams(methodNode, paramText);
            if( methodNode.implNode != null )
            {
				if( methodNode.implNode.parms != null )
					this.InternalDeleteNode(methodNode.implNode.parms, true);
				InternalAddParams(methodNode.implNode, paramText);
            }
        }
        /// <summary>
        /// An empty or null return text turns a function into a procedure, and a non-empty one
        /// turns a procedure into a function. Otherwise the return type is replaced on both the
        /// declaration and its implementation.
        /// </summary>
        public void SetMethodReturnType(MethodNode node, string returnText)
        {
            if( node.returnType != null )
            {
                if( returnText == null || returnText == "" )
                {
                    FunctionToProcedure(node);
                    return;
                }
                ReplaceNode(node.returnType.returnType, returnText);
                MethodNode impl = node.implNode;
                if( impl != null )
                {
					if( impl.returnType != null )
					{
						ReplaceNode(impl.returnType.returnType, returnText);
					}
                }
            }
            else
            {
                if( returnText == null || returnText == "" )
                    return;
                ProcedureToFunction(node, returnText);
            }
        }
        public void ProcedureToFunction(MethodNode methodNode, string resultType)
        {
            this.InternalProcedureToFunction(methodNode, resultType);
            if( methodNode.implNode != null )
            {
                this.InternalProcedureToFunction(methodNode.implNode, resultType);
            }
        }
        public void FunctionToProcedure(MethodNode methodNode)
        {
            this.InternalFunctionToProcedure(methodNode);
            if( methodNode.implNode != null )
            {
                this.InternalFunctionToProcedure(methodNode.implNode);
            }
        }
        /// <summary>
        /// Changes a member's visibility in place. A new visibility keyword is written before the
        /// member, and the old one is written again after it unless the member ends the section.
        /// When the member is first in its section, the old header text up to the member is
        /// deleted. Implicit sections, a None target and members from other files are left
        /// unchanged.
        /// </summary>
        public void SetVisibilityNoMove(ScopedNode node, Visibility vis)
        {
            if( node == null )
                throw new ArgumentNullException("node");
            if( node.sectionNode == null || node.sectionNode.visibility == vis )
                return;
            if( vis == Visibility.None || node.sectionNode.visibility == Visibility.None )
                return;
            if( node == null || node.fileMarker != compiledNode.fileMarker )
                return;

            bool first = false;
            bool last = false;
            ClassSectionNode oldSection = node.sectionNode;
            if( oldSection != null )
            {
                this.GetPosInSection(oldSection, node, out first, out last);
                if( first )
                {
                    updaters[node.fileMarker].Delete(oldSection.startLoc, node.startLoc - oldSection.startLoc);
                }
            }
            using( TextWriter tw = new StringWriter() )   
            {
                tw.WriteLine();
                tw.Write(this.IndentString);
                tw.WriteLine(VisToText(vis));
                updaters[node.fileMarker].Add(node.startLoc, tw.ToString());
            }
            if( !last )
            {                
                using( TextWriter tw = new StringWriter() )   
                {
                    tw.WriteLine();
                    tw.WriteLine(this.IndentString);
                    tw.Write(VisToText(node.sectionNode.visibility));
                    updaters[node.fileMarker].Add(node.endLoc, tw.ToString());
                }
            }
        }
        /// <summary>
        /// Unlike SetVisibilityNoMove this moves the member's text into the section of the new
        /// visibility; members outside any aggregate are left unchanged.
        /// </summary>
        public void SetVisibility(ScopedNode node, Visibility vis)
        {
            if( node == null )
                throw new ArgumentNullException("node");
            if( node.sectionNode == null || node.sectionNode.visibility == vis )
                return;
            
            AggregateNode aggNode = null;
            FindAggregateNode(ref aggNode, compiledNode, node);
            if( aggNode == null )
                return;
            
            InternalSetVisibility(aggNode, node, vis);
        }
        /// <summary>
        /// Deletes existing forward declarations (named aggregates without members) in the type
        /// section whose names appear in newForwards. Names are matched case-sensitively and
        /// deleted ones are skipped, so the new forwards can replace them.
        /// </summary>
        public void RemovePreviousForwards(AggregateNode aggNode, ArrayList newForwards)
        {
            if( newForwards.Count <= 0 || aggNode == null || aggNode.typeSection == null )
                return;

            foreach( Node node in aggNode.typeSection.nodes )
            {
                AggregateNode containingAgg = node as AggregateNode;
                if( containingAgg == null || containingAgg.name == null || containingAgg.members != null )
                    continue;

                string sName = Node.NameOf(containingAgg.name);
                if( newForwards.Contains(sName) && !IsDeleted(containingAgg) )
                {
                    this.InternalDeleteNode(containingAgg, true);
                }
            }
        }
        #endregion

    }
}
