/*
 * Name resolution, mostly deferred. ResolveType and ResolveSymbol queue a resolver on the static
 * pending list, except that a node already holding a type sets the target at once; Resolve then
 * drains the list in rounds until no resolver queues another. Resolver.Find follows dotted names
 * through namespaces, type members and the types of fields, properties, locals and method results.
 * The FindType methods create array and pointer type symbols on first use, stored under names such
 * as T[,] or T* in the element type's container scope. Constraints check what a name resolved to.
 */
namespace Elrevia.CSharp
{using System;
using System.Collections;
using Elrevia.Globalization;

internal class Resolvers {
/// <summary>
/// Shared by every caller; queued entries do nothing until Resolve runs.
/// </summary>
internal static ArrayList pending = new ArrayList();
/// <summary>
/// Each constraint reports an error and returns false unless the symbol is a type of the matching
/// kind.
/// </summary>
internal static Constraint MustBeClass = new Constraint(MustBeClassProc);
internal static Constraint MustBeInterface = new Constraint(MustBeInterfaceProc);
internal static Constraint MustBeEnum = new Constraint(MustBeEnumProc);

internal static void ResolveType(Scope scope, string name, ITypeResolvable target) {
    ResolveType(scope, Node.NodesOf(name), target, null);
}

internal static void ResolveType(Scope scope, string name, ITypeResolvable target, Constraint constraint) {
    ResolveType(scope, Node.NodesOf(name), target, constraint);
}

internal static void ResolveType(Scope scope, Node node, ITypeResolvable target) {
	ResolveType(scope, node, target, null);
}

/// <summary>
/// A Type node is applied at once, so the target may get its type before Resolve runs; any other
/// node is queued with its constraint.
/// </summary>
internal static void ResolveType(Scope scope, Node node, ITypeResolvable target, Constraint constraint) {
	if (node.kind == Node.Kind.Type) {
		target.SetType(node.type);
	} else {
		pending.Add(new TypeResolver(scope, node, target, constraint));
	}
}

/// <summary>
/// A null System.Type is ignored, so the target never receives a type; so is a generic
/// instantiation or parameter, which has no full name (the model is of C# without generics).
/// </summary>
internal static void ResolveType(System.Type type, ITypeResolvable target, Constraint constraint) {
    if (type != null && type.FullName != null)
	    ResolveType(GlobalList.Current.scope, Node.NodesOf(type.FullName), target, constraint);
}

/// <summary>
/// Symbol lookups are always queued, whatever the node kind.
/// </summary>
internal static void ResolveSymbol(Node node, Scope scope, ISymbolResolvable target) {
	pending.Add(new SymbolResolver(scope, node, target));
}

internal static Symbol Find(Scope scope, Node node) {
	return Resolver.Find(scope, node, false);
}

internal static Symbol Find(Scope scope, Node node, bool typesOnly) {
	return Resolver.Find(scope, node, typesOnly);
}

internal static Symbol Find(Scope scope, string fullName) {
    return Resolver.Find(scope, Node.NodesOf(fullName), false);
}

internal static Symbol Find(string fullName) {
    return Find(GlobalList.Current.scope, fullName);
}

/// <summary>
/// Looks the type up by full name in the current global scope and returns null when no symbol
/// matches.
/// </summary>
internal static Type FindType(System.Type type) {
    Symbol symbol = Find(GlobalList.Current.scope, Node.NodesOf(type.FullName));
    if (symbol != null) {
	    return symbol.type;
	} else {
	    return null;
	}
}

/// <summary>
/// pending is swapped for a new list before iterating, so resolvers that queue more work add to the
/// next round instead of the list being enumerated; e.g. three resolvers, one of which queues
/// another, give a second round of one.
/// </summary>
internal static void Resolve() {
    while (pending.Count > 0) {
    	ArrayList now = pending;
    	pending = new ArrayList();
    	foreach (Resolver resolver in now) {
    		resolver.Resolve();
    	}
    }
}

internal static int Count { get { return pending.Count; } }

/// <summary>
/// True only for a Type symbol whose type is set and of Class kind; otherwise the error names the
/// node. The interface and enum checks below follow the same pattern.
/// </summary>
internal static bool MustBeClassProc(Node node, Symbol symbol) {
	if (symbol.kind != Symbol.Kind.Type || symbol.type == (Type)null || symbol.type.kind != Type.Kind.Class) {
		Messages.Error(node, GlobalResources.GetString("strMustReferToAClass"), Node.NameOf(node));
		return false;
	}
	return true;
}

internal static bool MustBeInterfaceProc(Node node, Symbol symbol) {
	if (symbol.kind != Symbol.Kind.Type || symbol.type == (Type)null || symbol.type.kind != Type.Kind.Interface) {
		Messages.Error(node, GlobalResources.GetString("strMustReferToInterface"), Node.NameOf(node));
		return false;
	}
	return true;
}

internal static bool MustBeEnumProc(Node node, Symbol symbol) {
	if (symbol.kind != Symbol.Kind.Type || symbol.type == (Type)null || symbol.type.kind != Type.Kind.Enum) {
		Messages.Error(node, GlobalResources.GetString("strMustReferToEnum"), Node.NameOf(node));
		return false;
	}
	return true;
}

/// <summary>
/// Holds the scope to search, the name node and an optional constraint; each subclass decides in
/// Resolve what to do with the result.
/// </summary>
internal abstract class Resolver {
	internal Scope scope;
	internal Node node;
	internal Constraint constraint;
	
