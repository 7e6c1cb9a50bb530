using Elrevia.Studio.ToolsAPI;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.CodeDom;

using Symbol = Elrevia.CSharp.Symbol;
using FieldSymbol = Elrevia.CSharp.FieldSymbol;
using Scope = Elrevia.CSharp.Scope;
using Labeled = Elrevia.CSharp.Labeled;
using Do = Elrevia.CSharp.Do;
using NodeList = Elrevia.CSharp.NodeList;
using MethodNode = Elrevia.CSharp.MethodNode;
using Return = Elrevia.CSharp.Return;
using Foreach = Elrevia.CSharp.Foreach;
using Modifiers = Elrevia.CSharp.Modifiers;
using Modifier = Elrevia.CSharp.Modifier;
using SourceColumnInfo = Elrevia.CSharp.CodeDom.SourceColumnInfo;
using GlobalResources = Elrevia.CSharp.GlobalResources;
using BinaryOp = Elrevia.CSharp.BinaryOp;
using Literal = Elrevia.CSharp.Literal;
using Local = Elrevia.CSharp.Local;
using TypeRef = Elrevia.CSharp.TypeRef;
using TryClause = Elrevia.CSharp.TryClause;
using ParamModifier = Elrevia.CSharp.ParamModifier;
using CSharpResolver = Elrevia.CSharp.CSharpResolver;

using CodeUnsafeTypeReference = Elrevia.CodeDom.CodeUnsafeTypeReference;

namespace Elrevia.CSharp.CodeDom
{
    /// <summary>
    /// Holds the conversion methods as statics. Its nested populator classes each keep one parser
    /// node and answer the Populate events of the CodeDom object built from it, so the work for a
    /// namespace, type or method body waits until that collection is first read.
    /// </summary>
    internal class NodeConverter
    {
        /// <summary>
        /// Defers filling a CodeNamespace from a namespace node or from the compilation unit
        /// itself. The constructor subscribes one handler per collection that has something to
        /// fill, and marks the others as populated straight away.
        /// </summary>
        private class ContainerPopulator
        {
            /// <summary>
            /// Source of the uses and nodes lists that feed Imports and Types; the namespace's
            /// event delegates keep this instance reachable until the handlers detach.
            /// </summary>
            private ContainerNode containerNode;

            internal ContainerPopulator(CodeNamespace codeNamespace, ContainerNode containerNode)
            {
                this.containerNode = containerNode;
                // Comments are always subscribed, but nothing is added to them; the handler only
                // sets the marker, so the collection enters the children list after its first
                // read.
                codeNamespace.PopulateComments += new EventHandler(PopulateComments);
                // A null uses or nodes list means there is nothing to fill, so the matching marker
                // is set at once and GetChildLists can include the empty collection without
                // raising a Populate event.
                if (containerNode.uses != null)
                {
                    codeNamespace.PopulateImports += new EventHandler(PopulateImports);
                }
                else
                {
                    codeNamespace.UserData["Imports"] = "Imports";
                }
                if (containerNode.nodes != null)
                {
                    codeNamespace.PopulateTypes += new EventHandler(PopulateTypes);
                }
                else
                {
                    codeNamespace.UserData["Types"] = "Types";
                }
            }

            /// <summary>
            /// Runs on the first read of Comments. It detaches itself first so a later read cannot
            /// run it again, then marks the collection and refreshes the namespace's children list.
            /// </summary>
            private void PopulateComments(Object obj, EventArgs args)
            {
                CodeNamespace codeNamespace = (CodeNamespace)obj;
                codeNamespace.PopulateComments -= new EventHandler(PopulateComments);
                codeNamespace.UserData["Comments"] = "Comments";

                NodeConverter.UpdateChildren(codeNamespace);
            }

            /// <summary>
            /// Runs on the first read of Imports. Each uses node becomes a CodeNamespaceImport
            /// named by Node.NameOf and carrying the node in UserData, in list order.
            /// </summary>
            private void PopulateImports(Object obj, EventArgs args)
            {
                CodeNamespace codeNamespace = (CodeNamespace)obj;
                codeNamespace.PopulateImports -= new EventHandler(PopulateImports);

                foreach (UsesNode uses in containerNode.uses)
                {
                    CodeNamespaceImport codeImport = new CodeNamespaceImport(Node.NameOf(uses.name));
                    codeImport.UserData["Node"] = uses;
                    codeNamespace.Imports.Add(codeImport);
                }
                // The marker must be set before UpdateChildren, because GetChildLists includes
                // only collections whose marker is present.
                codeNamespace.UserData["Imports"] = "Imports";

                NodeConverter.UpdateChildren(codeNamespace);
            }

            /// <summary>
            /// Converts only the type declarations among the container's children. Namespace nodes
            /// are passed over here because DomFromNodes and AddNamespaceNodes turn them into
            /// separate CodeNamespace entries.
            /// </summary>
            private void PopuplateTypesFromNamespace(CodeNamespace codeNamespace, ContainerNode containerNode)
            {
                foreach (Node node in containerNode.nodes)
                {
                    CodeTypeDeclaration codeType = null;
                    switch (node.kind)
                    {
                        case Node.Kind.Class:
                        case Node.Kind.Struct:
                        case Node.Kind.Interface:
                        case Node.Kind.Enum:
                        case Node.Kind.Delegate:
                            codeType = NodeConverter.DomFromTypeNode((ScopedNode)node);
                            break;
                    }
                    if (codeType != null)
                    {
                        codeNamespace.Types.Add(codeType);
                    }
                }
            }

            /// <summary>
            /// Runs on the first read of Types and follows the same order as the other handlers:
            /// detach, fill, mark, refresh.
            /// </summary>
            private void PopulateTypes(Object obj, EventArgs args)
            {
                CodeNamespace codeNamespace = (CodeNamespace)obj;
                codeNamespace.PopulateTypes -= new EventHandler(PopulateTypes);

                this.PopuplateTypesFromNamespace(codeNamespace, containerNode);

                codeNamespace.UserData["Types"] = "Types";

                NodeConverter.UpdateChildren(codeNamespace);
            }
        }

        /// <summary>
        /// Defers the base types and members of a class, struct, interface or enum until CodeDom
        /// first reads them. Delegates never get a TypePopulator, because DomFromTypeNode returns a
        /// CodeTypeDelegate before one is created.
        /// </summary>
        private class TypePopulator
        {
            private ScopedNode node;
            internal TypePopulator(CodeTypeDeclaration typeDeclaration, ScopedNode node)
            {
                this.node = node;
                typeDeclaration.PopulateBaseTypes += new EventHandler(PopulateBaseTypes);
                typeDeclaration.PopulateMembers += new EventHandler(PopulateMembers);
            }

            /// <summary>
            /// Flattens a base list built as a tree of Comma nodes into BaseTypes, left side before
            /// right side, so the references come out in source order however the commas nest. Null
            /// nodes and Error nodes left by a failed parse add nothing.
            /// </summary>
            private static void AddBaseTypes
                (CodeTypeDeclaration typeDeclaration, Node node)
            {
                if (node != null)
                {
                    switch (node.kind)
                    {
                        case Node.Kind.Comma:
                            BinaryOp binaryOp = (BinaryOp)node;
                            AddBaseTypes(typeDeclaration, binaryOp.left);
                            AddBaseTypes(typeDeclaration, binaryOp.right);
                            break;

                        default:
                            if (node.kind != Node.Kind.Error)
                                typeDeclaration.BaseTypes.Add(NodeConverter.TypeReferenceFromNodes(node));
                            break;
                    }
                }
            }

            /// <summary>
            /// Classes, structs and interfaces take their bases from typeList. An enum takes its
            /// optional underlying type from baseName, which CodeDom also stores as a base type.
            /// Other kinds add nothing.
            /// </summary>
            private void PopulateBaseTypes(Object obj, EventArgs args)
            {
                CodeTypeDeclaration typeDeclaration = (CodeTypeDeclaration)obj;
                typeDeclaration.PopulateBaseTypes -= new EventHandler(PopulateBaseTypes);

                switch (node.kind)
                {
                    case Node.Kind.Class:
                    case Node.Kind.Struct:
                    case Node.Kind.Interface:
                        AggregateNode aggregateNode = (AggregateNode)node;
                        if (aggregateNode.typeList != null)
                            AddBaseTypes(typeDeclaration, aggregateNode.typeList);
                        break;

                    case Node.Kind.Enum:
                        EnumNode enumNode = (EnumNode)node;
                        if (enumNode.baseName != null)
                            AddBaseTypes(typeDeclaration, enumNode.baseName);
                        break;
                }

                // Base types go into their own UserData entry rather than the children list, which
                // GetChildLists builds from Members alone.
                typeDeclaration.UserData["BaseTypes"] = NodeConverter.GetChildren(typeDeclaration.BaseTypes);
                NodeConverter.UpdateChildren(typeDeclaration);
            }

            /// <summary>
            /// Runs on the first read of Members and hands the whole job to the static
            /// PopulateMembers, which handles both the enum layout and the ordinary one.
            /// </summary>
            private void PopulateMembers(Object obj, EventArgs args)
            {
                CodeTypeDeclaration typeDeclaration = (CodeTypeDeclaration)obj;
                typeDeclaration.PopulateMembers -= new EventHandler(PopulateMembers);

                NodeConverter.PopulateMembers(typeDeclaration.Members, node);
                typeDeclaration.UserData["Members"] = "Members";

                NodeConverter.UpdateChildren(typeDeclaration);
            }
        }

        /// <summary>
        /// Defers the parameters and statements of a method or constructor until CodeDom first
        /// reads them. DomFromCtorNode also passes a CtorNode here, so a constructor's parms and
        /// body are read through the same MethodNode fields.
        /// </summary>
        private class MethodPopulator
        {
            private MethodNode node;

            internal MethodPopulator(CodeMemberMethod method, MethodNode node)
            {
                this.node = node;
                method.PopulateImplementationTypes += new EventHandler(PopulateImplementationTypes);
                method.PopulateParameters += new EventHandler(PopulateParameters);
                method.PopulateStatements += new EventHandler(PopulateStatements);
            }

            private void PopulateImplementationTypes(Object obj, EventArgs args)
            {
                CodeMemberMethod method = (CodeMemberMethod)obj;
                method.PopulateImplementationTypes -= new EventHandler(PopulateImplementationTypes);
                method.UserData["ImplemenatationTypes"] = "ImplemenatationTypes";
            }

