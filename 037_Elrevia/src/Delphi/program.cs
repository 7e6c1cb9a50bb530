/*
 * Defines Delphi syntax-tree nodes and NodeFixup, which rewrites a unit's source. The nodes are an
 * external modifier, an initialization/finalization section, and an error node that still hands
 * the nodes it holds to visitors. NodeFixup parses the file through the project symbol manager.
 * For each interface type section it builds an inheritance graph and moves declarations so that
 * every type follows the types it, or any type nested in it, inherits from. It also deletes
 * redundant forward declarations. Every helper records deletions and insertions in the shared
 * updater against the offsets of one parse, and the edits are written through the IDE's virtual
 * file writer only after a whole pass finishes.
 */
using System;

namespace Elrevia.Delphi {

    // Node types for use in program.cs

    
    //---------------------------------------------------------------------------

    [ Serializable ]
    public class ExternalModifier : Modifier {
        /// <summary>
        /// Name node given with the library expression; the library node itself is stored in the
        /// inherited expression field.
        /// </summary>
        public Node name;
        /// <summary>
        /// Not assigned by the constructor; VisitChildren skips it while it is null.
        /// </summary>
        public Node index;

        /// <summary>
        /// Chains the given modifier as next, so this external modifier heads a linked list of
        /// modifiers.
        /// </summary>
        internal ExternalModifier(Node libname, Node name, Modifier modifier) : base(Modifiers.External) { expression = libname; this.name = name; next = modifier; }

        public override string ToString() { return base.ToString(); }
        /// <summary>
        /// For name and index this descends into their children rather than handing those nodes
        /// themselves to the visitor.
        /// </summary>
        internal override void VisitChildren(Visitor visitor) {
            base.VisitChildren(visitor);
            if (name != null) name.VisitChildren(visitor);
            if (index != null) index.VisitChildren(visitor);
        }
    }

    //---------------------------------------------------------------------------

    [ Serializable ]
    public class InitSection : Node {
        /// <summary>
        /// Head of a statement chain; VisitChildren walks it together with its siblings.
        /// </summary>
        public Statement init;
        public Statement final;

        internal InitSection (Statement init, Statement final) : base (Kind.InitSection) { this.init = init; this.final = final; }
        internal override void VisitChildren(Visitor visitor) {
            base.VisitChildren(visitor);
            // The whole initialization chain is visited before the finalization chain.
            if (init != null) init.VisitThisThenSibling(visitor);
            if (final != null) final.VisitThisThenSibling(visitor);
        }
    }

    //---------------------------------------------------------------------------

    internal class ErrorNode : Node, IErrorNode {
        /// <summary>
        /// Nodes handed over through IErrorNode; null until RecordFreeNodes runs.
        /// </summary>
        private System.Collections.IEnumerable freeNodes;

        internal ErrorNode() : base(Kind.Error) { }

