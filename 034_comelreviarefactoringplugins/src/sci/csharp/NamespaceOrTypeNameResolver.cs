/*
 * Resolves a dotted C# namespace-or-type name against a code model. The name is first split at its
 * dots. The first part is looked up from the given scope outwards: inner classes of the enclosing
 * classes, then each enclosing namespace, then the global namespace. Each later part is looked up
 * inside what the part before it resolved to. Classes come from the project by qualified name, and
 * inner classes come through the symbol table. A part that resolves to nothing ends the walk with
 * a Resolution whose classification is NONE.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.name;

namespace com.elrevia.tg.sci.name
{
    /// <summary>A name as the source writes it, dots included.</summary>
    public class StringWraper
    {
        private string name;

        public StringWraper(string name)
        {
            this.name = name;
        }

        public virtual string getName() { return name; }

        public override string ToString() { return name; }
    }
}

namespace com.elrevia.sci.csharp
{
    /// <summary>
    /// What the C# name resolution asks the code model for a class beyond its plain members.
    /// </summary>
    public interface SciSymTable
    {
        SciObjectEnumeration classGetObjects(SciClass clazz);
        SciObjectEnumeration classGetConstructors(SciClass clazz);
        SciClassEnumeration classGetInnerClasses(SciClass clazz);
        SciTemplateInstantiation getInstantiation(SciTemplate t, SciElement owner, SciType[] param);
        SciTemplateInstantiation getNullableInstantiation(SciObject owner, SciElement element);
    }
}

namespace com.elrevia.sci.csharp.resolution
{
    /// <summary>
    /// The result of resolving a C# namespace-or-type name: unresolved, a namespace (3) or a
    /// type (4).
    /// </summary>
    public class Resolution
    {
        public const int NONE = 0;
        public const int NAMESPACE = 3;
        public const int TYPE = 4;

        public virtual int getClassification() { return NONE; }

        /// <summary>
        /// Uses the as operator, so a Resolution that is not an IResolvedType, such as a namespace
        /// or NONE result, gives null.
        /// </summary>
        public static IResolvedType getTypeOf(Resolution resolution)
        {
            return resolution as IResolvedType;
        }
    }

    public class ResolutionNamespace : Resolution
    {
        private SciNamespace ns;

        public ResolutionNamespace(SciNamespace ns)
        {
            this.ns = ns;
        }

        public override int getClassification() { return NAMESPACE; }

        /// <summary>The namespace's qualified name.</summary>
        public virtual string getNamespace() { return ns.getQualifiedName(); }
    }

    public interface IResolvedType
    {
        SciElement getReferencedElement();
    }

    public class ResolutionType : Resolution, IResolvedType
    {
        private SciClass type;

        public ResolutionType(SciClass type)
        {
            this.type = type;
        }

        public override int getClassification() { return TYPE; }

        /// <summary>
        /// Returns the class given to the constructor, so the cast back to SciClass in resolveIn
        /// holds for results built here.
        /// </summary>
        public virtual SciElement getReferencedElement() { return type; }
    }

    /// <summary>
    /// Resolves a namespace-or-type name as C# does, from the scope outwards: the inner classes
    /// of the enclosing classes (through the symbol table), then each enclosing namespace, then
    /// the global namespace; a dotted name's first part is resolved so and the rest looked up in
    /// it.
    /// </summary>
    public class NamespaceOrTypeNameResolver
    {
        public static Resolution resolve(StringWraper name, SciScope scope, SciSymTable table)
        {
            // For example, "A.B.C" gives the parts A, B and C. A is resolved from the scope, then
            // B inside A, then C inside that.
            string[] parts = name.getName().Split('.');
            Resolution result = resolveFirst(parts[0], scope, table);
            // Stops at the first unresolved part, which leaves result as the NONE Resolution; the
            // later parts are never tried.
            for (int i = 1; i < parts.Length && result.getClassification() != Resolution.NONE; i++)
                result = resolveIn(result, parts[i], scope.getProject(), table);
            return result;
        }

        private static Resolution resolveFirst(string name, SciScope scope, SciSymTable table)
        {
            SciProject project = scope.getProject();
            SciNamespace ns = null;
            // The first enclosing class with a matching inner class wins at once. ns keeps only
            // the nearest namespace seen: either the innermost class's containing namespace or the
            // first namespace scope.
            for (SciObject s = scope; s != null; s = ((SciScope)s).getContainingScope())
            {
                if (s is SciClass)
                {
                    SciClass inner = findInner((SciClass)s, name, table);
                    if (inner != null)
                        return new ResolutionType(inner);
                    if (ns == null)
                        ns = ((SciClass)s).getContainingNamespace();
                }
                else if (s is SciNamespace && ns == null)
                    ns = (SciNamespace)s;
                // A scope that contains itself would repeat forever, so the walk ends there as
                // well as on a null container.
                if (s.getContainingScope() == s)
                    break;
            }
            // For example, inside namespace X.Y the name T tries X.Y.T, then X.T, and finally
            // plain T through the global lookup below.
            for (; ns != null; ns = ns.getContainingNamespace())
            {
                string qualified = ns.getQualifiedName();
                // A null or empty qualified name is taken as the global namespace; the loop stops
                // and leaves the unqualified lookup to the last step.
                if (qualified == null || qualified.Length == 0)
                    break;
                Resolution found = find(project, qualified + "." + name);
                if (found.getClassification() != Resolution.NONE)
                    return found;
            }
            return find(project, name);
        }

        private static Resolution resolveIn(Resolution outer, string name, SciProject project, SciSymTable table)
        {
            if (outer is ResolutionNamespace)
                return find(project, ((ResolutionNamespace)outer).getNamespace() + "." + name);
            // Below a type, only its inner classes are searched, so a type never resolves to a
            // namespace part.
            SciClass inner = findInner((SciClass)Resolution.getTypeOf(outer).getReferencedElement(), name, table);
            return inner != null ? (Resolution)new ResolutionType(inner) : new Resolution();
        }

        private static Resolution find(SciProject project, string qualifiedName)
        {
            // A class is preferred over a namespace of the same qualified name.
            SciClass cls = project.findClass(qualifiedName);
            if (cls != null)
                return new ResolutionType(cls);
            SciNamespace ns = project.findNamespace(qualifiedName);
            return ns != null ? (Resolution)new ResolutionNamespace(ns) : new Resolution();
        }

        private static SciClass findInner(SciClass cls, string name, SciSymTable table)
        {
            // A null enumeration is treated as having no inner classes. The names are compared
            // with == on strings, which is ordinal and case-sensitive.
            SciClassEnumeration inner = table.classGetInnerClasses(cls);
            while (inner != null && inner.hasMoreElements())
            {
                SciClass c = inner.nextSciClass();
                if (c.getName() == name)
                    return c;
            }
            return null;
        }
    }
}
