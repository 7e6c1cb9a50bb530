/*
 * Represents properties, with ImportedProperty building one from reflection. Access comes from the
 * getter, or from the setter for write-only properties, and the type is set only when that access
 * is protected or public.
 */
using System.Reflection;

namespace Elrevia.CSharp
{
    /*
     * PropertySymbol
     */
    internal class PropertySymbol : NodeSymbol
    {
        /// <summary>
        /// Parse node of the get/set accessor block, returned by node.
        /// </summary>
        internal Node accessors;

        internal PropertySymbol(string name)
            : base(Kind.Property, name)
        {
        }

        internal override Node node
        {
            get
            {
                return accessors;
            }
        }

        public override string DocumentationIDString
        {
            get
            {
                return "P:" + fullName;
            }
        }
    }


    internal class ImportedProperty : PropertySymbol
    {
        internal PropertyInfo property;

        /// <summary>
        /// Accessors are looked up including non-public ones so a protected accessor still maps to
        /// Protected. If reading them throws, access keeps the Public value set by the base
        /// constructor.
        /// </summary>
        internal ImportedProperty(PropertyInfo property, Assembly importedFrom)
            : base(property.Name)
        {
            this.importedFrom = importedFrom;
            this.property = property;

            try
            {
                if (property.CanRead)
                {
                    access = Importer.InfoToAccess(property.GetGetMethod(true));
                }
                else
                {
                    access = Importer.InfoToAccess(property.GetSetMethod(true));
                }
            }
            catch
            {
            }

            if ((access & Symbol.Access.ScopeMask) != 0)
            {
                // type is still null at this point, so a deferred resolution is always registered,
                // and then the immediate FindType result is assigned as well.
                if (type == null)
                {
                    Resolvers.ResolveType(property.PropertyType, this, Resolvers.MustBeClass);
                }
                type = Resolvers.FindType(property.PropertyType);
            }
        }
    }
}