            private void PopulateParameters(Object obj, EventArgs args)
            {
                CodeMemberMethod method = (CodeMemberMethod)obj;
                method.PopulateParameters -= new EventHandler(PopulateParameters);
                // Parameters come from the node's formal parameter list; PopulateParameters
                // decides which modifiers produce an entry.
                NodeConverter.PopulateParameters(method.Parameters, node.parms);
                method.UserData["Parameters"] = "Parameters";
            }

            private void PopulateStatements(Object obj, EventArgs args)
            {
                CodeMemberMethod method = (CodeMemberMethod)obj;
                method.PopulateStatements -= new EventHandler(PopulateStatements);
                // The method's own scope is passed so that every scope.Find made while converting
                // the body starts from it. A Block body switches to the block's scope when the
                // block has one.
                NodeConverter.PopulateStatements(node.scope, method.Statements, node.body);
                method.UserData["Statements"] = "Statements";
            }
        }

        /// <summary>
        /// Walks nested namespace declarations depth first. Each one becomes its own CodeNamespace
        /// appended to the unit's flat list and named with its parent's full name as prefix, so
        /// namespace A { namespace B {} } yields A followed by A.B.
        /// </summary>
        static void AddNamespaceNodes(ContainerNode containerNode, CodeCompileUnit codeUnit, CodeNamespace parentNamespace)
        {
            if (containerNode.nodes != null)
            {
                foreach (Node node in containerNode.nodes)
                {
                    NamespaceNode namespaceNode = node as NamespaceNode;
                    if (namespaceNode != null)
                    {
                        CodeNamespace codeNamespace = NodeConverter.DomFromNodes(namespaceNode, parentNamespace);
                        codeUnit.Namespaces.Add(codeNamespace);
                        AddNamespaceNodes(namespaceNode, codeUnit, codeNamespace);
                    }
                }
            }
        }

        internal static CodeObject DomFromNodes(CompilationUnitNode node, string[] assemblies)
        {
            CodeCompileUnit codeUnit = new CodeCompileUnit();
            codeUnit.UserData["Node"] = node;
            foreach (string assembly in assemblies)
                codeUnit.ReferencedAssemblies.Add(assembly);

            if (node.nodes != null)
            {
                // Set when any top-level child is not a namespace, for example a type declared
                // outside every namespace. Such children need a nameless namespace to hold them.
                bool usingImplicitNamespace = false;
                CodeNamespace codeNamespace;
                foreach (Node child in node.nodes)
                {
                    NamespaceNode namespaceNode = child as NamespaceNode;
                    if (namespaceNode != null)
                    {
                        // Top-level namespaces have no parent, so their names are used without a
                        // prefix.
                        codeNamespace = NodeConverter.DomFromNodes(namespaceNode, (CodeNamespace)null);
                        codeUnit.Namespaces.Add(codeNamespace);
                        AddNamespaceNodes(namespaceNode, codeUnit, codeNamespace);
                    }
                    else
                    {
                        usingImplicitNamespace = true;
                    }
                }

                if (usingImplicitNamespace)
                {
                    // The implicit namespace wraps the compilation unit node itself. Its populator
                    // therefore reads the unit's uses and the unit's type nodes, skipping the
                    // namespace nodes. It is inserted at index 0 so it comes before every declared
                    // namespace.
                    codeNamespace = new CodeNamespace(null);
                    codeNamespace.UserData["Node"] = node;
                    new ContainerPopulator(codeNamespace, node);
                    codeUnit.Namespaces.Insert(0, codeNamespace);
                }
            }

            // The unit's children list is taken from Namespaces as it stands now, implicit
            // namespace included; the unit has no Populate step that would refresh it.
            NodeConverter.UpdateChildren(codeUnit, codeUnit.Namespaces);
            return codeUnit;
        }

        /// <summary>
        /// Concatenates the CodeObjects of several collections into one ArrayList, in argument
        /// order. Null entries are skipped, which matters because the namespace overload of
        /// GetChildLists returns a fixed-size array whose unused slots stay null.
        /// </summary>
        internal static ArrayList GetChildren(params IEnumerable[] lists)
        {
            ArrayList children = new ArrayList();
            foreach (IEnumerable enumerable in lists)
            {
                if (enumerable != null)
                {
                    foreach (CodeObject obj in enumerable)
                    {
                        children.Add(obj);
                    }
                }
            }
            return children;
        }

        /// <summary>
        /// Stores the combined list under the lower-case key "children". The capitalised keys set
        /// elsewhere are population markers.
        /// </summary>
        internal static void UpdateChildren(CodeObject obj, params IEnumerable[] lists)
        {
            obj.UserData["children"] = NodeConverter.GetChildren(lists);
        }

        /// <summary>
        /// Dispatches on the runtime type to the matching overload, since overloads are chosen at
        /// compile time. Any other CodeObject reports no child lists.
        /// </summary>
        internal static IEnumerable[] GetChildLists(CodeObject obj)
        {
            if (obj is CodeTypeDeclaration)
            {
                return GetChildLists((CodeTypeDeclaration)obj);
            }
            else if (obj is CodeNamespace)
            {
                return GetChildLists((CodeNamespace)obj);
            }
            else if (obj is CodeCompileUnit)
            {
                return GetChildLists((CodeCompileUnit)obj);
            }
            else
            {
                return new IEnumerable[0];
            }
        }

        internal static IEnumerable[] GetChildLists(CodeCompileUnit unit)
        {
            return new IEnumerable[] { unit.Namespaces };
        }

        /// <summary>
        /// Returns up to three lists, only those whose population marker is set, packed at the
        /// front of the array. It checks the marker instead of reading the collection, because
        /// reading an unpopulated collection would raise its Populate event. With only Imports
        /// marked, the result is {Imports, null, null}.
        /// </summary>
        internal static IEnumerable[] GetChildLists(CodeNamespace space)
        {
            int n = 0;
            IEnumerable[] lists = new IEnumerable[3];

            if (space.UserData["Comments"] != null)
                lists[n++] = space.Comments;
            if (space.UserData["Imports"] != null)
                lists[n++] = space.Imports;
            if (space.UserData["Types"] != null)
                lists[n++] = space.Types;

            return lists;
        }

        /// <summary>
        /// Members is a type's only child list, and it is included only once its marker is set.
        /// Before that, the one-slot array holds null.
        /// </summary>
        internal static IEnumerable[] GetChildLists(CodeTypeDeclaration type)
        {
            int n = 0;
            IEnumerable[] lists = new IEnumerable[1];

            if (type.UserData["Members"] != null)
                lists[n++] = type.Members;

            return lists;
        }

        /// <summary>
        /// These overloads let the populator handlers rebuild the children list after one of the
        /// collections has been filled.
        /// </summary>
        internal static void UpdateChildren(CodeNamespace space)
        {
            NodeConverter.UpdateChildren(space, GetChildLists(space));
        }

        internal static void UpdateChildren(CodeTypeDeclaration type)
        {
            NodeConverter.UpdateChildren(type, GetChildLists(type));
        }

        /// <summary>
        /// Creates an empty CodeNamespace for one namespace declaration and attaches a
        /// ContainerPopulator so imports and types are produced on demand. A nested namespace gets
        /// a dotted name: with parent A.B and node C, the name is A.B.C.
        /// </summary>
        internal static CodeNamespace DomFromNodes(
            NamespaceNode namespaceNode, CodeNamespace parentNamespace)
        {
            string name = Node.NameOf(namespaceNode.name);
            if (parentNamespace != null)
            {
                name = parentNamespace.Name + "." + name;
            }
            CodeNamespace codeNamespace = new CodeNamespace(name);
            codeNamespace.UserData["Node"] = namespaceNode;
            new ContainerPopulator(codeNamespace, namespaceNode);
            return codeNamespace;
        }

        /// <summary>
        /// Builds the declaration for a type node. A class, struct, interface or enum gets a
        /// CodeTypeDeclaration with the matching Is flag and a TypePopulator. A delegate becomes a
        /// separate CodeTypeDelegate, filled at once with return type, parameters, modifiers and
        /// attributes. Any other kind returns null.
        /// </summary>
        internal static CodeTypeDeclaration DomFromTypeNode(ScopedNode node)
        {
            CodeTypeDeclaration typeDeclaration = new CodeTypeDeclaration(Node.NameOf(node.name));

            AddLinePragma(typeDeclaration, node);

            typeDeclaration.UserData["Node"] = node;

            switch (node.kind)
            {
                case Node.Kind.Class:
                    typeDeclaration.IsClass = true;
                    break;
                case Node.Kind.Struct:
                    typeDeclaration.IsStruct = true;
                    break;
                case Node.Kind.Interface:
                    typeDeclaration.IsInterface = true;
                    break;
                case Node.Kind.Enum:
                    typeDeclaration.IsEnum = true;
                    break;
                case Node.Kind.Delegate:
                    CodeTypeDelegate typeDelegate = new CodeTypeDelegate(typeDeclaration.Name);
                    typeDelegate.UserData["Node"] = node;
                    DelegateNode delegateNode = (DelegateNode)node;
                    typeDelegate.ReturnType = NodeConverter.TypeReferenceFromNodes(delegateNode.resultType);
                    // Parameters are optional on a delegate node; a null list leaves the
                    // collection empty.
                    if (delegateNode.parms != null)
                        NodeConverter.PopulateParameters(typeDelegate.Parameters, delegateNode.parms);
                    ApplyModifiers(typeDelegate, node.modifiers);
                    NodeConverter.ApplyAttributes(node.scope, typeDelegate, node.attributes);
                    return typeDelegate;
                default:
                    return null;
            }

            // The instance need not be stored; the declaration's event delegates refer to it until
            // its handlers detach.
            new TypePopulator(typeDeclaration, node);

            // Modifiers and attributes are applied right away; only base types and members are
            // deferred.
            ApplyModifiers(typeDeclaration, node.modifiers);
            NodeConverter.ApplyAttributes(node.scope, typeDeclaration, node.attributes);

            return typeDeclaration;
        }

