// Stand-in for the Kent OCL 2.0 library's evaluation visitor (uk.ac.kent.cs.ocl20.synthesis.
// OclEvaluatorVisitorImpl): computes the value of an analysed expression, with the standard
// library on .NET values (int, double, string, bool, lists) and a null for undefined; model
// properties and operations are read through the overridable hooks.
using System.Collections;
using System.Collections.Generic;
using uk.ac.kent.cs.ocl20.logging;
using uk.ac.kent.cs.ocl20.semantics;
using uk.ac.kent.cs.ocl20.semantics.bridge;
using uk.ac.kent.cs.ocl20.semantics.model.expressions;
using uk.ac.kent.cs.ocl20.semantics.model.types;

namespace uk.ac.kent.cs.ocl20.synthesis
{
    /// <summary>
    /// IterateExp, EnumLiteralExp and TupleLiteralExp are not overridden in this stub, so
    /// VisitorAdapter makes each of them evaluate to null, unlike the library's evaluator, which
    /// computes a value for them.
    /// </summary>
    public class OclEvaluatorVisitorImpl : VisitorAdapter
    {
        protected internal OclProcessor processor;

        public OclEvaluatorVisitorImpl(OclProcessor processor)
        {
            this.processor = processor;
        }

        private object Eval(OclExpression e, object data) { return e.accept(this, data); }

        private static Dictionary<string, object> Env(object data) { return (Dictionary<string, object>)data; }

        public override object visit(LiteralExp host, object data) { return host.getValue(); }

        public override object visit(VariableExp host, object data)
        {
            object v;
            Env(data).TryGetValue(host.getReferredVariable().getName(), out v);
            return v;
        }

        public override object visit(PropertyCallExp host, object data)
        {
            object source = Eval(host.getSource(), data);
            return source == null ? null : getPropertyValue(source, host.getReferredProperty().getName());
        }

        public override object visit(IfExp host, object data)
        {
            object c = Eval(host.getCondition(), data);
            if (!(c is bool))
                return null;
            return Eval((bool)c ? host.getThenExpression() : host.getElseExpression(), data);
        }

        public override object visit(LetExp host, object data)
        {
            Dictionary<string, object> inner = new Dictionary<string, object>(Env(data));
            inner[host.getVariable().getName()] = Eval(host.getVariable().getInitExpression(), data);
            return Eval(host.getIn(), inner);
        }

        public override object visit(TypeExp host, object data) { return host.getReferredType(); }

        public override object visit(CollectionLiteralExp host, object data)
        {
            List<object> items = new List<object>();
            for (java.util.Iterator i = host.getParts().iterator(); i.hasNext(); )
            {
                object part = i.next();
                if (part is CollectionRange)
                {
                    object first = Eval(((CollectionRange)part).getFirst(), data), last = Eval(((CollectionRange)part).getLast(), data);
                    if (first is int && last is int)
                        for (int k = (int)first; k <= (int)last; k++)
                            items.Add(k);
                }
                else
                    items.Add(Eval(((CollectionItem)part).getItem(), data));
            }
            return Kind(host.getKind(), items);
        }

        private static List<object> Kind(Classifier type, List<object> items)
        {
            string n = type == null ? "" : type.getName();
            if (n.StartsWith("Set") || n.StartsWith("OrderedSet"))
            {
                List<object> distinct = new List<object>();
                foreach (object o in items)
                    if (!distinct.Exists(x => Equals(x, o)))
                        distinct.Add(o);
                return distinct;
            }
            return items;
        }

        private static IEnumerable Items(object value)
        {
            if (value is java.util.Collection)
            {
                List<object> l = new List<object>();
                for (java.util.Iterator i = ((java.util.Collection)value).iterator(); i.hasNext(); )
                    l.Add(i.next());
                return l;
            }
            return value is IEnumerable && !(value is string) ? (IEnumerable)value : new object[] { value };
        }