	internal Resolver(Scope scope, Node node, Constraint constraint) {
		this.scope = scope;
		this.node = node;
		this.constraint = constraint;
	}
	
	internal abstract void Resolve();

	/// <summary>
	/// A null specifier counts 1 and each Comma adds its two sides, so Comma(Comma(null, null),
	/// null) gives 3; any other node is reported and counts 0.
	/// </summary>
	private static int RankOf(Node rankSpecifier) {
		if (rankSpecifier == null) {
			return 1;
		} else if (rankSpecifier.kind == Node.Kind.Comma) {
			BinaryOp comma = (BinaryOp)rankSpecifier;
			return RankOf(comma.left) + RankOf(comma.right);
		} else {
			Messages.Error(rankSpecifier, GlobalResources.GetString("strNotValidExpr"));
			return 0;
		}
	}

	/// <summary>
	/// Puts rank minus one commas inside brackets, e.g. ("int", 3) gives "int[,,]"; rank 0 or 1
	/// gives "int[]".
	/// </summary>
	private static string MakeArrayName(string elementIdent, int rank) {
		string brackets = "";
		while (rank > 1) {
			brackets += ",";
			rank--;
		}
		return elementIdent + '[' + brackets + ']';
	}

	/// <summary>
	/// A failed element or pointee returns Type.ErrorType directly, while a result of Error kind at
	/// this level is turned into null, so callers can see either.
	/// </summary>
	internal static Type FindType(Scope scope, Node name) {
		Type result;
		switch (name.kind) {
		case Node.Kind.Index:
			BinaryOp binary = (BinaryOp)name;

			Type elementType = FindType(scope, binary.left);
			if (elementType == null || elementType.kind == Type.Kind.Error) {
				return Type.ErrorType;
			}

			int rank = RankOf(binary.right);

			// Array symbols live in the element's container scope, or the global scope when it has
			// none, so a second lookup of the same array name finds the symbol made by the first.
			Scope containerScope = (elementType.symbol.container != null) ? elementType.symbol.container.scope : GlobalList.Current.scope;
			string arrayName = MakeArrayName(elementType.symbol.name, rank);
			Symbol arrayTypeSymbol = containerScope.Find(arrayName);

			// if the type doesn't exist, create it
			if (arrayTypeSymbol == null) {
				// same attributes and same namespace as elementType
				TypeSymbol symbol = new TypeSymbol(arrayName);
				symbol.container = elementType.symbol.container;
				symbol.access = elementType.symbol.access;
				if (!containerScope.Add(symbol)) {
					Messages.InternalError();
				}

				// this will link itself to symbol
				new ArrayType(symbol, elementType, rank, elementType.container);
				arrayTypeSymbol = symbol;
			}

			result = arrayTypeSymbol.type;
			break;

		case Node.Kind.Deref:
			binary = (BinaryOp)name;

			Type pointee = FindType(scope, binary.left);
			if (pointee == null || pointee.kind == Type.Kind.Error) {
				return Type.ErrorType;
			}

			containerScope = (pointee.symbol.container != null) ? pointee.symbol.container.scope : GlobalList.Current.scope;
			// e.g. element name int gives int*, found or created the same way as arrays.
			string pointerName = pointee.symbol.name + '*';
			Symbol pointerTypeSymbol = containerScope.Find(pointerName);

			// if the type doesn't exist, create it
			if (pointerTypeSymbol == null) {
				// same attributes and same namespace as elementType
				TypeSymbol symbol = new TypeSymbol(pointerName);
				symbol.container = pointee.symbol.container;
				symbol.access = pointee.symbol.access;
				if (!containerScope.Add(symbol)) {
					Messages.InternalError();
				}

				// this will link itself to symbol
				new PointerType(symbol, pointee, pointee.container);
				pointerTypeSymbol = symbol;
			}

			result = pointerTypeSymbol.type;
			break;

		case Node.Kind.Type:
			result = name.type;
			break;

		default:
			// Plain and dotted names go through Find with types only; a miss falls back to
			// ErrorSymbol's type.
			Symbol symbol1 = Find(scope, name, true);
			if (symbol1 == null) {
				symbol1 = Symbol.ErrorSymbol;
			}
			result = symbol1.type;
			break;
		}
		if (result.kind != Type.Kind.Error) {
			return result;
		}
		return null;
	}

