/*
 * Base model for every type the analyzer tracks, from classes and namespaces to methods, literals
 * and overload sets. Each Type lazily creates and caches at most one Instance, Static and ThisType
 * wrapper. Equality sees through one wrapper level, so a wrapper and its target compare equal. The
 * virtual scope, node, UnfilteredType and matching members default to no members and identity, and
 * subclasses widen them. KindName turns a Kind into text in three styles.
 */
namespace Elrevia.CSharp {
using System;

/// <summary>
/// <para>This class represents a C# type, including
/// class, interface, enum, delegate, namespace, etc.</para>
/// <para>Subtypes include <see cref="NamespaceType"/>, <see cref="ClassType"/>,
/// <see cref="StructType"/>, <see cref="EnumType"/>,
/// and numerous others.</para>
/// </summary>
internal class Type {
    /// <summary>
    /// Instance, Static and This must stay last. The equality operators treat any kind at or above
    /// Instance as a FilterType and cast it, so a non-filter kind added after them would fail that
    /// cast.
    /// </summary>
    internal enum Kind { Error, Namespace, Class, Struct, Interface, Enum,
                Delegate, Method, Constructor, 
                Zero, Null, Array, Pointer, Ref, Out, None, 
                Overloaded, Instance, Static, This };
    /// <summary>
    /// Shared sentinels compared by reference. NullType and ZeroType carry no symbol, so their
    /// FullName is null.
    /// </summary>
    internal static Type ErrorType = new Type(Type.Kind.Error,
            Symbol.ErrorSymbol, null);
    internal static Type NullType = new Type(Type.Kind.Null, null, null);
    internal static Type ZeroType = new Type(Type.Kind.Zero, null, null);
    internal Kind kind;
    internal Symbol symbol;
    internal AggregateType container;
    internal Symbol element;

    private Type instanceType;
    private Type staticType;
    private Type thisType;

    internal Type(Kind kind, Symbol symbol, AggregateType container) {
        this.kind = kind;
        this.symbol = symbol;
        this.container = container;
        // Only the first Type built for a symbol becomes its type. Later types reusing that
        // symbol, such as FilterType wrappers, do not replace it.
        if (symbol != null && symbol.type == null)
            symbol.type = this;
    }

    public string FullName {
        get {
            if (symbol != null)
                return symbol.fullName;
            return null;
        }
    }

    internal Type Instance {
        get {
            // Built on first read and cached, and the scope check happens only then. A type with
            // no scope at that moment caches itself, so no wrapper is ever made for it. This
            // covers a PointerType, or an ArrayType read before baseArrayType is set.
            if (instanceType == null) {
                if (scope == null)
                    instanceType = this;
                else
                    instanceType = new InstanceType(this);
            }
            return instanceType;
        }
    }

    internal Type Static {
        get {
            // Same caching rule as Instance, wrapping in a StaticType.
            if (staticType == null) {
                if (scope == null)
                    staticType = this;
                else
                    staticType = new StaticType(this);
            }
            return staticType;
        }
    }

    internal Type ThisType {
        get {
            // Same caching rule as Instance, wrapping in a ThisType.
            if (thisType == null) {
                if (scope == null) 
                    thisType = this;
                else
                    thisType = new ThisType(this);
            }
            return thisType;
        }
    }

    internal virtual bool InheritsFrom(Type t) {
        // Identity by default. Through the overloaded ==, a filter wrapper of this type also
        // counts.
        return t == this;
    }

    internal virtual bool Implements(Type t) {
        return t == this;
    }

    internal virtual bool Matches(Type t) {
        return t == this;
    }

    public static bool operator == (Type a, Type b) {
        // Unwraps one filter level on each side, then compares references, so for a type T,
        // T.Instance == T is true. Only one level is removed, so a wrapper whose target is itself
        // a wrapper equals that inner wrapper, not the innermost type.
        if ((object) a != null && a.kind >= Kind.Instance)
            a = ((FilterType) a).targetType;
        if ((object) b != null && b.kind >= Kind.Instance)
            b = ((FilterType) b).targetType;
        return (object) a == (object) b;
    }

    public static bool operator != (Type a, Type b) {
        // Uses the same single unwrap as ==, so the two operators are exact opposites.
        if ((object) a != null && a.kind >= Kind.Instance)
            a = ((FilterType) a).targetType;
        if ((object) b != null && b.kind >= Kind.Instance)
            b = ((FilterType) b).targetType;
        return (object) a != (object) b;
    }

