/*
 * Defines the parse-tree nodes for C# source: declaration nodes for compilation units, namespaces,
 * using directives, aliases, types and members, and the first statement nodes (blocks, labels,
 * expression statements, if). Each node reports its children through VisitChildren, which calls
 * the base class first and then passes each non-null child to the visitor. Some nodes fold their
 * parts into an int code by rotating and XOR-ing. ContainerNode and AggregateNode also act as
 * structure-pane parents: the first ChildCount read sorts members into caption groups according to
 * CSharpStructureContext.options, and get_Child then indexes that cached list.
 */
namespace Elrevia.CSharp {
using System;
using Elrevia.Studio.ToolsAPI;

/// <summary>
/// Base for nodes that can carry attributes. It adds the attribute list to child visiting and to
/// the offset hit test.
/// </summary>
abstract class AttributableNode: Node {
    
    /// <summary>
    /// Null when the declaration has no attributes; every use checks for null first.
    /// </summary>
    internal NodeList attributes;

    internal AttributableNode(Kind kind) : base(kind) {
    }

    /// <summary>
    /// The attribute list is passed to the visitor as a single node after the base children, not
    /// element by element.
    /// </summary>
    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (attributes != null)
            visitor(attributes);
    }

    /// <summary>
    /// An offset counts as inside the node if the base span contains it or if any attribute
    /// contains it. Attributes are tested only when the base test fails, and the loop stops at the
    /// first hit.
    /// </summary>
    internal override bool ContainsOffset(int offset) {
        bool result = base.ContainsOffset(offset);
        if (!result && attributes != null)
            foreach (Node x in attributes) {
                result = x.ContainsOffset(offset);
                if (result)
                    break;
            }
        return result;
    }

}

/// <summary>
/// Adds a name node and a resolved symbol to an attributable node. The scope and the name start
/// position are derived from these two fields.
/// </summary>
abstract class NamedNode: AttributableNode {
    
    // Declared here to avoid ParseNodes.cs having to be conditional
    // depending on the kind of structure/hierachy node we're dealing
    // with
    internal Node name;
    /// <summary>
    /// Stays null until something assigns it; while it is null, scope is null.
    /// </summary>
    internal Symbol symbol;

    internal NamedNode(Kind kind, Node name) : base(kind) {
        this.name = name;
    }

    internal NamedNode(Kind kind) : this(kind, null) {
    }

    /// <summary>
    /// A named node's scope is the scope held by its symbol, so it is null until the symbol is set.
    /// </summary>
    internal override Scope scope {
        get {
            return symbol != null? symbol.scope : null;
        }
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (name != null)
            visitor(name);
    }

    /// <summary>
    /// Uses the name's start position when a name exists, otherwise the position the base class
    /// reports.
    /// </summary>
    internal override int nameStartLoc {
        get {
            return name != null? name.startLoc: base.nameStartLoc;
        }
    }

    /// <summary>
    /// Start offset of the whole declaration; each subclass decides which of its parts comes first.
    /// </summary>
    internal abstract int DeclStart {
        get;
    }

}

/// <summary>
/// Named node that may carry modifiers and an explicit raw start offset. These two fields feed the
/// DeclStart calculation.
/// </summary>
abstract class ScopedNode: NamedNode {
    
    internal Modifier modifiers;
    /// <summary>
    /// Counts only when it lies after startLoc; a value of zero, or any value not greater than
    /// startLoc, is ignored by RawDeclStart.
    /// </summary>
    internal int rawStart;

    internal ScopedNode(Kind kind, Node name) : base(kind, name) {
    }

    /// <summary>
    /// Modifiers come first in a declaration, so their start wins when present. Without modifiers
    /// the start falls back to RawDeclStart.
    /// </summary>
    internal override int DeclStart {
        get {
            return modifiers != null? modifiers.startLoc: RawDeclStart;
        }
    }

    /// <summary>
    /// Picks the first usable start in this order: rawStart if it is greater than startLoc, then
    /// the name's start, then startLoc. For example, with startLoc 40 and rawStart 52 it returns
    /// 52. With rawStart 0 and a name at 47 it returns 47.
    /// </summary>
    internal virtual int RawDeclStart {
        get {
            if (rawStart > startLoc)
                return rawStart;
            if (name != null)
                return name.startLoc;
            return startLoc;
        }
    }

}

/// <summary>
/// Scoped node for the compilation unit and namespaces. It holds using directives and member
/// declarations, and builds the grouped child list the structure pane shows.
/// </summary>
abstract class ContainerNode: ScopedNode {
    
    /// <summary>
    /// Using directives; may be null.
    /// </summary>
    internal NodeList uses;
    /// <summary>
    /// Declarations in this container; may be null.
    /// </summary>
    internal NodeList nodes;
    
