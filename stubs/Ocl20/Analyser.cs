// Stand-in for the Kent OCL 2.0 library's semantic analyser (uk.ac.kent.cs.ocl20.semantics.analyser):
// resolves the names of a parsed constraint against the models through the bridge and the
// standard types, types every expression, and reports what it cannot resolve at its token.
using System.Collections.Generic;
using java_cup.runtime;
using uk.ac.kent.cs.ocl20.logging;
using uk.ac.kent.cs.ocl20.semantics.bridge;
using uk.ac.kent.cs.ocl20.semantics.model.contexts;
using uk.ac.kent.cs.ocl20.semantics.model.expressions;
using uk.ac.kent.cs.ocl20.semantics.model.types;
using uk.ac.kent.cs.ocl20.syntax.ast.contexts;

namespace uk.ac.kent.cs.ocl20.semantics.analyser
{
    public interface OclSemanticAnalyser
    {
        java.util.List analyse(PackageDeclarationAS root, OclLog log);
    }

    /// <summary>The visitor the analyser is built with; the analysis itself is done by the analyser.</summary>
    public class OclSemanticAnalyserVisitorImpl : VisitorAdapter
    {
        public OclSemanticAnalyserVisitorImpl(OclProcessor processor)
        {
        }
    }

    public class OclDebugVisitorImpl : VisitorAdapter
    {
    }

    public class OclSemanticAnalyserImpl : OclSemanticAnalyser
    {
        private OclProcessor processor;
        private OclLog log;

        private class AnalysisError : System.Exception
        {
        }

        public OclSemanticAnalyserImpl(OclProcessor processor, SemanticsVisitor analyserVisitor, SemanticsVisitor debugVisitor, object options)
        {
            this.processor = processor;
        }

        private TypeFactory Types { get { return processor.getTypeFactory(); } }

        /// <summary>
        /// One ClassifierContextDecl per context whose classifier resolves, holding the
        /// constraints that analyse without error; the rest are reported to the log.
        /// </summary>
        public virtual java.util.List analyse(PackageDeclarationAS root, OclLog log)
        {
            this.log = log;
            java.util.List result = new java.util.ArrayList();
            if (root == null)
                return result;
            foreach (ContextDeclarationAS c in root.Contexts)
            {
                Classifier type = LookupClassifier(c.PathName);
                if (type == null)
                {
                    log.reportError("Unknown classifier " + string.Join("::", c.PathName.ToArray()), c.Location, uk.ac.kent.cs.ocl20.syntax.parser.OclParserImpl.End(c.Location));
                    continue;
                }
                VariableDeclaration self = new VariableDeclaration("self", type, null);
                ClassifierContextDecl decl = new ClassifierContextDecl(type, self);
                foreach (ConstraintAS k in c.Constraints)
                {
                    try
                    {
                        Dictionary<string, VariableDeclaration> env = new Dictionary<string, VariableDeclaration>();
                        env["self"] = self;
                        OclExpression body = Analyse(k.Body, env);
                        // Only inv, pre and post bodies are checked against Boolean here. The OCL
                        // kinds def, body, derive and init are added without any check of their
                        // body's type.
                        if ((k.Kind == "inv" || k.Kind == "pre" || k.Kind == "post") && !Conforms(body.getType(), Types.buildBooleanType()))
                            Fail("A " + k.Kind + " constraint must be Boolean, not " + body.getType(), k.Body.Location);
                        decl.getConstraint().add(new Constraint(k.Kind, k.Name, body));
                    }
                    catch (AnalysisError)
                    {
                    }
                }
                result.add(decl);
            }
            return result;
        }

        private void Fail(string message, Symbol at)
        {
            log.reportError(message, at, uk.ac.kent.cs.ocl20.syntax.parser.OclParserImpl.End(at));
            throw new AnalysisError();
        }

        private static bool Conforms(Classifier a, Classifier b)
        {
            return a == null || b == null || a.conformsTo(b).booleanValue();
        }