    public override bool Equals(object o) {
        // Anything that is not a Type, including null, is unequal. Otherwise the unwrapping ==
        // decides.
        if (o == (object) this)
            return true;
        Type t = o as Type;
        return t != null && this == t;
    }
    
    public override int GetHashCode() {
        // Object identity hash. FilterType overrides it with its target's hash, so a wrapper and
        // its target, which compare equal, also hash alike.
        return base.GetHashCode();
    }
    
    internal virtual Scope scope {
        // Null means the type has no members. Instance, Static and ThisType then return the type
        // itself instead of wrapping it.
        get { return null; }
    }

    internal virtual Node node {
        get { return null; }
    }

    internal virtual Type UnfilteredType {
        // A non-filter type is its own unfiltered form.
        get { return this; }
    }

    internal static string KindName(Kind kind, bool includeArticle) {
        return KindName(kind, includeArticle, false);
    }

    /// <summary>
    /// includeArticle wins over displayable. Article forms come from GlobalResources strings.
    /// Displayable forms are capitalized and give both Ref and Out as Parameter, and plain forms
    /// are lowercase. Kinds without a case, such as Error, Overloaded and the filter kinds, yield
    /// an empty string. Displayable mode also yields empty for Zero and Null.
    /// </summary>
    internal static string KindName(Kind kind, bool includeArticle,
            bool displayable) {
        if (includeArticle) {
            switch (kind) {
                case Kind.Namespace: return GlobalResources.GetString("strANamespace");
                case Kind.Class: return GlobalResources.GetString("strAClass");
                case Kind.Struct: return 
                    GlobalResources.GetString("strAStruct");
                case Kind.Interface: 
                    return GlobalResources.GetString("strAnInterface");
                case Kind.Enum: return GlobalResources.GetString("strAnEnum");
                case Kind.Delegate: return GlobalResources.GetString("strADelegate");
                case Kind.Method: return GlobalResources.GetString("strAMethod");
                case Kind.Constructor: return 
                    GlobalResources.GetString("strAConstructor");
                case Kind.Zero: return GlobalResources.GetString("strALiteral0");
                case Kind.Null: return GlobalResources.GetString("strANull");
                case Kind.None: return GlobalResources.GetString("strAType");
                case Kind.Array: return GlobalResources.GetString("strAnArray");
                case Kind.Pointer: return GlobalResources.GetString("strAPtr");
                case Kind.Ref: return 
                    GlobalResources.GetString("strARefParam");
                case Kind.Out: return 
                    GlobalResources.GetString("strAnOutParam");
                default: return "";
            }
        } 
        
        if (displayable) {
            switch (kind) {
                case Kind.Namespace: return "Namespace";
                case Kind.Class: return "Class";
                case Kind.Struct: return "Struct";
                case Kind.Interface: return "Interface";
                case Kind.Enum: return "Enum";
                case Kind.Delegate: return "Delegate";
                case Kind.Method: return "Method";
                case Kind.Constructor: return "Constructor";
                case Kind.None: return "Type";
                case Kind.Array: return "Array";
                case Kind.Pointer: return "Pointer";
                case Kind.Ref: return "Parameter";
                case Kind.Out: return "Parameter";
                default: return "";
            }
        }
        
        switch (kind) {
            case Kind.Namespace: return "namespace";
            case Kind.Class: return "class";
            case Kind.Struct: return "struct";
            case Kind.Interface: return "interface";
            case Kind.Enum: return "enum";
            case Kind.Delegate: return "delegate";
            case Kind.Method: return "method";
            case Kind.Constructor: return "constructor";
            case Kind.Zero: return "literal 0";
            case Kind.Null: return "null";
            case Kind.None: return "type";
            case Kind.Array: return "array";
            case Kind.Pointer: return "pointer";
            case Kind.Ref: return "ref";
            case Kind.Out: return "out";
            default: return "";
        }
    }

    public virtual string DocumentationIDString {
        get {
            // Defaults to FullName, so it is null for a type without a symbol.
            return FullName;
        }
    }

    internal static string KindName(Kind kind) {
        // Gives the plain lowercase form, e.g. Kind.Struct gives "struct".
        return KindName(kind, false);
    }
}
}