    // subsections
    protected internal UsesStructureListNode usesSubList;
    protected internal FieldStructureListNode fields;
    protected internal ClassStructureListNode classes;
    protected internal TypeStructureListNode types;
    /// <summary>
    /// Cached child list for the structure pane, created on first access through Extras. ChildCount
    /// fills it before get_Child reads it.
    /// </summary>
    private StructureNodeList m_Extras;
    
    internal ContainerNode(Kind kind, Node name, NodeList uses, NodeList nodes) : 
            base(kind, name) {
        this.uses = uses;
        this.nodes = nodes;
    }

    /// <summary>
    /// Hands the visitor to each list's own VisitChildren instead of passing the list as one child,
    /// which is how AttributableNode passes attributes.
    /// </summary>
    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (uses != null)
            uses.VisitChildren(visitor);
        if (nodes != null)
            nodes.VisitChildren(visitor);
    }

    /// <summary>
    /// Creates the list on first access, so any Add or Insert through this property also brings
    /// m_Extras into existence.
    /// </summary>
    private StructureNodeList Extras {
        get {
            if (m_Extras == null)
                m_Extras = new StructureNodeList();
            return m_Extras;
        }
    }

    /// <summary>
    /// Builds the groups before counting. Returns 0 when the build added nothing, because m_Extras
    /// is then still null.
    /// </summary>
    internal override int ChildCount {
        get {
            EnsureSubList();
            return m_Extras != null? Extras.Count: 0;
        }
    }

    /// <summary>
    /// Builds the child list while m_Extras is null. Usings come first. Each declaration then
    /// either joins a class, type or field group (when that group's option is on) or goes straight
    /// into Extras. Extras is sorted by name if alphabetical sorting is on. Finally the groups are
    /// inserted at the front.
    /// </summary>
    private void EnsureSubList() {
        if (m_Extras == null) {
            // With the uses category visible, non-empty usings form one "uses" group node.
            // Otherwise each using becomes a direct child. An empty uses list adds nothing in
            // either case.
            if (uses != null) {
                if (CSharpStructureContext.options.UsesCategoryVisible) {
                    if (uses.Count > 0) {
                        usesSubList = new UsesStructureListNode();
                        for (int i = 0; i < uses.Count; i++)
                            usesSubList.Add(uses[i]);
                        // The group node is added to Extras before the declarations, so any later
                        // sort of Extras also places this group node by comparison with the other
                        // entries.
                        if (CSharpStructureContext.options.SortType == TExplorerSortType.estAlpha)
                            usesSubList.Sort(NodeComparer.Default);
                        Extras.Add(usesSubList);
                    }
                } else
                    for (int i = 0; i < uses.Count; i++)
                        Extras.Add(uses[i]);
            }
            // Grouped kinds hit continue, which moves on to the next declaration without reaching
            // Extras.Add. A kind whose option is off, and any kind not listed here, breaks out of
            // the switch and falls through to Extras.Add.
            if (nodes != null) {
                for (int i = 0; i < nodes.Count; i++) {
                    Node n = nodes[i];
                    switch (n.kind) {
                        case Kind.Class:
                        case Kind.Struct:
                        case Kind.Interface:
                            if (CSharpStructureContext.options.ClassesVisible) {
                                if (classes == null)
                                    classes = new ClassStructureListNode();
                                classes.Add(n);
                                // This continue applies to the enclosing for loop, not the switch.
                                continue;
                            }
                            break;
                        case Kind.Alias:
                        case Kind.Enum:
                        case Kind.Delegate:
                            if (CSharpStructureContext.options.TypesVisible) {
                                if (types == null)
                                    types = new TypeStructureListNode();
                                types.Add(n);
                                continue;
                            }
                            break;
                        case Kind.Const:
                        case Kind.Field:
                            if (CSharpStructureContext.options.FieldsVisible) {
                                if (fields == null)
                                    fields = new FieldStructureListNode();
                                fields.Add(n);
                                continue;
                            }
                            break;
                    }
                    // Reached only for declarations that were not put into a group.
                    Extras.Add(n);
                }
                // The sort runs only if something was added directly, so groups inserted
                // afterwards are not part of it.
                if (m_Extras != null)
                    if (CSharpStructureContext.options.SortType == TExplorerSortType.estAlpha)
                        Extras.Sort(NodeComparer.Default);
                // Each Insert(0, ...) pushes earlier inserts back. Fields go in first, then types,
                // then classes, so the final order is classes, types, fields, followed by the
                // rest.
                if (fields != null) {
                    if (CSharpStructureContext.options.SortType == TExplorerSortType.estAlpha)
                        fields.Sort(NodeComparer.Default);
                    Extras.Insert(0, fields);
                }
                if (types != null) {
                    if (CSharpStructureContext.options.SortType == TExplorerSortType.estAlpha)
                        types.Sort(NodeComparer.Default);
                    Extras.Insert(0, types);
                }
                if (classes != null) {
                    if (CSharpStructureContext.options.SortType == TExplorerSortType.estAlpha)
                        classes.Sort(NodeComparer.Default);
                    Extras.Insert(0, classes);
                }
            }
        }
    }

    /// <summary>
    /// Returns null before ChildCount has built the list. The index is passed straight to the list,
    /// so it must be below ChildCount.
    /// </summary>
    internal override IOTAStructureNode get_Child(int index) {
        return m_Extras != null? Extras[index] : null;
    }

}

