namespace Elrevia.CSharp
{
    using System;
    using System.Collections;
    using System.Text;

    /// <summary>
    /// Represents a namespace element in a symbol hierarch
    /// </summary>
    internal class NamespaceElementSymbol : Symbol
    {
        internal VirtualScope virtualScope;
        internal NamespaceSymbol namespaceSymbol;

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        /// <param name="namespaceSymbol"></param>
        internal NamespaceElementSymbol(NamespaceSymbol namespaceSymbol) : base(Kind.NamespaceElement, namespaceSymbol.name)
        {
            this.namespaceSymbol = namespaceSymbol;
            // The virtual scope wraps the namespace's own scope, so lookups through this element
            // see that namespace's members.
            this.virtualScope = new VirtualScope(namespaceSymbol.scope, this, null);
        }

        internal override Scope scope
        {
            get { return this.virtualScope; }
        }

        public override string DocumentationIDString
        {
            get
            {
                // Defers to the namespace so every element of one namespace shares one identifier;
                // the "N:" form is only used without a namespace.
                if (this.namespaceSymbol != null)
                {
                    return this.namespaceSymbol.DocumentationIDString;
                }
                return "N:" + this.fullName;
            }
        }
    }

    /// <summary>
    /// Represents an alias in a symbol hierarch
    /// </summary>
    internal class AliasSymbol : Symbol, ISymbolResolvable
    {
        internal Symbol target;

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        /// <param name="name"></param>
        internal AliasSymbol(string name) : base(Kind.Alias, name)
        {
        }

        void ISymbolResolvable.SetSymbol(Symbol symbol)
        {
            this.target = symbol;
        }


        public override string DocumentationIDString
        {
            get
            {
                // An alias takes the identifier of what it names; until SetSymbol is called it
                // falls back to the base identifier.
                if (this.target != null)
                {
                    return this.target.DocumentationIDString;
                }
                return base.DocumentationIDString;
            }
        }

    }

    /// <summary>
    /// Represents a type in a symbol hierarch
    /// </summary>
    internal class TypeSymbol : Symbol
    {
        /// <summary>
        /// Create an instance of the class
        /// </summary>
        /// <param name="name"></param>
        internal TypeSymbol(string name) : base(Kind.Type, name)
        {
        }

        internal override Scope scope
        {
            get
            {
                // Members are looked up in the static view of the type; without a resolved type
                // there is no scope.
                return this.type != null ? this.type.Static.scope : null;
            }
        }

        public override string DocumentationIDString
        {
            get
            {
                return "T:" + fullName;
            }
        }
    }

    /// <summary>
    /// Represents a type element in a symbol hierarch
    /// </summary>
    internal class TypeElementSymbol : Symbol
    {
        internal VirtualScope virtualScope;
        internal TypeSymbol typeSymbol;

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        /// <param name="typeSymbol"></param>
        internal TypeElementSymbol(TypeSymbol typeSymbol) : base(Kind.TypeElement, typeSymbol.name)
        {
            this.typeSymbol = typeSymbol;
            // Requires typeSymbol.type to be resolved already, or this throws; the type is passed
            // on so the virtual scope can reach it.
            this.virtualScope = new VirtualScope(typeSymbol.type.scope, this, typeSymbol.type);
        }

        internal override Scope scope
        {
            get { return this.virtualScope; }
        }

        internal override string fullName
        {
            get
            {
                // Shares the name of the type it stands for so both produce the same identifier.
                if (this.typeSymbol != null)
                {
                    return this.typeSymbol.fullName;
                }
                return base.fullName;
            }
        }

        public override string DocumentationIDString
        {
            get
            {
                if (this.typeSymbol != null)
                {
                    return this.typeSymbol.DocumentationIDString;
                }
                // With no type symbol there is no identifier, unlike the namespace element, which
                // falls back to its own name.
                return null;
            }
        }
    }

    /// <summary>
    /// Represents a C# indexer in a symbol hierarch
    /// </summary>
    internal class IndexerSymbol : ExecutableSymbol, ISymbolList
    {
        internal Node accessors;
        internal IndexerSymbol next;

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        /// <param name="name">The name of the indexer</param>
        /// <param name="typeContext">The type context of the indexer</param>
        internal IndexerSymbol(string name, Type typeContext) : base(Kind.Indexer, name, typeContext)
        {
        }