        void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes) {
            // Stores the caller's list reference, so entries added to that list later still show
            // up in later visits.
            this.freeNodes = freeNodes;
        }
        internal override void VisitChildren(Visitor visitor) {
            base.VisitChildren(visitor);
            if (freeNodes != null) {
                // Each free node goes straight to the visitor, so a tree walk still reaches nodes
                // held under an error.
                foreach (Node n in freeNodes) visitor(n);
            }
        }
    }

    //---------------------------------------------------------------------------

    internal class NodeFixup {
        string filename;
        /// <summary>
        /// Edit buffer used by every helper. It is replaced at the start of each pass, so the
        /// helpers must only run after SortTypesAndForwards(UnitNode) or PerformFixup has set it.
        /// </summary>
        Elrevia.Studio.CodeUpdater updater;
        Elrevia.Studio.Delphi.DelphiProjectSymbolManager currentProjectManager;
        /// <summary>
        /// Counts committed PerformFixup passes so that the re-parse loop is bounded.
        /// </summary>
        private int recurse = 0;

        public NodeFixup(Elrevia.Studio.Delphi.DelphiProjectSymbolManager currentProjectManager, string filename) {
            this.filename = filename;
            this.currentProjectManager = currentProjectManager;
            // Any parse result that is not a UnitNode leaves the file untouched.
            UnitNode unit = currentProjectManager.ParserGoal(filename) as UnitNode;
            // All work happens here in the constructor: one sorting pass, committed at its end.
            if (unit != null) { SortTypesAndForwards(unit); }
        }

        /// <summary>
        /// Runs FixAncestors, commits its edits, then re-parses and repeats until a pass records
        /// nothing or the recursion limit is hit.
        /// </summary>
        private void PerformFixup(UnitNode unit) {
            // Trace: passes with recurse 0 through 10 go ahead, and each commit increments the
            // counter first, so at most 11 commits happen before this guard returns.
            if (unit == null || recurse > 10) { return; }
            updater = new global::Elrevia.Studio.CodeUpdater(0);

            try {
                FixAncestors(unit);
            }
            finally {
                // This sits in finally, so edits recorded before an exception in FixAncestors are
                // still written.
                if (updater.HasChanges) {
                    ++recurse;
                    Elrevia.Studio.ToolsAPI.IOTAFileWriter writer = Elrevia.Studio.ToolsAPI.ElreviaIDE.VirtualFileService.GetWriter(filename);
                    if (writer != null) {
                        try {
                            updater.Commit(writer);
                        }
                        finally {
                            writer.Close();
                        }

                        // Offsets recorded in this pass belong to the old text, so the file must
                        // be parsed again before any further edit can be located.
                        UnitNode restart = currentProjectManager.ParserGoal(filename) as UnitNode;
                        PerformFixup(restart);
                    }
                }
            }
        }

        /// <summary>
        /// Keys match regardless of case, so "TFoo" and "TFOO" share one entry.
        /// </summary>
        static System.Collections.Hashtable NewHashTable() {
            return new System.Collections.Hashtable(System.StringComparer.InvariantCultureIgnoreCase);
        }

        private void FixAncestors(UnitNode unitNode) {
            foreach (Node unitNodes in unitNode.interfaceSection.section) {
                if (unitNodes.kind == Node.Kind.TypeSection) {
                    // Each top-level type section gets a fresh table; nested sections share it
                    // through the recursion.
                    System.Collections.Hashtable types = NewHashTable();
                    System.Collections.ArrayList nestedTypeStack = new System.Collections.ArrayList();
                    FixAncestors(((SectionNode)unitNodes).nodes, types, nestedTypeStack);
                }
            }
        }

        /// <summary>
        /// Deletes the aggregate named removeName only when it sits directly before upToThisClass
        /// in the same type section, and returns whether it did. Example: [Fwd A, B, A] with
        /// upToThisClass = A finds Fwd A, then B cancels the match, so nothing is deleted. With [B,
        /// Fwd A, A], Fwd A is deleted.
        /// </summary>
        private bool DeleteForwards(string removeName, AggregateNode upToThisClass) {
            Node FoundClassForward = null;
            NodeList nl = upToThisClass.typeSection.nodes;
            for (int i = 0; i < nl.Count; i++) {
                AggregateNode Aggregate = nl[i] as AggregateNode;
                if (Aggregate == upToThisClass) { break; }

                if (Aggregate != null && FoundClassForward == null) {
                    string aggregateName = Node.NameOf(Aggregate.name);
                    // The name comparison ignores case.
                    if ( String.Compare(aggregateName, removeName, true) == 0 ) {
                        FoundClassForward = Aggregate;
                    }
                }
                else if (FoundClassForward != null) {
                    // Any node between the match and upToThisClass, including a non-aggregate one,
                    // cancels the deletion.
                    FoundClassForward = null;
                    break;
                }
            }

            if (FoundClassForward != null) {
                updater.Delete(FoundClassForward.markLoc, FoundClassForward.endLoc - FoundClassForward.markLoc);
                return true;
            }

            return false;
        }

        /// <summary>
        /// First pass: records full declarations and removes duplicate forwards. Second pass: moves
        /// any base declared after its descendant up in front of that descendant, then recurses
        /// into the class's nested type sections.
        /// </summary>
        private void FixAncestors(NodeList nodes, System.Collections.Hashtable types, System.Collections.ArrayList nestedTypeStack) {
            System.Collections.Hashtable foreigners = NewHashTable();
            bool wasDup = false;

            for (int i = 0; i < nodes.Count; ++i) {
                Node n = nodes[i];
                
                if (n.kind == Node.Kind.Class || n.kind == Node.Kind.Record || n.kind == Node.Kind.Interface) {
                    AggregateNode aggNode = (AggregateNode)n;
                    string name = Node.NameOf(aggNode.name);
                    if (name != null) {
                        if (aggNode.members != null) {
                            // Full declarations register in types; a later one with the same name
                            // replaces the earlier entry.
                            types[name] = aggNode;
                        } else if (foreigners.Contains(name) || types.Contains(name)) {
                            // we have a duplicate foward, delete it...
                            wasDup = true;
                            // A forward is cut when its name is already known, either from this
                            // section or, through the shared table, from an enclosing or earlier
                            // section.
                            updater.Delete(n.markLoc, n.endLoc - n.markLoc); 
                        } else { foreigners[name] = aggNode; }
                    }
                }
            }
            // Once a duplicate was deleted, this section is not reordered in this pass;
            // PerformFixup re-parses after committing and the next pass does the reordering.
            if (wasDup) { return; }

            for (int i = 0; i < nodes.Count; ++i) {
                Node n = nodes[i];

                if (n.kind == Node.Kind.Class || n.kind == Node.Kind.Record || n.kind == Node.Kind.Interface) {
                    AggregateNode aggNode = (AggregateNode)n;
                    
                    if (aggNode.members != null) {
                        string name = Node.NameOf(aggNode.name);
                        if (name != null) {
                            // Removing the type's own name first leaves types holding only full
                            // declarations not yet passed in this walk, so a base still found
                            // there is declared after this descendant.
                            types.Remove(name);

                            // The type list can name several types, for example a class followed
                            // by interfaces; each is checked.
                            System.Collections.ArrayList baseNames = FindBaseNames(aggNode.typeList);
                            foreach (string base_name in baseNames) {
                                AggregateNode foreign = (AggregateNode)types[base_name];
                                if (foreign != null) {
                                    // Removed so that one base is moved only once, even if several
                                    // later descendants name it.
                                    types.Remove(base_name);

                                    // cut the forward declaration out of the source and save it down
                                    int typeIndex = foreign.typeSection.nodes.IndexOf(foreign);
                                    // Extends the cut upward over the forward declarations before
                                    // the base, skipping non-aggregate nodes and stopping at the
                                    // first full declaration. Example: [X full, F1 fwd, F2 fwd,
                                    // Base] gives mark = F1.markLoc, so the forwards move with the
                                    // base.
                                    int mark = foreign.markLoc;
                                    for ( int foreignTypeIndex = typeIndex - 1; foreignTypeIndex >= 0; --foreignTypeIndex) {
                                        AggregateNode block = foreign.typeSection.nodes[foreignTypeIndex] as AggregateNode;
                                        if (block != null && block.members == null) {
                                            mark = block.markLoc;
                                        }
                                        else if (block != null && block.members != null) { break; }
                                    }
                                    int length = foreign.endLoc - mark;
                                    // Text is read from the file as last written, and this matches
                                    // the parsed offsets because nothing is committed mid-pass.
                                    string text = TextFor(mark, length);

                                    // paste it right befor the child class
                                    int insertPoint = n.markLoc;
                                    // The base sits in a different type section from the
                                    // descendant. It is pasted before the enclosing class whose
                                    // section matches. If no enclosing class matches, the base is
                                    // left where it is.
                                    if (aggNode.typeSection != foreign.typeSection) {
                                        // see if we can bubble the type declaration upwards to match the insertion point
                                        for (int fi = 0; fi < nestedTypeStack.Count; ++fi) {
                                            // The stack holds the enclosing classes currently
                                            // being descended, outermost first.
                                            AggregateNode ba = (AggregateNode)nestedTypeStack[fi];
                                            if (ba.typeSection == foreign.typeSection) {
                                                insertPoint = ba.markLoc;
                                                updater.Delete(mark, length);
                                                updater.Add(insertPoint, text);
                                                // First tries to drop a leftover forward just before
                                                // the base's old position; failing that, one just
                                                // before the enclosing class.
                                                if (!DeleteForwards(base_name, foreign)) { DeleteForwards(base_name, ba); }
                                                break;
                                            }
                                        }
                                    }
                                    else {
                                        // Same section: the base and its preceding forwards are
                                        // cut and pasted directly before the descendant.
                                        updater.Delete(mark, length);
                                        updater.Add(insertPoint, text);
                                        DeleteForwards(base_name, foreign);
                                    }
                                }
                            }

                            // Interface members are not searched for nested type sections, and
                            // interfaces are not pushed as enclosing classes.
                            if (n.kind != Node.Kind.Interface) {
                                nestedTypeStack.Add(aggNode);

                                foreach (ClassSectionNode accessLevel in aggNode.members) {
                                    foreach (Node nextSection in accessLevel) {
                                        if (nextSection.kind == Node.Kind.TypeSection) {
                                            FixAncestors(((SectionNode)nextSection).nodes, types, nestedTypeStack);
                                        }
                                    }
                                }

                                // Popped after the nested sections are done, so the stack always
                                // mirrors the current nesting path.
                                nestedTypeStack.Remove(aggNode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flattens a type-list tree into distinct names in left-to-right order; a null node gives
        /// an empty list.
        /// </summary>
        private System.Collections.ArrayList FindBaseNames(Node node) {
            System.Collections.ArrayList tNames = new System.Collections.ArrayList();
            FindBaseName(node, tNames);
            return tNames;
        }

        private void FindBaseName(Node node, System.Collections.ArrayList names) {
            if (node != null) {
                // Binary operator nodes join list entries, so both sides are walked, left first.
                if (node is BinaryOp) {
                    FindBaseName(((BinaryOp)node).left, names);
                    FindBaseName(((BinaryOp)node).right, names);
                } else {
                    string nodeName = Node.NameOf(node);
                    // ArrayList.Contains compares strings exactly, so names differing only in case
                    // are both kept.
                    if (!names.Contains(nodeName)) {
                        names.Add(nodeName);
                    }
                }
            }
        }

        /// <summary>
        /// Reads length bytes starting at offset start and decodes them as UTF-8; it returns null
        /// when the file service gives no reader.
        /// </summary>
        private string TextFor(int start, int length) {
            Elrevia.Studio.ToolsAPI.IOTAFileReader reader = Elrevia.Studio.ToolsAPI.ElreviaIDE.VirtualFileService.GetReader(filename, start);
            if (reader != null) {
                try {
                    byte[] bytes = reader.Read(length, 0);
                    return System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                }
                finally {
                    reader.Close();
                }
            }
            else { 
                return null;
            }
        }

        /// <summary>
        /// Graph node for one aggregate in a type section, used to order declarations.
        /// </summary>
        private class TypeNodeInfo {
            /// <summary>
            /// Parents that are full declarations in the same section; bases declared elsewhere are
            /// absent.
            /// </summary>
            internal System.Collections.ArrayList baseTypes = new System.Collections.ArrayList();
            /// <summary>
            /// Number of not-yet-placed types in the section that list this one as a direct base;
            /// zero makes it a leaf.
            /// </summary>
            internal int remainingChildCount = 0;
            internal AggregateNode aggNode;
            internal bool isForward;

            public TypeNodeInfo(AggregateNode type) {
                aggNode = type;
                isForward = aggNode.members == null;
            }

            /// <summary>
            /// Transitive, depth-first search through baseTypes; it has no guard against cycles,
            /// which is why DetectCycles runs first.
            /// </summary>
            public bool IsSubtypeOf(TypeNodeInfo typeNodeInfo) {
                foreach (TypeNodeInfo ancestor in baseTypes) {
                    if ((ancestor == typeNodeInfo) || ancestor.IsSubtypeOf(typeNodeInfo)) {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Depth-first search upward with the current path on childStack; revisiting a type
            /// already on the path means a cycle. Example: A(B), B(A) starting at A gives path [A,
            /// B], then A again returns true.
            /// </summary>
            public bool DetectCycles(System.Collections.ArrayList childStack) {
                if (childStack.Contains(this)) {
                    // wtf a parent class can't also be a child...or a derivative
                    return true;
                }

                bool loopFound = false;
                childStack.Add(this);

                foreach (TypeNodeInfo parentNode in baseTypes)
                {
                    if (parentNode.DetectCycles(childStack)) {
                        loopFound = true;
                        break;
                    }
                }

                // Pops this type so that sibling branches start from the correct path.
                childStack.RemoveAt(childStack.Count - 1);
                return loopFound;
            }
        }

        /// <summary>
        /// Text to paste at pos, queued until all deletions for the section are recorded.
        /// </summary>
        private class InsertInfo {
            internal string text;
            internal int pos;
            public InsertInfo(int pos, string text) { this.pos = pos; this.text = text; }
        }

        /// <summary>
        /// Links typeNodeInfo to every base named by aggNode, and by each type nested inside it,
        /// and bumps each parent's child count once. Bases of nested types count for the enclosing
        /// type, because the nested declarations sit inside it and must follow those bases too.
        /// </summary>
        private void SetupBaseTypes(TypeNodeInfo typeNodeInfo, AggregateNode aggNode, System.Collections.Hashtable typeNodes) {
            System.Collections.ArrayList baseNames = FindBaseNames(aggNode.typeList);
            foreach (string baseName in baseNames) {
                TypeNodeInfo parentType = (TypeNodeInfo)typeNodes[baseName];
                // The Contains check stops a base named twice, or named by several nested types,
                // from being counted twice.
                if (parentType != null && !typeNodeInfo.baseTypes.Contains(parentType)) {
                    ++parentType.remainingChildCount;
                    typeNodeInfo.baseTypes.Add(parentType);
                }
            }

            if (aggNode.kind != Node.Kind.Interface) {
                if (aggNode.members != null) {
                    foreach (ClassSectionNode accessLevel in aggNode.members) {
                        foreach (Node nextSection in accessLevel) {
                            if (nextSection.kind == Node.Kind.TypeSection) {
                                foreach (Node n in ((SectionNode)nextSection).nodes) {
                                    if (n.kind == Node.Kind.Class || n.kind == Node.Kind.Record || n.kind == Node.Kind.Interface) {
                                        SetupBaseTypes(typeNodeInfo, (AggregateNode)n, typeNodes);
                                    }
                                }
                            }
                        }
                    }       
                }
            }
        }

        /// <summary>
        /// Reorders one type section like a topological sort. Working from the end, each type is
        /// given, right after itself, every descendant still earlier in the file. Example: [B(A),
        /// A] makes B the only leaf; at i = 1, A pulls B, cuts it and queues it after A, giving the
        /// list [A, B]. At i = 0, A is a leaf.
        /// </summary>
        private void SortTypesAndForwards(NodeList nodes) {
            System.Collections.Hashtable foreignerNodes = NewHashTable();
            System.Collections.ArrayList typeNodesList = new System.Collections.ArrayList();

            for (int i = 0; i < nodes.Count; ++i) {
                Node n = nodes[i];

                if (n.kind == Node.Kind.Class || n.kind == Node.Kind.Record || n.kind == Node.Kind.Interface) {
                    AggregateNode aggNode = (AggregateNode)n;
                    string name = Node.NameOf(aggNode.name);

                    if (name != null) {
                        TypeNodeInfo typeInfo = new TypeNodeInfo(aggNode);
                        typeNodesList.Add(typeInfo);

                        if (!typeInfo.isForward) {
                            // Only full declarations can act as bases; a later declaration with
                            // the same name replaces the earlier one.
                            foreignerNodes[name] = typeInfo;
                        }
                    }
                }
            }

            foreach (TypeNodeInfo typeNodeInfo in typeNodesList) {
                if (!typeNodeInfo.isForward) {
                    SetupBaseTypes(typeNodeInfo, typeNodeInfo.aggNode, foreignerNodes);
                }
            }

            System.Collections.Hashtable leafClasses = new System.Collections.Hashtable();
            foreach (TypeNodeInfo typeNodeInfo in typeNodesList) {
                if (!typeNodeInfo.isForward && typeNodeInfo.remainingChildCount == 0) {
                    // The section is abandoned before any reordering edits are recorded, but edits
                    // from earlier sections stay queued.
                    if (typeNodeInfo.DetectCycles(new System.Collections.ArrayList())) {
                        return; // woah...run away robot..this source file has serious issues...
                    }
                    leafClasses[typeNodeInfo] = typeNodeInfo;
                }
            }

            System.Collections.ArrayList inserts = new System.Collections.ArrayList();

            // Walks from the end; positions above i are already settled, so any unplaced
            // descendant still sits below i.
            for (int i = typeNodesList.Count - 1; i >= 0; --i) {
                TypeNodeInfo typeNodeInfo =  (TypeNodeInfo)typeNodesList[i];
                if (typeNodeInfo.isForward) { continue; }

                TypeNodeInfo currentLeafClass = null;
                if (leafClasses.Contains(typeNodeInfo)) {
                    currentLeafClass = typeNodeInfo;
                }
                else {
                    // pick off a decendant...its probably ok to do this since I'm 
                    // sure the source compiles as is..therefore hopefully everything 
                    // resolves properly...hmmmm...but if there are issues the fix-up 
                    // that was done before might not have resolved everything..ARG!
                    foreach (TypeNodeInfo item in leafClasses.Keys) {
                        // Hashtable key order is unspecified, so when several leaves qualify, the
                        // last one enumerated is the one used.
                        if (item.IsSubtypeOf(typeNodeInfo)) {
                            currentLeafClass = item;
                        }
                    }
                    // Ends the walk for this section; inserts already queued are still applied
                    // below.
                    if (currentLeafClass == null) {
                        // argh...did we get caught in a cycle?! hmmmm...I did detect cycles before this...
                        break;
                    }

                    int startPos = currentLeafClass.aggNode.markLoc;
                    int length = currentLeafClass.aggNode.endLoc - startPos;
                    string text = TextFor(startPos, length);
                    // Offsets are positions from the original parse; the cut text is pasted again
                    // through inserts.
                    updater.Delete(startPos, length);
                    
                    // Pasted after the current type's end, so the descendant now follows its
                    // ancestor.
                    int insertPos = typeNodeInfo.aggNode.endLoc;
                    inserts.Add(new InsertInfo(insertPos, text));

                    // remove the current better one (if found) because we will want to reset the order found in the file after the rebalance
                    typeNodesList.Remove(currentLeafClass);
                    // Removing the leaf from below i shifts the current type down to i - 1, so the
                    // next iteration sees it again and keeps pulling descendants until it becomes
                    // a leaf.
                    typeNodesList.Insert(i, currentLeafClass);
                }

                // The placed leaf's direct parents each lose one pending child; a parent reaching
                // zero becomes a leaf itself.
                leafClasses.Remove(currentLeafClass);

                foreach (TypeNodeInfo ancestor in currentLeafClass.baseTypes) {
                    --ancestor.remainingChildCount;
                    if (ancestor.remainingChildCount == 0) {
                        leafClasses[ancestor] = ancestor;
                    }
                }
            }

            // Queued inserts are added in reverse order of recording.
            for (int i = inserts.Count - 1; i >= 0; --i) {
                InsertInfo insertNode = (InsertInfo)inserts[i];
                updater.Add(insertNode.pos, insertNode.text);
            }

            // The list now follows the new order, so a forward whose name already appeared
            // earlier, whether as a forward or a full declaration, is redundant and is removed.
            System.Collections.Hashtable sigNodes = NewHashTable();
            foreach (TypeNodeInfo typeNodeInfo in typeNodesList) {
                AggregateNode type = typeNodeInfo.aggNode;
                string typeName = Node.NameOf(type.name);
                if (typeNodeInfo.isForward && sigNodes.Contains(typeName)) {
                    updater.Delete(type.startLoc, type.endLoc - type.startLoc);
                } else {
                    sigNodes[typeName] = typeNodeInfo;
                }
            }
        }

        /// <summary>
        /// Processes every type section of the interface part in one pass and commits once, without
        /// re-parsing.
        /// </summary>
        private void SortTypesAndForwards(UnitNode unitNode) {
            updater = new global::Elrevia.Studio.CodeUpdater(0);

            try {
                foreach (Node unitNodes in unitNode.interfaceSection.section) {
                    if (unitNodes.kind == Node.Kind.TypeSection) {
                        SortTypesAndForwards(((SectionNode)unitNodes).nodes);
                    }
                }
            }
            finally {
                // This runs in finally, so edits from sections handled before an exception are
                // still written.
                if (updater.HasChanges) {
                   Elrevia.Studio.ToolsAPI.IOTAFileWriter writer = Elrevia.Studio.ToolsAPI.ElreviaIDE.VirtualFileService.GetWriter(filename);
                    if (writer != null) {
                        try {
                            updater.Commit(writer);
                        }
                        finally {
                            writer.Close();
                        }
                    }
                }
            }
        }
    }
}