/// <summary>
/// Root node of a source file. It has no name and holds top-level usings and declarations.
/// </summary>
class CompilationUnitNode: ContainerNode {

    internal CompilationUnitNode(NodeList uses, NodeList nodes) : 
            base(Kind.Unit, null, uses, nodes) {
    }

    /// <summary>
    /// Shows the same module image as a namespace.
    /// </summary>
    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Module);
        }
    }

}

/// <summary>
/// Namespace declaration with its own usings and members.
/// </summary>
class NamespaceNode: ContainerNode {

    internal NamespaceNode(Node name, NodeList uses, NodeList nodes) : 
            base(Kind.Namespace, name, uses, nodes) {
        // Namespaces start out expanded.
        this.expanded = true;
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Module);
        }
    }

}

/// <summary>
/// A using directive. Its name node is also reported as NamespaceNode.
/// </summary>
class UsesNode: Node {

    internal Node name;

    internal UsesNode(Node name) : base(Kind.Uses) {
        this.name = name;
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (name != null)
            visitor(name);
    }

    /// <summary>
    /// The directive's name serves as the namespace it refers to.
    /// </summary>
    internal override Node NamespaceNode {
        get {
            return name;
        }
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    /// <summary>
    /// Returns -1 when there is no name, instead of asking the base class.
    /// </summary>
    internal override int nameStartLoc {
        get {
            return name != null? name.startLoc: -1;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Using);
        }
    }

}

/// <summary>
/// A using alias that pairs the alias name with the target it stands for. Neither node is visited
/// by VisitChildren here.
/// </summary>
class AliasNode: Node {

    internal Node name;
    internal Node actual;

    internal AliasNode(Node name, Node actual) : base(Kind.Alias) {
        this.name = name;
        this.actual = actual;
    }

}

/// <summary>
/// Class, struct and interface declaration with a base-type list and members. It also groups its
/// children for the structure pane either by access level or by member category.
/// </summary>
class AggregateNode: ScopedNode {

	/// <summary>
	/// The two values are distinct bits, so both can be set at once.
	/// </summary>
	internal enum Flags {
	
		Resolving = 1,
		Resolved = 2
	
	}

    /// <summary>
    /// Base types after the colon. It may be a single node or a Comma tree, and GatherInterface
    /// splits it.
    /// </summary>
    internal Node typeList;
    internal NodeList members;
    internal Flags flags;
    
    // subsections
    protected internal PublicVisStructureListNode publics;
    protected internal PrivateVisStructureListNode privates;
    protected internal ProtectedVisStructureListNode protecteds;
    protected internal InternalVisStructureListNode internals;
    protected internal ProtectedInternalVisStructureListNode protectedInternals;
    protected internal FieldStructureListNode fields;
    protected internal PropertyStructureListNode properties;
    protected internal MethodStructureListNode methods;
    protected internal InterfaceStructureListNode interfaces;
    protected internal ClassStructureListNode classes;
    protected internal TypeStructureListNode types;
    private StructureNodeList m_Extras;
    /// <summary>
    /// Set at the start of the first EnsureSubLists call, so the grouping runs only once per node,
    /// even when it adds nothing.
    /// </summary>
    bool listsValid;

    private StructureNodeList Extras {
        get {
            if (m_Extras == null)
                m_Extras = new StructureNodeList();
            return m_Extras;
        }
    }

    internal AggregateNode(Kind kind, Node name, Node typeList, NodeList members) : 
    			base(kind, name) {
        this.typeList = typeList;
        this.members = members;
    }

    internal override Node TypeNameNode {
        get {
            return typeList;
        }
    }

    /// <summary>
    /// Folds the base-type list into the base code. ((c &lt;&lt; 5) | (c &gt;&gt;&gt; 27)) is a
    /// 32-bit left rotate by 5, so with base code 0x80000001 the rotate gives 0x00000030, which is
    /// then XORed with typeList's code.
    /// </summary>
    internal override int GetRawCode() {
        int code = base.GetRawCode();
        if (typeList != null)
            code = ((code << 5) | (int)((uint)code >> 27)) ^ typeList.GetCode();
        return code;
    }