        public override object visit(IteratorExp host, object data)
        {
            object source = Eval(host.getSource(), data);
            if (source == null)
                return null;
            // Only the first iterator variable is bound, so in a body with several, as in
            // forAll(a, b | ...), the others stay unbound in this stub, unlike the library, which
            // ranges over each of them.
            string var = ((VariableDeclaration)host.getIterators().get(0)).getName();
            List<object> kept = new List<object>();
            List<object> seen = new List<object>();
            int hits = 0;
            bool undefined = false;
            foreach (object item in Items(source))
            {
                Dictionary<string, object> inner = new Dictionary<string, object>(Env(data));
                inner[var] = item;
                if (var == "$iterator")
                    inner["self"] = item;
                object v = Eval(host.getBody(), inner);
                switch (host.getName())
                {
                    case "collect": kept.Add(v); continue;
                    case "isUnique":
                        if (seen.Exists(x => Equals(x, v)))
                            return false;
                        seen.Add(v);
                        continue;
                }
                if (!(v is bool))
                {
                    undefined = true;
                    continue;
                }
                if ((bool)v == (host.getName() != "reject"))
                {
                    hits++;
                    kept.Add(item);
                }
                else if (host.getName() == "forAll")
                    return false;
            }
            switch (host.getName())
            {
                case "forAll": return undefined ? null : (object)true;
                case "exists": return hits > 0 ? true : undefined ? null : (object)false;
                case "one": return hits == 1;
                case "any": return kept.Count > 0 ? kept[0] : null;
                case "isUnique": return true;
                case "select":
                case "reject": return Kind(host.getType(), kept);
                default: return kept;
            }
        }

        public override object visit(OperationCallExp host, object data)
        {
            object source = Eval(host.getSource(), data);
            java.util.List args = new java.util.ArrayList();
            java.util.List types = new java.util.ArrayList();
            for (java.util.Iterator i = host.getArguments().iterator(); i.hasNext(); )
            {
                OclExpression a = (OclExpression)i.next();
                args.add(Eval(a, data));
                types.add(a.getType());
            }
            Operation op = host.getReferredOperation();
            Classifier sourceType = host.getSource().getType();
            if (!(op is BasicOperation))
                return invokeModelOperation(sourceType, source, op, types, args, processor.getLog());
            if (sourceType is Enumeration_)
                return invokeEnumerationOperation(sourceType, source, op.getName(), types, args);
            if (sourceType is OclModelElementType || sourceType == null || sourceType.getName() == "OclAny")
                return invokeOclAnyOperation(sourceType, source, op.getName(), types, args);
            return invokeOclLibOperation(sourceType, source, op.getName(), types, args, processor.getLog());
        }

        /// <summary>=, &lt;&gt;, oclIsUndefined on model objects, through the model's adapter where it has one.</summary>
        public virtual object invokeOclAnyOperation(Classifier sourceType, object source, string operName, java.util.List oclTypes, java.util.List args)
        {
            ModelImplementationAdapter adapter = processor.getModelImplAdapter();
            switch (operName)
            {
                case "oclIsUndefined": return source == null;
                case "=": return adapter != null && source != null ? adapter.OclModelElement_equalTo(source, args.get(0)) : Equals(source, args.get(0));
                case "<>": return !(adapter != null && source != null ? adapter.OclModelElement_equalTo(source, args.get(0)) : Equals(source, args.get(0)));
                case "oclIsKindOf": return source != null && args.get(0) is Classifier && sourceType != null && sourceType.conformsTo((Classifier)args.get(0)).booleanValue();
                case "oclIsTypeOf": return source != null && args.get(0) is Classifier && sourceType != null && sourceType.getName() == ((Classifier)args.get(0)).getName();
            }
            return null;
        }

        public virtual object invokeEnumerationOperation(Classifier sourceType, object source, string operName, java.util.List oclTypes, java.util.List args)
        {
            return invokeOclAnyOperation(sourceType, source, operName, oclTypes, args);
        }

        /// <summary>A model operation; a model's evaluator overrides this to call into its objects.</summary>
        public virtual object invokeModelOperation(Classifier sourceType, object source, Operation operation, java.util.List javaTypes, java.util.List args, OclLog log)
        {
            return null;
        }

