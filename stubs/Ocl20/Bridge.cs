// Stand-in for the Kent OCL 2.0 library's bridge to a model (uk.ac.kent.cs.ocl20.semantics.bridge)
// and its standard types (uk.ac.kent.cs.ocl20.standard.types, semantics.model.types): the
// classifiers, properties and operations the analyser and the evaluator look names up in.
using System.Collections.Generic;
using uk.ac.kent.cs.ocl20.semantics;
using uk.ac.kent.cs.ocl20.semantics.model.expressions;

namespace uk.ac.kent.cs.ocl20.semantics.bridge
{
    public interface ModelElement : SemanticsVisitable
    {
        string getName();
        void setName(string name);
        object getDelegate();
        object MemberwiseClone();
    }

    /// <summary>Names in scope; the analyser keeps its own variables, so nothing is asked of it.</summary>
    public interface Environment
    {
    }

    public interface Namespace : ModelElement
    {
        ModelElement lookupOwnedElement(string name);
        string getFullName(string sep);
    }

    public interface Classifier : Namespace
    {
        Property lookupProperty(string name);
        Operation lookupOperation(string name, java.util.List types);
        java.util.List getOperations();
        java.lang.Boolean conformsTo(Classifier c);
    }

    public interface DataType : Classifier
    {
    }

    public interface OclModelElementType : Classifier
    {
    }

    public interface Property : ModelElement
    {
        Classifier getType();
        void setType(Classifier type);
        bool isStatic();
    }

    public interface Operation : ModelElement
    {
        Classifier getReturnType();
        java.util.List getParameterTypes();
        TypeExp getReturnTypeExp();
    }

    public interface Enumeration_ : DataType
    {
        java.util.List getLiteral();
        EnumLiteral lookupEnumLiteral(string name);
    }

    public interface EnumLiteral : Property
    {
        Enumeration_ getEnumeration();
        void setEnumeration(Enumeration_ enumeration);
    }

    /// <summary>
    /// A classifier of the library: a name and its operations, each looked up by name and by the
    /// number and conformance of its argument types.
    /// </summary>
    public class DataTypeImpl : DataType
    {
        protected internal OclProcessor processor;
        protected internal string name;
        private java.util.List operations = new java.util.ArrayList();

        public DataTypeImpl(OclProcessor processor)
        {
            this.processor = processor;
        }

        public virtual string getName() { return name; }
        public virtual void setName(string name) { this.name = name; }
        public virtual object getDelegate() { return this; }
        /// <summary>
        /// The separator is ignored and only the bare name is returned. A full name in the library
        /// joins the enclosing namespaces with the separator.
        /// </summary>
        public virtual string getFullName(string sep) { return getName(); }
        public virtual java.util.List getOperations() { return operations; }
        public virtual Property lookupProperty(string name) { return null; }
        public virtual ModelElement lookupOwnedElement(string name) { return lookupProperty(name); }
        public virtual java.lang.Class getImplClass() { return null; }
        public virtual object accept(SemanticsVisitor v, object obj) { return v.visit((Classifier)this, obj); }
        public virtual new object MemberwiseClone() { return base.MemberwiseClone(); }
        public override string ToString() { return getName(); }

        /// <summary>
        /// Conformance here is identity, equal names, any target that is OclAny or Classifier, or
        /// Integer to Real. OclVoid therefore conforms only to itself, OclAny and Classifier,
        /// whereas in OCL it conforms to every type.
        /// </summary>
        public virtual java.lang.Boolean conformsTo(Classifier c)
        {
            uk.ac.kent.cs.ocl20.semantics.model.types.TypeFactoryImplBase f = processor == null ? null : processor.getTypeFactory() as uk.ac.kent.cs.ocl20.semantics.model.types.TypeFactoryImplBase;
            bool r = c == this || (c != null && c.getName() == getName()) || (f != null && (c == f.OCLANY_TYPE || c == f.buildClassifier()))
                || (c != null && getName() == "Integer" && c.getName() == "Real");
            return r ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
        }