    /// <summary>
    /// Attributes are mixed in with an 8-bit rotate, on top of the raw code.
    /// </summary>
    internal override int GetCode() {
        int code = GetRawCode();
        // Each attribute rotates the running code left by 8 and XORs in that attribute's code. For
        // example, 0x12345678 rotates to 0x34567812. Attribute order therefore changes the result.
        if (attributes != null)
            foreach (Node x in attributes)
                code = ((code << 8) | (int)((uint)code >> 24)) ^ x.GetCode();
        return code;
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (typeList != null)
            visitor(typeList);
        if (members != null)
            members.VisitChildren(visitor);
    }

    /// <summary>
    /// Recurses through Comma nodes left side first and collects every Unresolved leaf into the
    /// interfaces group. A list A, B, C held as nested Comma nodes yields A, B, C in source order.
    /// Any other node kind is skipped.
    /// </summary>
    private void GatherInterface(Node node) {
        if (node != null)
            if (node.kind == Kind.Comma) {
                BinaryOp op = (BinaryOp)node;
                GatherInterface(op.left);
                GatherInterface(op.right);
            } else if (node.kind == Kind.Unresolved) {
                if (interfaces == null)
                    interfaces = new InterfaceStructureListNode();
                interfaces.Add(node);
            }
    }

    /// <summary>
    /// Every entry of the base-type list that ends up as an Unresolved leaf lands in the interfaces
    /// group.
    /// </summary>
    private void GatherInterfaces() {
        GatherInterface(typeList);
    }