        internal override Node node
        {
            get
            {
                // The accessors node serves as the indexer's body for code that walks executable
                // symbols.
                return this.accessors;
            }
        }

        internal override NodeSymbol nextSymbol
        {
            get
            {
                return this.next;
            }
        }

        Symbol ISymbolList.Next
        {
            get
            {
                return next;
            }
            set
            {
                // The cast throws if another kind of symbol is linked in, which keeps a chain made
                // of indexers only.
                next = (IndexerSymbol)value;
            }
        }
    }

    /// <summary>
    /// Represents an C# operator in a symbol hierarch
    /// </summary>
    internal class OperatorSymbol : ExecutableSymbol, ISymbolList
    {
        internal OperatorSymbol next;
        internal Style style;
        internal char token;
        internal Node body;

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        /// <param name="token">the overloadable operator</param>
        /// <param name="style">the type of argument list</param>
        /// <param name="typeContext">The type context of the operator</param>
        internal OperatorSymbol(char token, Style style, Type typeContext) : base(Symbol.Kind.Operator, OperatorName(token, style), typeContext)
        {
            this.style = style;
            this.token = token;
        }

        internal override Node node
        {
            get
            {
                return this.body;
            }
        }

        internal override NodeSymbol nextSymbol
        {
            get
            {
                return this.next;
            }
        }

        Symbol ISymbolList.Next
        {
            get
            {
                return next;
            }
            set
            {
                // The cast throws if another kind of symbol is linked in, which keeps a chain made
                // of operators only.
                next = (OperatorSymbol)value;
            }
        }

        /// <summary>
        /// Return the CLI OperName for the C# token
        /// </summary>
        /// <param name="operToken"></param>
        /// <param name="style">the type of overload</param>
        /// <returns>the operator clr name</returns>
        internal static string OperatorName(char operToken, Style style)
        {
            // Unary and binary operators share tokens such as '-', '+', '&' and '*', so the style
            // must be checked before the token to pick the right name.
            if (style == Style.Unary)
            {
                switch (operToken)
                {
                    case '-':
                        return "op_UnaryNegation";
                    case '+':
                        return "op_UnaryPlus";
                    case '!':
                        return "op_LogicalNot";
                    case '&':
                        return "op_AddressOf";
                    case '*':
                        return "op_PointerDereference";
                    case '~':
                        return "op_OnesComplement";
                    case (char)Token.increment:
                        return "op_Increment";
                    case (char)Token.decrement:
                        return "op_Decrement";
                    // Conversion operators and true/false are only ever handled as unary, so they
                    // give null in binary style.
                    case (char)Token.IMPLICIT:
                        return "op_Implicit";
                    case (char)Token.EXPLICIT:
                        return "op_Explicit";
                    case (char)Token.TRUE:
                        return "op_True";
                    case (char)Token.FALSE:
                        return "op_False";
                    // An unknown unary token gives null rather than falling through to the binary
                    // names.
                    default:
                        return null;
                }
            }
            switch (operToken)
            {
                case '+':
                    return "op_Addition";
                case '-':
                    return "op_Subtraction";
                case '*':
                    return "op_Multiply";
                case '/':
                    return "op_Division";
                case '%':
                    return "op_Modulus";
                case '&':
                    return "op_BitwiseAnd";
                case '|':
                    return "op_BitwiseOr";
                case '^':
                    return "op_ExclusiveOr";
                case (char)Token.logicalAND:
                    return "op_LogicalAnd";
                case (char)Token.logicalOR:
                    return "op_LogicalOr";
                case (char)Token.lShift:
                    return "op_LeftShift";
                case (char)Token.rShift:
                    return "op_RightShift";
                case (char)Token.equal:
                    return "op_Equality";
                case (char)Token.notEqual:
                    return "op_Inequality";
                case (char)Token.lessOrEqual:
                    return "op_LessThanOrEqual";
                case (char)Token.greaterOrEqual:
                    return "op_GreaterThanOrEqual";
                case (char)Token.rArrow:
                    return "op_MemberSelection";
                case '=':
                    return "op_Assign";
                case (char)Token.additionEqual:
                    return "op_AdditionAssignment";
                case (char)Token.subtractionEqual:
                    return "op_SubtractionAssignment";
                case (char)Token.multiplicationEqual:
                    return "op_MultiplicationAssignment";
                case (char)Token.divisionEqual:
                    return "op_DivisionAssignment";
                case (char)Token.modulusEqual:
                    return "op_ModulusAssignment";
                case (char)Token.exclusiveOrEqual:
                    return "op_ExclusiveOrAssignment";
                case (char)Token.bitwiseANDEqual:
                    return "op_BitwiseAndAssignemnt";
                case (char)Token.bitwiseOREqual:
                    return "op_BitwiseOrAssignment";
                case (char)Token.lShiftEqual:
                    return "op_ShiftLeftAssignment";
                case (char)Token.illRShiftEqual:
                    return "op_RightShiftAssignment";
                case '>':
                    return "op_GreaterThan";
                case '<':
                    return "op_LessThan";
                case ',':
                    return "op_Comma";
            }
            // Tokens that cannot be overloaded give null, which the base constructor receives as
            // the symbol name.
            return null;
        }