        public virtual Operation lookupOperation(string name, java.util.List types)
        {
            int n = types == null ? 0 : types.size();
            for (java.util.Iterator i = getOperations().iterator(); i.hasNext(); )
            {
                Operation op = (Operation)i.next();
                if (op.getName() != name || op.getParameterTypes().size() != n)
                    continue;
                bool fits = true;
                for (int k = 0; k < n && fits; k++)
                {
                    Classifier want = (Classifier)op.getParameterTypes().get(k);
                    Classifier have = (Classifier)types.get(k);
                    fits = want == null || have == null || have.conformsTo(want).booleanValue();
                }
                if (fits)
                    return op;
            }
            return null;
        }
    }

    /// <summary>An operation the library or a model bridge builds from a return and parameter types.</summary>
    public class BasicOperation : Operation
    {
        private string name;
        private Classifier returnType;
        private java.util.List parameterTypes = new java.util.ArrayList();

        public BasicOperation(Classifier returnType, string name, Classifier[] parameterTypes)
        {
            this.returnType = returnType;
            this.name = name;
            foreach (Classifier c in parameterTypes)
                this.parameterTypes.add(c);
        }

        public virtual string getName() { return name; }
        public virtual void setName(string name) { this.name = name; }
        public virtual object getDelegate() { return this; }
        public virtual Classifier getReturnType() { return returnType; }
        public virtual java.util.List getParameterTypes() { return parameterTypes; }
        public virtual TypeExp getReturnTypeExp() { return null; }
        public virtual new object MemberwiseClone() { return base.MemberwiseClone(); }
        public virtual object accept(SemanticsVisitor v, object obj) { return v.visit((Operation)this, obj); }
        public override string ToString() { return name; }
    }

    public interface BridgeFactory
    {
        OclModelElementType buildOclModelElementType(object type);
        Enumeration_ buildEnumeration(object enumeration);
        EnumLiteral buildEnumLiteral(object property);
        Classifier buildClassifier(object classifier);
        Namespace buildNamespace(object context);
        Property buildProperty(object property);
        Operation buildOperation(object operation);
        Operation buildOperation(Classifier returnType, string name, Classifier[] parameterTypes);
        ModelElement buildModelElement(object element);
    }

    /// <summary>
    /// Builds nothing from model objects: a model's bridge overrides the build methods for the
    /// objects it knows. Model elements are built as the classifier, property or operation they
    /// turn out to be.
    /// </summary>
    public class BridgeFactoryImpl : BridgeFactory
    {
        protected internal OclProcessor processor;

        public BridgeFactoryImpl(OclProcessor processor)
        {
            this.processor = processor;
        }

        public virtual OclModelElementType buildOclModelElementType(object type) { return null; }
        public virtual Enumeration_ buildEnumeration(object enumeration) { return null; }
        public virtual EnumLiteral buildEnumLiteral(object property) { return null; }
        public virtual Classifier buildClassifier(object classifier) { return null; }
        public virtual Namespace buildNamespace(object context) { return null; }
        public virtual Property buildProperty(object property) { return null; }
        public virtual Operation buildOperation(object operation) { return null; }

        public virtual Operation buildOperation(Classifier returnType, string name, Classifier[] parameterTypes)
        {
            return new BasicOperation(returnType, name, parameterTypes);
        }

        public virtual ModelElement buildModelElement(object element)
        {
            ModelElement r = buildClassifier(element);
            if (r == null)
                r = buildProperty(element);
            if (r == null)
                r = buildOperation(element);
            if (r == null)
                r = buildNamespace(element);
            return r;
        }
    }
}

namespace uk.ac.kent.cs.ocl20.semantics.model.types
{
    using uk.ac.kent.cs.ocl20.semantics.bridge;

    public interface TypeFactory
    {
        Classifier buildOclAnyType();
        Classifier buildClassifier();
        Classifier buildBooleanType();
        Classifier buildIntegerType();
        Classifier buildRealType();
        Classifier buildStringType();
        Classifier buildVoidType();
        Classifier buildSetType(Classifier elementType);
        Classifier buildBagType(Classifier elementType);
        Classifier buildSequenceType(Classifier elementType);
        Classifier buildOrderedSetType(Classifier elementType);
    }

    /// <summary>A collection type of the standard library (Set, Bag, Sequence, OrderedSet).</summary>
    public class CollectionType : DataTypeImpl
    {
        private Classifier elementType;

        public CollectionType(OclProcessor processor, string kind, Classifier elementType) : base(processor)
        {
            this.name = kind;
            this.elementType = elementType;
        }