        /// <summary>
        /// The standard library on Boolean (three-valued), Integer, Real, String and the
        /// collections; an undefined operand gives undefined.
        /// </summary>
        public virtual object invokeOclLibOperation(Classifier sourceType, object source, string operName, java.util.List oclTypes, java.util.List args, OclLog log)
        {
            object arg = args.size() > 0 ? args.get(0) : null;
            if (operName == "oclIsUndefined")
                return source == null;
            if (operName == "oclIsKindOf" || operName == "oclIsTypeOf")
                return invokeOclAnyOperation(sourceType, source, operName, oclTypes, args);
            if (sourceType is CollectionType)
                return Collection(source, operName, arg);
            if (sourceType.getName() == "Boolean")
            {
                bool? a = source as bool?, b = arg as bool?;
                switch (operName)
                {
                    case "not": return a.HasValue ? (object)!a.Value : null;
                    case "and": return a == false || b == false ? false : a.HasValue && b.HasValue ? (object)true : null;
                    case "or": return a == true || b == true ? true : a.HasValue && b.HasValue ? (object)false : null;
                    case "implies": return a == false || b == true ? true : a.HasValue && b.HasValue ? (object)false : null;
                }
            }
            if (source == null || (args.size() > 0 && arg == null))
                return null;
            switch (operName)
            {
                case "=": return Equals(Number(source) ?? source, Number(arg) ?? arg);
                case "<>": return !Equals(Number(source) ?? source, Number(arg) ?? arg);
                case "xor": return (bool)source != (bool)arg;
            }
            if (source is string)
            {
                string s = (string)source;
                switch (operName)
                {
                    case "size": return s.Length;
                    case "concat":
                    case "+": return s + arg;
                    case "toUpper": return s.ToUpperInvariant();
                    case "toLower": return s.ToLowerInvariant();
                    case "substring": return s.Substring((int)arg - 1, (int)args.get(1) - (int)arg + 1);
                    case "<": return string.CompareOrdinal(s, (string)arg) < 0;
                    case ">": return string.CompareOrdinal(s, (string)arg) > 0;
                }
                return null;
            }
            double x = (double)Number(source), y = arg == null ? 0 : (double)Number(arg);
            bool integers = source is int && (arg == null || arg is int);
            switch (operName)
            {
                case "+": return Num(x + y, integers);
                case "-": return args.size() == 0 ? Num(-x, integers) : Num(x - y, integers);
                case "*": return Num(x * y, integers);
                case "/": return y == 0 ? null : (object)(x / y);
                case "div": return y == 0 ? null : (object)((int)x / (int)y);
                case "mod": return y == 0 ? null : (object)((int)x % (int)y);
                case "<": return x < y;
                case ">": return x > y;
                case "<=": return x <= y;
                case ">=": return x >= y;
                case "abs": return Num(System.Math.Abs(x), integers);
                case "max": return Num(System.Math.Max(x, y), integers);
                case "min": return Num(System.Math.Min(x, y), integers);
                case "floor": return (int)System.Math.Floor(x);
                case "round": return (int)System.Math.Floor(x + 0.5);
            }
            return null;
        }

        private static object Number(object o) { return o is int ? (double)(int)o : o is double ? (object)(double)o : null; }

        private static object Num(double v, bool integer) { return integer ? (object)(int)v : v; }

        private static object Collection(object source, string operName, object arg)
        {
            if (source == null)
                return null;
            List<object> items = new List<object>();
            foreach (object o in Items(source))
                items.Add(o);
            switch (operName)
            {
                case "size": return items.Count;
                case "isEmpty": return items.Count == 0;
                case "notEmpty": return items.Count > 0;
                case "includes": return items.Exists(x => Equals(x, arg));
                case "excludes": return !items.Exists(x => Equals(x, arg));
                case "count": return items.FindAll(x => Equals(x, arg)).Count;
                case "sum":
                    {
                        double s = 0;
                        bool integers = true;
                        foreach (object o in items)
                        {
                            if (Number(o) == null)
                                return null;
                            s += (double)Number(o);
                            integers &= o is int;
                        }
                        return Num(s, integers);
                    }
                case "=":
                case "<>":
                    {
                        List<object> other = new List<object>();
                        foreach (object o in Items(arg))
                            other.Add(o);
                        bool same = other.Count == items.Count && items.TrueForAll(x => other.Exists(y => Equals(x, y)));
                        return operName == "=" ? same : !same;
                    }
            }
            return null;
        }

        /// <summary>A property of a host object: its .NET property or field of that name; a model's evaluator overrides this.</summary>
        public virtual object getPropertyValue(object source, string name)
        {
            System.Type t = source.GetType();
            System.Reflection.PropertyInfo p = t.GetProperty(name);
            if (p != null)
                return p.GetValue(source, null);
            System.Reflection.FieldInfo f = t.GetField(name);
            return f == null ? null : f.GetValue(source);
        }

        public virtual new object MemberwiseClone() { return base.MemberwiseClone(); }
    }
}