        /// <summary>A standard type by its name, else the path through each model's namespaces.</summary>
        private Classifier LookupClassifier(List<string> path)
        {
            if (path.Count == 1)
            {
                switch (path[0])
                {
                    case "Boolean": return Types.buildBooleanType();
                    case "Integer": return Types.buildIntegerType();
                    case "Real": return Types.buildRealType();
                    case "String": return Types.buildStringType();
                    case "OclAny": return Types.buildOclAnyType();
                }
            }
            for (java.util.Iterator i = processor.getModels().iterator(); i.hasNext(); )
            {
                ModelElement e = processor.getBridgeFactory().buildNamespace(i.next());
                foreach (string part in path)
                {
                    Namespace ns = e as Namespace;
                    e = ns == null ? null : ns.lookupOwnedElement(part);
                }
                if (e is Classifier)
                    return (Classifier)e;
            }
            return null;
        }

        private OclExpression Analyse(OclExpressionAS a, Dictionary<string, VariableDeclaration> env)
        {
            OclExpression r = Build(a, env);
            r.setLocation(a.Location);
            return r;
        }

        private OclExpression Build(OclExpressionAS a, Dictionary<string, VariableDeclaration> env)
        {
            switch (a.Kind)
            {
                case "literal":
                    return new LiteralExp(a.Value, a.Value is int ? Types.buildIntegerType() : a.Value is double ? Types.buildRealType() : a.Value is bool ? Types.buildBooleanType() : Types.buildStringType());
                case "self":
                    return new VariableExp(env["self"]);
                case "name":
                    {
                        VariableDeclaration v;
                        if (env.TryGetValue(a.Name, out v))
                            return new VariableExp(v);
                        VariableExp self = new VariableExp(env["self"]);
                        // A bare name is tried as a variable, then as a property of self, then as
                        // a type. The self tried here may be a collection element: inside an
                        // iterator with no declared variable, self is rebound to that element (see
                        // the iterator case below).
                        Property p = self.getType().lookupProperty(a.Name);
                        if (p != null)
                            return new PropertyCallExp(self, p);
                        Classifier t = LookupClassifier(new List<string>(a.Name.Split(new[] { "::" }, System.StringSplitOptions.None)));
                        if (t != null)
                            return new TypeExp(t);
                        Fail("Unknown name " + a.Name, a.Location);
                        return null;
                    }
                case "property":
                    {
                        OclExpression source = Analyse(a.Source, env);
                        Property p = source.getType() == null ? null : source.getType().lookupProperty(a.Name);
                        if (p == null)
                            Fail("Unknown property " + a.Name + " of " + source.getType(), a.Location);
                        return new PropertyCallExp(source, p);
                    }
                case "call":
                case "arrow":
                case "binary":
                case "unary":
                    {
                        OclExpression source = a.Source == null ? new VariableExp(env["self"]) : Analyse(a.Source, env);
                        if (a.Kind == "arrow" && !(source.getType() is CollectionType))
                            source = AsSet(source);
                        java.util.List args = new java.util.ArrayList();
                        java.util.List types = new java.util.ArrayList();
                        foreach (OclExpressionAS x in a.Arguments)
                        {
                            OclExpression e = Analyse(x, env);
                            args.add(e);
                            types.add(e.getType());
                        }
                        Operation op = LookupOperation(source.getType(), a.Name, types);
                        if (op == null)
                            Fail("Unknown operation " + a.Name + " of " + source.getType(), a.Location);
                        return new OperationCallExp(source, op, args);
                    }
                case "iterator":
                    {
                        OclExpression source = Analyse(a.Source, env);
                        if (!(source.getType() is CollectionType))
                            source = AsSet(source);
                        CollectionType st = (CollectionType)source.getType();
                        Dictionary<string, VariableDeclaration> inner = new Dictionary<string, VariableDeclaration>(env);
                        java.util.List iterators = new java.util.ArrayList();
                        List<string> names = a.Variables.Count == 0 ? new List<string> { "$iterator" } : a.Variables;
                        foreach (string n in names)
                        {
                            VariableDeclaration v = new VariableDeclaration(n, st.getElementType(), null);
                            inner[n] = v;
                            iterators.add(v);
                        }
                        if (a.Variables.Count == 0)
                            inner["self"] = (VariableDeclaration)iterators.get(0);
                        OclExpression body = Analyse(a.Arguments[0], inner);
                        IteratorExp r = new IteratorExp(a.Name, source, iterators, body);
                        switch (a.Name)
                        {
                            case "select":
                            case "reject": r.setType(st); break;
                            // collect here takes the body's type as the element type as it stands,
                            // with no flattening. In OCL, collect flattens a collection-valued
                            // body, so Set(Set(X))->collect gives a Bag of X there but a Bag of
                            // Set(X) here.
                            case "collect": r.setType(st.getName().StartsWith("Sequence") || st.getName().StartsWith("OrderedSet") ? Types.buildSequenceType(body.getType()) : Types.buildBagType(body.getType())); break;
                            case "any": r.setType(st.getElementType()); break;
                            // Every iterator not named above, including sortedBy, closure and
                            // iterate, is typed Boolean here. OCL types sortedBy as an ordered
                            // collection and iterate as its accumulator.
                            default: r.setType(Types.buildBooleanType()); break;
                        }
                        return r;
                    }
                case "if":
                    {
                        OclExpression c = Analyse(a.Arguments[0], env);
                        if (!Conforms(c.getType(), Types.buildBooleanType()))
                            Fail("The condition of if must be Boolean", a.Arguments[0].Location);
                        return new IfExp(c, Analyse(a.Arguments[1], env), Analyse(a.Arguments[2], env));
                    }
                case "let":
                    {
                        OclExpression init = Analyse(a.Arguments[0], env);
                        Classifier t = init.getType();
                        if (a.TypeName != null)
                        {
                            t = LookupClassifier(new List<string>(a.TypeName.Split(new[] { "::" }, System.StringSplitOptions.None)));
                            if (t == null)
                                Fail("Unknown type " + a.TypeName, a.Location);
                            if (!Conforms(init.getType(), t))
                                Fail(init.getType() + " does not conform to " + t, a.Arguments[0].Location);
                        }
                        VariableDeclaration v = new VariableDeclaration(a.Name, t, init);
                        Dictionary<string, VariableDeclaration> inner = new Dictionary<string, VariableDeclaration>(env);
                        inner[a.Name] = v;
                        return new LetExp(v, Analyse(a.Arguments[1], inner));
                    }
                case "collection":
                    {
                        java.util.List parts = new java.util.ArrayList();
                        Classifier element = null;
                        foreach (OclExpressionAS x in a.Arguments)
                        {
                            CollectionLiteralPart part = x.Kind == "range" ? (CollectionLiteralPart)new CollectionRange(Analyse(x.Source, env), Analyse(x.Arguments[0], env)) : new CollectionItem(Analyse(x, env));
                            element = element == null || Conforms(part.getType(), element) ? element ?? part.getType() : Conforms(element, part.getType()) ? part.getType() : Types.buildOclAnyType();
                            parts.add(part);
                        }
                        if (element == null)
                            element = Types.buildOclAnyType();
                        Classifier kind = a.Name == "Set" ? Types.buildSetType(element) : a.Name == "Bag" ? Types.buildBagType(element) : a.Name == "Sequence" ? Types.buildSequenceType(element) : Types.buildOrderedSetType(element);
                        return new CollectionLiteralExp((CollectionType)kind, parts);
                    }
            }
            Fail("Cannot analyse " + a.Kind, a.Location);
            return null;
        }

        /// <summary>An object used as a collection is the Set that holds it.</summary>
        private OclExpression AsSet(OclExpression e)
        {
            java.util.List parts = new java.util.ArrayList();
            parts.add(new CollectionItem(e));
            CollectionLiteralExp r = new CollectionLiteralExp((CollectionType)Types.buildSetType(e.getType()), parts);
            r.setLocation(e.getLocation());
            return r;
        }

        /// <summary>The type's own operation, else the one every type has from OclAny.</summary>
        private Operation LookupOperation(Classifier type, string name, java.util.List types)
        {
            Operation op = type == null ? null : type.lookupOperation(name, types);
            if (op == null)
                op = Types.buildOclAnyType().lookupOperation(name, types);
            return op;
        }
    }
}