        public virtual Classifier getElementType() { return elementType; }
        public override string getName() { return name + "(" + elementType + ")"; }
        public override java.util.List getOperations() { return TypeFactoryImplBase.Of(processor).collectionOperations(this); }

        public override java.lang.Boolean conformsTo(Classifier c)
        {
            CollectionType o = c as CollectionType;
            if (o == null)
                return base.conformsTo(c);
            bool kind = o.name == name || o.name == "Collection";
            return kind && (o.elementType == null || elementType == null || elementType.conformsTo(o.elementType).booleanValue()) ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
        }
    }

    public class SetType : CollectionType { public SetType(OclProcessor p, Classifier e) : base(p, "Set", e) { } public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); } }
    public class BagType : CollectionType { public BagType(OclProcessor p, Classifier e) : base(p, "Bag", e) { } public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); } }
    public class SequenceType : CollectionType { public SequenceType(OclProcessor p, Classifier e) : base(p, "Sequence", e) { } public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); } }
    public class OrderedSetType : CollectionType { public OrderedSetType(OclProcessor p, Classifier e) : base(p, "OrderedSet", e) { } public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); } }

    /// <summary>A tuple type; the analyser builds none, the serializer walks its parts.</summary>
    public class TupleType : DataTypeImpl
    {
        public TupleType(OclProcessor processor) : base(processor) { }
        /// <summary>
        /// A fresh empty list is always returned, so a walk over a tuple's parts finds none. A
        /// library tuple type lists its named parts.
        /// </summary>
        public virtual java.util.List getPartType() { return new java.util.ArrayList(); }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    /// <summary>
    /// The standard types, built once each, with the operations of the OCL standard library on
    /// them.
    /// </summary>
    public abstract class TypeFactoryImplBase : TypeFactory
    {
        protected OclProcessor processor;
        public Classifier OCLANY_TYPE;
        private readonly Dictionary<string, Classifier> types = new Dictionary<string, Classifier>();

        protected TypeFactoryImplBase(OclProcessor processor)
        {
            this.processor = processor;
        }

        internal static TypeFactoryImplBase Of(OclProcessor p) { return (TypeFactoryImplBase)p.getTypeFactory(); }

        private Classifier primitive(string name, string[] ops)
        {
            Classifier t;
            if (types.TryGetValue(name, out t))
                return t;
            DataTypeImpl d = name == "OclAny" ? (DataTypeImpl)new uk.ac.kent.cs.ocl20.standard.types.OclAnyTypeImpl(processor) : new DataTypeImpl(processor);
            d.setName(name);
            types[name] = d;
            foreach (string op in ops)
            {
                // "name:Return:Param,Param"
                string[] p = op.Split(':');
                string[] ps = p[2].Length == 0 ? new string[0] : p[2].Split(',');
                Classifier[] pt = new Classifier[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                    pt[i] = ps[i] == name ? d : byName(ps[i]);
                d.getOperations().add(new BasicOperation(p[1] == name ? d : byName(p[1]), p[0], pt));
            }
            return d;
        }

        private Classifier byName(string n)
        {
            switch (n)
            {
                case "Boolean": return buildBooleanType();
                case "Integer": return buildIntegerType();
                case "Real": return buildRealType();
                case "String": return buildStringType();
                case "Classifier": return buildClassifier();
                default: return buildOclAnyType();
            }
        }

        /// <summary>
        /// OclAny here has only these five operations. The OCL standard library also gives OclAny
        /// oclAsType, oclIsNew and oclIsInvalid, so a call to any of them finds no operation here
        /// and the analyser reports it as unknown.
        /// </summary>
        static readonly string[] AnyOps = { "=:Boolean:OclAny", "<>:Boolean:OclAny", "oclIsUndefined:Boolean:", "oclIsKindOf:Boolean:Classifier", "oclIsTypeOf:Boolean:Classifier" };
        static readonly string[] NumberOps = { "+:{0}:{0}", "-:{0}:{0}", "*:{0}:{0}", "/:Real:{0}", "<:Boolean:{0}", ">:Boolean:{0}", "<=:Boolean:{0}", ">=:Boolean:{0}", "=:Boolean:{0}", "<>:Boolean:{0}", "-:{0}:", "abs:{0}:", "max:{0}:{0}", "min:{0}:{0}" };

        static string[] number(string t, params string[] more)
        {
            List<string> l = new List<string>();
            foreach (string s in NumberOps) l.Add(string.Format(s, t));
            l.AddRange(more);
            return l.ToArray();
        }

        public virtual Classifier buildOclAnyType() { if (OCLANY_TYPE == null) OCLANY_TYPE = primitive("OclAny", AnyOps); return OCLANY_TYPE; }
        public virtual Classifier buildClassifier() { return primitive("Classifier", new string[0]); }
        public virtual Classifier buildVoidType() { return primitive("OclVoid", new string[0]); }
        public virtual Classifier buildBooleanType() { return primitive("Boolean", new[] { "and:Boolean:Boolean", "or:Boolean:Boolean", "xor:Boolean:Boolean", "implies:Boolean:Boolean", "not:Boolean:", "=:Boolean:Boolean", "<>:Boolean:Boolean" }); }
        public virtual Classifier buildIntegerType() { return primitive("Integer", number("Integer", "div:Integer:Integer", "mod:Integer:Integer", "+:Real:Real", "-:Real:Real", "*:Real:Real", "<:Boolean:Real", ">:Boolean:Real", "<=:Boolean:Real", ">=:Boolean:Real")); }
        public virtual Classifier buildRealType() { return primitive("Real", number("Real", "floor:Integer:", "round:Integer:")); }
        /// <summary>
        /// The OCL standard library also gives String toInteger and toReal, which this stub leaves
        /// out.
        /// </summary>
        public virtual Classifier buildStringType() { return primitive("String", new[] { "size:Integer:", "concat:String:String", "+:String:String", "toUpper:String:", "toLower:String:", "substring:String:Integer,Integer", "=:Boolean:String", "<>:Boolean:String", "<:Boolean:String", ">:Boolean:String" }); }
        public virtual Classifier buildSetType(Classifier e) { return new SetType(processor, e); }
        public virtual Classifier buildBagType(Classifier e) { return new BagType(processor, e); }
        public virtual Classifier buildSequenceType(Classifier e) { return new SequenceType(processor, e); }
        public virtual Classifier buildOrderedSetType(Classifier e) { return new OrderedSetType(processor, e); }

        /// <summary>
        /// Every collection type gets only these nine operations, rebuilt on each getOperations
        /// call, so anything added to the returned list is lost. The OCL standard library also
        /// defines union, including, excluding, includesAll, excludesAll, asSet, asBag, asSequence,
        /// flatten and more, for which lookup here gives null.
        /// </summary>
        internal java.util.List collectionOperations(CollectionType c)
        {
            java.util.List l = new java.util.ArrayList();
            Classifier b = buildBooleanType(), i = buildIntegerType(), any = buildOclAnyType();
            l.add(new BasicOperation(i, "size", new Classifier[0]));
            l.add(new BasicOperation(b, "isEmpty", new Classifier[0]));
            l.add(new BasicOperation(b, "notEmpty", new Classifier[0]));
            l.add(new BasicOperation(b, "includes", new[] { any }));
            l.add(new BasicOperation(b, "excludes", new[] { any }));
            l.add(new BasicOperation(i, "count", new[] { any }));
            l.add(new BasicOperation(c.getElementType(), "sum", new Classifier[0]));
            l.add(new BasicOperation(b, "=", new Classifier[] { c }));
            l.add(new BasicOperation(b, "<>", new Classifier[] { c }));
            return l;
        }
    }
}

namespace uk.ac.kent.cs.ocl20.standard.types
{
    using uk.ac.kent.cs.ocl20.semantics.bridge;

    /// <summary>OclAny, the type every other conforms to; model types derive from it and fill the
    /// name themselves when they first give it.</summary>
    public class OclAnyTypeImpl : DataTypeImpl
    {
        public OclAnyTypeImpl(OclProcessor processor) : base(processor)
        {
        }

        public override string getName() { return name ?? "OclAny"; }
    }

    public class TypeFactoryImpl : uk.ac.kent.cs.ocl20.semantics.model.types.TypeFactoryImplBase
    {
        public TypeFactoryImpl(OclProcessor processor) : base(processor)
        {
            buildOclAnyType();
        }
    }
}