        public override string DocumentationIDString
        {
            get
            {
                string operstr = OperatorName(this.token, this.style);
                // The type's identifier is put straight in front of the operator name and is
                // followed by the parameter list.
                string s = "M:" + this.type.DocumentationIDString + operstr + this.GenerateDocumentationParams();
                // Conversion operators can differ only by return type, so "~" and the return
                // type's identifier are appended to keep their identifiers apart; the comparison
                // ignores case.
                if (String.Compare(operstr, "op_Implicit", true) == 0 || String.Compare(operstr, "op_Explicit", true) == 0)
                {
                    MethodType methodType = this.type as MethodType;
                    // A missing return type leaves the identifier without the "~" suffix.
                    if (methodType != null && methodType.returnType != null)
                    {
                        s += "~" + methodType.returnType.DocumentationIDString;
                    }
                }
                return s;
            }
        }

        internal enum Style
        {
            Unary,
            Binary
        }
    }
    /// <summary>
    /// Represents a scoping block symbol 
    /// </summary>
    internal class BlockSymbol : Symbol
    {
        internal Scope blockScope;

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        /// <param name="container">containing symbol</param>
        internal BlockSymbol(Symbol container) : base(Kind.Block, "$block")
        {
            // Each block gets a fresh scope owned by the container, so names declared in the block
            // do not leak into it.
            this.blockScope = new Scope(container, null);
        }

        internal override Scope scope
        {
            get
            {
                return this.blockScope;
            }
        }

        public override string DocumentationIDString
        {
            // Blocks have no documentation identifier.
            get { return null; }
        }
    }

    /// <summary>
    /// A symbol representing the global namespace
    /// </summary>
    internal class GlobalSymbol : Symbol
    {
        /// <summary>
        /// Create an instance of the class
        /// </summary>
        internal GlobalSymbol() : base(Kind.Global, "$global")
        {
        }

        internal override Scope scope
        {
            get
            {
                // Resolves against whichever global is current when it is read, not the one this
                // symbol was created with, and throws if no global is current.
                return GlobalList.Current.scope;
            }
        }

        public override string DocumentationIDString
        {
            // The global namespace has no documentation identifier.
            get { return null; }
        }
    }

    /// <summary>
    /// A list of global objects containing CSharp info
    /// </summary>
    internal class GlobalList
    {
        static ArrayList globals;
        static int currentGlobalIndex;

        static GlobalList()
        {
            globals = new ArrayList();
        }