    /// <summary>
    /// Picks one layout from the options. If any of the public, protected, private or internal
    /// options is on, members are grouped by access level. Otherwise, if any of fields, properties,
    /// methods or classes is on, they are grouped by member kind. Otherwise everything is listed
    /// flat.
    /// </summary>
    private void EnsureSubLists() {
        if (!listsValid) {
	        // Read once here so that every sort decision in this build uses the same setting.
	        bool sorting = CSharpStructureContext.options.SortType == TExplorerSortType.estAlpha;
	        bool visAvailable = CSharpStructureContext.options.PublicVisible || 
	            CSharpStructureContext.options.ProtectedVisible || 
	            CSharpStructureContext.options.PrivateVisible || 
	            CSharpStructureContext.options.InternalVisible;
	        bool categoriesAvailable = CSharpStructureContext.options.FieldsVisible || 
	            CSharpStructureContext.options.PropertiesVisible || 
	            CSharpStructureContext.options.MethodsVisible || 
	            CSharpStructureContext.options.ClassesVisible;
	        // Marked valid before building, so a later ChildCount does not rebuild or re-add
	        // members.
	        listsValid = true;
	        // With neither members nor a base list there is nothing to show, and m_Extras stays
	        // null.
	        if (members != null || typeList != null) {
	            if (visAvailable) {
	                if (members != null)
	                    for (int i = 0; i < members.Count; i++) {
	                        // Every member must be a ScopedNode; any other node type makes this
	                        // cast throw InvalidCastException. A null entry is skipped.
	                        ScopedNode sn = (ScopedNode)members[i];
	                        if (sn != null)
	                            if (sn.modifiers != null) {
	                                // Only the four access bits are kept for the switch. For
	                                // example, protected internal masks to Protected | Internal
	                                // and goes to protectedInternals.
	                                Modifiers mods = CSharpResolver.ModifierToModifiers(sn.modifiers);
	                                // Any combination not matched below, including Private alone
	                                // or no access bit at all, is handled by the default branch as
	                                // private.
	                                switch (mods & 
						                (Modifiers.Public | Modifiers.Protected | Modifiers.Internal | Modifiers.Private)) {
	                                    case Modifiers.Public: 
	                                        if (CSharpStructureContext.options.PublicVisible) {
	                                            if (publics == null)
	                                                publics = new PublicVisStructureListNode();
	                                            publics.Add(sn);
	                                        } else
	                                            Extras.Add(sn);
	                                        break;
	                                    case Modifiers.Protected:
	                                        if (CSharpStructureContext.options.ProtectedVisible) {
	                                            if (protecteds == null)
	                                                protecteds = new ProtectedVisStructureListNode();
	                                            protecteds.Add(sn);
	                                        } else
	                                            Extras.Add(sn);
	                                        break;
	                                    case Modifiers.Protected | Modifiers.Internal:
	                                        if (CSharpStructureContext.options.ProtectedInternalVisible) {
	                                            if (protectedInternals == null)
	                                                protectedInternals = new ProtectedInternalVisStructureListNode();
	                                            protectedInternals.Add(sn);
	                                        } else
	                                            Extras.Add(sn);
	                                        break;
	                                    case Modifiers.Internal:
	                                        if (CSharpStructureContext.options.InternalVisible) {
	                                            if (internals == null)
	                                                internals = new InternalVisStructureListNode();
	                                            internals.Add(sn);
	                                        } else
	                                            Extras.Add(sn);
	                                        break;
	                                    // Covers Private and every unlisted combination. When the
	                                    // private group is hidden these members appear ungrouped.
	                                    default:
	                                        if (CSharpStructureContext.options.PrivateVisible) {
	                                            if (privates == null)
	                                                privates = new PrivateVisStructureListNode();
	                                            privates.Add(sn);
	                                        } else
	                                            Extras.Add(sn);
	                                        break;
	                                }
	                            } else {
	                                // A member without modifiers is grouped as private.
	                                if (CSharpStructureContext.options.PrivateVisible) {
	                                    if (privates == null)
	                                        privates = new PrivateVisStructureListNode();
	                                    privates.Add(sn);
	                                } else
	                                    Extras.Add(sn);
	                            }
	                    }
	                // Interfaces are gathered after the members, so a visible interfaces group is
	                // added to Extras as one entry and is then sorted together with the ungrouped
	                // members.
	                GatherInterfaces();
	                if (interfaces != null) {
	                    if (CSharpStructureContext.options.InterfacesVisible) {
	                        if (sorting)
	                            interfaces.Sort(NodeComparer.Default);
	                        Extras.Add(interfaces);
	                    } else
	                        for (int i = 0; i < interfaces.Count; i++)
	                            Extras.Add(interfaces[i]);
	                }
	                // The sort runs before the access groups are inserted, so those groups stay in
	                // a fixed order at the top.
	                if (sorting)
	                    if (m_Extras != null)
	                        Extras.Sort(NodeComparer.Default);
	                // Insert order is public, internal, protected internal, protected, private.
	                // Because each insert goes to the front, the final order is private,
	                // protected, protected internal, internal, public.
	                if (publics != null) {
	                    if (sorting)
	                        publics.Sort(NodeComparer.Default);
	                    Extras.Insert(0, publics);
	                }
	                if (internals != null) {
	                    if (sorting)
	                        internals.Sort(NodeComparer.Default);
	                    Extras.Insert(0, internals);
	                }
	                if (protectedInternals != null) {
	                    if (sorting)
	                        protectedInternals.Sort(NodeComparer.Default);
	                    Extras.Insert(0, protectedInternals);
	                }
	                if (protecteds != null) {
	                    if (sorting)
	                        protecteds.Sort(NodeComparer.Default);
	                    Extras.Insert(0, protecteds);
	                }
	                if (privates != null) {
	                    if (sorting)
	                        privates.Sort(NodeComparer.Default);
	                    Extras.Insert(0, privates);
	                }
	            } else if (categoriesAvailable) {
	                // Same continue-or-fall-through pattern as ContainerNode: kinds with a visible
	                // group skip Extras.Add.
	                if (members != null) {
	                    for (int i = 0; i < members.Count; i++) {
	                        Node n = members[i];
	                        // Property, indexer, event and accessor nodes share the properties
	                        // group. Method, constructor and destructor nodes share the methods
	                        // group.
	                        switch (n.kind) {
	                            case Kind.Class:
	                            case Kind.Struct:
	                            case Kind.Interface:
	                                if (CSharpStructureContext.options.ClassesVisible) {
	                                    if (classes == null)
	                                        classes = new ClassStructureListNode();
	                                    classes.Add(n);
	                                    continue;
	                                }
	                                break;
	                            case Kind.Alias:
	                            case Kind.Enum:
	                            case Kind.Delegate:
	                                if (CSharpStructureContext.options.TypesVisible) {
	                                    if (types == null)
	                                        types = new TypeStructureListNode();
	                                    types.Add(n);
	                                    continue;
	                                }
	                                break;
	                            case Kind.Const:
	                            case Kind.Field:
	                                if (CSharpStructureContext.options.FieldsVisible) {
	                                    if (fields == null)
	                                        fields = new FieldStructureListNode();
	                                    fields.Add(n);
	                                    continue;
	                                }
	                                break;
	                            case Kind.Property:
	                            case Kind.Indexer:
	                            case Kind.Event:
	                            case Kind.Accessor:
	                                if (CSharpStructureContext.options.PropertiesVisible) {
	                                    if (properties == null)
	                                        properties = new PropertyStructureListNode();
	                                    properties.Add(n);
	                                    continue;
	                                }
	                                break;
	                            case Kind.Method:
	                            case Kind.Ctor:
	                            case Kind.Dtor:
	                                if (CSharpStructureContext.options.MethodsVisible) {
	                                    if (methods == null)
	                                        methods = new MethodStructureListNode();
	                                    methods.Add(n);
	                                    continue;
	                                }
	                                break;
	                        }
	                        // Reached for hidden categories and for any kind not named in the
	                        // switch.
	                        Extras.Add(n);
	                    }
	                }
	                GatherInterfaces();
	                if (interfaces != null) {
	                    if (CSharpStructureContext.options.InterfacesVisible) {
	                        if (sorting)
	                            interfaces.Sort(NodeComparer.Default);
	                        Extras.Add(interfaces);
	                    } else
	                        for (int i = 0; i < interfaces.Count; i++)
	                            Extras.Add(interfaces[i]);
	                }
	                // Unlike the other two branches there is no null check here, because the
	                // Extras property creates the list when needed.
	                if (sorting)
	                    Extras.Sort(NodeComparer.Default);
	                // Inserted at the front in the order methods, properties, fields, classes,
	                // types, which makes the final order types, classes, fields, properties,
	                // methods.
	                if (methods != null) {
	                    if (sorting)
	                        methods.Sort(NodeComparer.Default);
	                    Extras.Insert(0, methods);
	                }
	                if (properties != null) {
	                    if (sorting)
	                        properties.Sort(NodeComparer.Default);
	                    Extras.Insert(0, properties);
	                }
	                if (fields != null) {
	                    if (sorting)
	                        fields.Sort(NodeComparer.Default);
	                    Extras.Insert(0, fields);
	                }
	                if (classes != null) {
	                    if (sorting)
	                        classes.Sort(NodeComparer.Default);
	                    Extras.Insert(0, classes);
	                }
	                if (types != null) {
	                    if (sorting)
	                        types.Sort(NodeComparer.Default);
	                    Extras.Insert(0, types);
	                }
	            } else {
	                // Flat layout: members and interface entries are children directly, with no
	                // group nodes.
	                if (members != null) {
	                    for (int i = 0; i < members.Count; i++) {
	                        Extras.Add(members[i]);
	                    }
	                }
	                GatherInterfaces();
	                if (interfaces != null) {
	                    for (int i = 0; i < interfaces.Count; i++)
	                        Extras.Add(interfaces[i]);
	                }
	                // The sort is skipped when nothing was added, so an empty aggregate keeps
	                // m_Extras null.
	                if (sorting)
	                    if (m_Extras != null)
	                        Extras.Sort(NodeComparer.Default);
	            }
            }
        }
    }

