using System.Collections;

namespace com.elrevia.sci.csharp
{
    /// <summary>
    /// Resolves the names of the C# syntax tree's objects: a type's name to its class, through the
    /// project's classes (as written, in the file's namespace, then the enclosing ones); a
    /// reference to what it names, through the local variables of the enclosing blocks, then the
    /// parameters and members of the enclosing classes, then the classes; an expression's type from
    /// the element it refers to. Written from its callers (StatementBase, ExpressionBase,
    /// NamedExpressionBase).
    /// </summary>
    internal static class Resolver
    {
        internal static com.tormera.openapi.sci.SciType resolveTypeName(string name, com.tormera.openapi.sci.SciVariable variable, SciTypeFactory factory, com.tormera.openapi.sci.SciCodeBlock context)
        {
            Elrevia.SCI.SciClass found = FindClass(name, (Elrevia.SCI.SciObject)variable);
            if (found == null)
                return null;
            return factory.newVariableType(variable, (com.tormera.openapi.sci.SciElement)found);
        }

        internal static com.tormera.openapi.sci.SciType resolveTypeName(string name, com.tormera.openapi.sci.SciExpression expression, com.tormera.openapi.sci.SciScope scope, SciTypeFactory factory, com.tormera.openapi.sci.SciCodeBlock context)
        {
            Elrevia.SCI.SciClass found = FindClass(name, (Elrevia.SCI.SciObject)expression);
            if (found == null)
                return null;
            return factory.newExpressionType(expression, scope, (com.tormera.openapi.sci.SciElement)found);
        }

        /// <summary>
        /// A reference's type is that of what it names; another expression's is not resolved here.
        /// </summary>
        internal static com.tormera.openapi.sci.SciType getExpressionType(com.tormera.openapi.sci.SciExpression expression, com.tormera.openapi.sci.SciScope scope, SciTypeFactory factory, com.tormera.openapi.sci.SciCodeBlock context)
        {
            if (!(expression is com.tormera.openapi.sci.SciReferenceExpression))
                return null;
            Elrevia.SCI.SciElement element = (Elrevia.SCI.SciElement)((Elrevia.SCI.SciReference)expression).ReferencedElement;
            if (element == null)
                return null;
            return (com.tormera.openapi.sci.SciType)ExpressionBase.ResolveType((Elrevia.SCI.SciExpression)expression, element);
        }

        internal static com.tormera.openapi.sci.SciElement resolveReference(com.tormera.openapi.sci.SciReferenceExpression reference, com.tormera.openapi.sci.SciScope scope, com.tormera.openapi.sci.SciExpressionList arguments, SciTypeFactory factory, com.tormera.openapi.sci.SciCodeBlock[] contexts)
        {
            string name = ((com.tormera.openapi.sci.SciReference)reference).getReferenceText();
            if (name == null)
                return null;
            if (contexts != null)
            {
                foreach (Elrevia.SCI.SciScope block in contexts)
                {
                    Elrevia.SCI.SciElement local = FindNamed(block.DeclaredElements, name);
                    if (local != null)
                        return (com.tormera.openapi.sci.SciElement)local;
                }
            }
            for (Elrevia.SCI.SciObject current = (Elrevia.SCI.SciObject)scope; current != null; current = current.ContainingScope as Elrevia.SCI.SciObject)
            {
                if (current is Elrevia.SCI.SciFunction)
                {
                    Elrevia.SCI.SciElement parameter = FindNamed(((Elrevia.SCI.SciFunction)current).ParameterList.Parameters, name);
                    if (parameter != null)
                        return (com.tormera.openapi.sci.SciElement)parameter;
                }
                if (current is Elrevia.SCI.SciClass)
                {
                    Elrevia.SCI.SciElement member = FindNamed(((Elrevia.SCI.SciClass)current).Members, name);
                    if (member != null)
                        return (com.tormera.openapi.sci.SciElement)member;
                }
                if (current == current.ContainingScope)
                    break;
            }
            return (com.tormera.openapi.sci.SciElement)FindClass(name, (Elrevia.SCI.SciObject)reference);
        }

        private static Elrevia.SCI.SciElement FindNamed(IEnumerable elements, string name)
        {
            if (elements == null)
                return null;
            foreach (object element in elements)
            {
                if (element is Elrevia.SCI.SciElement && ((Elrevia.SCI.SciElement)element).Name == name)
                    return (Elrevia.SCI.SciElement)element;
            }
            return null;
        }

        /// <summary>
        /// The class of the name as written, else in each namespace the object stands in, from the
        /// innermost out.
        /// </summary>
        private static Elrevia.SCI.SciClass FindClass(string name, Elrevia.SCI.SciObject site)
        {
            Elrevia.SCI.SciProject project = site == null ? null : site.Project;
            if (project == null || name == null)
                return null;
            Elrevia.SCI.SciClass found = project.FindClass(name);
            if (found != null)
                return found;
            for (Elrevia.SCI.SciObject current = site.ContainingScope as Elrevia.SCI.SciObject; current != null; current = current.ContainingScope as Elrevia.SCI.SciObject)
            {
                if (current is Elrevia.SCI.SciElement && (current is Elrevia.SCI.SciClass || current is Elrevia.SCI.SciNamespace))
                {
                    found = project.FindClass(((Elrevia.SCI.SciElement)current).QualifiedName + "." + name);
                    if (found != null)
                        return found;
                }
                if (current == current.ContainingScope)
                    break;
            }
            return null;
        }
    }
}
