/*
 * Defines the symbols for members that carry their own scope or code body: events and methods,
 * plus the versions built from reflection data of a loaded assembly. Each ExecutableSymbol creates
 * a Scope owned by itself, so names declared inside the member resolve against the enclosing type.
 * Methods with the same name form a singly linked chain through next, which Scope and Importer
 * walk as an overload list via ISymbolList. Imported events and methods derive their access from
 * reflection and fill in their types only when that access is protected or public. Documentation
 * IDs are built from the full name plus a parameter signature taken from the member's
 * ExecutableType.
 */
using System;

namespace Elrevia.CSharp
{
    /*
     * ExecutableSymbol
     */
    internal class ExecutableSymbol : NodeSymbol
    {
        /// <summary>
        /// Created once in the constructor and never replaced; the scope's container is this
        /// symbol, so symbols added to it report this member as their container.
        /// </summary>
        internal Scope _scope;

        internal ExecutableSymbol(Kind kind, string name, Type typeContext)
            : base(kind, name)
        {
            _scope = new Scope(this, typeContext);
        }

        internal override Scope scope
        {
            get
            {
                return _scope;
            }
        }

        /// <summary>
        /// Builds the parenthesised parameter part of a documentation ID from the ExecutableType's
        /// linked FormalParam list. It returns null when the type is not executable or has no
        /// parameters, so a parameterless member yields an ID with no parentheses at all. For
        /// example, parameters (int a, ref string b) give "(" + int's ID + "," + string's ID +
        /// "@)".
        /// </summary>
        protected string GenerateDocumentationParams()
        {
            ExecutableType ex = this.type as ExecutableType;

            if (ex != null && ex.parms != null)
            {
                System.Text.StringBuilder parms = new System.Text.StringBuilder();
                parms.Append("(");

                FormalParam fp = ex.parms;
                bool firstParm = true;

                // Parameters whose type or type symbol is null are skipped entirely, including
                // their comma, so the separator logic keys off firstParm rather than the loop
                // position.
                for (; fp != null; fp = fp.next)
                {
                    if (fp.type != null)
                    {
                        if (fp.type != null && fp.type.symbol != null)
                        {
                            Symbol argSym = fp.type.symbol;

                            if (!firstParm)
                            {
                                parms.Append(",");
                            }
                            else
                            {
                                firstParm = false;
                            }
                            parms.Append(argSym.type.DocumentationIDString);
                            // Ref and out are both marked with a trailing "@", so the two cannot
                            // be told apart in the ID.
                            if (fp.modifier == ParamModifier.Ref || fp.modifier == ParamModifier.Out)
                            {
                                parms.Append("@");
                            }
                        }
                    }
                }
                parms.Append(")");
                return parms.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The same string concatenation with a null parameter part simply contributes nothing,
        /// giving "M:" plus the full name.
        /// </summary>
        public override string DocumentationIDString
        {
            get
            {
                // The element name depends on the symbol kind
                return "M:" + this.fullName + this.GenerateDocumentationParams();
            }
        }
    }

    /*
     * EventSymbol
     */
    internal class EventSymbol : ExecutableSymbol
    {
        /// <summary>
        /// Holds the parse node for the add/remove accessor block and is what node returns.
        /// </summary>
        internal Node accessors;

        internal EventSymbol(string name, Type typeContext)
            : base(Kind.Event, name, typeContext)
        {
        }

        internal override Node node
        {
            get
            {
                return accessors;
            }
        }

        /// <summary>
        /// Uses the same parameter suffix as methods, which is null unless the event's type is an
        /// ExecutableType with parameters.
        /// </summary>
        public override string DocumentationIDString
        {
            get
            {
                // The element name depends on the symbol kind
                return "E:" + this.fullName + this.GenerateDocumentationParams();
            }
        }
    }

    internal class ImportedEvent : EventSymbol
    {
        internal System.Reflection.EventInfo eventInfo;

        /// <summary>
        /// The type context is null because the member comes from reflection, not from a source
        /// declaration.
        /// </summary>
        internal ImportedEvent(System.Reflection.EventInfo eventInfo, System.Reflection.Assembly importedFrom)
            : base(eventInfo.Name, null)
        {
            this.importedFrom = importedFrom;
            this.eventInfo = eventInfo;
            // Access is taken from the add accessor alone, so an event whose add accessor is
            // internal or missing ends up Private and is dropped by ImportMembers.
            access = Importer.InfoToAccess((System.Reflection.MethodBase)eventInfo.GetAddMethod());
            // Only protected or public events get a type; others keep a null type.
            if ((access & Symbol.Access.ScopeMask) != 0)
            {
                this.type = Resolvers.FindType(eventInfo.EventHandlerType);
                if (this.type == null)
                {
                    // When the delegate type is not yet known, a deferred resolution is registered
                    // that later calls SetType on this symbol.
                    Resolvers.ResolveType(eventInfo.EventHandlerType, this, Resolvers.MustBeClass);
                }
            }
        }
    }


    /*
     * MethodSymbol
     */
    internal class MethodSymbol : ExecutableSymbol, ISymbolList
    {
        /// <summary>
        /// Next overload of the same name in the same scope; null ends the chain.
        /// </summary>
        internal MethodSymbol next = null;
        internal Node body = null;

        internal MethodSymbol(string name, Type typeContext)
            : base(Kind.Method, name, typeContext)
        {
        }

        internal override Node node
        {
            get { return (body); }
        }

        internal override NodeSymbol nextSymbol
        {
            get { return (next); }
        }

        Symbol ISymbolList.Next
        {
            get
            {
                return (next);
            }
            // Only MethodSymbol instances can be linked; any other symbol makes the cast throw
            // InvalidCastException.
            set
            {
                next = (MethodSymbol)value;
            }
        }
    }


    internal class ImportedMethod : MethodSymbol
    {
        internal System.Reflection.MethodInfo method;

        /// <summary>
        /// A MethodType is always created and assigned, but its return type and parameters are
        /// filled only for protected or public methods, so private imports carry an empty
        /// signature.
        /// </summary>
        internal ImportedMethod(System.Reflection.MethodInfo method, System.Reflection.Assembly importedFrom)
            : base(method.Name, null)
        {
            this.importedFrom = importedFrom;
            this.method = method;
            MethodType type = new MethodType(this, null, null);
            access = Importer.InfoToAccess(method);
            if ((access & Symbol.Access.ScopeMask) != 0)
            {
                type.returnType = Resolvers.FindType(method.ReturnType);
                System.Reflection.ParameterInfo[] infos = method.GetParameters();
                // A VarArgs calling convention adds a trailing Arglist parameter after the
                // declared ones.
                type.parms = Importer.ParameterInfosToFormalParams(infos, method.CallingConvention == System.Reflection.CallingConventions.VarArgs);
            }
            this.type = type;
        }
    }
}