    /// <summary>
    /// Builds the groups on the first read and returns 0 if the build added nothing.
    /// </summary>
    internal override int ChildCount {
        get {
            EnsureSubLists();
            return m_Extras != null? Extras.Count: 0;
        }
    }

    /// <summary>
    /// Reads m_Extras directly, so it returns null until ChildCount has built the list.
    /// </summary>
    internal override IOTAStructureNode get_Child(int index) {
        return m_Extras != null? m_Extras[index]: null;
    }

}

/// <summary>
/// Class declaration. Grouping and codes come from AggregateNode.
/// </summary>
class ClassNode: AggregateNode {

    internal ClassNode(Node name, Node typeList, NodeList members) : 
    			base(Kind.Class, name, typeList, members) {
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Class);
        }
    }

}

class StructNode: AggregateNode {

    internal StructNode(Node name, Node typeList, NodeList members) : 
    			base(Kind.Struct, name, typeList, members) {
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Class);
        }
    }

}

class InterfaceNode: AggregateNode {

    internal InterfaceNode(Node name, Node typeList, NodeList members) : 
    			base(Kind.Interface, name, typeList, members) {
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Interface);
        }
    }

}

/// <summary>
/// Enum declaration with an optional underlying type and the node holding its members.
/// </summary>
class EnumNode: ScopedNode {

    internal Node baseName;
    internal Node enums;

    internal EnumNode(Node name, Node baseName, Node enums) : base(Kind.Enum, name) {
        this.baseName = baseName;
        this.enums = enums;
    }

    /// <summary>
    /// The underlying type, such as the type after the colon, is reported as the enum's type name.
    /// It is null when none is given.
    /// </summary>
    internal override Node TypeNameNode {
        get {
            return baseName;
        }
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (baseName != null)
            visitor(baseName);
        if (enums != null)
            visitor(enums);
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Type);
        }
    }

}

/// <summary>
/// Delegate declaration with a result type and parameters.
/// </summary>
class DelegateNode: ScopedNode {

    internal Node resultType;
    internal FormalParamList parms;

    internal DelegateNode(Node resultType, Node name, FormalParamList parms) : 
    			base(Kind.Delegate, name) {
        this.resultType = resultType;
        this.parms = parms;
    }

    internal override Node TypeNameNode {
        get {
            return resultType;
        }
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (resultType != null)
            visitor(resultType);
        if (parms != null)
            visitor(parms);
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Property);
        }
    }

}

/// <summary>
/// Field declaration with a type name. ConstNode and Local build on it.
/// </summary>
class FieldNode: ScopedNode {