        /// <summary>
        /// The global element at the given index or null if none
        /// </summary>
        /// <param name="index">the index into the list</param>
        /// <returns>The Global or null</returns>
        internal static Global get_Global(int index)
        {
            // Any out-of-range index, including -1 for "no current global", returns null instead
            // of throwing.
            if (index >= 0 && index < globals.Count)
            {
                return (Global)globals[index];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Add the given global to the list
        /// </summary>
        /// <param name="global"></param>
        internal static void Add(Global global)
        {
            globals.Add(global);
        }

        /// <summary>
        /// Remove the given global from the list
        /// </summary>
        /// <param name="global"></param>
        internal static void Remove(Global global)
        {
            // IndexOf yields -1 for a global not in the list; the range check below keeps that
            // case from shifting the current index.
            int index = globals.IndexOf(global);
            // Removing the current global leaves no current one, so Current returns null until
            // MakeCurrent is called again.
            if (index == currentGlobalIndex)
            {
                currentGlobalIndex = -1;
            }
            else if (index >= 0 && index < currentGlobalIndex)
            {
                currentGlobalIndex--;
            }
            globals.Remove(global);
        }

        /// <summary>
        /// Set the current global to the given one
        /// </summary>
        /// <param name="global"></param>
        internal static void MakeCurrent(Global global)
        {
            // A global that was never added gives -1 here, which makes Current return null rather
            // than throwing.
            currentGlobalIndex = globals.IndexOf(global);
        }

        /// <summary>
        /// The current global
        /// </summary>
        internal static Global Current
        {
            get
            {
                // Before any MakeCurrent call the index is 0, so Current is the first added
                // global, or null when the list is empty.
                return get_Global(currentGlobalIndex);
            }
        }
    }


    /// <summary>
    /// Reprensents the global namepsace
    /// </summary>
    internal class Global
    {
        internal Scope importScope = new Scope(null, null);
        internal Scope scope = new Scope(null, null);
        internal Hashtable compilationUnits = new Hashtable();
        /// <summary>
        /// Every global set gets its own global symbol, but that symbol's scope follows
        /// GlobalList.Current.
        /// </summary>
        internal Symbol symbol = new GlobalSymbol();

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        public Global()
        {
            // Lookups that miss in the global scope fall through to the import scope.
            this.scope.parent = this.importScope;
        }
    }

    /// <summary>
    /// An exception thrown when a parsing error is encountered
    /// </summary>
    internal class ParseError : Exception
    {
        /// <summary>
        /// Create an instance of a ParseError
        /// </summary>
        /// <param name="Message">the error message</param>
        public ParseError(string Message) : base(Message)
        {
        }

    }

    /// <summary>
    /// An entry in the reserver word hashtable
    /// </summary>
    internal struct ReservedWord
    {
        public byte[] bytes;
        public int hash;
        public int len;
        public char token;

        public ReservedWord(string name, char token)
        {
            this.bytes = Encoding.UTF8.GetBytes(name);
            this.hash = 0;
            // The hash is the plain sum of the UTF-8 bytes, so words that are anagrams of each
            // other share a hash; Equals then compares the bytes to tell them apart.
            foreach (byte nextByte in this.bytes)
            {
                this.hash += nextByte;
            }
            this.token = token;
            this.len = this.bytes.Length;
        }

        /// <summary>
        /// Builds a lookup key from bytes taken from the input; the token stays zero because only
        /// the stored entry found through the table carries the real token.
        /// </summary>
        public ReservedWord(byte[] bytes, int hash, int len)
        {
            this.hash = hash;
            this.token = (char)0;
            this.bytes = bytes;
            // len may be shorter than bytes.Length, so a key can cover the prefix of a larger
            // buffer without copying it.
            this.len = len;
        }

        /// <summary>
        /// Must agree with Equals: equal entries have the same bytes, so the same byte sum.
        /// </summary>
        public override int GetHashCode()
        {
            return this.hash;
        }

        public override bool Equals(object o)
        {
            if (o is ReservedWord)
            {
                ReservedWord other = (ReservedWord)o;
                // Lengths are compared first so the byte loop below never reads past the end of
                // the shorter entry.
                if (this.len != other.len)
                    return false;

                // Only the first len bytes count; bytes past len in either array are ignored.
                for (int i = 0; i < this.len; i++)
                {
                    if (this.bytes[i] != other.bytes[i])
                        return false;
                }
                return true;
            }
            return false;
        }

    }
}
