/*
 * Builds symbol tables for parsed C# compilation units and then assigns types to expression nodes
 * using the scopes it built. ResolveNodes drives five ordered passes over the same nodes. The
 * passes declare namespaces, enter types into their containers and open using directives, clear
 * aggregate flags, resolve base classes and interfaces, and finally declare members, parameters,
 * accessors and locals. While ResolveNodes runs, the static references table collects a chain of
 * Reference records for each symbol. The static supressErrors flags mute undeclared-name reports.
 * Resolve, Find, FindType and the overload matchers read the scopes and types these passes leave
 * on nodes and symbols.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace Elrevia.CSharp {
  // Declares symbols for C# parse trees and resolves the types of their expressions.
  internal class CSharpResolver {
    /// <summary>
    /// Bit flags tested with a mask; All currently has the same value as Undeclared.
    /// </summary>
    internal enum SupressErrorKind { None = 0, Undeclared = 0x0001, All = Undeclared }
    /// <summary>
    /// Maps each Symbol to the newest Reference in its chain. It is non-null only inside
    /// ResolveNodes, so RecordReference does nothing outside that call.
    /// </summary>
    static Hashtable references;
    /// <summary>
    /// Shared by every resolve call; FindTypeNoErrors sets the Undeclared bit and restores the
    /// previous value afterwards, so an outer suppression survives nested calls.
    /// </summary>
    internal static SupressErrorKind supressErrors;

    /// <summary>
    /// Prepends rather than appends: the new Reference wraps the previous head, which is null the
    /// first time, because Hashtable returns null for a missing key. After two uses of a symbol the
    /// chain reads second then first.
    /// </summary>
    static void RecordReference(Symbol symbol, Node node) {
      if (references != null)
        references[symbol] = new Reference(node, references[symbol] as Reference);
    }

    /// <summary>
    /// The passes depend on one another's results, so their order matters. DeclareTypes reads the
    /// symbols that DeclareNamespaces put on unit and namespace nodes, and ResolveBaseTypes reads
    /// node.type set by DeclareTypes. DeclareMembers comes last because AddOverloadedToScope reads
    /// superType to type "base". The nodes collection is enumerated five times, so it must be
    /// re-enumerable.
    /// </summary>
    internal static void ResolveNodes(IEnumerable nodes, Hashtable refs) {
      // A null refs turns reference recording off for the whole run.
      references = refs;
      try {
        foreach (Node node in nodes)
          DeclareNamespaces(node, GlobalList.Current.symbol);
        foreach (Node node in nodes)
          DeclareTypes(node, GlobalList.Current.symbol);
        foreach (Node node in nodes)
          ClearResolvingFlags(node);
        foreach (Node node in nodes)
          ResolveBaseTypes(node);
        foreach (Node node in nodes)
          DeclareMembers(node, GlobalList.Current.symbol, null);
      } finally {
        // Cleared in finally so an exception in any pass cannot leave later RecordReference calls
        // writing into the caller's table.
        references = null;
      }
    }

    /// <summary>
    /// Walks outward from space, opening each enclosing NamespaceSymbol's scope into scope. For
    /// namespace C inside B inside A with top null, B is opened and then A. The walk stops at the
    /// first container that is not a NamespaceSymbol or that equals top; top itself is never
    /// opened, because its names are already reachable through the parent scope link.
    /// </summary>
    internal static void OpenParentNamespaces(MultiScope scope, NamespaceSymbol space, NamespaceSymbol top) {
      while (space != null) {
        NamespaceSymbol parent = space.container as NamespaceSymbol;
        if (parent == null || parent == top) break;
        scope.Open(parent.scope);
        space = parent;
      }
    }

    /// <summary>
    /// Only compilation units and namespace blocks are handled; every other node kind is ignored,
    /// so type declarations are untouched by this pass.
    /// </summary>
    internal static void DeclareNamespaces(Node node, Symbol container) {
      switch (node.kind) {
        case Node.Kind.Unit: {
            CompilationUnitNode unit = (CompilationUnitNode)node;
            // The unit's symbol becomes the container for its top-level namespaces and, in
            // DeclareTypes, for its top-level types and using directives.
            CompilationUnitSymbol cu = new CompilationUnitSymbol(Node.NameOf(unit.name), node.startLoc);
            unit.symbol = cu;
            foreach (Node member in node)
              DeclareNamespaces(member, cu);
            break;
          }
        case Node.Kind.Namespace: {
            NamespaceSymbol parent = null;
            NamespaceNode nameSpace = (NamespaceNode)node;
            Scope scope;
            // A namespace block nested in another is looked up relative to the outer namespace's
            // scope; a top-level one is looked up in the global scope.
            if (container.kind == Symbol.Kind.NamespaceElement) {
              parent = ((NamespaceElementSymbol)container).namespaceSymbol;
              scope = parent.scope;
            } else
              scope = GlobalList.Current.scope;
            NamespaceSymbol nameSpaceSymbol = NamespaceSymbol.GetNamespaceOf(scope, nameSpace.name);
            // When no namespace symbol comes back, the block gets no symbol and its members are
            // declared into the enclosing container instead; DeclareTypes applies the same
            // fallback.
            if (nameSpaceSymbol != null) {
              // Each namespace block gets its own element symbol wrapping the shared
              // NamespaceSymbol. Using directives are opened into that element's scope, so they
              // apply only to the block that contains them.
              NamespaceElementSymbol nameSpaceElementSymbol = new NamespaceElementSymbol(nameSpaceSymbol);
              nameSpace.symbol = nameSpaceElementSymbol;
              // Linking to the container's scope makes names from the enclosing block or unit
              // visible inside this block.
              nameSpaceElementSymbol.scope.parent = container.scope;
              OpenParentNamespaces((MultiScope)nameSpaceElementSymbol.scope, nameSpaceElementSymbol.namespaceSymbol, parent);
              foreach (Node member in node)
                DeclareNamespaces(member, nameSpaceElementSymbol);
            } else {
              foreach (Node member in node)
                DeclareNamespaces(member, container);
            }
            break;
          }
      }
    }

    /// <summary>
    /// Enters each type into its container's scope and creates its type object. It also opens using
    /// directives into the enclosing unit or namespace-block scope.
    /// </summary>
    internal static void DeclareTypes(Node node, Symbol container) {
      switch (node.kind) {
        case Node.Kind.Unit: {
            CompilationUnitNode unit = (CompilationUnitNode)node;
            Symbol cu = unit.symbol;
            foreach (Node n in node)
              DeclareTypes(n, cu);
            break;
          }
        case Node.Kind.Uses: {
            UsesNode uses = (UsesNode)node;
            // The using name is looked up from the container's scope, so in a nested namespace
            // block it can be relative to the outer namespaces.
            NamespaceSymbol NameSpace = NamespaceSymbol.FindNamespaceOf(container.scope, uses.name);
            if (NameSpace != null) {
              OpenNamespaceScope openNamespaceScope = new OpenNamespaceScope(NameSpace.scope);
              ((MultiScope)container.scope).Open(openNamespaceScope);
            } else
              CSharpResolver.ReportSymbolUndeclared(GlobalList.Current.scope, uses.name);
            break;
          }
        case Node.Kind.Namespace: {
            NamespaceNode NameSpace = (NamespaceNode)node;
            Symbol sym = NameSpace.symbol;
            // Same fallback as DeclareNamespaces: a namespace block without a symbol puts its
            // contents into the enclosing container.
            if (sym == null)
              sym = container;
            foreach (Node n in node)
              DeclareTypes(n, sym);
            break;
          }
        case Node.Kind.Class: {
            AggregateNode agg = (AggregateNode)node;
            // container.type is cast to AggregateType so a nested type gets its outer type.
            // DeclareType later reads the new type back through typeSymbol.type.
            TypeSymbol type = NewTypeSymbol(agg, container);
            ClassType cType = new ClassType(type, (AggregateType)container.type, agg);
            cType.typeNode = agg;
            // The final true lets classes and structs recurse into nested type declarations;
            // interfaces, enums and delegates pass false.
            DeclareType(agg, container, type, true);
            break;
          }
        case Node.Kind.Struct: {
            AggregateNode agg = (AggregateNode)node;
            TypeSymbol type = NewTypeSymbol(agg, container);
            StructType sType = new StructType(type, (AggregateType)container.type, agg);
            sType.typeNode = agg;
            DeclareType(agg, container, type, true);
            break;
          }
        case Node.Kind.Interface: {
            AggregateNode agg = (AggregateNode)node;
            TypeSymbol type = NewTypeSymbol(agg, container);
            InterfaceType iType = new InterfaceType(type, (AggregateType)container.type, agg);
            iType.typeNode = agg;
            DeclareType(agg, container, type, false);
            break;
          }
        case Node.Kind.Enum: {
            ScopedNode enumNode = (ScopedNode)node;
            TypeSymbol sym = NewTypeSymbol(enumNode, container);
            EnumType eType = new EnumType(sym, (AggregateType)container.type);
            eType.typeNode = enumNode;
            DeclareType(enumNode, container, sym, false);
            break;
          }
        case Node.Kind.Delegate: {
            ScopedNode delegateNode = (ScopedNode)node;
            TypeSymbol sym = NewTypeSymbol(delegateNode, container);
            // A delegate's type gets no typeNode; its signature is filled in later by
            // DeclareMembers.
            DelegateType dType = new DelegateType(sym, (AggregateType)container.type);
            DeclareType(delegateNode, container, sym, false);
            break;
          }
      }
    }

    /// <summary>
    /// Replaces node.symbol, which NewTypeSymbol had set to the TypeSymbol, with a
    /// TypeElementSymbol. The element's scope holds the members, and DeclareMembers later uses
    /// node.symbol as the container for them.
    /// </summary>
    static void DeclareType(ScopedNode typeNode, Symbol container, TypeSymbol typeSymbol, bool nestedTypes) {
      typeNode.type = typeSymbol.type;
      TypeElementSymbol elementSymbol = new TypeElementSymbol(typeSymbol);
      elementSymbol.type = typeSymbol.type;
      elementSymbol.access = typeSymbol.access;
      typeSymbol.type.element = elementSymbol;
      typeNode.symbol = elementSymbol;
      // Chaining to the container's scope lets code inside the type see names from enclosing types
      // and namespaces.
      elementSymbol.scope.parent = container.scope;
      if (nestedTypes) {
        foreach (Node n in typeNode)
          DeclareTypes(n, elementSymbol);
      }
    }

    /// <summary>
    /// Creates the TypeSymbol, copies source locations from the node, computes access and adds the
    /// symbol to the container's scope. The name node is cast to Unresolved, so it must be a simple
    /// identifier.
    /// </summary>
    static TypeSymbol NewTypeSymbol(ScopedNode typeNode, Symbol container) {
      string name = ((Unresolved)typeNode.name).name;
      TypeSymbol typeSymbol = new TypeSymbol(name);
      typeSymbol.container = container;
      typeSymbol.markLoc = typeNode.markLoc;
      typeSymbol.startLoc = typeNode.startLoc;
      typeSymbol.endLoc = typeNode.endLoc;
      typeSymbol.identLoc = typeNode.name.startLoc;
      // Type symbols always carry Static on top of the modifier-derived access.
      typeSymbol.access = CSharpResolver.ModifiersToAccess(CSharpResolver.ModifierToModifiers(typeNode.modifiers), typeNode.modifiers)
                             | Symbol.Access.Static;
      typeNode.symbol = typeSymbol;
      // On a duplicate name an error is reported at the new declaration with the earlier one as
      // related location. The symbol is still returned and used, so the duplicate gets its own
      // type but cannot be reached by name through this scope.
      if (!container.scope.Add(typeSymbol)) {
        Symbol prev = container.scope.Find(typeSymbol.name);
        Messages.Error(typeNode, GlobalResources.GetString("strDuplicateDefinition"), typeSymbol.name);
        Messages.RelatedLocation(prev.identLoc);
      }
      return typeSymbol;
    }

    /// <summary>
    /// Folds the linked modifier list into one flag value by OR; an empty list gives 0.
    /// </summary>
    public static Modifiers ModifierToModifiers(Modifier modifiers) {
      Modifiers result = 0;
      while (modifiers != null) {
        result |= modifiers.modifier;
        modifiers = modifiers.next;
      }
      return result;
    }

    /// <summary>
    /// Access starts at Private and the chosen bits are ORed onto it rather than replacing it. For
    /// example, "public" yields Private|Public.
    /// </summary>
    static Symbol.Access ModifiersToAccess(Modifiers modifiers, Node modifiersNode) {
      Symbol.Access access = Symbol.Access.Private;
      // Only the four access bits choose a case. A lone "internal" maps to Internal|Public, and
      // "protected internal" maps to Internal|Protected. Any other combination, such as "public
      // private", reports an error and returns Private without any of the other modifier bits
      // below.
      switch (modifiers & (Modifiers.Public | Modifiers.Protected | Modifiers.Internal | Modifiers.Private)) {
        case Modifiers.None:
        case Modifiers.Private:
          access |= Symbol.Access.Private;
          break;
        case Modifiers.Public:
          access |= Symbol.Access.Public;
          break;
        case Modifiers.Protected:
          access |= Symbol.Access.Protected;
          break;
        case Modifiers.Internal:
        case Modifiers.Public | Modifiers.Internal:
          access |= Symbol.Access.Internal | Symbol.Access.Public;
          break;
        case Modifiers.Protected | Modifiers.Internal:
          access |= Symbol.Access.Internal | Symbol.Access.Protected;
          break;
        default:
          Messages.Error(modifiersNode, GlobalResources.GetString("strInvalidAccessor"));
          return Symbol.Access.Private;
      }
      // Only static, override, sealed, abstract and new are carried into access; other modifiers
      // leave no trace here.
      if ((modifiers & Modifiers.Static) != 0)
        access |= Symbol.Access.Static;
      if ((modifiers & Modifiers.Override) != 0)
        access |= Symbol.Access.Override;
      if ((modifiers & Modifiers.Sealed) != 0)
        access |= Symbol.Access.Sealed;
      if ((modifiers & Modifiers.Abstract) != 0)
        access |= Symbol.Access.Abstract;
      if ((modifiers & Modifiers.New) != 0)
        access |= Symbol.Access.New;
      return access;
    }

    /// <summary>
    /// Walks the enum body as a comma tree and declares each member as a static const field of the
    /// enum type in the enum's scope. loc is the member's start location; the right side of a comma
    /// passes its own start.
    /// </summary>
    private static void DeclareEnumValue(int loc, Type type, Node node) {
      switch (node.kind) {
        case Node.Kind.Comma: {
            BinaryOp comma = (BinaryOp)node;
            DeclareEnumValue(loc, type, comma.left);
            DeclareEnumValue(comma.right.startLoc, type, comma.right);
            break;
          }
        // An enum member name cannot be qualified.
        case Node.Kind.Dot:
          Messages.Error(node, GlobalResources.GetString("strInvalidEnumName"));
          break;
        // For "Name = value" only the name is declared; the initializer is not examined here.
        case Node.Kind.Assign: {
            BinaryOp comma = (BinaryOp)node;
            DeclareEnumValue(loc, type, comma.left);
            break;
          }
        case Node.Kind.Unresolved: {
            Unresolved ident = (Unresolved)node;
            FieldSymbol field = new FieldSymbol(ident.name, FieldSymbol.FieldKind.Const);
            field.markLoc = node.markLoc;
            field.startLoc = loc;
            field.identLoc = node.startLoc;
            field.endLoc = node.endLoc;
            field.type = type;
            field.access |= Symbol.Access.Static;
            field.container = type.symbol;
            // The result of Add is not checked, so a repeated enum member name produces no message
            // in this method.
            type.scope.Add(field);
            break;
          }
      }
    }

    /// <summary>
    /// Builds an indexer's name from its name node. A qualified name must end in "this", which
    /// becomes "Items", so I.this yields "I.Items". A bare identifier in the last position reports
    /// an error and still yields "Items". A "this" in any other position reports an error and
    /// yields "this".
    /// </summary>
    private static string NameOfIndexer(Node node, bool rightMost) {
      switch (node.kind) {
        case Node.Kind.Unresolved:
          if (rightMost) {
            Messages.Error(node, GlobalResources.GetString("strIndexerMustBeThis"));
            return "Items";
          } else
            return ((Unresolved)node).name;
        case Node.Kind.Dot: {
            BinaryOp e = (BinaryOp)node;
            return NameOfIndexer(e.left, false) + "." + NameOfIndexer(e.right, rightMost);
          }
        case Node.Kind.This:
          if (!rightMost) {
            Messages.Error(node, GlobalResources.GetString("strThisMustBeLastPart"));
            return "this";
          } else
            return "Items";
        default:
          Messages.InternalError();
          return "";
      }
    }

    private static string NameOfIndexer(Node name) {
      return NameOfIndexer(name, true);
    }

    /// <summary>
    /// Builds a MethodType and attaches it to symbol when one is given. With a null symbol, as for
    /// delegates, the signature stands alone and parameters get no field symbols.
    /// </summary>
    private static MethodType CreateMethodType(Symbol container, Symbol symbol, Type returnType, FormalParamList parms) {
      MethodType mType = new MethodType(symbol, null, null);
      if (symbol != null)
        symbol.type = mType;
      mType.returnType = returnType;
      mType.parms = ResolveParamTypes(container, symbol, parms);
      return mType;
    }

    /// <summary>
    /// Returns the head of a singly linked FormalParam list in declaration order, or null when
    /// there are no parameters. Parameter types are resolved through container, that is, in the
    /// scope enclosing the method, not the method's own scope.
    /// </summary>
    private static FormalParam ResolveParamTypes(Symbol container, Symbol symbol, FormalParamList parms) {
      FormalParam first = null;
      FormalParam last = null;
      if (parms != null) {
        foreach (FormalParamNode param in parms) {
          string paramName = ((Unresolved)param.name).name;
          Type type = FindType(container, param.typeName);
          FieldSymbol field = null;
          // With a symbol, each parameter also becomes a Parameter field in the method's scope.
          // The container the add left on the field is moved to containerMethod and container is
          // cleared.
          if (symbol != null) {
            field = new FieldSymbol(paramName, FieldSymbol.FieldKind.Parameter);
            AddToScope(symbol, field, null, param, param);
            field.containerMethod = field.container;
            field.container = null;
            field.type = type;
          }
          FormalParam parm = new FormalParam(param.modifier, type, paramName, field);
          if (first == null)
            first = parm;
          if (last != null)
            last.next = parm;
          last = parm;
        }
      }
      return first;
    }

    /// <summary>
    /// Both symbols must already carry MethodTypes; the casts throw otherwise.
    /// </summary>
    internal static bool MatchingParameters(Symbol a, Symbol b) {
      return FormalParam.Matches(((MethodType)a.type).parms, ((MethodType)b.type).parms);
    }

    private static Symbol AddFields(bool isConst, Symbol container, Node node, Modifier modifiers, Type type, Node declarators) {
      return AddFields(isConst, container, node, modifiers, type, declarators, FieldSymbol.FieldKind.Field);
    }

    /// <summary>
    /// Declares one field per name in a declarator tree and returns the last one declared, or null
    /// when that one could not be declared. For "int a, b = 1" the tree is Comma(a, Assign(b, 1)).
    /// Here a is declared with the whole declaration as its node and b with the Assign node, and b
    /// is returned.
    /// </summary>
    private static Symbol AddFields(bool isConst, Symbol container, Node node, Modifier modifiers, Type type, Node declarators, FieldSymbol.FieldKind fieldKind) {
      switch (declarators.kind) {
        case Node.Kind.Comma: {
            BinaryOp comma = (BinaryOp)declarators;
            AddFields(isConst, container, node, modifiers, type, comma.left, fieldKind);
            // The right-hand declarator becomes its own node, so later fields take their locations
            // from their own text rather than the whole declaration.
            return AddFields(isConst, container, comma.right, modifiers, type, comma.right, fieldKind);
          }
        case Node.Kind.Assign: {
            BinaryOp assign = (BinaryOp)declarators;
            return AddFields(isConst, container, assign, modifiers, type, assign.left, fieldKind);
          }
        case Node.Kind.Unresolved: {
            string fieldName = ((Unresolved)declarators).name;
            FieldSymbol currentField = new FieldSymbol(fieldName, fieldKind);
            AddToScope(container, currentField, modifiers, node, declarators);
            currentField.type = type;
            // Only constants get Static forced on; other fields keep what their modifiers gave.
            if (isConst)
              currentField.access |= Symbol.Access.Static;
            return currentField;
          }
        // A declarator that parsed as a dotted name is rejected; an Error node was already
        // reported by the parser and is skipped silently.
        case Node.Kind.Dot:
          Messages.Error(node, GlobalResources.GetString("strVariableNameContainsDot"));
          return null;
        case Node.Kind.Error:
          return null;
        default:
          Messages.InternalError();
          return null;
      }
    }

    /// <summary>
    /// Declares members, parameters, accessors and locals into the symbols built by the earlier
    /// passes. propertyContext is non-null only while descending from a property, indexer or event
    /// to its Accessors node, which needs it to name the accessor methods.
    /// </summary>
    internal static void DeclareMembers(Node node, Symbol container, Symbol propertyContext) {
      switch (node.kind) {
        case Node.Kind.Unit:
        case Node.Kind.Namespace:
        case Node.Kind.Class:
        case Node.Kind.Struct:
        case Node.Kind.Interface: {
            // For types, agg.symbol is the TypeElementSymbol from DeclareType, so members land in
            // the type's element scope.
            NamedNode agg = (NamedNode)node;
            foreach (Node member in node)
              DeclareMembers(member, agg.symbol, null);
            break;
          }
        case Node.Kind.Alias: {
            AliasNode aliasNode = (AliasNode)node;
            AliasSymbol aliasSymbol = new AliasSymbol(Node.NameOf(aliasNode.name));
            // The alias target is looked up once, at declaration time, and may be null if nothing
            // by that name is found; Find reports nothing.
            aliasSymbol.target = Find(container.scope, aliasNode.actual);
            AddToScope(container, aliasSymbol, null, aliasNode, aliasNode.name);
            break;
          }
        case Node.Kind.Enum: {
            EnumNode enumNode = (EnumNode)node;
            EnumType enumType = (EnumType)node.type;
            // node.type is the EnumType that DeclareType placed on the node.
            DeclareEnumValue(enumNode.startLoc, enumType, enumNode.enums);
            break;
          }
        case Node.Kind.Delegate: {
            DelegateNode inNode = (DelegateNode)node;
            DelegateType dType = (DelegateType)node.type;
            Type rType = FindType(container.scope, inNode.resultType);
            // Passing a null symbol keeps delegate parameters out of any scope; only their types
            // are recorded in the signature.
            dType.methodSignature = CreateMethodType(container, null, rType, inNode.parms);
            break;
          }
        case Node.Kind.Field: {
            FieldNode inNode = (FieldNode)node;
            Type fieldType = FindType(container.scope, inNode.typeName);
            // In this case the kind test evaluates to false, so plain fields are not forced
            // static; the Const case below uses the same expression and gets true.
            AddFields(node.kind == Node.Kind.Const, container, inNode, inNode.modifiers, fieldType, inNode.name);
            break;
          }
        case Node.Kind.Const: {
            ConstNode inNode = (ConstNode)node;
            Type constType = FindType(container.scope, inNode.typeName);
            AddFields(node.kind == Node.Kind.Const, container, inNode, inNode.modifiers, constType, inNode.name);
            break;
          }
        case Node.Kind.Property: {
            PropertyNode inNode = (PropertyNode)node;
            string name = Node.NameOf(inNode.name);
            PropertySymbol propertySymbol = new PropertySymbol(name);
            // Properties go through AddToScope, not the overload path, so a second member with the
            // same name is reported as a duplicate.
            AddToScope(container, propertySymbol, inNode.modifiers, node, inNode.name);
            propertySymbol.accessors = inNode.accessors;
            propertySymbol.type = FindType(container.scope, inNode.typeName);
            inNode.symbol = propertySymbol;
            // Children are walked with the property as context so the Accessors case can name get_
            // and set_ methods after it.
            foreach (Node n in node)
              DeclareMembers(n, container, propertySymbol);
            break;
          }
        case Node.Kind.Indexer: {
            IndexerNode inNode = (IndexerNode)node;
            // For "this[...]" the name is "Items". Its getter is therefore get_Items, which is the
            // name Resolve's Index case looks up.
            string name = NameOfIndexer(inNode.name);
            IndexerSymbol indexerSymbol = new IndexerSymbol(name, container.type);
            indexerSymbol.scope.parent = container.scope;
            Type indexerType = FindType(container.scope, inNode.typeName);
            indexerSymbol.accessors = inNode.accessors;
            // Indexers use the overload path, so several indexers with different parameter lists
            // chain under one name.
            AddOverloadedToScope(container, indexerSymbol, inNode.modifiers, indexerType, inNode.parms, node, inNode.name);
            inNode.symbol = indexerSymbol;
            foreach (Node n in node)
              DeclareMembers(n, container, indexerSymbol);
            break;
          }
        case Node.Kind.Accessors: {
            Accessors accessors = (Accessors)node;
            if (accessors.get != null) {
              // Event accessor blocks occupy the get and set slots and are named add_ and remove_
              // instead of get_ and set_.
              Symbol accessFunction = CreateAccessorSymbol(container, propertyContext, accessors.get, accessors.eventAccessors ? "add_" : "get_", false);
              // The accessor's body is declared with the accessor method as container, so its
              // locals go into the accessor's scope.
              DeclareMembers(accessors.get, accessFunction, null);
            }
            if (accessors.set != null) {
              Symbol setFunction = CreateAccessorSymbol(container, propertyContext, accessors.set, accessors.eventAccessors ? "remove_" : "set_", true);
              DeclareMembers(accessors.set, setFunction, null);
            }
            break;
          }
        case Node.Kind.Method: {
            MethodNode method = (MethodNode)node;
            string name = Node.NameOf(method.name);
            MethodSymbol methodSymbol = new MethodSymbol(name, container.type);
            methodSymbol.scope.parent = container.scope;
            // The scope parent and body are set before the symbol is added, so they are already
            // present when AddOverloadedToScope adds parameters and this/base to the scope.
            methodSymbol.body = method.body;
            method.symbol = methodSymbol;
            Type rType = FindType(container.scope, method.returnType);
            AddOverloadedToScope(container, methodSymbol, method.modifiers, rType, method.parms, node, method.name);
            foreach (Node n in node)
              DeclareMembers(n, methodSymbol, null);
            break;
          }
        case Node.Kind.Event: {
            EventNode event_ = (EventNode)node;
            Node nameNode = event_.name;
            // For an event with an initializer the name is taken from the left side of the
            // assignment, while AddToScope still gets the whole name node for error locations.
            if (nameNode.kind == Node.Kind.Assign)
              nameNode = ((BinaryOp)nameNode).left;
            string name = Node.NameOf(nameNode);
            EventSymbol eventSymbol = new EventSymbol(name, container.type);
            eventSymbol.scope.parent = container.scope;
            AddToScope(container, eventSymbol, event_.modifiers, node, event_.name);
            eventSymbol.accessors = event_.accessors;
            eventSymbol.type = FindType(container.scope, event_.typeName);
            event_.symbol = eventSymbol;
            foreach (Node n in node)
              DeclareMembers(n, container, eventSymbol);
            break;
          }
        case Node.Kind.Ctor: {
            CtorNode ctor = (CtorNode)node;
            // A constructor whose name differs from its type reports an error and is skipped
            // entirely, so no symbol is created.
            if (container.name != Node.NameOf(ctor.name)) {
              Messages.Error(ctor.name, GlobalResources.GetString("strMethodMustHaveType"));
              break;
            }
            RecordReference(container.type.symbol, ctor.name);
            ConstructorSymbol ctorSymbol = new ConstructorSymbol(container.type);
            ctorSymbol.scope.parent = container.scope;
            // The constructor's return type is recorded as the containing type itself.
            AddOverloadedToScope(container, ctorSymbol, ctor.modifiers, container.type, ctor.parms, node, ctor.name);
            ctorSymbol.initializer = ctor.initializer;
            ctorSymbol.body = ctor.body;
            ctor.symbol = ctorSymbol;
            foreach (Node n in node)
              DeclareMembers(n, ctorSymbol, null);
            break;
          }
        case Node.Kind.Dtor: {
            DtorNode dtor = (DtorNode)node;
            if (container.name != Node.NameOf(dtor.name)) {
              Messages.Error(dtor.name, GlobalResources.GetString("strDestructorMustHaveTypeName"));
              break;
            }
            RecordReference(container.type.symbol, dtor.name);
            DestructorSymbol dtorSymbol = new DestructorSymbol(container.type);
            dtorSymbol.scope.parent = container.scope;
            // A DestructorSymbol's kind makes a second destructor report the destructor-specific
            // duplicate message from AddToScope.
            AddToScope(container, dtorSymbol, dtor.modifiers, dtor, dtor.name);
            dtorSymbol.access |= Symbol.Access.Hidden;
            dtorSymbol.body = dtor.body;
            dtorSymbol.type = CSharpTypes.Void;
            dtor.symbol = dtorSymbol;
            foreach (Node n in node)
              DeclareMembers(n, dtorSymbol, null);
            break;
          }
        case Node.Kind.Operator: {
            OperatorNode inNode = (OperatorNode)node;
            // Zero or one parameter gives a unary operator and two or more a binary one:
            // operator-(a) is unary, operator+(a, b) is binary.
            OperatorSymbol.Style style = inNode.parms == null || inNode.parms.Count <= 1
                   ? OperatorSymbol.Style.Unary
                   : OperatorSymbol.Style.Binary;
            Type rType = FindType(container.scope, inNode.returnType);
            OperatorSymbol operatorSymbol = new OperatorSymbol(inNode.token, style, container.type);
            operatorSymbol.scope.parent = container.scope;
            // The operator node itself serves as name node, so identLoc is the start of the
            // declaration.
            AddOverloadedToScope(container, operatorSymbol, inNode.modifiers, rType, inNode.parms, node, node);
            operatorSymbol.body = inNode.body;
            inNode.symbol = operatorSymbol;
            foreach (Node n in node)
              DeclareMembers(n, operatorSymbol, null);
            break;
          }
        // Each block, for and foreach gets a BlockSymbol whose scope chains to its container and
        // copies its type context, so locals declared inside are only visible within.
        case Node.Kind.Block:
        case Node.Kind.For:
        case Node.Kind.Foreach: {
            Block block = (Block)node;
            BlockSymbol blockSymbol = new BlockSymbol(container);
            blockSymbol.scope.parent = container.scope;
            blockSymbol.scope.typeContext = container.scope.typeContext;
            foreach (Node n in node)
              DeclareMembers(n, blockSymbol, null);
            // A block nested directly in another block keeps its scope only if it declared
            // something. A block under any other container, such as a method body, always keeps
            // one, even when empty.
            if (container.kind != Symbol.Kind.Block || blockSymbol.scope.Count > 0) {
              block.locals = blockSymbol.scope;
            }
            break;
          }
        case Node.Kind.Local: {
            Local local = (Local)node;
            Type localType = FindType(container.scope, local.typeName);
            // Locals use the same declarator walk as fields but take no modifiers and are never
            // forced static.
            AddFields(false, container, local, null, localType, local.name, FieldSymbol.FieldKind.Local);
            break;
          }
        case Node.Kind.Accessor:
        case Node.Kind.Drop:
        case Node.Kind.If:
        case Node.Kind.Switch:
        case Node.Kind.SwitchCase:
        case Node.Kind.While:
        case Node.Kind.Do:
        case Node.Kind.Try:
        case Node.Kind.Checked:
        case Node.Kind.Unchecked:
        case Node.Kind.Unsafe:
        case Node.Kind.Lock:
        case Node.Kind.Using:
        case Node.Kind.Fixed:
        case Node.Kind.Labeled:
          // These statements introduce no scope of their own; their children are declared into the
          // current container so nested blocks and locals still attach.
          foreach (Node n in node)
            DeclareMembers(n, container, null);
          break;
      }
    }

    /// <summary>
    /// Plain lookup: reports nothing and returns null when the name is not found.
    /// </summary>
    internal static Symbol Find(Scope scope, Node node) {
      return Resolvers.Find(scope, node);
    }

    internal static Symbol Find(Scope scope, string fullName) {
      // The dotted string is split into name nodes and then resolved like a parsed name.
      return Find(scope, Node.NodesOf(fullName));
    }

    internal static Symbol Find(string fullName) {
      return Find(GlobalList.Current.scope, fullName);
    }

    /// <summary>
    /// Fills in locations and access for a symbol being declared. A dotted name, as in an explicit
    /// interface member, adds Hidden. A member of an interface with no scope bits in its access is
    /// made Public. identLoc falls back to the node's start when there is no name node.
    /// </summary>
    internal static void PrepareSymbol(Symbol symbol, Modifier modifiers, Node node, Node nameNode, Symbol container) {
      symbol.markLoc = node.markLoc;
      symbol.startLoc = node.startLoc;
      symbol.endLoc = node.endLoc;
      symbol.access = ModifiersToAccess(ModifierToModifiers(modifiers), modifiers);
      if (nameNode != null && nameNode.kind == Node.Kind.Dot)
        symbol.access |= Symbol.Access.Hidden;
      if (container != null && container.type != null && container.type.kind == Type.Kind.Interface && (symbol.access & Symbol.Access.ScopeMask) == 0)
        symbol.access |= Symbol.Access.Public;
      if (nameNode != null)
        symbol.identLoc = nameNode.startLoc;
      else
        symbol.identLoc = node.startLoc;
    }

    /// <summary>
    /// The symbol is added before PrepareSymbol runs, so the scope sees it with default access. On
    /// a duplicate the new symbol is left unprepared and the error points back to the earlier
    /// declaration's identifier.
    /// </summary>
    internal static void AddToScope(Symbol container, Symbol symbol, Modifier modifiers, Node node, Node nameNode) {
      if (!container.scope.Add(symbol)) {
        Symbol prev = container.scope.Find(symbol.name);
        if (symbol.kind == Symbol.Kind.Destructor)
          Messages.Error(node, GlobalResources.GetString("strDuplicateDestructor"));
        else
          Messages.Error(nameNode, GlobalResources.GetString("strDuplicateDefinition"), symbol.name);
        Messages.RelatedLocation(prev.identLoc);
      } else {
        PrepareSymbol(symbol, modifiers, node, nameNode, container);
      }
    }

    /// <summary>
    /// container.type is cast to ConcreteAggregateType, so it must be a class or struct type.
    /// "base" stays untyped when superType has not been set.
    /// </summary>
    internal static void AddThisAndBase(Symbol container, Scope scope) {
      // add this, and base as a out symbols to this scope
      FieldSymbol thisField = new FieldSymbol("this", FieldSymbol.FieldKind.Local);
      thisField.type = container.type.ThisType;
      scope.Add(thisField);
      FieldSymbol baseField = new FieldSymbol("base", FieldSymbol.FieldKind.Local);
      // superType is only set by ResolveAggBases; members declared before that pass would get an
      // untyped "base".
      if (((ConcreteAggregateType)container.type).superType != null)
        baseField.type = ((ConcreteAggregateType)container.type).superType.ThisType;
      scope.Add(baseField);
    }

    /// <summary>
    /// Here container is the property or indexer symbol, so "value" takes the property's type.
    /// </summary>
    internal static void AddValueSymbol(Symbol container, Scope scope) {
      // add value field of the property type
      FieldSymbol valueField = new FieldSymbol("value", FieldSymbol.FieldKind.Local);
      valueField.type = container.type;
      scope.Add(valueField);
    }

    /// <summary>
    /// Only Block nodes get this and base; DeclareMembers may have left no locals scope, in which
    /// case one is created first.
    /// </summary>
    internal static void AddThisAndBase(Symbol container, Node node) {
      if (node != null && node.kind == Node.Kind.Block) {
        Block block = (Block)node;
        if (block.locals == null)
          block.locals = new Scope(container, null);
        AddThisAndBase(container, block.locals);
      }
    }

    /// <summary>
    /// Counts a linked argument list by walking next links; null gives 0.
    /// </summary>
    private static int ArgCount(Arg args) {
      int count = 0;
      while (args != null) {
        args = args.next;
        count ++;
      }
      return count;
    }

    /// <summary>
    /// Searches an overload chain for the declaration whose parameters match those of methodNode. A
    /// match needs an equal count, each parameter type equal to or convertible to the declared one,
    /// and equal modifiers. methodNode.parms must be non-null because its Count is read.
    /// </summary>
    internal static MethodSymbol MatchOverloadedDecl(MethodSymbol methodSymbol, MethodNode methodNode) {
      int nArgs = methodNode.parms.Count;
      for (; methodSymbol != null; methodSymbol = (MethodSymbol)((ISymbolList)methodSymbol).Next) {
        FormalParam parms = ((MethodType)methodSymbol.type).parms;
        int count = CSharpInsite.CountParams(parms);
        if (nArgs == count) {
          int param;
          for (param = 0; param < nArgs; param ++) {
            FormalParamNode parm = methodNode.parms[param];
            // A missing type on either side ends the whole search with null, not just this
            // candidate.
            if (parms.type == null || parm.typeName == null)
              return null;
            // Parameter type names are resolved in the scope enclosing the method, unless an
            // earlier attempt already marked them as Error.
            if (parm.typeName.type == null || parm.typeName.type.kind != Type.Kind.Error)
              Resolve(parm.typeName, methodNode.scope.parent, null);
            if (parm.typeName.type == null || (!(parms.type.Matches(parm.typeName.type) || CSharpConversions.ConvertsTo(parm.typeName.type, parms.type)) || parms.modifier != parm.modifier))
              break;
            parms = parms.next;
          }
          // Counts are equal, so parms is null only when every parameter matched. A break on any
          // parameter, including the last, leaves parms non-null. With zero parameters the first
          // zero-parameter candidate wins.
          if (parms == null)
            return methodSymbol;
        }
      }
      return null;
    }

    /// <summary>
    /// Like MatchOverloadedDecl but compares against another symbol's signature. Each step checks
    /// the remaining lists with FormalParam.Matches and requires the candidate's current parameter
    /// type to convert to the other's, with equal modifiers.
    /// </summary>
    internal static MethodSymbol MatchOverloadedSymbol(MethodSymbol methodSymbol, MethodSymbol match) {
      MethodType matchType = (MethodType)match.type;
      int matchCount = CSharpInsite.CountParams(matchType.parms);
      for (; methodSymbol != null; methodSymbol = (MethodSymbol)((ISymbolList)methodSymbol).Next) {
        FormalParam parms = ((MethodType)methodSymbol.type).parms;
        int count = CSharpInsite.CountParams(parms);
        if (matchCount == count) {
          FormalParam matchParms = matchType.parms;
          while (matchParms != null && FormalParam.Matches(matchParms, parms) && CSharpConversions.ConvertsTo(parms.type, matchParms.type) && parms.modifier == matchParms.modifier) {
            matchParms = matchParms.next;
            parms = parms.next;
          }
          // Equal counts again make an exhausted parms mean a full match; no parameters at all
          // match immediately.
          if (parms == null)
            return methodSymbol;
        }
      }
      return null;
    }

    /// <summary>
    /// Returns the first method in ovlType.symbols, in array order, whose parameter count equals
    /// the argument count and whose every argument type matches or converts to the parameter type;
    /// returns null if none does. Non-method symbols in the set are skipped.
    /// </summary>
    internal static MethodSymbol MatchOverloadedCall(OverloadedType ovlType, Arg arguments, Scope scope) {
      if (ovlType == null)
        throw new ArgumentNullException("ovlType");
      if (scope == null)
        throw new ArgumentNullException("scope");
      int nArgs = ArgCount(arguments);
      for (int i = 0; i < ovlType.symbols.Length; i++) {
        Symbol sym = ovlType.symbols[i];
        if (sym.kind != Symbol.Kind.Method)
          continue;
        MethodType mType = (MethodType)sym.type;
        if (nArgs != CSharpInsite.CountParams(mType.parms))
          continue;
        Arg arg = arguments;
        FormalParam param = mType.parms;
        while (param != null) {
          if (arg == null)
            break;
          // The expression is re-resolved for every candidate tried. argType is read from
          // arg.type, which the Arg case of Resolve fills in; the Call case resolves the argument
          // list before calling here.
          Resolve(arg.expression, scope, null);
          Type argType = arg.type;
          if (argType != null) {
            // Instance and Static views wrap a type, so the wrapped target is compared instead.
            if (argType.kind == Type.Kind.Instance || argType.kind == Type.Kind.Static) {
              argType = ((FilterType)argType).targetType;
            }
          }
          if (argType == null || param.type == null || (!argType.Matches(param.type) && !CSharpConversions.ConvertsTo(argType, param.type))) break;
          arg = arg.next;
          param = param.next;
        }
        // Counts are equal, so both lists run out together only when every pair passed.
        if (param == null && arg == null)
          return (MethodSymbol)sym;
      }
      return null;
    }

    /// <summary>
    /// Adds a method-like symbol, chaining it after existing symbols of the same name in this type
    /// as an overload. A found symbol whose container belongs to a different type is ignored, so an
    /// inherited member does not take part.
    /// </summary>
    internal static void AddOverloadedToScope(Symbol container, Symbol newSymbol, Modifier modifiers, Type returnType, FormalParamList arguments, Node node, Node nameNode) {
      Symbol symbol = container.scope.Find(newSymbol.name, container.type);
      // we only match if the container is the same type since we incorproate base members too
      if (symbol != null && symbol.container != null && symbol.container.type != container.type)
        symbol = null;

      // Same name but a different kind, such as a method named like a field, is a duplicate; the
      // new symbol is not prepared or added.
      if (symbol != null && symbol.kind != newSymbol.kind) {
        Messages.Error(node, GlobalResources.GetString("strDuplicateDefinition"), symbol.name);
        Messages.RelatedLocation(symbol.identLoc);
        return;
      }
      PrepareSymbol(newSymbol, modifiers, node, nameNode, container);
      // Builds the signature, which also adds the parameter fields to the new symbol's scope.
      CreateMethodType(container, newSymbol, returnType, arguments);

      // Only members of classes and structs get this and base in their own scope; interface
      // members do not.
      if (container.kind == Symbol.Kind.TypeElement) {
        if (container.type.kind == Type.Kind.Class || container.type.kind == Type.Kind.Struct)
          AddThisAndBase(container, newSymbol.scope);
      }

      if (symbol != null) {
        Symbol last = symbol;
        while (true) {
          // Accessors carry no parameters of their own (an indexer's are its), so they are not
          // compared.
          if (node.kind != Node.Kind.Accessor && MatchingParameters(newSymbol, last) && (newSymbol.access == Symbol.Access.Static && last.access == Symbol.Access.Static || newSymbol.access != Symbol.Access.Static && last.access != Symbol.Access.Static)) {
            Messages.Error(node, GlobalResources.GetString("strDuplicateParamList"), newSymbol.name);
            Messages.RelatedLocation(last.startLoc);
            return;
          }
          // Walks to the end of the chain, checking every existing overload for an identical
          // parameter list before appending.
          if (((ISymbolList)last).Next == null)
            break;
          last = ((ISymbolList)last).Next;
        }
        ((ISymbolList)last).Next = newSymbol;
        // The appended overload takes its container from the chain rather than from the add,
        // keeping all overloads under one owner.
        newSymbol.container = last.container;
      } else {
        if (!container.scope.Add(newSymbol))
          Messages.InternalError();
      }
    }

    /// <summary>
    /// Creates the hidden method behind a get, set, add or remove block, named prefix plus member
    /// name, for example get_Count or set_Items. It returns the member's type and takes no
    /// parameters of its own.
    /// </summary>
    internal static Symbol CreateAccessorSymbol(Symbol container, Symbol propertySymbol, Accessor accessor, string namePrefix, bool isSet) {
      string name = namePrefix + propertySymbol.name;
      Symbol accessorSymbol = new MethodSymbol(name, container.type);
      accessorSymbol.scope.parent = container.scope;
      AddOverloadedToScope(container, accessorSymbol, null, propertySymbol.type, null, accessor, null);
      accessor.symbol = accessorSymbol;
      // Access is overwritten after adding: the accessor takes the member's access plus Hidden,
      // replacing whatever PrepareSymbol computed from the null modifiers.
      accessorSymbol.access = propertySymbol.access | Symbol.Access.Hidden;
      // A bodiless accessor such as "get;" gets no this, base or value symbols.
      if (accessor.block.kind != Node.Kind.Empty) {
        AddThisAndBase(container, accessorSymbol.scope);
        if (isSet)
          AddValueSymbol(propertySymbol, accessorSymbol.scope);
      }
      return accessorSymbol;
    }

    /// <summary>
    /// Depth-first search for any Error node in a name, so names the parser already flagged are not
    /// reported again.
    /// </summary>
    private static bool NodeContainsError(Node node) {
      if (node.kind == Node.Kind.Error)
        return true;
      else
        foreach (Node child in node)
          if (NodeContainsError(child))
            return true;
      return false;
    }

    private static void ReportSymbolUndeclared(Scope scope, Node name) {
      // Nothing is reported when the Undeclared bit is set, when there is no name, or when the
      // name holds a parse error.
      if ((supressErrors & SupressErrorKind.Undeclared) == 0 && name != null && !NodeContainsError(name)) {
        // Inside a type or namespace scope the message also gives that container's full name;
        // elsewhere the plain undeclared-identifier form is used.
        if (scope.container != null && (scope.container.kind == Symbol.Kind.Type || scope.container.kind == Symbol.Kind.Namespace))
          Messages.Error(name, GlobalResources.GetString("strNameDoesNotExist"), Node.NameOf(name), scope.container.fullName);
        else
          Messages.Error(name, GlobalResources.GetString("strUndeclaredIdentifier"), Node.NameOf(name));
      }
    }

    /// <summary>
    /// Never returns null: a missing name is reported and replaced by ErrorSymbol so callers can
    /// continue.
    /// </summary>
    internal static Symbol GetSymbol(Scope scope, Node name) {
      Symbol symbol = Find(scope, name);
      if (symbol == null) {
        ReportSymbolUndeclared(scope, name);
        symbol = Symbol.ErrorSymbol;
      }
      return symbol;
    }

    /// <summary>
    /// Looks a name up as a type and checks its kind; Type.Kind.None accepts any type kind. A
    /// non-type or wrong-kind result is reported unless it is already ErrorSymbol, which was
    /// reported once, and ErrorSymbol is returned. Only a successful lookup is recorded as a
    /// reference.
    /// </summary>
    internal static Symbol FindTypeSymbol(Scope scope, Node name, Type.Kind kind) {
      Symbol symbol = Resolvers.Find(scope, name, true);
      if (symbol == null) {
        ReportSymbolUndeclared(scope, name);
        symbol = Symbol.ErrorSymbol;
      }
      if (symbol.kind != Symbol.Kind.Type || (kind != Type.Kind.None && symbol.type.kind != kind)) {
        if (symbol.kind != Symbol.Kind.Error)
          Messages.Error(name, GlobalResources.GetString("strExepctedReferenceTo"), Type.KindName(kind, true));
        return Symbol.ErrorSymbol;
      } else
        RecordReference(symbol, name);
      return symbol;
    }

    /// <summary>
    /// Counts array dimensions from a rank specifier tree. A null part counts as one, so "[]" is 1
    /// and "[,,]", a comma tree with null leaves, is 3. Any other node reports an error, since
    /// sizes are not allowed in a type, and counts 0; Error nodes count 0 silently.
    /// </summary>
    private static int RankOf(Node rankSpecifier) {
      if (rankSpecifier == null)
        return 1;
      else if (rankSpecifier.kind == Node.Kind.Comma) {
        BinaryOp node = (BinaryOp)rankSpecifier;
        return RankOf(node.left) + RankOf(node.right);
      } else
        if (rankSpecifier.kind != Node.Kind.Error)
        Messages.Error(rankSpecifier, GlobalResources.GetString("strExpressionNotValid"));
      return 0;
    }

    /// <summary>
    /// Writes rank minus one commas between brackets: rank 1 gives "int[]" and rank 2 gives
    /// "int[,]". Rank 0 also gives "int[]".
    /// </summary>
    internal static string MakeArrayName(string elementIdent, int rank) {
      string array = "";
      for (int i = rank; i > 1; i--)
        array += ',';
      return elementIdent + '[' + array + ']';
    }

    /// <summary>
    /// Resolves a type name node to a Type, returning null instead of ErrorType on any failure so
    /// callers test only for null.
    /// </summary>
    internal static Type FindType(Scope scope, Node name, Type.Kind kind) {
      Type resType;
      switch (name.kind) {
        case Node.Kind.Index: {
            BinaryOp index = (BinaryOp)name;
            // Array types are built from the element type outward: for int[][] the inner int[] is
            // resolved first and then "int[][]".
            Type type = FindType(scope, index.left);
            if (type == null || type.kind == Type.Kind.Error)
              return Type.ErrorType;
            int rank = RankOf(index.right);
            // The array type symbol lives in the element type's container scope, or the global
            // scope when the element type has none. Every use of the same array type therefore
            // finds and shares one symbol.
            Scope arrayScope = GlobalList.Current.scope;
            if (type.symbol.container != null)
              arrayScope = type.symbol.container.scope;
            string name2 = MakeArrayName(type.symbol.name, rank);
            Symbol array = arrayScope.Find(name2, Scope.Access.Any);
            if (array == null) {
              TypeSymbol type2 = new TypeSymbol(name2);
              type2.container = type.symbol.container;
              type2.access = type.symbol.access;
              if (!arrayScope.Add(type2))
                Messages.InternalError();
              // The ArrayType is created against type2 and read back through array.type below.
              new ArrayType(type2, type, rank, type.container);
              array = (Symbol)type2;
            }
            resType = array.type;
            break;
          }
        case Node.Kind.Deref: {
            BinaryOp deref = (BinaryOp)name;
            Type type = FindType(scope, deref.left);
            if (type == null || type.kind == Type.Kind.Error)
              return Type.ErrorType;
            // Pointer types follow the same find-or-create pattern as arrays, named with a
            // trailing "*".
            Scope arrayScope = GlobalList.Current.scope;
            if (type.symbol.container != null)
              arrayScope = type.symbol.container.scope;
            string name2 = type.symbol.name + "*";
            Symbol array = arrayScope.Find(name2, Scope.Access.Any);
            if (array == null) {
              TypeSymbol type2 = new TypeSymbol(name2);
              type2.container = type.symbol.container;
              type2.access = type.symbol.access;
              if (!arrayScope.Add(type2))
                Messages.InternalError();
              new PointerType(type2, type, type.container);
              array = (Symbol)type2;
            }
            resType = array.type;
            break;
          }
        case Node.Kind.Type:
          // A Type node already carries its resolved type.
          resType = name.type;
          break;
        default: {
            // Any other node is looked up as a named type; a wrong kind or missing name has
            // already been reported.
            Symbol res = FindTypeSymbol(scope, name, kind);
            if (res == null)
              res = Symbol.ErrorSymbol;
            resType = res.type;
            break;
          }
      }

      if (resType.kind != Type.Kind.Error)
        return resType;
      else
        return null;
    }

    internal static Type FindType(Scope scope, Node name) {
      return FindType(scope, name, Type.Kind.None);
    }

    internal static Type FindType(Symbol symbol, Node name) {
      return FindType(symbol.scope, name);
    }

    /// <summary>
    /// Resolves a type with undeclared-name reports muted. The finally restores the previous flags
    /// even if resolving throws, so an outer suppression is not lost.
    /// </summary>
    internal static Type FindTypeNoErrors(Scope scope, Node name) {
      SupressErrorKind previous = supressErrors;
      supressErrors |= SupressErrorKind.Undeclared;
      try {
        return FindType(scope, name);
      }
      finally {
        supressErrors = previous;
      }
    }

    /// <summary>
    /// Flattens a comma tree left to right into the list; a null node adds nothing.
    /// </summary>
    private static void BuildArrayListFromNodeList(ArrayList l, Node node) {
      if (node != null) {
        if (node.kind == Node.Kind.Comma) {
          BinaryOp comma = (BinaryOp)node;
          BuildArrayListFromNodeList(l, comma.left);
          BuildArrayListFromNodeList(l, comma.right);
        } else
          l.Add(node);
      }
    }

    internal static ArrayList NodeListToArrayList(Node node) {
      ArrayList l = new ArrayList();
      BuildArrayListFromNodeList(l, node);
      return l;
    }

    /// <summary>
    /// Resolves a type's superclass and interfaces, recursing into base types first. Flags on the
    /// declaration node detect cycles and skip work already done, and initial is the type where the
    /// walk began, named in any cycle error. A type with no typeNode is treated as resolved.
    /// </summary>
    internal static bool ResolveAggBases(AggregateType type, AggregateType initial) {
      AggregateNode aggregate = type.typeNode;
      if (aggregate == null) return true;
      // Meeting a type that is still Resolving means the base chain loops. For class A : B and
      // class B : A, resolving A reaches B, whose base A is Resolving, so an error is reported and
      // B falls back to Object.
      if ((aggregate.flags & AggregateNode.Flags.Resolving) != 0) {
        Messages.Error(aggregate, GlobalResources.GetString("strCircularClassDef"), type.symbol.name, initial.symbol.name);
        Messages.RelatedLocation(initial.typeNode.startLoc);
        return false;
      } else if ((aggregate.flags & AggregateNode.Flags.Resolved) != 0)
        return true;
      ConcreteAggregateType caType;
      try {
        aggregate.flags |= AggregateNode.Flags.Resolving;
        // resolve base container first (if we input nested classes)
        if (type.container != null && !ResolveAggBases(type.container, initial))
          return false;
        ArrayList bases = NodeListToArrayList(aggregate.typeList);
        // start doing the actual work here
        if (aggregate.kind == Node.Kind.Class || aggregate.kind == Node.Kind.Struct) {
          caType = (ConcreteAggregateType)type;
          ClassType superClass;
          // With no base list the superclass is Object, for structs as well as classes.
          if (bases.Count == 0)
            superClass = CSharpTypes.Object;
          else {
            Node baseNode = (Node)bases[0];
            // GetSymbol never returns null; a missing base name comes back as ErrorSymbol after
            // being reported.
            Symbol baseSymbol = GetSymbol(type.element.scope, (Node)bases[0]);
            if (baseSymbol == null)
              superClass = CSharpTypes.Object;
            else if (baseSymbol.kind == Symbol.Kind.Type && baseSymbol.type.kind == Type.Kind.Interface)
              if (aggregate.kind == Node.Kind.Struct)
                superClass = CSharpTypes.ValueType;
              else
                superClass = CSharpTypes.Object;
            else {
              if (baseSymbol.kind != Symbol.Kind.Type || baseSymbol.type.kind != Type.Kind.Class) {
                if (baseSymbol.kind != Symbol.Kind.Error)
                  Messages.Error(baseNode, GlobalResources.GetString("strBaseTypeMustBeAClass"));
                if (aggregate.kind == Node.Kind.Struct)
                  superClass = CSharpTypes.ValueType;
                else
                  superClass = CSharpTypes.Object;
              } else
                superClass = (ClassType)baseSymbol.type;
              if (aggregate.kind == Node.Kind.Struct && (!superClass.InheritsFrom(CSharpTypes.ValueType))) {
                Messages.Error(baseNode, GlobalResources.GetString("strBaseTypeStructValueType"));
                superClass = CSharpTypes.ValueType;
              }
              // A first entry used or rejected as superclass is removed, so only the remaining
              // entries are treated as interfaces.
              bases.RemoveAt(0);
            }
            // A reference is recorded only when the named base actually became the superclass. An
            // interface named first is recorded later, through FindType.
            if (superClass == baseSymbol.type)
              RecordReference(baseSymbol, baseNode);
          }
          // If resolving the superclass finds a cycle, Object is used instead so the type still
          // has a superclass.
          if (ResolveAggBases(superClass, initial))
            caType.superType = superClass;
          else
            caType.superType = CSharpTypes.Object;
        }
        foreach (Node implementsNode in bases) {
          // Asking for Interface kind makes FindType report any non-interface entry and return
          // null, which is skipped.
          InterfaceType iType = (InterfaceType)FindType(type.element.scope, implementsNode, Type.Kind.Interface);
          if (iType == null)
            continue;
          ResolveAggBases(iType, initial);
          type.AddImplements(iType);
        }
        // Resolved is set only on reaching the end, so an early false return leaves the type to be
        // retried. The finally clears Resolving on every exit.
        aggregate.flags |= AggregateNode.Flags.Resolved;
      } finally {
        aggregate.flags &= ~AggregateNode.Flags.Resolving;
      }
      return true;
    }

    /// <summary>
    /// Sets an enum's explicit underlying type, if one is given. The name is looked up in the
    /// enum's own element scope, and a failed lookup reports an additional error.
    /// </summary>
    internal static void ResolveEnumBase(EnumType type) {
      EnumNode enumerator = (EnumNode)type.typeNode;
      if (enumerator.baseName != null) {
        Type baseType = FindType(type.element.scope, enumerator.baseName);
        if (baseType == null) {
          Messages.Error(enumerator.baseName, GlobalResources.GetString("strExpectedRefToInt"));
          return;
        }
        type.baseType = baseType;
        RecordReference(type.baseType.symbol, enumerator.baseName);
      }
    }

    /// <summary>
    /// Resets aggregate flags so flags left by an earlier call on the same nodes cannot make
    /// ResolveAggBases skip or misreport them. Nested types are visited under classes and structs
    /// only, matching where DeclareTypes declares nested types.
    /// </summary>
    internal static void ClearResolvingFlags(Node node) {
      switch (node.kind) {
        case Node.Kind.Unit:
        case Node.Kind.Namespace:
          node.VisitChildren(ClearResolvingFlags);
          break;
        case Node.Kind.Class:
        case Node.Kind.Struct:
          ((AggregateNode)node).flags = 0;
          node.VisitChildren(ClearResolvingFlags);
          break;
        case Node.Kind.Interface:
          ((AggregateNode)node).flags = 0;
          break;
      }
    }

    /// <summary>
    /// Walks the same shape as ClearResolvingFlags, starting each aggregate's base resolution from
    /// itself as initial, and sets enum bases.
    /// </summary>
    internal static void ResolveBaseTypes(Node node) {
      switch (node.kind) {
        case Node.Kind.Unit:
        case Node.Kind.Namespace:
          node.VisitChildren(ResolveBaseTypes);
          break;
        case Node.Kind.Class:
        case Node.Kind.Struct:
          ResolveAggBases((AggregateType)node.type, (AggregateType)node.type);
          node.VisitChildren(ResolveBaseTypes);
          break;
        case Node.Kind.Interface:
          ResolveAggBases((AggregateType)node.type, (AggregateType)node.type);
          break;
        case Node.Kind.Enum:
          ResolveEnumBase((EnumType)node.type);
          break;
      }
    }

    /// <summary>
    /// Visits only unit, namespace, class, struct and interface nodes and their children; other
    /// node kinds fall through the switch without action.
    /// </summary>
    internal static void ResolveMemberTypes(Node node) {
      switch (node.kind) {
        case Node.Kind.Unit:
        case Node.Kind.Namespace:
        case Node.Kind.Class:
        case Node.Kind.Struct:
        case Node.Kind.Interface:
          node.VisitChildren(ResolveMemberTypes);
          break;
      }
    }

    /// <summary>
    /// A given destination wins. Otherwise the left type is used when the right is untyped or
    /// converts to it, else the right type. With C# implicit numeric conversions, int + double and
    /// double + int both come out double.
    /// </summary>
    internal static void ResolveBinaryOp(BinaryOp op, Scope scope, Type destination) {
      if (destination != null) {
        op.type = destination;
      } else {
        if (op.left.type != null && (op.right.type == null || CSharpConversions.ConvertsTo(op.right.type, op.left.type)))
          op.type = op.left.type;
        else
          op.type = op.right.type;
      }
    }

    /// <summary>
    /// A unary result takes the destination if given, else its operand's type.
    /// </summary>
    internal static void ResolveUnaryOp(BinaryOp op, Scope scope, Type destination) {
      if (destination != null)
        op.type = destination;
      else
        op.type = op.left.type;
    }

    /// <summary>
    /// Computes node.type bottom-up. destination is the type the parent expects; it fixes the
    /// result of operators and is checked against statement nodes, which are void.
    /// </summary>
    internal static void Resolve(Node node, Scope scope, Type destination) {
      switch (node.kind) {
        case Node.Kind.Block:
        case Node.Kind.Empty:
        case Node.Kind.Drop:
        case Node.Kind.Switch:
        case Node.Kind.While:
        case Node.Kind.Do:
        case Node.Kind.For:
        case Node.Kind.Foreach:
        case Node.Kind.Break:
        case Node.Kind.Continue:
        case Node.Kind.Goto:
        case Node.Kind.Return:
        case Node.Kind.Throw:
        case Node.Kind.Try:
        case Node.Kind.Unsafe:
        case Node.Kind.Lock:
        case Node.Kind.Using:
        case Node.Kind.Fixed: {
            node.type = CSharpTypes.Void;
            // The test compares references, so any destination other than the Void type object is
            // an error for a statement.
            if (destination != null && destination != node.type) {
              if (destination.symbol != null && destination.symbol.name != null)
                Messages.Error(node, GlobalResources.GetString("strCannotConvertVoid"), destination.symbol.name);
              else
                Messages.Error(node, GlobalResources.GetString("strVoidAsExpress"));
            }
            // Children are resolved in the same scope with no expected type; block locals are not
            // applied by this walk.
            foreach (Node child in node) {
              Resolve(child, scope, null);
            }
            break;
          }
        // The condition is resolved with Bool expected. then and else must both be present, since
        // both are resolved without a null check.
        case Node.Kind.If: {
            If ifNode = (If)node;
            Resolve(ifNode.expression, scope, CSharpTypes.Bool);
            Resolve(ifNode.thenPart, scope, null);
            Resolve(ifNode.elsePart, scope, null);
            // Equal types are kept. Otherwise the branch type the other converts to one-way wins:
            // int then with long else gives long. Two-way or no conversion is an error.
            if (ifNode.thenPart.type == ifNode.elsePart.type)
              ifNode.type = ifNode.thenPart.type;
            else if (CSharpConversions.ConvertsTo(ifNode.thenPart.type, ifNode.elsePart.type) && !CSharpConversions.ConvertsTo(ifNode.elsePart.type, ifNode.thenPart.type))
              ifNode.type = ifNode.elsePart.type;
            else if (CSharpConversions.ConvertsTo(ifNode.elsePart.type, ifNode.thenPart.type) && !CSharpConversions.ConvertsTo(ifNode.thenPart.type, ifNode.elsePart.type))
              ifNode.type = ifNode.thenPart.type;
            else {
              Messages.Error(node, GlobalResources.GetString("strConnotReconsile"));
              ifNode.type = Type.ErrorType;
            }
            break;
          }
        case Node.Kind.Checked:
        case Node.Kind.Unchecked: {
            // checked and unchecked pass the expected type through to their operand and take its
            // type.
            BinaryOp op = (BinaryOp)node;
            Resolve(op.left, scope, destination);
            op.type = op.left.type;
            break;
          }
        case Node.Kind.Unresolved: {
            string name = ((Unresolved)node).name;
            // Lookup is by simple name in the given scope; Dot resolution passes a member type's
            // scope here.
            Symbol symbol = scope.Find(name);
            if (symbol == null) {
              if (name != null && ((supressErrors & SupressErrorKind.Undeclared) == 0))
                Messages.Error(node, GlobalResources.GetString("strUndeclaredIdentifier"), name);
              node.type = Type.ErrorType;
            } else if (symbol is ISymbolList) {
              ArrayList list = scope.CollectSymbols(name);
              if (list.Count == 1) {
                if (symbol.type != null)
                  node.type = symbol.type.Instance;
                else
                  node.type = null;
              } else
                node.type = new OverloadedType(list);
            } else if (symbol.kind == Symbol.Kind.Type) {
              // A type name resolves to the Static view of its type so the parent can access
              // static members.
              node.type = symbol.type.Static;
              RecordReference(symbol, node);
            } else if (symbol.type != null) {
              // A member whose name equals its own type's name, such as a field Color of type
              // Color, is ambiguous. If that name also finds the same type as a type, the node
              // gets the bare type and a reference; otherwise it gets the instance view.
              if (symbol.type.symbol != null && symbol.type.symbol.name == name) {
                Symbol aggregate = scope.FindType(name);
                if (aggregate != null && aggregate.type == symbol.type) {
                  node.type = symbol.type;
                  RecordReference(symbol, node);
                } else
                  node.type = symbol.type.Instance;
              } else
                node.type = symbol.type.Instance;
            }
            break;
          }
        case Node.Kind.This: {
            // "this" and "base" are the locals AddThisAndBase put into member scopes; outside a
            // class or struct member they are not found.
            Symbol thisSymbol = scope.Find("this");
            if (thisSymbol != null)
              node.type = thisSymbol.type;
            else {
              Messages.Error(node, GlobalResources.GetString("strThisOnlyValidInCalss"));
              node.type = Type.ErrorType;
            }
            break;
          }
        case Node.Kind.Base: {
            Symbol baseSymbol = scope.Find("base");
            if (baseSymbol != null)
              node.type = baseSymbol.type;
            else {
              Messages.Error(node, GlobalResources.GetString("strBaseOnlyValidInClass"));
              node.type = Type.ErrorType;
            }
            break;
          }
        case Node.Kind.NewObject:
        case Node.Kind.NewArray: {
            BinaryOp newOp = (BinaryOp)node;
            // The created value takes the type of the left operand.
            Resolve(newOp.left, scope, null);
            node.type = newOp.left.type;
            break;
          }
        // typeof and sizeof have fixed result types; their operands are not resolved.
        case Node.Kind.TypeOf:
          node.type = CSharpTypes.SystemType;
          break;
        case Node.Kind.SizeOf: {
            node.type = CSharpTypes.Int;
            break;
          }
        case Node.Kind.PositiveOf:
        case Node.Kind.NegativeOf:
        case Node.Kind.Not:
        case Node.Kind.BitNot: {
            BinaryOp op = (BinaryOp)node;
            // The operand gets the outer destination, but the result is the operand's own type.
            Resolve(op.left, scope, destination);
            ResolveUnaryOp(op, scope, null);
            break;
          }
        case Node.Kind.Preinc:
        case Node.Kind.Predec: {
            BinaryOp op = (BinaryOp)node;
            Resolve(op.left, scope, destination);
            ResolveUnaryOp(op, scope, null);
            break;
          }
        case Node.Kind.Add:
        case Node.Kind.Subtract:
        case Node.Kind.Multiply:
        case Node.Kind.Divide:
        case Node.Kind.Mod:
        case Node.Kind.BitAnd:
        case Node.Kind.BitOr:
        case Node.Kind.BitXor: {
            BinaryOp op = (BinaryOp)node;
            Resolve(op.left, scope, null);
            Resolve(op.right, scope, null);
            ResolveBinaryOp(op, scope, null);
            break;
          }
        case Node.Kind.Shl:
        case Node.Kind.Shr: {
            BinaryOp op = (BinaryOp)node;
            Resolve(op.left, scope, null);
            Resolve(op.right, scope, null);
            // Passing the left type as destination makes a shift take its left operand's type, so
            // long << int gives long.
            ResolveBinaryOp(op, scope, op.left.type);
            break;
          }
        case Node.Kind.GT:
        case Node.Kind.LT:
        case Node.Kind.LE:
        case Node.Kind.GE:
        case Node.Kind.Is:
        case Node.Kind.EQ:
        case Node.Kind.NE:
        case Node.Kind.And:
        case Node.Kind.Or: {
            BinaryOp op = (BinaryOp)node;
            Resolve(op.left, scope, null);
            Resolve(op.right, scope, null);
            // Comparisons, is, and the logical operators always give Bool, whatever the operand
            // types.
            ResolveBinaryOp(op, scope, CSharpTypes.Bool);
            break;
          }
        case Node.Kind.Assign: {
            BinaryOp op = (BinaryOp)node;
            Resolve(op.left, scope, null);
            Resolve(op.right, scope, null);
            // An assignment has the type of its target.
            op.type = op.left.type;
            break;
          }
        case Node.Kind.Dot: {
            BinaryOp op = (BinaryOp)node;
            Resolve(op.left, scope, null);
            // The member after the dot can only be found when the left side has a type with a
            // scope.
            if (op.left.type == null || op.left.type.scope == null) {
              Messages.Error(op.left, GlobalResources.GetString("strExpecedClassOrStructBeforeDot"));
              op.type = Type.ErrorType;
            } else {
              // The right side is looked up in the scope of the left's unwrapped type, so the
              // member name is searched among that type's members.
              Resolve(op.right, op.left.type.UnfilteredType.scope, destination);
              op.type = op.right.type;
            }
            break;
          }
        case Node.Kind.Call: {
            BinaryOp callNode = (BinaryOp)node;
            Resolve(callNode.left, scope, null);
            // Resolving the argument list here also fills each Arg's type, which
            // MatchOverloadedCall reads.
            if (callNode.right != null)
              Resolve(callNode.right, scope, null);
            if (callNode.left.type == null) {
              Messages.Error(callNode.left, GlobalResources.GetString("strInvalidMethodExpr"));
              break;
            }
            // For overloads the chosen method's type replaces the OverloadedType on the callee
            // node. If none fits, an error is reported and the call stays untyped.
            if (callNode.left.type.kind == Type.Kind.Overloaded) {
              OverloadedType method = (OverloadedType)callNode.left.type;
              MethodSymbol mSym = CSharpResolver.MatchOverloadedCall(method, (Arg)callNode.right, scope);
              if (mSym != null) {
                MethodType mType = (MethodType)mSym.type;
                callNode.left.type = mType;
                // A method with no return type leaves the call's type unset.
                if (mType != null && mType.returnType != null)
                  callNode.type = mType.returnType.Instance;
              } else {
                Messages.Error(callNode.left, GlobalResources.GetString("strInvalidMethodExpr"));
              }
            } else if (callNode.left.type.kind != Type.Kind.Method) {
              Messages.Error(callNode.left, GlobalResources.GetString("strFoundMethodExpected"), Type.KindName(callNode.left.type.kind));
            } else {
              MethodType mType = (MethodType)callNode.left.type;
              if (mType.returnType != null)
                callNode.type = mType.returnType.Instance;
            }
            break;
          }
        case Node.Kind.Index: {
            BinaryOp indexNode = (BinaryOp)node;
            Resolve(indexNode.left, scope, null);
            if (indexNode.right != null)
              Resolve(indexNode.right, scope, null);
            if (indexNode.left.type == null) {
              Messages.Error(indexNode.left, GlobalResources.GetString("strInvalidArrayIndex"));
            } else if (CSharpConversions.IsArray(indexNode.left.type)) {
              ArrayType array = (ArrayType)indexNode.left.type.UnfilteredType;
              indexNode.type = array.elementType;
            } else if (indexNode.left.type.kind != Type.Kind.Method) {
              Type lType = indexNode.left.type.UnfilteredType;
              if (lType.kind == Type.Kind.Class || lType.kind == Type.Kind.Struct) {
                // A class or struct is indexable through get_Items, the getter of an indexer
                // declared with "this". Failing that, a property named "Item" is used. When no
                // "Item" symbol exists at all, the node stays untyped without an error.
                Symbol get_Items = indexNode.left.type.scope.Find("get_Items");
                if (get_Items != null && get_Items.type.kind == Type.Kind.Method) {
                  MethodType mType = (MethodType)get_Items.type.UnfilteredType;
                  if (mType.returnType != null) {
                    indexNode.type = mType.returnType.Instance;
                    break;
                  }
                }
                Symbol indexer = indexNode.left.type.scope.Find("Item");
                if (indexer == null)
                  break;
                if (indexer.kind == Symbol.Kind.Property) {
                  indexNode.type = indexer.type.Instance;
                  break;
                }
              }
              Messages.Error(indexNode.left, GlobalResources.GetString("strFoundWhereIndexableTypeExpec"), Type.KindName(indexNode.left.type.kind));
            } else {
              // An indexed method-typed expression takes the method's return type.
              MethodType mType = (MethodType)indexNode.left.type.UnfilteredType;
              if (mType.returnType != null)
                indexNode.type = mType.returnType.Instance;
            }
            break;
          }
        case Node.Kind.Postinc:
        case Node.Kind.Postdec: {
            BinaryOp op = (BinaryOp)node;
            Resolve(op.left, scope, null);
            op.type = op.left.type;
            break;
          }
        case Node.Kind.Comma: {
            BinaryOp comma = (BinaryOp)node;
            Resolve(comma.left, scope, null);
            Resolve(comma.right, scope, null);
            // A comma expression is void regardless of its parts.
            comma.type = CSharpTypes.Void;
            break;
          }
        case Node.Kind.ArgList: {
            node.type = CSharpTypes.Void;
            break;
          }
        case Node.Kind.Cast:
        case Node.Kind.As: {
            BinaryOp cast = (BinaryOp)node;
            // The target type is resolved as a type name, and the operand is then checked with
            // CastsTo. The result type is the target type, or null when it could not be found.
            Type castType = FindType(scope, cast.left);
            Resolve(cast.right, scope, null);
            if (castType == null) {
              Messages.Error(cast.left, GlobalResources.GetString("strInvalidTypeExpression"));
              cast.left.type = Type.ErrorType;
            } else {
              if (cast.right.type == null || !CSharpConversions.CastsTo(cast.right.type, castType))
                Messages.Error(cast, GlobalResources.GetString("strInvalidTypeCast"));
            }
            cast.type = castType;
            break;
          }
        case Node.Kind.Arg: {
            Arg arg = (Arg)node;
            // Resolves this argument and then recursively the rest of the list, so one call types
            // every argument.
            Resolve(arg.expression, scope, null);
            arg.type = arg.expression.type;
            if (arg.next != null)
              Resolve(arg.next, scope, null);
            break;
          }
        case Node.Kind.Namespace:
        case Node.Kind.Class:
        case Node.Kind.Struct:
        case Node.Kind.Interface:
        case Node.Kind.Enum:
        case Node.Kind.Delegate:
        case Node.Kind.Property:
        case Node.Kind.Method:
        case Node.Kind.Event:
        case Node.Kind.CtorInitializer:
        case Node.Kind.Accessors:
        case Node.Kind.Attribute: {
            // Declaration nodes default to void. When their type has a scope, as a class's does,
            // their children are resolved inside it so member names are found; otherwise the outer
            // scope is kept.
            if (node.type == null)
              node.type = CSharpTypes.Void;
            if (node.type.scope != null)
              scope = node.type.scope;
            foreach (Node member in node) {
              Resolve(member, scope, null);
            }
            break;
          }
      }
    }
  }
}