    internal Node typeName;

    internal FieldNode(Node typeName, Node name) : base(Kind.Field, name) {
        this.typeName = typeName;
    }

    internal override Node TypeNameNode {
        get {
            return typeName;
        }
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (typeName != null)
            visitor(typeName);
    }

    /// <summary>
    /// A field's declaration starts at its type, so "int x;" starts at "int". Without a type node
    /// it falls back to ScopedNode's rule.
    /// </summary>
    internal override int RawDeclStart {
        get {
            return typeName != null? typeName.startLoc: base.RawDeclStart;
        }
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Field);
        }
    }

}

/// <summary>
/// Constant declaration, stored like a field.
/// </summary>
class ConstNode: FieldNode {

    internal ConstNode(Node typeName, Node name) : base(typeName, name) {
        // The FieldNode constructor sets kind to Field first, so this overwrite is what makes the
        // node report Const.
        kind = Kind.Const;
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Field);
        }
    }

}

/// <summary>
/// Property declaration with a type and accessors. IndexerNode and EventNode extend it.
/// </summary>
class PropertyNode: ScopedNode {

    internal Node typeName;
    internal Accessors accessors;

    internal PropertyNode(Node typeName, Node name, Accessors accessors) : 
    			base(Kind.Property, name) {
        this.typeName = typeName;
        this.accessors = accessors;
    }

    internal override Node TypeNameNode {
        get {
            return typeName;
        }
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (typeName != null)
            visitor(typeName);
        if (accessors != null)
            visitor(accessors);
    }

    /// <summary>
    /// Mixes the property type into the base code with the same rotate-by-5 and XOR used by
    /// AggregateNode.
    /// </summary>
    internal override int GetRawCode() {
        int code = base.GetRawCode();
        if (typeName != null)
            code = ((code << 5) | (int)((uint)code >> 27)) ^ typeName.GetCode();
        return code;
    }

    /// <summary>
    /// Returns the raw code unchanged, so attributes do not contribute to a property's code, unlike
    /// AggregateNode.
    /// </summary>
    internal override int GetCode() {
        return GetRawCode();
    }

    /// <summary>
    /// The declaration starts at the property type when there is one.
    /// </summary>
    internal override int RawDeclStart {
        get {
            return typeName != null? typeName.startLoc: base.RawDeclStart;
        }
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Property);
        }
    }

}

/// <summary>
/// Indexer: a property with a parameter list.
/// </summary>
class IndexerNode: PropertyNode {

    internal FormalParamList parms;

	internal IndexerNode(Node typeName, Node name, FormalParamList parms, Accessors accessors) : 
				base(typeName, name, accessors) {
        // Replaces the Property kind set by the base constructor.
        kind = Kind.Indexer;
        this.parms = parms;
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (parms != null)
            visitor(parms);
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Property);
        }
    }

}

/// <summary>
/// Method declaration with return type, parameters and body. Constructors, destructors and
/// operators reuse it.
/// </summary>
class MethodNode: ScopedNode {

    internal Node returnType;
    internal FormalParamList parms;
    internal Node body;

    internal MethodNode(Node returnType, Node name, FormalParamList parms, Node body) : 
    			base(Kind.Method, name) {
        this.returnType = returnType;
        this.parms = parms;
        this.body = body;
    }

    internal override Node TypeNameNode {
        get {
            return returnType;
        }
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (returnType != null)
            visitor(returnType);
        if (parms != null)
            visitor(parms);
        if (body != null)
            visitor(body);
    }

    /// <summary>
    /// Folds the return type and then the parameter list into the code, rotating before each XOR.
    /// Two methods with the same parameters but different return types therefore get different
    /// codes.
    /// </summary>
    internal override int GetRawCode() {
        int code = base.GetRawCode();
        if (returnType != null)
            code = ((code << 5) | (int)((uint)code >> 27)) ^ returnType.GetCode();
        if (parms != null)
            code = ((code << 5) | (int)((uint)code >> 27)) ^ parms.GetCode();
        return code;
    }

    /// <summary>
    /// Attributes are left out of a method's code, as with properties.
    /// </summary>
    internal override int GetCode() {
        return GetRawCode();
    }

    /// <summary>
    /// Starts at the return type. Constructors and destructors pass no return type, so they use the
    /// ScopedNode rule.
    /// </summary>
    internal override int RawDeclStart {
        get {
            return returnType != null? returnType.startLoc: base.RawDeclStart;
        }
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    /// <summary>
    /// Chooses the Procedure icon when the return type equals Void and Function otherwise.
    /// </summary>
    internal override int ImageIndex {
        // A null return type takes the Function image.
        get {
            return returnType != null && CSharpTypes.Void.Equals(returnType.type) ? 
                CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Procedure) :
                CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Function);
        }
    }

}