	/// <summary>
	/// Loops instead of recursing on the right side of a Dot: the left part is resolved
	/// recursively, then scope is replaced by the scope it leads to and node by the right part.
	/// Example: N.C.M finds namespace N, switches to its scope to find class C, then searches C's
	/// members for M.
	/// </summary>
	internal static Symbol Find(Scope scope, Node node, bool typesOnly) {
		while (true) {
			switch (node.kind) {
			case Node.Kind.Dot:
		        Symbol left = Find(scope, ((BinaryOp)node).left, typesOnly);
		        if (left != null) {
		        	switch (left.kind) {
		        	case Symbol.Kind.Error:
		        		return Symbol.ErrorSymbol;
					case Symbol.Kind.Type:
						{
							Type type = left.type;
							switch (type.kind) {
							case Type.Kind.Class:
							case Type.Kind.Struct:
							case Type.Kind.Interface:
							case Type.Kind.Enum:
								// Only these aggregate types have a member scope to continue into.
								scope = ((AggregateType)type).members;
								break;
							case Type.Kind.Error:
								return Symbol.ErrorSymbol;
							default:
								// namespace, array, pointer
								Messages.Error(node, GlobalResources.GetString("strExpecedRefToClass"));
								return Symbol.ErrorSymbol;
							}
							node = ((BinaryOp)node).right;
						}
						continue;
		        	case Symbol.Kind.Namespace:
		        		scope = ((NamespaceSymbol)left).scope;
		        		node = ((BinaryOp)node).right;
		        		continue;
					// A field, property or local continues in the scope of its type, and a method
					// in the scope of its return type; a null scope is an error.
					case Symbol.Kind.Field:
					case Symbol.Kind.Property:
					case Symbol.Kind.Local:
						scope = left.type.scope;
						if (scope == null) {
							Messages.Error(node, GlobalResources.GetString("strExpecedRefToClass"));
							return Symbol.ErrorSymbol;
						}
						node = ((BinaryOp)node).right;
						continue;
					case Symbol.Kind.Method: {
						Type type = left.type;
						if (type == null) {
							Messages.Error(node, GlobalResources.GetString("strExpecedRefToClass"));
							return Symbol.ErrorSymbol;
						}
						scope = ((MethodType)type).returnType.scope;
						if (scope == null) {
							Messages.Error(node, GlobalResources.GetString("strExpecedRefToClass"));
							return Symbol.ErrorSymbol;
						}
						node = ((BinaryOp)node).right;
						continue;
					}
					default:
						Messages.Error(node, GlobalResources.GetString("strExpecedRefToClass"));
						return Symbol.ErrorSymbol;
					}
				} else {
					Messages.Error(node, GlobalResources.GetString("strExpecedRefToClass"));
					return Symbol.ErrorSymbol;
				}
	        case Node.Kind.Deref:
			case Node.Kind.Index: {
					Type type = FindType(scope, node);
					if (type == (Type)null) {
						Messages.Error(node, GlobalResources.GetString("strExpecedRefToClass"));
						return Symbol.ErrorSymbol;
					}
					return type.symbol;
				}
		    // The lookup result is returned as is, so a miss here yields null without a message
		    // and the caller decides what to report.
		    case Node.Kind.Unresolved:
		    {
		    	if (typesOnly) {
		    		return scope.FindType(((Unresolved)node).name);
		    	} else {
			        return scope.Find(((Unresolved)node).name);
			    }
		    }

			case Node.Kind.Type: {
					TypeRef type = node as TypeRef;
					if (type != (TypeRef)null && type.type != (Type)null) {
						return type.type.symbol;
					}
					break;
				}
			}
			// Reached by a Type node without a type or by a kind not handled above; both are
			// reported.
			break;
		}
		Messages.Error(node, GlobalResources.GetString("strExpectedRefNameClassSE"));
		return Symbol.ErrorSymbol;
	}

	/// <summary>
	/// The constraint runs only on a found, non-error symbol; a failing constraint has already
	/// reported its error, and the symbol becomes ErrorSymbol.
	/// </summary>
	internal Symbol Find() {
		Symbol symbol = Find(scope, node, false);
		if (symbol != null) {
			if (constraint != null) {
				if (symbol.kind != Symbol.Kind.Error && !constraint(node, symbol)) {
					symbol = Symbol.ErrorSymbol;
				}
			}
		}
		return symbol;
	}
}

/// <summary>
/// Resolves its node to a Type and passes it to the target.
/// </summary>
internal class TypeResolver : Resolver {
	private ITypeResolvable target;

