/*
 * Base record for every named entity the compiler tracks: its kind, access flags, type, container
 * and source positions. fullName is built by walking container links, and DocumentationIDString
 * turns a symbol into an XML documentation ID, with subclasses supplying kind-specific prefixes.
 * GetDefaultXmlDoc writes a skeleton summary, parameter and returns block from the symbol's type.
 * Symbols also serve as deferred-resolution targets through ITypeResolvable and sort by ordinal
 * name.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;

namespace Elrevia.CSharp
{
    /*
     * Symbol
     */

    internal class Symbol : ITypeResolvable, IComparable
    {
        internal enum Kind
        {
            Unknown,
            Error,
            Namespace,
            CompilationUnit,
            Alias,
            Type,
            Field,
            Property,
            Method,
            Event,
            Indexer,
            Constructor,
            Destructor,
            Operator,
            Param,
            Local,
            Label,
            Global,
            Block,
            NamespaceElement,
            TypeElement
        }

        /// <summary>
        /// Bit flags: the low two bits form the visibility tested through ScopeMask, where Private
        /// is 0, and the higher bits are independent modifiers.
        /// </summary>
        internal enum Access
        {
            Private = 0x0000,
            Protected = 0x0001,
            Public = 0x0002,
            ScopeMask = 0x0003,  // Private|Protected|Public
            Internal = 0x0004,   // Internal - not public, but access is government by container
            Hidden = 0x0008,
            Static = 0x0010,
            Override = 0x0020,
            Sealed = 0x0040,
            Abstract = 0x0080,
            New = 0x0100
        }

        internal Kind kind;
        internal Access access;
        internal string name;
        internal Type type;
        internal Symbol container;
        /// <summary>
        /// markLoc, startLoc, endLoc and identLoc are set outside this class; no code here reads
        /// them.
        /// </summary>
        internal int markLoc;               // Location of opening brace
        internal int startLoc;              // Start of declaration
        internal int endLoc;                // End of declaration
        internal int identLoc;              // Location of 'identity' (name)

        // If non-null, indicates that this symbol originated from an externally
        // compiled assembly
        internal System.Reflection.Assembly importedFrom = null;

        /// <summary>
        /// Symbols built without an explicit access start as Public.
        /// </summary>
        internal Symbol(Kind kind, string name) : this(kind, Access.Public, name)
        {
        }

        internal Symbol(Kind kind, string name, Type type)
            : this(kind, Access.Public, name, type)
        {
        }

        internal Symbol(Kind kind, Access access, string name) : this(kind, access, name, null)
        {
        }

        internal Symbol(Kind kind, Access access, string name, Type type)
        {
            this.kind = kind;
            this.name = name;
            this.access = access;
            this.type = type;
        }

        public bool IsImport
        {
            get { return importedFrom != null; }
        }

        //
        // Shortcut to subclasses' scope slot
        //
        internal virtual Scope scope
        {
            get { return (null); }
        }

        //
        // Returns the fully-qualified name of the symbol, excluding block level symbols,
        // since they are not relevant
        //
        internal virtual string fullName
        {
            // Joins container names with dots, stopping at block, global and compilation-unit
            // containers. A method Run inside type Worker inside namespace App whose container is
            // the global symbol yields "App.Worker.Run".
            get
            {
                if (container != null &&
                    container.kind != Kind.Block &&
                    container.kind != Kind.Global &&
                    container.kind != Kind.CompilationUnit)
                {
                    return container.fullName + "." + name;
                }
                return name;
            }
        }

        /// <summary>
        /// Shared placeholder with an empty name and the error type.
        /// </summary>
        internal static Symbol ErrorSymbol = new Symbol(Kind.Error, Access.Public, "", Type.ErrorType);

        void ITypeResolvable.SetType(Type type)
        {
            this.type = type;
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison by name only; comparing with a non-Symbol throws
        /// InvalidCastException.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            return string.CompareOrdinal(name, ((Symbol)obj).name);
        }
        
        protected bool ContainsAccessFlag(Symbol.Access flag)
        {
            return ((this.access & flag) == 0) ? false : true;
        }

        
        public virtual string DocumentationIDString
        {
            get
            {
                switch (kind)
                {
                    case Kind.Unknown:
                    case Kind.Error:
                        return "!:" + fullName;
                    case Kind.Param:
                        return this.fullName;
                    case Kind.Local:
                        // A local is documented by its type's ID when known, otherwise by its own
                        // full name.
                        if (this.type != null && this.type.symbol != null)
                        {
                            return this.type.symbol.DocumentationIDString;
                        }
                        else
                        {
                            return this.fullName;
                        }                        
                    case Kind.Label:
                        // Labels have no documentation ID and return null.
                        return null;
                    default:
                        return this.fullName;
                }
            }
        }

        public string GetDefaultXmlDoc()
        {
            StringBuilder sb = new StringBuilder();
            this.GetDefaultXmlDoc(new StringWriter(sb));
            return sb.ToString();
        }

        /// <summary>
        /// Writes a see reference when the type has a symbol, the type's full name when it does
        /// not, and nothing for a null type.
        /// </summary>
        private void WriteXmlDocType(TextWriter writer, Type type)
        {
            if (type != null && type.symbol != null)
            {
                writer.Write("<see cref=\"");
                writer.Write(type.symbol.DocumentationIDString);
                writer.WriteLine("\"/>");
            }
            else if (type != null)
            {
                writer.Write(type.FullName);
            }                        
        }

        public void GetDefaultXmlDoc(TextWriter writer)
        {
            writer.WriteLine("<summary>");

            // Namespace and executable types get no type line in the summary; the summary holds
            // only the name and type of other symbols.
            if (type != null &&  !(type is NamespaceType) && !(type is ExecutableType))
            {            
                writer.WriteLine("<para>");
                writer.Write(this.name);
                writer.Write(" - ");
                this.WriteXmlDocType(writer, type);
                writer.WriteLine();
                writer.WriteLine("</para>");
            }

            writer.WriteLine("</summary>");

            ExecutableType executable = type as ExecutableType;

            if (executable != null)
            {
                // Parameters with a null type are skipped entirely, so no param element is written
                // for them.
                for (FormalParam param = executable.parms;param != null; param = param.next)
                {
                    if (param.type != null)
                    {
                        // The name here is taken from the parameter itself; the symbol of the
                        // parameter's type can be null.
                        writer.Write("<param name=\"");
                        writer.Write(param.name);
                        writer.WriteLine("\">");

                        Type paramType = param.type;

                        if (paramType != null)
                        {                            
                            this.WriteXmlDocType(writer, paramType);
                        }

                        writer.WriteLine("</param>");

                    }                    
                }

                if (executable is MethodType)
                {
                    // The returns block is omitted when the return type is missing or is the error
                    // type.
                    if (((MethodType)executable).returnType != null
                        && ((MethodType)executable).returnType != Type.ErrorType)
                    {
                        writer.WriteLine("<returns>");
                        writer.WriteLine("<para>");
                        this.WriteXmlDocType(writer, ((MethodType)executable).returnType);
                        writer.WriteLine("</para>");
                        writer.WriteLine("</returns>");
                    }
                }
            }            
        }
        
    }// Symbol
}