/// <summary>
/// Event declaration, stored like a property.
/// </summary>
class EventNode: PropertyNode {

    internal EventNode(Node typeName, Node name, Accessors accessors) : 
    			base(typeName, name, accessors) {
        kind = Kind.Event;
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Property);
        }
    }

}

class CtorNode: MethodNode {

    internal CtorInitializer initializer;

    /// <summary>
    /// No return type is passed, so TypeNameNode is null for constructors.
    /// </summary>
    internal CtorNode(Node name, FormalParamList parms, CtorInitializer initializer, Node body) :
                base(null, name, parms, body) {
        // Overwrites the Method kind set by the base constructor.
        kind = Kind.Ctor;
        this.initializer = initializer;
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (initializer != null)
            visitor(initializer);
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Constructor);
        }
    }

}

/// <summary>
/// Destructor: a method with no return type.
/// </summary>
class DtorNode: MethodNode {

    internal DtorNode(Node name, FormalParamList parms, Node body) :
                base(null, name, parms, body) {
        kind = Kind.Dtor;
    }

    internal override bool CanEdit {
        get {
            return true;
        }
    }

    internal override int ImageIndex {
        get {
            return CSharpProject.structureImages.ImageIndexToImageOffset(StructureImages.Kind.Destructor);
        }
    }

}

/// <summary>
/// Operator declaration. It has no name node; the operator is identified by its token character.
/// </summary>
class OperatorNode: MethodNode {

    internal char token;

	/// <summary>
	/// A null name means nameStartLoc and RawDeclStart fall back to the base positions.
	/// </summary>
	internal OperatorNode(Node returnType, char token, FormalParamList parms, Node body) :
				base(returnType, null, parms, body) {
		kind = Kind.Operator;
        this.token = token;
    }

}

/// <summary>
/// Local variable declaration. The variables node is stored in the name slot.
/// </summary>
class Local: FieldNode {

	/// <summary>
	/// The FieldNode constructor sets kind Field first; the Local kind below replaces it.
	/// </summary>
	internal Local(Node typeName, Node variables) :
				base(typeName, variables) {
		kind = Kind.Local;
    }

}

/// <summary>
/// Base statement. Statements in a block are chained through next rather than held in a list.
/// </summary>
class Statement: Node {
    
    /// <summary>
    /// Next statement in the same block, or null at the end of the chain.
    /// </summary>
    internal Statement next;

    internal Statement(Kind kind) : base(kind) {
    }

}

/// <summary>
/// Block of statements that may have its own scope of locals.
/// </summary>
class Block: Statement {
    
    internal Statement statements;
    /// <summary>
    /// Reported as this block's scope; null until something assigns it.
    /// </summary>
    internal Scope locals;

    internal Block(Kind kind, Statement statements) : base(kind) {
        this.statements = statements;
    }

    internal Block(Statement statements) : this(Kind.Block, statements) {
    }

    internal override Scope scope {
        get {
            return locals;
        }
    }

    /// <summary>
    /// Walks the next chain from the first statement and visits each one, so the statements are
    /// visited in source order.
    /// </summary>
    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        for (Statement s = statements; s != null; s = s.next)
            visitor(s);
    }

}

/// <summary>
/// Statement with a label in front.
/// </summary>
class Labeled: Statement {

    internal Node label;
    internal Statement statement;

    internal Labeled(Node label, Statement statement) : base(Kind.Labeled) {
        this.label = label;
        this.statement = statement;
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (label != null)
            visitor(label);
        if (statement != null)
            visitor(statement);
    }

}

class Empty: Statement {
    internal Empty() : base(Kind.Empty) {}
}

/// <summary>
/// Expression used as a statement.
/// </summary>
class Drop: Statement {

    internal Node expression;

    internal Drop(Node expression) : base(Kind.Drop) {
        this.expression = expression;
        // The statement takes its span from the expression, so location queries hit the same
        // range. With a null expression the span is left unchanged.
        if (expression != null) {
            startLoc = expression.startLoc;
            endLoc = expression.endLoc;
        }
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (expression != null)
            visitor(expression);
    }

}

/// <summary>
/// If statement; elsePart is null when there is no else.
/// </summary>
class If: Statement {

    internal Node expression;
    internal Node thenPart;
    internal Node elsePart;

    internal If(Node expression, Node thenPart, Node elsePart) : base(Kind.If) {
        this.expression = expression;
        this.thenPart = thenPart;
        this.elsePart = elsePart;
    }

    internal override void VisitChildren(Visitor visitor) {
        base.VisitChildren(visitor);
        if (expression != null)
            visitor(expression);
        if (thenPart != null)
            visitor(thenPart);
        if (elsePart != null)
            visitor(elsePart);
    }

}

} // namespace Elrevia.CSharp
