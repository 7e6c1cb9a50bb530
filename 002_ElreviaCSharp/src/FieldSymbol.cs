/*
 * Represents named data slots, from fields and constants to locals and parameters, with
 * ImportedField filling one from reflection data. Access comes from the FieldInfo, and a type is
 * looked up only when that access is protected or public.
 */
using System.Reflection;

namespace Elrevia.CSharp
{
    /*
     * FieldSymbol
     */
    internal class FieldSymbol : Symbol
    {
        public enum FieldKind
        {
            Field,
            Local,
            Parameter,
            Const
        }

        public FieldKind fieldKind;
        /// <summary>
        /// Stays null unless the code that creates the symbol assigns it.
        /// </summary>
        public Symbol containerMethod = null;

        public FieldSymbol(string name, FieldKind fieldKind)
            : base(Kind.Field, name)
        {
            this.fieldKind = fieldKind;
        }

        /// <summary>
        /// Fields, locals, parameters and constants all get the same "F:" prefix.
        /// </summary>
        public override string DocumentationIDString
        {
            get
            {
                return "F:" + fullName;
            }
        }
    }


    internal class ImportedField : FieldSymbol
    {
        internal FieldInfo field;

        internal ImportedField(FieldInfo field, Assembly importedFrom)
            : base(field.Name, FieldSymbol.FieldKind.Field)
        {
            this.importedFrom = importedFrom;
            this.field = field;
            this.access = Importer.InfoToAccess(field);

            if ((access & Symbol.Access.ScopeMask) != 0)
            {
                type = Resolvers.FindType(field.FieldType);
            }
        }
    }
}