	internal TypeResolver(Scope scope, Node node, ITypeResolvable target, Constraint constraint) : base(scope, node, constraint) {
		this.target = target;
	}

	private static int RankOf(Node rankSpecifier) {
		if (rankSpecifier == null) {
			return 1;
		} else if (rankSpecifier.kind == Node.Kind.Comma) {
			BinaryOp comma = (BinaryOp)rankSpecifier;
			return RankOf(comma.left) + RankOf(comma.right);
		} else {
			Messages.Error(rankSpecifier, GlobalResources.GetString("strNotValidExpr"));
			return 0;
		}
	}

	private static string MakeArrayName(string elementIdent, int rank) {
		string brackets = "";
		while (rank > 1) {
			brackets += ",";
			rank--;
		}
		return elementIdent + '[' + brackets + ']';
	}

	/// <summary>
	/// Unlike the static FindType, a name bound to a symbol that is neither a type nor an error
	/// gives null, and any other node kind gives null too.
	/// </summary>
	internal Type FindType(Node node) {
		switch (node.kind) {
		case Node.Kind.Unresolved:
		case Node.Kind.Dot: {
			Symbol symbol = Find(scope, node, true);
			if (symbol != null) {
				if (symbol.kind == Symbol.Kind.Type || symbol.kind == Symbol.Kind.Error) {
					return symbol.type;
				}
			}
			break;
		}
		case Node.Kind.Index: {
			BinaryOp binary = (BinaryOp)node;

			Type elementType = FindType(binary.left);
			if (elementType == null || elementType.kind == Type.Kind.Error) {
				return Type.ErrorType;
			}

			int rank = RankOf(binary.right);

			Scope containerScope = (elementType.symbol.container != null) ? elementType.symbol.container.scope : GlobalList.Current.scope;
			string arrayName = MakeArrayName(elementType.symbol.name, rank);
			Symbol arrayTypeSymbol = containerScope.Find(arrayName);

			// if the type doesn't exist, create it
			if (arrayTypeSymbol == null) {
				// same attributes and same namespace as elementType
				TypeSymbol symbol = new TypeSymbol(arrayName);
				symbol.container = elementType.symbol.container;
				symbol.access = elementType.symbol.access;
				if (!containerScope.Add(symbol)) {
					Messages.InternalError();
				}

				// this will link itself to symbol
				new ArrayType(symbol, elementType, rank, elementType.container);
				arrayTypeSymbol = symbol;
			}

			return arrayTypeSymbol.type;
		}
		case Node.Kind.Deref: {
			BinaryOp binary = (BinaryOp)node;

			Type pointee = FindType(binary.left);
			if (pointee == null || pointee.kind == Type.Kind.Error) {
				return Type.ErrorType;
			}

			Scope containerScope = (pointee.symbol.container != null) ? pointee.symbol.container.scope : GlobalList.Current.scope;
			string pointerName = pointee.symbol.name + '*';
			Symbol pointerTypeSymbol = containerScope.Find(pointerName);

			// if the type doesn't exist, create it
			if (pointerTypeSymbol == null) {
				// same attributes and same namespace as elementType
				TypeSymbol symbol = new TypeSymbol(pointerName);
				symbol.container = pointee.symbol.container;
				symbol.access = pointee.symbol.access;
				if (!containerScope.Add(symbol)) {
					Messages.InternalError();
				}

				// this will link itself to symbol
				new PointerType(symbol, pointee, pointee.container);
				pointerTypeSymbol = symbol;
			}

			return pointerTypeSymbol.type;
		}
		case Node.Kind.Type:
			TypeRef typeRef = (TypeRef)node;
			if (typeRef.type != null) {
				return typeRef.type;
			}
			break;
		}
		return null;
	}

	/// <summary>
	/// Null or error results are reported here and the target is left untouched; only a real type
	/// reaches SetType.
	/// </summary>
	internal override void Resolve() {
		Type type = FindType(node);
        if (type == (Type)null || type.kind == Type.Kind.Error) {
            Messages.Error(node, GlobalResources.GetString("strExpectedRefToaType"));
		} else {
			target.SetType(type);
		}
	}
}

/// <summary>
/// No constraint is used, and an ErrorSymbol returned by Find is non-null, so it is still passed to
/// the target.
/// </summary>
internal class SymbolResolver : Resolver {
	private ISymbolResolvable target;

	internal SymbolResolver(Scope scope, Node node, ISymbolResolvable target) : base(scope, node, null) {
		this.target = target;
	}

	internal override void Resolve() {
		Symbol symbol = Find();
		if (symbol == (Symbol)null) {
			Messages.Error(node, GlobalResources.GetString("strUndefinedSymbolResolver"));
		} else {
			target.SetSymbol(symbol);
		}
	}
}
} // class Resolvers
} // namespace Elrevia.CSharp