        /// <summary>
        /// Fills a type's member collection. For a non-enum type, each child is dispatched by kind.
        /// Nested types go back through DomFromTypeNode. Fields and constants are added inside
        /// PopulateFields, one per declarator. Properties, indexers, methods, events and
        /// constructors each return one member that is added here, and unlisted kinds are ignored.
        /// </summary>
        internal static void PopulateMembers(CodeTypeMemberCollection collection, Node root)
        {
            if (root.kind != Node.Kind.Enum)
            {
                foreach (Node node in root)
                {
                    CodeTypeMember codeMember = null;
                    switch (node.kind)
                    {
                        case Node.Kind.Class:
                        case Node.Kind.Struct:
                        case Node.Kind.Interface:
                        case Node.Kind.Enum:
                        case Node.Kind.Delegate:
                            codeMember = NodeConverter.DomFromTypeNode((ScopedNode)node);
                            break;

                        case Node.Kind.Const:
                            ConstNode constNode = (ConstNode)node;
                            NodeConverter.PopulateFields(
                                root.scope,
                                collection,
                                constNode,
                                MemberAttributes.Const,
                                NodeConverter.TypeReferenceFromNodes(constNode.typeName),
                                constNode.name
                            );
                            break;

                        case Node.Kind.Field:
                            FieldNode fieldNode = (FieldNode)node;
                            NodeConverter.PopulateFields(
                                root.scope,
                                collection,
                                fieldNode,
                                0,
                                NodeConverter.TypeReferenceFromNodes(fieldNode.typeName),
                                fieldNode.name
                            );
                            break;

                        case Node.Kind.Property:
                            codeMember = NodeConverter.DomFromPropertyNode(root.scope, (PropertyNode)node, null);
                            break;

                        // The node is cast to both PropertyNode and IndexerNode, so an indexer
                        // node carries both shapes. An indexer is built as a property plus a
                        // parameter list.
                        case Node.Kind.Indexer:
                            codeMember = NodeConverter.DomFromPropertyNode(root.scope, (PropertyNode)node, ((IndexerNode)node).parms);
                            break;

                        case Node.Kind.Method:
                            codeMember = NodeConverter.DomFromMethodNode((MethodNode)node);
                            break;

                        case Node.Kind.Event:
                            codeMember = NodeConverter.DomFromEventNode((EventNode)node);
                            break;

                        case Node.Kind.Ctor:
                            codeMember = NodeConverter.DomFromCtorNode((CtorNode)node);
                            break;
                    }

                    // HasError marks members whose node holds an error reported by Messages.
                    // Fields and constants never reach this check, because PopulateFields adds
                    // them itself and codeMember stays null.
                    if (codeMember != null)
                    {
                        if (Messages.ErrorIn(node))
                            codeMember.UserData["HasError"] = true;

                        collection.Add(codeMember);
                    }
                }
            }
            else
            {
                // Enum values live in the enums node, not among the ordinary children. A null node
                // means an enum with no values.
                Node enums = ((EnumNode)root).enums;
                if (enums != null)
                {
                    foreach (Node child in enums)
                    {
                        AddEnumValue(root.scope, child, collection);
                    }
                }
            }
        }

        /// <summary>
        /// Adds int-typed fields for enum values. A bare name gives a field with no initializer. An
        /// Assign gives a field whose InitExpression is the converted right side. A Comma recurses
        /// left then right, so a Comma of A and Assign(B, 5) yields field A, then field B
        /// initialised to 5. An Assign missing a side, or any other kind, adds nothing.
        /// </summary>
        internal static void AddEnumValue(Scope scope, Node node, CodeTypeMemberCollection collection)
        {
            CodeMemberField field = null;
            switch (node.kind)
            {
                case Node.Kind.Unresolved:
                    field = new CodeMemberField(typeof(int), ((Unresolved)node).name);
                    break;
                case Node.Kind.Assign:
                    BinaryOp assignOp = (BinaryOp)node;
                    if (assignOp.left != null && assignOp.right != null)
                    {
                        field = new CodeMemberField(typeof(int), ((Unresolved)assignOp.left).name);
                        field.InitExpression = NodeConverter.DomFromExprNode(scope, assignOp.right);
                    }
                    break;
                case Node.Kind.Comma:
                    BinaryOp commaOp = (BinaryOp)node;
                    if (commaOp.left != null)
                    {
                        AddEnumValue(scope, commaOp.left, collection);
                    }
                    if (commaOp.right != null)
                    {
                        AddEnumValue(scope, commaOp.right, collection);
                    }
                    break;
            }
            if (field != null)
            {
                if (Messages.ErrorIn(node))
                    field.UserData["HasError"] = true;
                collection.Add(field);
            }
        }

        /// <summary>
        /// Emits one CodeMemberField per declarator, walking Comma nodes left then right. So int a
        /// = 1, b; gives a with initializer 1 and then b. All the fields share the same
        /// CodeTypeReference instance, so changing one's type object changes both.
        /// </summary>
        internal static void PopulateFields
            (Scope scope, CodeTypeMemberCollection collection, ScopedNode root,
            MemberAttributes attributes, CodeTypeReference type, Node declarators)
        {
            switch (declarators.kind)
            {
                case Node.Kind.Comma:
                    BinaryOp commaOp = (BinaryOp)declarators;
                    NodeConverter.PopulateFields(scope, collection, root, attributes, type, commaOp.left);
                    NodeConverter.PopulateFields(scope, collection, root, attributes, type, commaOp.right);
                    break;

                default:
                    {
                        Node variable = declarators;
                        Node initialization = null;

                        if (declarators.kind == Node.Kind.Assign)
                        {
                            BinaryOp assignOp = (BinaryOp)declarators;
                            variable = assignOp.left;
                            initialization = assignOp.right;
                        }

                        // For an Assign declarator, the name is on the left and the initializer on
                        // the right; otherwise the declarator node is the name itself.
                        string identifier = Node.NameOf(variable);
                        CodeMemberField field = new CodeMemberField(type, identifier);
                        AddLinePragma(field, declarators);

                        if (initialization != null)
                            field.InitExpression = NodeConverter.DomFromExprNode(scope, initialization);
                        // Modifiers and attributes come from the whole declaration, so every
                        // declarator in one statement gets the same set. ApplyModifiers then
                        // assigns the member's Attributes from the modifier list.
                        ApplyModifiers(field, root.modifiers);
                        ApplyAttributes(scope, field, root.attributes);

                        // Name holds the declarator's name node, Node the whole declaration and
                        // Decl the single declarator.
                        field.UserData["Name"] = variable;
                        field.UserData["Node"] = root;
                        field.UserData["Decl"] = declarators;
                        collection.Add(field);
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds a property, or an indexer when parms is given. Unlike method bodies, accessor
        /// bodies are converted at once, using the scope passed in from the enclosing type.
        /// </summary>
        internal static CodeMemberProperty DomFromPropertyNode(Scope scope, PropertyNode node, FormalParamList parms)
        {
            CodeMemberProperty property = new CodeMemberProperty();
            AddLinePragma(property, node);
            property.Name = Node.NameOf(node.name);
            // A get or set counts only if the accessor exists and its block is not an Empty node;
            // otherwise its flag stays false and no statements are converted for it.
            property.HasGet = node.accessors != null && node.accessors.get != null && node.accessors.get.block.kind != Node.Kind.Empty;
            property.HasSet = node.accessors != null && node.accessors.set != null && node.accessors.set.block.kind != Node.Kind.Empty;
            if (property.HasGet)
                NodeConverter.PopulateStatements(scope, property.GetStatements, node.accessors.get.block);
            if (property.HasSet)
                NodeConverter.PopulateStatements(scope, property.SetStatements, node.accessors.set.block);

            if (parms != null)
                NodeConverter.PopulateParameters(property.Parameters, parms);

            property.Type = NodeConverter.TypeReferenceFromNodes(node.typeName);
            ApplyAttributes(scope, property, node.attributes);
            ApplyModifiers(property, node.modifiers);
            property.UserData["Node"] = node;

            return property;
        }

        internal static CodeMemberMethod DomFromMethodNode(MethodNode node)
        {
            CodeMemberMethod method = new CodeMemberMethod();
            method.Name = Node.NameOf(node.name);
            method.ReturnType = NodeConverter.TypeReferenceFromNodes(node.returnType);

            AddLinePragma(method, node);
            ApplyAttributes(node.scope, method, node.attributes);
            ApplyModifiers(method, node.modifiers);

            method.UserData["Node"] = node;
            new MethodPopulator(method, node);
            return method;
        }

        /// <summary>
        /// Builds an event member in one step. It has no deferred parts, and no accessor bodies are
        /// converted.
        /// </summary>
        internal static CodeMemberEvent DomFromEventNode(EventNode node)
        {
            CodeMemberEvent member = new CodeMemberEvent();

            AddLinePragma(member, node);
            member.Name = Node.NameOf(node.name);
            member.Type = NodeConverter.TypeReferenceFromNodes(node.typeName);

            ApplyAttributes(node.scope, member, node.attributes);
            ApplyModifiers(member, node.modifiers);

            member.UserData["Node"] = node;

            return member;
        }

        /// <summary>
        /// Picks the CodeDom constructor type by the static modifier: CodeTypeConstructor when
        /// static is present, CodeConstructor otherwise. Both derive from CodeMemberMethod, so the
        /// same attribute, modifier and MethodPopulator steps follow for either.
        /// </summary>
        internal static CodeTypeMember DomFromCtorNode(CtorNode node)
        {
            CodeMemberMethod ctor;
            if (ModifiersContain(node.modifiers, Modifiers.Static))
            {
                ctor = DomFromTypeCtorNode(node);
            }
            else
            {
                ctor = DomFromInstanceCtorNode(node);
            }
            if (ctor != null)
            {
                ApplyAttributes(node.scope, ctor, node.attributes);
                ApplyModifiers(ctor, node.modifiers);

                ctor.UserData["Node"] = node;
                new MethodPopulator(ctor, node);
            }
            return ctor;
        }

        /// <summary>
        /// Copies the initializer's arguments into BaseConstructorArgs for a Base initializer and
        /// into ChainedConstructorArgs for any other initializer kind. An initializer without
        /// arguments, or no initializer at all, adds nothing.
        /// </summary>
        private static CodeConstructor DomFromInstanceCtorNode(CtorNode node)
        {
            CodeConstructor ctor = new CodeConstructor();

            CtorInitializer initializer = node.initializer;
            if (initializer != null && initializer.args != null)
            {
                if (initializer.initKind == CtorInitializer.InitKind.Base)
                {
                    PopulateExpressions(node.scope, ctor.BaseConstructorArgs, initializer.args);
                }
                else
                {
                    PopulateExpressions(node.scope, ctor.ChainedConstructorArgs, initializer.args);
                }
            }

            return ctor;
        }

        /// <summary>
        /// A static constructor cannot have an initializer in C#, so only the empty object is
        /// created.
        /// </summary>
        private static CodeTypeConstructor DomFromTypeCtorNode(CtorNode node)
        {
            CodeTypeConstructor ctor = new CodeTypeConstructor();

            return ctor;
        }

        /// <summary>
        /// Entry point for converting a body. A Block is expanded in place, switching to its own
        /// scope when it has one; any other single statement goes through AddStatement.
        /// </summary>
        internal static void PopulateStatements(Scope scope, CodeStatementCollection statements, Node node)
        {
            if (node.kind == Node.Kind.Block)
            {
                if (node.scope != null)
                    scope = node.scope;
                NodeConverter.PopulateNestedStatements(scope, statements, node);
            }
            else
            {
                NodeConverter.AddStatement(scope, statements, node);
            }
        }

        /// <summary>
        /// Iterates the children of a block node, since nodes are enumerable, and appends their
        /// converted statements in order to the same collection.
        /// </summary>
        private static void PopulateNestedStatements(Scope scope, CodeStatementCollection statements, IEnumerable nodes)
        {
            foreach (Node node in nodes)
            {
                AddStatement(scope, statements, node);
            }
        }

        /// <summary>
        /// Converts a node that must become exactly one CodeStatement, as a for loop's initializer
        /// and increment require. If conversion yields none or several, null is returned; int i =
        /// 0, j = 0 gives two declarations and therefore null.
        /// </summary>
        private static CodeStatement DomStatementFromNode(Scope scope, Node node)
        {
            CodeStatementCollection statements = new CodeStatementCollection();
            AddStatement(scope, statements, node);
            if (statements.Count != 1)
                return null;
            return statements[0];
        }

        /// <summary>
        /// Appends zero or more CodeStatements for one statement node. Some kinds add nothing and
        /// others add several, so callers cannot assume one statement per node;
        /// DomStatementFromNode counts the result for that reason.
        /// </summary>
        private static void AddStatement(Scope scope, CodeStatementCollection statements, Node node)
        {
            switch (node.kind)
            {
                case Node.Kind.Local:
                    {
                        Local local = (Local)node;
                        // A local declaration can add several statements, one per declarator.
                        NodeConverter.AddLocalDeclarations(scope, statements, NodeConverter.TypeReferenceFromNodes(local.typeName), node, local.name);
                        break;
                    }

                // CodeDom has no block statement, so a nested block's statements are flattened
                // into the enclosing collection. The block's scope is used for name lookup inside
                // it.
                case Node.Kind.Block:
                    if (node.scope != null)
                        scope = node.scope;
                    NodeConverter.PopulateNestedStatements(scope, statements, node);
                    break;

                // A Drop wraps an expression used as a statement; one with no expression adds
                // nothing.
                case Node.Kind.Drop:
                    {
                        Drop drop = (Drop)node;
                        if (drop.expression == null)
                            break;

                        Node expression = drop.expression;
                        switch (expression.kind)
                        {
                            case Node.Kind.Assign:
                                {
                                    BinaryOp assignOp = (BinaryOp)expression;
                                    CodeAssignStatement statement = new CodeAssignStatement(
                                        NodeConverter.DomFromExprNode(scope, assignOp.left),
                                        NodeConverter.DomFromExprNode(scope, assignOp.right)
                                    );
                                    NodeConverter.AddLinePragma(statement, node);
                                    // The assignment is kept only if both sides convert, since
                                    // DomFromExprNode returns null for forms it cannot express.
                                    if (statement.Left != null && statement.Right != null)
                                    {
                                        statement.UserData["Node"] = node;
                                        statements.Add(statement);
                                    }
                                    break;
                                }

                            // Compound += and -= are converted only in the event-handler form
                            // target += new Handler(method). For x.Click += new
                            // EventHandler(this.OnClick), the event is Click on x, the delegate
                            // type is EventHandler, and the method is OnClick with target this.
                            // Any other right side, such as i += 1, adds nothing.
                            case Node.Kind.AddAssign:
                            case Node.Kind.SubtractAssign:
                                {
                                    BinaryOp op = (BinaryOp)expression;
                                    Node target = op.left;
                                    CodeExpression beforeDot = null;

                                    if (target.kind == Node.Kind.Dot)
                                    {
                                        BinaryOp dotOp = (BinaryOp)target;
                                        target = dotOp.right;
                                        beforeDot = NodeConverter.DomFromExprNode(scope, dotOp.left);
                                    }

                                    // The target must be a simple name after any dot is split off,
                                    // and the right side must be a new-object expression.
                                    if (target.kind != Node.Kind.Unresolved
                                        || op.right == null || op.right.kind != Node.Kind.NewObject)
                                        break;

                                    string eventName = Node.NameOf(target);
                                    CodeEventReferenceExpression eventReference = new CodeEventReferenceExpression(
                                        beforeDot,
                                        eventName
                                    );

                                    BinaryOp newOp = (BinaryOp)op.right;
                                    CodeDelegateCreateExpression delegateCreate = new CodeDelegateCreateExpression();
                                    delegateCreate.DelegateType = NodeConverter.TypeReferenceFromNodes(newOp.left);

                                    target = newOp.right;
                                    beforeDot = null;

                                    // The constructor argument may be wrapped in an Arg node;
                                    // unwrapping it reaches the method expression.
                                    if (target.kind == Node.Kind.Arg)
                                        target = ((Arg)target).expression;

                                    if (target.kind == Node.Kind.Dot)
                                    {
                                        BinaryOp dotOp = (BinaryOp)target;
                                        target = dotOp.right;
                                        beforeDot = NodeConverter.DomFromExprNode(scope, dotOp.left);
                                    }
                                    else
                                    {
                                        // Without an explicit target, the delegate's target comes
                                        // from looking up the event's name in scope.
                                        // ThisReferenceFromSymbol gives null when that name is not
                                        // found or is static.
                                        beforeDot = NodeConverter.ThisReferenceFromSymbol(scope.Find(eventName));
                                    }

                                    if (target.kind != Node.Kind.Unresolved)
                                        break;
                                    delegateCreate.MethodName = ((Unresolved)target).name;
                                    delegateCreate.TargetObject = beforeDot;

                                    CodeStatement statement;

                                    // AddAssign attaches the handler and SubtractAssign removes
                                    // it. Both use the event reference and delegate built above.
                                    if (expression.kind == Node.Kind.AddAssign)
                                        statement = new CodeAttachEventStatement(eventReference, delegateCreate);
                                    else
                                        statement = new CodeRemoveEventStatement(eventReference, delegateCreate);

                                    NodeConverter.AddLinePragma(statement, target);
                                    statement.UserData["Node"] = node;
                                    statements.Add(statement);
                                    break;
                                }

                            case Node.Kind.Local:
                            case Node.Kind.If:
                                // Using drop ("using (" "if") 
                                // current limit is 1 expression/statement in using block
                                NodeConverter.AddStatement(scope, statements, expression);
                                break;

                            default:
                                {
                                    // Any other expression, such as a method call, becomes an
                                    // expression statement if it converts; otherwise nothing is
                                    // added.
                                    CodeExpression expr = NodeConverter.DomFromExprNode(scope, drop.expression);
                                    if (expr == null)
                                        break;

                                    CodeExpressionStatement statement = new CodeExpressionStatement(expr);
                                    NodeConverter.AddLinePragma(statement, node);
                                    statement.UserData["Node"] = node;
                                    statements.Add(statement);
                                    break;
                                }
                        }
                        break;
                    }

                // If the condition cannot be converted, the whole if, including both branches, is
                // dropped. Each branch goes through AddStatement, so a block branch is flattened
                // into TrueStatements or FalseStatements.
                case Node.Kind.If:
                    {
                        If ifStatement = (If)node;
                        CodeConditionStatement statement = new CodeConditionStatement();
                        NodeConverter.AddLinePragma(statement, node);
                        statement.Condition = NodeConverter.DomFromExprNode(scope, ifStatement.expression);
                        if (statement.Condition == null)
                            break;
                        if (ifStatement.thenPart != null)
                            NodeConverter.AddStatement(scope, statement.TrueStatements, ifStatement.thenPart);
                        if (ifStatement.elsePart != null)
                            NodeConverter.AddStatement(scope, statement.FalseStatements, ifStatement.elsePart);
                        statement.UserData["Node"] = node;
                        statements.Add(statement);
                        break;
                    }

                case Node.Kind.Switch:
                    statements.Add(new CodeCommentStatement("TODO: switch"));
                    break;

                case Node.Kind.SwitchCase:
                    statements.Add(new CodeCommentStatement("TODO: switch case"));
                    break;

                // A while loop maps to an iteration statement with only a test; init and increment
                // are left unset.
                case Node.Kind.While:
                    {
                        While whileStatement = (While)node;
                        CodeIterationStatement statement = new CodeIterationStatement();
                        NodeConverter.AddLinePragma(statement, node);
                        statement.TestExpression = NodeConverter.DomFromExprNode(scope, whileStatement.expression);
                        if (whileStatement.statement != null)
                            NodeConverter.AddStatement(scope, statement.Statements, whileStatement.statement);
                        statement.UserData["Node"] = node;
                        statements.Add(statement);
                        break;
                    }

                // CodeDom's only loop tests first, so do { body } while (c) is rewritten as for
                // (bool __do = true; __do || c; ) { __do = false; body }. On the first pass __do
                // is true, so the body runs without evaluating c. After that __do is false and the
                // test is c alone, which gives one or more iterations.
                case Node.Kind.Do:
                    {
                        Do doStatement = (Do)node;
                        CodeIterationStatement statement = new CodeIterationStatement();
                        NodeConverter.AddLinePragma(statement, node);
                        statement.InitStatement = new CodeVariableDeclarationStatement(
                            typeof(bool), "__do", new CodePrimitiveExpression(true)
                        );
                        CodeExpression right = NodeConverter.DomFromExprNode(scope, doStatement.expression);
                        statement.TestExpression = new CodeBinaryOperatorExpression(
                            new CodeVariableReferenceExpression("__do"),
                            CodeBinaryOperatorType.BooleanOr,
                            right
                        );
                        statement.Statements.Add(new CodeAssignStatement(
                            new CodeVariableReferenceExpression("__do"), new CodePrimitiveExpression(false)
                        ));
                        if (doStatement.statement != null)
                            NodeConverter.AddStatement(scope, statement.Statements, doStatement.statement);
                        statement.UserData["Node"] = node;
                        statements.Add(statement);
                        break;
                    }

                // The initializer and increment each go through DomStatementFromNode, so one that
                // yields more than a single statement becomes null. A missing test leaves
                // TestExpression unset.
                case Node.Kind.For:
                    {
                        For forStatement = (For)node;
                        CodeIterationStatement statement = new CodeIterationStatement();
                        if (forStatement.initialization != null)
                            statement.InitStatement = NodeConverter.DomStatementFromNode(scope, forStatement.initialization);
                        if (forStatement.test != null)
                            statement.TestExpression = NodeConverter.DomFromExprNode(scope, forStatement.test);
                        if (forStatement.increment != null)
                            statement.IncrementStatement = NodeConverter.DomStatementFromNode(scope, forStatement.increment);
                        if (forStatement.statements != null)
                            NodeConverter.AddStatement(scope, statement.Statements, forStatement.statements);
                        statement.UserData["Node"] = node;
                        statements.Add(statement);
                        break;
                    }

                // A foreach is rolled out between two resource comments. The steps are: the
                // iterator node through AddStatement, declaring __iterator and assigning it the
                // collection cast to System.Collections.IEnumerable, __enumerator =
                // __iterator.GetEnumerator(), a Reset() call as an expression statement, and a
                // loop testing __enumerator.MoveNext() around the converted body.
                case Node.Kind.Foreach:
                    {
                        statements.Add(new CodeCommentStatement(GlobalResources.GetString("strForeachRolledOut")));
                        Foreach foreachStatement = (Foreach)node;
                        if (foreachStatement.iterator != null)
                            AddStatement(scope, statements, foreachStatement.iterator);
                        statements.Add(new CodeVariableDeclarationStatement("System.Collections.IEnumerable", "__iterator"));
                        CodeVariableReferenceExpression __iterator = new CodeVariableReferenceExpression("__iterator");
                        CodeCastExpression castExpr = new CodeCastExpression("System.Collections.IEnumerable",
                            NodeConverter.DomFromExprNode(scope, foreachStatement.expression));
                        statements.Add(new CodeAssignStatement(
                            __iterator, castExpr));
                        CodeMethodInvokeExpression getEnumeratorInvoke = new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("__iterator"), "GetEnumerator");
                        CodeVariableDeclarationStatement enumeratorStatement = new CodeVariableDeclarationStatement("System.Collections.IEnumerator", "__enumerator", getEnumeratorInvoke);
                        statements.Add(enumeratorStatement);
                        statements.Add(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("__enumerator"), "Reset"));
                        CodeExpression iteratorExpression = new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("__enumerator"), "MoveNext");
                        CodeIterationStatement forLoop = new CodeIterationStatement(null, iteratorExpression, null, new CodeStatement[0]);
                        if (foreachStatement.statements != null)
                            AddStatement(scope, forLoop.Statements, foreachStatement.statements);
                        statements.Add(forLoop);
                        statements.Add(new CodeCommentStatement(GlobalResources.GetString("strForeachRolledOutEnd")));
                        break;
                    }

                // CodeDom has no break or continue statement, so these are emitted as raw snippet
                // statements.
                case Node.Kind.Break:
                    statements.Add(new CodeSnippetStatement("break"));
                    break;

                case Node.Kind.Continue:
                    statements.Add(new CodeSnippetStatement("continue"));
                    break;

                case Node.Kind.Goto:
                    {
                        Goto gotoStatement = (Goto)node;
                        CodeGotoStatement statement = new CodeGotoStatement(Node.NameOf(gotoStatement.label));
                        AddLinePragma(statement, node);
                        statement.UserData["Node"] = node;
                        statements.Add(statement);
                        break;
                    }

                // A bare return leaves Expression null, and so does a return value that fails to
                // convert.
                case Node.Kind.Return:
                    {
                        Return returnStatement = (Return)node;
                        CodeMethodReturnStatement statement = new CodeMethodReturnStatement();
                        NodeConverter.AddLinePragma(statement, node);
                        if (returnStatement.expression != null)
                            statement.Expression = NodeConverter.DomFromExprNode(scope, returnStatement.expression);
                        statement.UserData["Node"] = node;
                        statements.Add(statement);
                        break;
                    }

                // A throw with no operand leaves ToThrow null.
                case Node.Kind.Throw:
                    {
                        Throw throwStatement = (Throw)node;
                        CodeThrowExceptionStatement statement = new CodeThrowExceptionStatement();
                        NodeConverter.AddLinePragma(statement, node);
                        if (throwStatement.expression != null)
                            statement.ToThrow = NodeConverter.DomFromExprNode(scope, throwStatement.expression);
                        statement.UserData["Node"] = node;
                        statements.Add(statement);
                        break;
                    }

                // Try clauses form a linked list through next. Catch clauses are appended in that
                // order, and a finally clause adds its statements to FinallyStatements.
                case Node.Kind.Try:
                    {
                        Try tryStatement = (Try)node;
                        CodeTryCatchFinallyStatement statement = new CodeTryCatchFinallyStatement();
                        AddLinePragma(statement, node);
                        if (tryStatement.statement != null)
                            AddStatement(scope, statement.TryStatements, tryStatement.statement);
                        for (TryClause clause = tryStatement.tryClauses; clause != null; clause = clause.next)
                        {
                            switch (clause.clauseKind)
                            {
                                case TryClause.ClauseKind.Catch:
                                    CodeCatchClause catchClause = new CodeCatchClause();
                                    if (clause.expression != null)
                                    {
                                        Node variable = clause.expression;
                                        Node typeName = null;

                                        // A catch with a declaration arrives as a Local: its
                                        // typeName becomes the caught type and its name becomes
                                        // LocalName. Otherwise the expression itself is read as
                                        // the type and no local is named. A catch with no
                                        // expression leaves CatchExceptionType unset.
                                        if (variable.kind == Node.Kind.Local)
                                        {
                                            Local local = (Local)variable;
                                            variable = local.typeName;
                                            typeName = local.name;
                                        }

                                        catchClause.CatchExceptionType = NodeConverter.TypeReferenceFromNodes(variable);
                                        if (typeName != null)
                                            catchClause.LocalName = Node.NameOf(typeName);
                                    }

                                    if (clause.statement != null)
                                        AddStatement(scope, catchClause.Statements, clause.statement);

                                    statement.CatchClauses.Add(catchClause);
                                    break;

                                case TryClause.ClauseKind.Finally:
                                    if (clause.statement != null)
                                        AddStatement(scope, statement.FinallyStatements, clause.statement);
                                    break;
                            }
                        }
                        statement.UserData["Node"] = node;
                        statements.Add(statement);
                        break;
                    }

                // A CodeLabeledStatement holds a single statement. For a block, the block's first
                // statement is attached to the label and the rest are added after it at the same
                // level, so L: { a; b; } becomes L: a; followed by b. A label with no statement
                // adds nothing.
                case Node.Kind.Labeled:
                    {
                        Labeled labeled = (Labeled)node;
                        CodeLabeledStatement statement = new CodeLabeledStatement();
                        NodeConverter.AddLinePragma(statement, node);
                        statement.Label = (Node.NameOf(labeled.label));
                        if (labeled.statement != null)
                        {
                            statement.UserData["Node"] = node;
                            statements.Add(statement);
                            // for block issue where namespaces are added one level above 
                            // then the rest of the variables therein....
                            if (labeled.statement.kind == Node.Kind.Block)
                            {
                                Block blockStatement = (Block)labeled.statement;
                                if (blockStatement.scope != null)
                                    scope = blockStatement.scope;
                                statement.Statement = NodeConverter.DomStatementFromNode(scope, blockStatement.statements);
                                // Walks the block's statement list from the second entry, since
                                // the first became the labeled statement.
                                for (Statement nd = blockStatement.statements.next; nd != null; nd = nd.next)
                                    AddStatement(scope, statements, nd);
                            }
                            else
                            {
                                statement.Statement = NodeConverter.DomStatementFromNode(scope, labeled.statement);
                            }
                        }
                        break;
                    }

                case Node.Kind.Checked:
                    break;

                case Node.Kind.Unchecked:
                    break;

                case Node.Kind.Unsafe:
                    break;

                case Node.Kind.Lock:
                    break;

                case Node.Kind.Using:
                    break;

                case Node.Kind.Fixed:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a node's start offset to a file and line. An offset of zero or less adds nothing.
        /// When a source owns the offset, statements and type members get a CodeLinePragma with the
        /// file name and line. When none does, the raw offset is kept in UserData["SourceOffset"].
        /// </summary>
        private static void AddLinePragma(CodeObject codeObject, Node node)
        {
            if (node.startLoc > 0)
            {
                Sources.Source source = Sources.SourceFromOffset(node.startLoc);
                if (source != null)
                {
                    CodeLinePragma linePragma = null;
                    Location location = Sources.OffsetToLocation(node.startLoc, source, 0);
                    linePragma = new CodeLinePragma(location.name, location.line);

                    if (codeObject is CodeStatement)
                    {
                        CodeStatement statement = (CodeStatement)codeObject;
                        statement.LinePragma = linePragma;
                    }
                    else if (codeObject is CodeTypeMember)
                    {
                        ((CodeTypeMember)codeObject).LinePragma = linePragma;

                        if (codeObject is CodeMemberMethod && node is MethodNode)
                        {
                            codeObject.UserData["SourcePosition"] =
                                new SourceColumnInfo((MethodNode)node, location, source);
                            codeObject.UserData["TopPosition"] = location.line;
                        }
                    }
                }
                else
                {
                    codeObject.UserData["SourceOffset"] = node.startLoc;
                }
            }
        }

        private static void AddLocalDeclarations
            (Scope scope, CodeStatementCollection statements, CodeTypeReference type,
            Node root, Node locals)
        {
            switch (locals.kind)
            {
                case Node.Kind.Comma:
                    BinaryOp commaOp = (BinaryOp)locals;
                    NodeConverter.AddLocalDeclarations(scope, statements, type, root, commaOp.left);
                    NodeConverter.AddLocalDeclarations(scope, statements, type, root, commaOp.right);
                    break;

                default:
                    {
                        Node variable = locals;
                        Node initialization = null;

                        if (locals.kind == Node.Kind.Assign)
                        {
                            BinaryOp assignOp = (BinaryOp)locals;
                            variable = assignOp.left;
                            initialization = assignOp.right;
                        }

                        string identifier = Node.NameOf(variable);
                        CodeVariableDeclarationStatement declaration = new CodeVariableDeclarationStatement(type, identifier);

                        NodeConverter.AddLinePragma(declaration, variable);
                        if (initialization != null)
                        {
                            declaration.InitExpression = NodeConverter.DomFromExprNode(scope, initialization);
                        }
                        declaration.UserData["Name"] = variable;
                        declaration.UserData["Node"] = locals;
                        declaration.UserData["Decl"] = root;
                        statements.Add(declaration);
                        break;
                    }
            }
        }

        /// <summary>
        /// Classifies what a simple name refers to; the classification decides which CodeDom
        /// reference expression is built for it.
        /// </summary>
        private enum RefKind
        {
            Local,
            Argument,
            Field,
            Property,
            Event,
            Method,
            Type
        }

        /// <summary>
        /// Maps a resolved symbol to a RefKind. Field symbols split by fieldKind into field,
        /// parameter or local. Indexers count as properties, and types and namespaces both become
        /// Type. A null symbol, or any symbol or field kind not listed, falls back to Field.
        /// </summary>
        private static RefKind FieldReferenceKindFromSym(Symbol s)
        {
            if (s != null)
            {
                switch (s.kind)
                {
                    case Symbol.Kind.Field:
                        {
                            FieldSymbol fld = (FieldSymbol)s;
                            switch (fld.fieldKind)
                            {
                                case FieldSymbol.FieldKind.Field:
                                    return RefKind.Field;
                                case FieldSymbol.FieldKind.Parameter:
                                    return RefKind.Argument;
                                case FieldSymbol.FieldKind.Local:
                                    return RefKind.Local;
                            }
                            break;
                        }
                    case Symbol.Kind.Property:
                        return RefKind.Property;
                    case Symbol.Kind.Method:
                        return RefKind.Method;
                    case Symbol.Kind.Event:
                        return RefKind.Event;
                    case Symbol.Kind.Indexer:
                        return RefKind.Property;
                    case Symbol.Kind.Type:
                    case Symbol.Kind.Namespace:
                        return RefKind.Type;
                }
            }
            return RefKind.Field;
        }

        /// <summary>
        /// Looks a member name up in the given scope; a null node also yields Field. The Dot case
        /// passes in the scope of the left operand's type.
        /// </summary>
        private static RefKind FieldReferenceKind(Scope scope, Unresolved node)
        {
            if (node != null)
            {
                string name = node.name;
                Symbol s = scope.Find(name);
                return NodeConverter.FieldReferenceKindFromSym(s);
            }
            return RefKind.Field;
        }

        /// <summary>
        /// Translates the binary operator kinds that DomFromExprNode accepts. EQ and NE map to
        /// identity comparisons, and And and Or to the boolean operators. The Add fallback is
        /// reached only for kinds outside that list.
        /// </summary>
        internal static CodeBinaryOperatorType GetOperatorKind(Node node)
        {
            switch (node.kind)
            {
                case Node.Kind.Add:
                    return CodeBinaryOperatorType.Add;
                case Node.Kind.Subtract:
                    return CodeBinaryOperatorType.Subtract;
                case Node.Kind.Multiply:
                    return CodeBinaryOperatorType.Multiply;
                case Node.Kind.Divide:
                    return CodeBinaryOperatorType.Divide;
                case Node.Kind.Mod:
                    return CodeBinaryOperatorType.Modulus;
                case Node.Kind.GT:
                    return CodeBinaryOperatorType.GreaterThan;
                case Node.Kind.LT:
                    return CodeBinaryOperatorType.LessThan;
                case Node.Kind.LE:
                    return CodeBinaryOperatorType.LessThanOrEqual;
                case Node.Kind.GE:
                    return CodeBinaryOperatorType.GreaterThanOrEqual;
                case Node.Kind.EQ:
                    return CodeBinaryOperatorType.IdentityEquality;
                case Node.Kind.NE:
                    return CodeBinaryOperatorType.IdentityInequality;
                case Node.Kind.BitAnd:
                    return CodeBinaryOperatorType.BitwiseAnd;
                case Node.Kind.BitOr:
                    return CodeBinaryOperatorType.BitwiseOr;
                case Node.Kind.And:
                    return CodeBinaryOperatorType.BooleanAnd;
                case Node.Kind.Or:
                    return CodeBinaryOperatorType.BooleanOr;
                default:
                    return CodeBinaryOperatorType.Add;
            }
        }

        /// <summary>
        /// Gives the implicit target for an unqualified member. It returns this for an instance
        /// symbol, and null when the symbol is unknown or has the Static access flag, which leaves
        /// the reference unqualified.
        /// </summary>
        internal static CodeExpression ThisReferenceFromSymbol(Symbol s)
        {
            if (s == null || (s.access & Symbol.Access.Static) != 0)
                return null;
            return new CodeThisReferenceExpression();
        }

        /// <summary>
        /// Converts an expression node to a CodeExpression, or returns null when CodeDom has no
        /// form for it or a piece is missing. The node is stored under UserData["Node"] only on
        /// paths that leave the switch through break. Binary and cast operands are stored exactly
        /// as returned, so they may be null.
        /// </summary>
        internal static CodeExpression DomFromExprNode(Scope scope, Node node)
        {
            CodeExpression expr;
            switch (node.kind)
            {
                // A bare name is classified through the scope. Locals and parameters become
                // variable or argument references. Fields, properties, events and methods get a
                // this target unless they are static or unknown. Types and namespaces become type
                // references.
                case Node.Kind.Unresolved:
                    {
                        Unresolved unresolved = (Unresolved)node;
                        string name = unresolved.name;
                        Symbol s = scope.Find(name);
                        switch (NodeConverter.FieldReferenceKindFromSym(s))
                        {
                            case NodeConverter.RefKind.Local:
                                expr = new CodeVariableReferenceExpression(unresolved.name);
                                break;
                            case NodeConverter.RefKind.Argument:
                                expr = new CodeArgumentReferenceExpression(unresolved.name);
                                break;
                            case NodeConverter.RefKind.Field:
                                expr = new CodeFieldReferenceExpression(ThisReferenceFromSymbol(s), unresolved.name);
                                break;
                            case NodeConverter.RefKind.Property:
                                expr = new CodePropertyReferenceExpression(ThisReferenceFromSymbol(s), unresolved.name);
                                break;
                            case NodeConverter.RefKind.Event:
                                expr = new CodeEventReferenceExpression(ThisReferenceFromSymbol(s), unresolved.name);
                                break;
                            case NodeConverter.RefKind.Method:
                                expr = new CodeMethodReferenceExpression(ThisReferenceFromSymbol(s), unresolved.name);
                                break;
                            case NodeConverter.RefKind.Type:
                                expr = new CodeTypeReferenceExpression(NodeConverter.TypeReferenceFromNodes(unresolved));
                                break;
                            default:
                                expr = null;
                                break;
                        }
                        break;
                    }

                // A UInt64 literal value is narrowed to int for CodePrimitiveExpression, so 42
                // stays the int 42; if the conversion throws, 0 is used.
                case Node.Kind.Literal:
                    Literal literal = (Literal)node;
                    object value = literal.value;
                    if (value is UInt64)
                    {
                        try
                        {
                            value = (int)(UInt64)value;
                        }
                        catch
                        {
                            value = 0;
                        }
                    }
                    expr = new CodePrimitiveExpression(value);
                    break;

                case Node.Kind.This:
                    expr = new CodeThisReferenceExpression();
                    break;

                case Node.Kind.Base:
                    expr = new CodeBaseReferenceExpression();
                    break;

                // The created type comes from the left node, and constructor arguments, if any,
                // come from the right through PopulateExpressions.
                case Node.Kind.NewObject:
                    {
                        BinaryOp op = (BinaryOp)node;
                        CodeObjectCreateExpression createExpression = new CodeObjectCreateExpression();
                        createExpression.CreateType = NodeConverter.TypeReferenceFromNodes(op.left);
                        if (op.right != null)
                            NodeConverter.PopulateExpressions(scope, createExpression.Parameters, op.right);
                        expr = createExpression;
                        break;
                    }

                // The array type comes from the left node. When that node is an Index, its right
                // side also becomes SizeExpression. Initializer elements on the right are
                // converted one by one.
                case Node.Kind.NewArray:
                    {
                        BinaryOp op = (BinaryOp)node;
                        CodeArrayCreateExpression createExpression = new CodeArrayCreateExpression();
                        createExpression.CreateType = NodeConverter.TypeReferenceFromNodes(op.left);
                        if (op.left != null && op.left.kind == Node.Kind.Index)
                        {
                            Node sizeNode = ((BinaryOp)op.left).right;
                            if (sizeNode != null)
                            {
                                createExpression.SizeExpression = NodeConverter.DomFromExprNode(scope, sizeNode);
                            }
                        }
                        if (op.right != null)
                            NodeConverter.PopulateExpressions(scope, createExpression.Initializers, op.right);
                        expr = createExpression;
                        break;
                    }

                case Node.Kind.TypeOf:
                    {
                        BinaryOp op = (BinaryOp)node;
                        expr = new CodeTypeOfExpression(NodeConverter.TypeReferenceFromNodes(op.left));
                        break;
                    }

                case Node.Kind.SizeOf:
                    return null;

                case Node.Kind.ArglistExpr:
                    return null;

                case Node.Kind.MakeRef:
                    return null;

                case Node.Kind.RefType:
                    {
                        BinaryOp op = (BinaryOp)node;
                        expr = new CodeTypeReferenceExpression(TypeReferenceFromNodes(op.left));
                        break;
                    }

                case Node.Kind.RefValue:
                    return null;

                case Node.Kind.StackAlloc:
                    return null;

                // A Nested node converts to its right operand alone. The shared step at the end
                // then overwrites that expression's Node entry with the Nested node.
                case Node.Kind.Nested:
                    {
                        BinaryOp nested = (BinaryOp)node;
                        expr = NodeConverter.DomFromExprNode(scope, nested.right);
                        break;
                    }

                case Node.Kind.AddressOf:
                    return null;

                // Unary plus adds nothing, so the right operand is converted on its own; a missing
                // operand gives null.
                case Node.Kind.PositiveOf:
                    BinaryOp positiveOp = (BinaryOp)node;
                    if (positiveOp.right != null)
                        expr = NodeConverter.DomFromExprNode(scope, positiveOp.right);
                    else
                        return null;
                    break;

                // Only a negated literal is folded into a negative constant: a UInt64 5 becomes
                // the int -5, and double, float and decimal values are negated directly. A literal
                // of any other type, or a non-literal operand such as -x, gives null.
                case Node.Kind.NegativeOf:
                    BinaryOp negativeOp = (BinaryOp)node;
                    if (negativeOp.left != null && negativeOp.left.kind == Node.Kind.Literal)
                    {
                        Literal literalOp = (Literal)negativeOp.left;
                        object litValue = literalOp.value;
                        if (litValue is UInt64)
                        {
                            try
                            {
                                litValue = -(int)(UInt64)litValue;
                            }
                            catch
                            {
                                litValue = 0;
                            }
                        }
                        else if (litValue is double)
                        {
                            litValue = -(double)(litValue);
                        }
                        else if (litValue is float)
                        {
                            litValue = -(float)(litValue);
                        }
                        else if (litValue is decimal)
                        {
                            litValue = -(decimal)(litValue);
                        }
                        else return null;

                        expr = new CodePrimitiveExpression(litValue);
                    }
                    else
                        return null;
                    break;

                // CodeDom has no unary not, so !x is expressed as x == false using identity
                // equality.
                case Node.Kind.Not:
                    BinaryOp notOp = (BinaryOp)node;
                    CodeBinaryOperatorExpression notFalseOp = new CodeBinaryOperatorExpression();
                    notFalseOp.Left = NodeConverter.DomFromExprNode(scope, notOp.left);
                    notFalseOp.Operator = CodeBinaryOperatorType.IdentityEquality;
                    notFalseOp.Right = new CodePrimitiveExpression(false);
                    expr = notFalseOp;
                    break;

                case Node.Kind.Postinc:
                    expr = new CodeSnippetExpression("/*PostInc*/");
                    break;

                case Node.Kind.Postdec:
                    expr = new CodeSnippetExpression("/*PostDec*/");
                    break;

                case Node.Kind.Preinc:
                    expr = new CodeSnippetExpression("/*PreInc*/");
                    break;

                case Node.Kind.Predec:
                    expr = new CodeSnippetExpression("/*PreDec*/");
                    break;

                case Node.Kind.BitNot:
                    return null;

                case Node.Kind.Deref:
                    return null;

                // Cast and CastOrCall both become a cast to the left type. The operand may be
                // wrapped in an Arg node, which is unwrapped first.
                case Node.Kind.Cast:
                case Node.Kind.CastOrCall:
                    {
                        BinaryOp castOp = (BinaryOp)node;
                        CodeCastExpression castExpr = new CodeCastExpression();
                        castExpr.TargetType = NodeConverter.TypeReferenceFromNodes(castOp.left);
                        Node expression = castOp.right;
                        if (expression.kind == Node.Kind.Arg)
                            expression = ((Arg)expression).expression;
                        castExpr.Expression = NodeConverter.DomFromExprNode(scope, expression);
                        expr = castExpr;
                        break;
                    }

                // Each listed operator converts both sides recursively and takes its operator from
                // GetOperatorKind, so nested operators keep the shape of the parse tree.
                case Node.Kind.Add:
                case Node.Kind.Subtract:
                case Node.Kind.Multiply:
                case Node.Kind.Divide:
                case Node.Kind.Mod:
                case Node.Kind.GT:
                case Node.Kind.LT:
                case Node.Kind.LE:
                case Node.Kind.GE:
                case Node.Kind.EQ:
                case Node.Kind.NE:
                case Node.Kind.BitAnd:
                case Node.Kind.BitOr:
                case Node.Kind.And:
                case Node.Kind.Or:
                    {
                        BinaryOp op = (BinaryOp)node;
                        CodeBinaryOperatorExpression binExpr = new CodeBinaryOperatorExpression();
                        binExpr.Left = NodeConverter.DomFromExprNode(scope, op.left);
                        binExpr.Operator = NodeConverter.GetOperatorKind(node);
                        binExpr.Right = NodeConverter.DomFromExprNode(scope, op.right);
                        expr = binExpr;
                        break;
                    }

                // Shift, xor, is and as have no CodeBinaryOperatorType counterpart, so they yield
                // no expression.
                case Node.Kind.Shl:
                case Node.Kind.Shr:
                case Node.Kind.Is:
                case Node.Kind.As:
                case Node.Kind.BitXor:
                    return null;

                // CodeDom has no assignment expression. A plain assignment used as a statement is
                // handled in AddStatement, and any assignment inside another expression gives
                // null.
                case Node.Kind.Assign:
                case Node.Kind.AddAssign:
                case Node.Kind.SubtractAssign:
                case Node.Kind.MultiplyAssign:
                case Node.Kind.DivideAssign:
                case Node.Kind.ModAssign:
                case Node.Kind.BitAndAssign:
                case Node.Kind.BitOrAssign:
                case Node.Kind.BitXorAssign:
                case Node.Kind.ShlAssign:
                case Node.Kind.ShrAssign:
                    return null;

                // Converts the left side first, then runs the resolver on it so that its type, if
                // known, supplies the scope in which the right-hand name is classified. If the
                // type or its scope is missing, the current scope is used. The right side is cast
                // to Unresolved, so it must be a simple name.
                case Node.Kind.Dot:
                    {
                        BinaryOp dotOp = (BinaryOp)node;
                        CodeExpression left = NodeConverter.DomFromExprNode(scope, dotOp.left);
                        CSharpResolver.Resolve(dotOp.left, scope, null);
                        if (dotOp.left.type != null && dotOp.left.type.scope != null)
                            scope = dotOp.left.type.scope;

                        Unresolved unresolved = (Unresolved)dotOp.right;
                        switch (NodeConverter.FieldReferenceKind(scope, unresolved))
                        {
                            case RefKind.Field:
                                expr = new CodeFieldReferenceExpression(left, unresolved.name);
                                break;
                            case RefKind.Property:
                                expr = new CodePropertyReferenceExpression(left, unresolved.name);
                                break;
                            case RefKind.Event:
                                expr = new CodeEventReferenceExpression(left, unresolved.name);
                                break;
                            case RefKind.Method:
                                expr = new CodeMethodReferenceExpression(left, unresolved.name);
                                break;
                            // When the name is a type or namespace, the whole dotted node becomes
                            // one type reference named by Node.NameOf, so the qualified name stays
                            // together. Local and Argument kinds fall to the default and give
                            // null.
                            case RefKind.Type:
                                expr = new CodeTypeReferenceExpression(TypeReferenceFromNodes(node));
                                break;
                            default:
                                return null;
                        }
                        break;
                    }

                // For a dotted callee, the method name comes from its right side and the converted
                // left side becomes the target. An undotted call gets no this target, unlike a
                // bare field or property reference.
                case Node.Kind.Call:
                    {
                        BinaryOp call = (BinaryOp)node;
                        Node method = call.left;
                        CodeMethodReferenceExpression methodReference = new CodeMethodReferenceExpression();
                        if (method.kind == Node.Kind.Dot)
                        {
                            BinaryOp dot = (BinaryOp)method;
                            methodReference.TargetObject = NodeConverter.DomFromExprNode(scope, dot.left);
                            method = dot.right;
                        }
                        methodReference.MethodName = (Node.NameOf(method));
                        CodeMethodInvokeExpression methodCall = new CodeMethodInvokeExpression();
                        methodCall.Method = methodReference;
                        if (call.right != null)
                            NodeConverter.PopulateExpressions(scope, methodCall.Parameters, call.right);
                        expr = methodCall;
                        break;
                    }

                // Element access: the target is converted, and each index expression is added
                // through PopulateExpressions.
                case Node.Kind.Index:
                    {
                        BinaryOp indexer = (BinaryOp)node;
                        CodeIndexerExpression indexerExpression = new CodeIndexerExpression();
                        indexerExpression.TargetObject = NodeConverter.DomFromExprNode(scope, indexer.left);
                        if (indexer.right != null)
                            NodeConverter.PopulateExpressions(scope, indexerExpression.Indices, indexer.right);
                        expr = indexerExpression;
                        break;
                    }

                default:
                    return null;
            }
            if (expr != null)
                expr.UserData["Node"] = node;
            return expr;
        }

        /// <summary>
        /// Appends converted expressions for an argument or element list. Comma nodes recurse left
        /// then right, and a chain of Arg nodes is walked through next. Any other node is converted
        /// once and skipped if the result is null.
        /// </summary>
        internal static void PopulateExpressions
            (Scope scope, CodeExpressionCollection list, Node node)
        {
            switch (node.kind)
            {
                case Node.Kind.Comma:
                    BinaryOp op = (BinaryOp)node;
                    PopulateExpressions(scope, list, op.left);
                    PopulateExpressions(scope, list, op.right);
                    break;

                case Node.Kind.Arg:
                    {
                        for (Arg arg = (Arg)node; arg != null; arg = arg.next)
                        {
                            // Every argument is first wrapped with its direction. A plain argument
                            // that converts is added bare, while ref and out arguments stay
                            // wrapped. A plain argument that fails to convert is still added as
                            // the wrapper with a null Expression, so the list keeps one entry per
                            // Arg.
                            CodeDirectionExpression maybeRef = new CodeDirectionExpression();
                            switch (arg.argKind)
                            {
                                case Arg.ArgKind.Normal:
                                    maybeRef.Direction = FieldDirection.In;
                                    break;
                                case Arg.ArgKind.Out:
                                    maybeRef.Direction = FieldDirection.Out;
                                    break;
                                case Arg.ArgKind.Ref:
                                    maybeRef.Direction = FieldDirection.Ref;
                                    break;
                            }
                            maybeRef.Expression = NodeConverter.DomFromExprNode(scope, arg.expression);
                            maybeRef.UserData["Node"] = arg;
                            if (maybeRef.Direction == FieldDirection.In && maybeRef.Expression != null)
                            {
                                list.Add(maybeRef.Expression);
                            }
                            else
                            {
                                list.Add(maybeRef);
                            }
                        }
                        break;
                    }

                default:
                    CodeExpression expr = NodeConverter.DomFromExprNode(scope, node);
                    if (expr != null)
                        list.Add(expr);
                    break;
            }
        }

        /// <summary>
        /// Counts array dimensions from a rank specifier. Each Comma adds the ranks of its two
        /// sides, and any other node, including null, counts as one. A Comma of two nulls gives 2;
        /// a Comma whose left side is another such Comma gives 3.
        /// </summary>
        private static int RankOf(Node rankSpecifier)
        {
            if (rankSpecifier == null) return 1;
            if (rankSpecifier.kind == Node.Kind.Comma)
            {
                BinaryOp rankSpecifierOp = (BinaryOp)rankSpecifier;
                return RankOf(rankSpecifierOp.left) + RankOf(rankSpecifierOp.right);
            }
            return 1;
        }

        /// <summary>
        /// Builds a type reference from a type node. An Index becomes an array of the left type
        /// with rank from RankOf, and Deref becomes a CodeUnsafeTypeReference over the left type. A
        /// resolved Type uses its symbol's full name, and a plain or dotted name is used as
        /// written. Any other kind falls back to System.Object.
        /// </summary>
        private static CodeTypeReference TypeReferenceFromNodes(Node node)
        {
            switch (node.kind)
            {
                case Node.Kind.Index:
                    BinaryOp op = (BinaryOp)node;
                    return new CodeTypeReference(
                        TypeReferenceFromNodes(op.left),
                        RankOf(op.right)
                    );

                case Node.Kind.Deref:
                    BinaryOp deref = (BinaryOp)node;
                    return new CodeUnsafeTypeReference(Node.NameOf(deref), TypeReferenceFromNodes(deref.left));

                case Node.Kind.Type:
                    TypeRef typeRef = (TypeRef)node;
                    return new CodeTypeReference(typeRef.type.symbol.fullName);

                case Node.Kind.Unresolved:
                case Node.Kind.Dot:
                    return new CodeTypeReference(Node.NameOf(node));
            }
            return new CodeTypeReference("System.Object");
        }

        /// <summary>
        /// Adds one declaration per formal parameter whose modifier is None, Ref or Out, mapping
        /// these to the In, Ref and Out directions. A parameter with any other modifier is left out
        /// of the collection.
        /// </summary>
        private static void PopulateParameters(CodeParameterDeclarationExpressionCollection codeParameters, FormalParamList parms)
        {
            foreach (FormalParamNode formalParam in parms)
            {
                switch (formalParam.modifier)
                {
                    case ParamModifier.None:
                    case ParamModifier.Ref:
                    case ParamModifier.Out:
                        CodeParameterDeclarationExpression codeParameter = new CodeParameterDeclarationExpression(
                            NodeConverter.TypeReferenceFromNodes(formalParam.typeName),
                            Node.NameOf(formalParam.name)
                        );

                        switch (formalParam.modifier)
                        {
                            case ParamModifier.None:
                                codeParameter.Direction = FieldDirection.In;
                                break;
                            case ParamModifier.Ref:
                                codeParameter.Direction = FieldDirection.Ref;
                                break;
                            case ParamModifier.Out:
                                codeParameter.Direction = FieldDirection.Out;
                                break;
                        }

                        codeParameters.Add(codeParameter);
                        break;
                }
            }
        }

        /// <summary>
        /// Walks the modifier linked list and reports whether any entry shares a bit with the
        /// requested flag.
        /// </summary>
        private static bool ModifiersContain(Modifier modifiers, Modifiers modifier)
        {
            for (Modifier node = modifiers; node != null; node = node.next)
            {
                if ((node.modifier & modifier) != 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Computes MemberAttributes from the modifier list, starting from Final | Private, and
        /// assigns the result, replacing the member's previous value. Public clears Private, and
        /// virtual clears Final. For protected followed by internal: protected clears Private and
        /// sets Family, then internal sees Family, clears it and sets FamilyOrAssembly.
        /// </summary>
        private static void ApplyModifiers(CodeTypeMember typeMember, Modifier modifiers)
        {
            MemberAttributes attributes = MemberAttributes.Final | MemberAttributes.Private;
            for (Modifier node = modifiers; node != null; node = node.next)
            {
                switch (node.modifier)
                {
                    case Modifiers.New:
                        attributes |= MemberAttributes.New;
                        break;

                    case Modifiers.Public:
                        attributes &= ~MemberAttributes.Private;
                        attributes |= MemberAttributes.Public;
                        break;

                    case Modifiers.Protected:
                        attributes &= ~MemberAttributes.Private;
                        if ((attributes & MemberAttributes.Assembly) != 0)
                        {
                            attributes &= ~MemberAttributes.Assembly;
                            attributes |= MemberAttributes.FamilyOrAssembly;
                        }
                        else
                        {
                            attributes |= MemberAttributes.Family;
                        }
                        break;

                    case Modifiers.Internal:
                        if ((attributes & MemberAttributes.Family) != 0)
                        {
                            attributes &= ~MemberAttributes.Family;
                            attributes |= MemberAttributes.FamilyOrAssembly;
                        }
                        else
                        {
                            attributes |= MemberAttributes.Assembly;
                        }
                        break;

                    case Modifiers.Private:
                        attributes |= MemberAttributes.Private;
                        break;

                    case Modifiers.Static:
                        attributes |= (MemberAttributes.Static);
                        break;

                    case Modifiers.Readonly:
                        attributes |= (MemberAttributes.Const);
                        break;

                    case Modifiers.Virtual:
                        attributes &= ~(MemberAttributes.Final);
                        break;

                    case Modifiers.Override:
                        attributes |= MemberAttributes.Override;
                        break;

                    case Modifiers.Abstract:
                        attributes |= MemberAttributes.Abstract;
                        break;
                }
            }
            typeMember.Attributes = attributes;
        }

        /// <summary>
        /// Converts an attribute's argument tree. Comma recurses left then right, Assign becomes a
        /// named argument, Error nodes add nothing, and anything else becomes a positional
        /// argument. So (1, Name = "x") gives positional 1 and then named Name.
        /// </summary>
        private static void DomPopulateAttributeArguments
            (Scope scope, CodeAttributeDeclaration attribute, Node args)
        {
            if (args != null)
            {
                switch (args.kind)
                {
                    case Node.Kind.Error:
                        break;

                    case Node.Kind.Comma:
                        BinaryOp op = (BinaryOp)args;
                        NodeConverter.DomPopulateAttributeArguments(scope, attribute, op.left);
                        NodeConverter.DomPopulateAttributeArguments(scope, attribute, op.right);
                        break;

                    case Node.Kind.Assign:
                        BinaryOp assign = (BinaryOp)args;
                        string name = Node.NameOf(assign.left);
                        attribute.Arguments.Add(new CodeAttributeArgument(name,
                            NodeConverter.DomFromExprNode(scope, assign.right)
                        ));
                        break;

                    default:
                        attribute.Arguments.Add(new CodeAttributeArgument(
                            NodeConverter.DomFromExprNode(scope, args)
                        ));
                        break;
                }
            }
        }

        /// <summary>
        /// An attribute node without a name produces no declaration. Otherwise its name is used as
        /// written, with arguments taken from parms.
        /// </summary>
        private static CodeAttributeDeclaration DomFromAttributeNode(Scope scope, Attribute attribute)
        {
            if (attribute.name == null)
                return null;

            string name = Node.NameOf(attribute.name);
            CodeAttributeDeclaration domAttribute = new CodeAttributeDeclaration(name);
            NodeConverter.DomPopulateAttributeArguments(scope, domAttribute, attribute.parms);
            return domAttribute;
        }

        /// <summary>
        /// Walks the nested attribute structure. A List visits each child, an Index only its left
        /// side, and a Comma both sides. Each Attribute node that yields a declaration is added
        /// both to the member's CustomAttributes and to the tracking list. Formal parameter lists
        /// and unknown kinds are ignored.
        /// </summary>
        private static void ApplyAttributes(Scope scope, CodeTypeMember typeMember, ArrayList parsedAttributes, Node node)
        {
            if (node != null)
            {
                switch (node.kind)
                {
                    case Node.Kind.List:
                        foreach (Node list in node)
                        {
                            NodeConverter.ApplyAttributes(scope, typeMember, parsedAttributes, list);
                        }
                        break;

                    case Node.Kind.Index:
                        BinaryOp op1 = (BinaryOp)node;
                        NodeConverter.ApplyAttributes(scope, typeMember, parsedAttributes, op1.left);
                        break;

                    case Node.Kind.Comma:
                        BinaryOp op2 = (BinaryOp)node;
                        NodeConverter.ApplyAttributes(scope, typeMember, parsedAttributes, op2.left);
                        NodeConverter.ApplyAttributes(scope, typeMember, parsedAttributes, op2.right);
                        break;

                    case Node.Kind.Attribute:
                        Attribute attribute = (Attribute)node;
                        CodeAttributeDeclaration codeAttribute = NodeConverter.DomFromAttributeNode(scope, attribute);
                        if (codeAttribute != null)
                        {
                            typeMember.CustomAttributes.Add(codeAttribute);
                            parsedAttributes.Add(codeAttribute);
                        }
                        break;

                    case Node.Kind.FormalParamList:
                    default:
                        break;
                }
            }
        }

        private static void ApplyAttributes(Scope scope, CodeTypeMember typeMember, NodeList attributes)
        {
            // Need to track the attributes we actually apply so that when
            // we resolve, we don't resolve those twice.
            ArrayList parsedAttributes = new ArrayList();
            ApplyAttributes(scope, typeMember, parsedAttributes, (Node)attributes);
            // The tracking list is stored on the member even when it is empty.
            typeMember.UserData["Attributes"] = parsedAttributes;
        }
    }
}
