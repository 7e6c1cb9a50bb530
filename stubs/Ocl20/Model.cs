// Stand-in for the Kent OCL 2.0 library's semantic model (uk.ac.kent.cs.ocl20.semantics,
// semantics.model.expressions, semantics.model.contexts): the analysed tree of a constraint and
// the visitor that walks it.
using java_cup.runtime;
using uk.ac.kent.cs.ocl20.semantics.bridge;
using uk.ac.kent.cs.ocl20.semantics.model.contexts;
using uk.ac.kent.cs.ocl20.semantics.model.expressions;
using uk.ac.kent.cs.ocl20.semantics.model.types;

namespace uk.ac.kent.cs.ocl20.semantics
{
    public interface SemanticsVisitable
    {
        object accept(SemanticsVisitor v, object obj);
    }

    public interface SemanticsVisitor
    {
        object visit(ContextDeclaration host, object data);
        object visit(ClassifierContextDecl host, object data);
        object visit(OperationContextDecl host, object data);
        object visit(PropertyContextDecl host, object data);
        object visit(Constraint host, object data);
        object visit(DefPropertyExp host, object data);
        object visit(VariableDeclaration host, object data);
        object visit(VariableExp host, object data);
        object visit(TypeExp host, object data);
        object visit(CallExp host, object data);
        object visit(ModelPropertyCallExp host, object data);
        object visit(PropertyCallExp host, object data);
        object visit(OperationCallExp host, object data);
        object visit(LoopExp host, object data);
        object visit(IteratorExp host, object data);
        object visit(IterateExp host, object data);
        object visit(IfExp host, object data);
        object visit(LetExp host, object data);
        object visit(LiteralExp host, object data);
        object visit(EnumLiteralExp host, object data);
        object visit(CollectionLiteralExp host, object data);
        object visit(CollectionLiteralPart host, object data);
        object visit(CollectionItem host, object data);
        object visit(CollectionRange host, object data);
        object visit(TupleLiteralExp host, object data);
        object visit(OclMessageExp host, object data);
        object visit(OclMessageArg host, object data);
        object visit(CallAction host, object data);
        object visit(Classifier host, object data);
        object visit(OclModelElementType host, object data);
        object visit(Namespace host, object data);
        object visit(Property host, object data);
        object visit(Operation host, object data);
        object visit(Enumeration_ host, object data);
        object visit(EnumLiteral host, object data);
        object visit(CollectionType host, object data);
        object visit(SetType host, object data);
        object visit(BagType host, object data);
        object visit(SequenceType host, object data);
        object visit(OrderedSetType host, object data);
        object visit(TupleType host, object data);
    }

    /// <summary>Visits nothing further: each visit returns null, for subclasses to walk what they need.</summary>
    public class VisitorAdapter : SemanticsVisitor
    {
        public virtual object visit(ContextDeclaration host, object data) { return null; }
        public virtual object visit(ClassifierContextDecl host, object data) { return null; }
        public virtual object visit(OperationContextDecl host, object data) { return null; }
        public virtual object visit(PropertyContextDecl host, object data) { return null; }
        public virtual object visit(Constraint host, object data) { return null; }
        public virtual object visit(DefPropertyExp host, object data) { return null; }
        public virtual object visit(VariableDeclaration host, object data) { return null; }
        public virtual object visit(VariableExp host, object data) { return null; }
        public virtual object visit(TypeExp host, object data) { return null; }
        public virtual object visit(CallExp host, object data) { return null; }
        public virtual object visit(ModelPropertyCallExp host, object data) { return null; }
        public virtual object visit(PropertyCallExp host, object data) { return null; }
        public virtual object visit(OperationCallExp host, object data) { return null; }
        public virtual object visit(LoopExp host, object data) { return null; }
        public virtual object visit(IteratorExp host, object data) { return null; }
        public virtual object visit(IterateExp host, object data) { return null; }
        public virtual object visit(IfExp host, object data) { return null; }
        public virtual object visit(LetExp host, object data) { return null; }
        public virtual object visit(LiteralExp host, object data) { return null; }
        public virtual object visit(EnumLiteralExp host, object data) { return null; }
        public virtual object visit(CollectionLiteralExp host, object data) { return null; }
        public virtual object visit(CollectionLiteralPart host, object data) { return null; }
        public virtual object visit(CollectionItem host, object data) { return null; }
        public virtual object visit(CollectionRange host, object data) { return null; }
        public virtual object visit(TupleLiteralExp host, object data) { return null; }
        public virtual object visit(OclMessageExp host, object data) { return null; }
        public virtual object visit(OclMessageArg host, object data) { return null; }
        public virtual object visit(CallAction host, object data) { return null; }
        public virtual object visit(Classifier host, object data) { return null; }
        public virtual object visit(OclModelElementType host, object data) { return null; }
        public virtual object visit(Namespace host, object data) { return null; }
        public virtual object visit(Property host, object data) { return null; }
        public virtual object visit(Operation host, object data) { return null; }
        public virtual object visit(Enumeration_ host, object data) { return null; }
        public virtual object visit(EnumLiteral host, object data) { return null; }
        public virtual object visit(CollectionType host, object data) { return null; }
        public virtual object visit(SetType host, object data) { return null; }
        public virtual object visit(BagType host, object data) { return null; }
        public virtual object visit(SequenceType host, object data) { return null; }
        public virtual object visit(OrderedSetType host, object data) { return null; }
        public virtual object visit(TupleType host, object data) { return null; }
    }
}

namespace uk.ac.kent.cs.ocl20.semantics.model.expressions
{
    /// <summary>An analysed expression: its type and the token it starts at.</summary>
    public abstract class OclExpression : SemanticsVisitable
    {
        private Classifier type;
        private Symbol location;

        public virtual Classifier getType() { return type; }
        public virtual void setType(Classifier type) { this.type = type; }
        public virtual Symbol getLocation() { return location; }
        public virtual void setLocation(Symbol location) { this.location = location; }
        public abstract object accept(SemanticsVisitor v, object obj);
    }

    public class VariableDeclaration : SemanticsVisitable
    {
        private string name;
        private Classifier type;
        private OclExpression initExpression;

        public VariableDeclaration(string name, Classifier type, OclExpression initExpression)
        {
            this.name = name;
            this.type = type;
            this.initExpression = initExpression;
        }

        public virtual string getName() { return name; }
        public virtual Classifier getType() { return type; }
        public virtual OclExpression getInitExpression() { return initExpression; }
        public virtual TypeExp getTypeExp() { return null; }
        public virtual object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    /// <summary>A parameter of a model operation, as a variable of the operation's body.</summary>
    public interface OperationParameterDeclaration
    {
        Operation getOperation();
    }

    public class VariableExp : OclExpression
    {
        private VariableDeclaration referredVariable;
        public VariableExp(VariableDeclaration v) { referredVariable = v; setType(v.getType()); }
        public virtual VariableDeclaration getReferredVariable() { return referredVariable; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    /// <summary>A type named in an expression, as in oclIsKindOf(Person): typed by the type it names.</summary>
    public class TypeExp : OclExpression
    {
        private Classifier referredType;
        public TypeExp(Classifier referredType) { this.referredType = referredType; setType(referredType); }
        public virtual Classifier getReferredType() { return referredType; }
        public virtual Classifier getLiteralType() { return referredType; }
        public virtual TypeExp getSubTypeExp() { return null; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public abstract class CallExp : OclExpression
    {
        private OclExpression source;
        protected CallExp(OclExpression source) { this.source = source; }
        public virtual OclExpression getSource() { return source; }
    }

    public abstract class ModelPropertyCallExp : CallExp
    {
        protected ModelPropertyCallExp(OclExpression source) : base(source) { }
    }

    public class PropertyCallExp : ModelPropertyCallExp
    {
        private Property referredProperty;
        public PropertyCallExp(OclExpression source, Property p) : base(source) { referredProperty = p; setType(p.getType()); }
        public virtual Property getReferredProperty() { return referredProperty; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public class OperationCallExp : ModelPropertyCallExp
    {
        private Operation referredOperation;
        private java.util.List arguments;
        public OperationCallExp(OclExpression source, Operation op, java.util.List arguments) : base(source) { referredOperation = op; this.arguments = arguments; setType(op.getReturnType()); }
        public virtual Operation getReferredOperation() { return referredOperation; }
        public virtual java.util.List getArguments() { return arguments; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public abstract class LoopExp : CallExp
    {
        private OclExpression body;
        private java.util.List iterators;
        protected LoopExp(OclExpression source, java.util.List iterators, OclExpression body) : base(source) { this.iterators = iterators; this.body = body; }
        public virtual OclExpression getBody() { return body; }
        public virtual java.util.List getIterators() { return iterators; }
    }

    /// <summary>forAll, exists, select, reject, collect, one, any, isUnique.</summary>
    public class IteratorExp : LoopExp
    {
        private string name;
        public IteratorExp(string name, OclExpression source, java.util.List iterators, OclExpression body) : base(source, iterators, body) { this.name = name; }
        public virtual string getName() { return name; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public class IterateExp : LoopExp
    {
        private VariableDeclaration result;
        public IterateExp(OclExpression source, java.util.List iterators, VariableDeclaration result, OclExpression body) : base(source, iterators, body) { this.result = result; setType(result.getType()); }
        public virtual VariableDeclaration getResult() { return result; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public class IfExp : OclExpression
    {
        private OclExpression condition, thenExpression, elseExpression;
        public IfExp(OclExpression c, OclExpression t, OclExpression e) { condition = c; thenExpression = t; elseExpression = e; setType(t.getType()); }
        public virtual OclExpression getCondition() { return condition; }
        public virtual OclExpression getThenExpression() { return thenExpression; }
        public virtual OclExpression getElseExpression() { return elseExpression; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public class LetExp : OclExpression
    {
        private VariableDeclaration variable;
        private OclExpression @in;
        public LetExp(VariableDeclaration variable, OclExpression @in) { this.variable = variable; this.@in = @in; setType(@in.getType()); }
        public virtual VariableDeclaration getVariable() { return variable; }
        public virtual OclExpression getIn() { return @in; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    /// <summary>A Boolean, Integer, Real or String literal, holding its value.</summary>
    public class LiteralExp : OclExpression
    {
        private object value;
        public LiteralExp(object value, Classifier type) { this.value = value; setType(type); }
        public virtual object getValue() { return value; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public class EnumLiteralExp : OclExpression
    {
        private EnumLiteral referredEnumLiteral;
        public EnumLiteralExp(EnumLiteral l) { referredEnumLiteral = l; setType(l.getEnumeration()); }
        public virtual EnumLiteral getReferredEnumLiteral() { return referredEnumLiteral; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    /// <summary>Set{...}, Sequence{...}, Bag{...}, OrderedSet{...}: its kind is its collection type.</summary>
    public class CollectionLiteralExp : OclExpression
    {
        private java.util.List parts;
        public CollectionLiteralExp(CollectionType kind, java.util.List parts) { setType(kind); this.parts = parts; }
        public virtual CollectionType getKind() { return (CollectionType)getType(); }
        public virtual java.util.List getParts() { return parts; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public abstract class CollectionLiteralPart : SemanticsVisitable
    {
        private Classifier type;
        /// <summary>
        /// Nothing in this stub sets this field, so getCollectionLiteralExp always gives null,
        /// unlike the library, where a part points back to the collection literal that holds it.
        /// </summary>
        private CollectionLiteralExp collectionLiteralExp;
        protected CollectionLiteralPart(Classifier type) { this.type = type; }
        public virtual Classifier getType() { return type; }
        public virtual CollectionLiteralExp getCollectionLiteralExp() { return collectionLiteralExp; }
        public abstract object accept(SemanticsVisitor v, object obj);
    }

    public class CollectionItem : CollectionLiteralPart
    {
        private OclExpression item;
        public CollectionItem(OclExpression item) : base(item.getType()) { this.item = item; }
        public virtual OclExpression getItem() { return item; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public class CollectionRange : CollectionLiteralPart
    {
        private OclExpression first, last;
        public CollectionRange(OclExpression first, OclExpression last) : base(first.getType()) { this.first = first; this.last = last; }
        public virtual OclExpression getFirst() { return first; }
        public virtual OclExpression getLast() { return last; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    /// <summary>Tuple{...}; the parser of this library reads none, the serializer walks its parts.</summary>
    public class TupleLiteralExp : OclExpression
    {
        /// <summary>
        /// In this stub each call gives a new empty list, unlike the library, where this gives the
        /// parts the tuple literal holds.
        /// </summary>
        public virtual java.util.List getTuplePart() { return new java.util.ArrayList(); }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    /// <summary>target^op(args); the parser of this library reads none, the serializer walks it.</summary>
    public class OclMessageExp : OclExpression
    {
        /// <summary>
        /// Target, arguments and called operation are fixed in this stub (null, a new empty list
        /// and null), unlike the library, where they hold what the message expression was built
        /// with.
        /// </summary>
        public virtual OclExpression getTarget() { return null; }
        public virtual java.util.List getArguments() { return new java.util.ArrayList(); }
        public virtual OperationCallExp getOperationCallExp() { return null; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public class OclMessageArg : SemanticsVisitable
    {
        /// <summary>
        /// Both getters give null in this stub, unlike the library, where an argument holds either
        /// its expression or the type of an unspecified value.
        /// </summary>
        public virtual TypeExp getUnspecified() { return null; }
        public virtual OclExpression getExpression() { return null; }
        public virtual object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public class CallAction : SemanticsVisitable
    {
        /// <summary>
        /// This gives null in this stub, unlike the library, where a call action refers to the
        /// operation it calls.
        /// </summary>
        public virtual Operation getOperation() { return null; }
        public virtual object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }
}

namespace uk.ac.kent.cs.ocl20.semantics.model.contexts
{
    /// <summary>inv, pre, post, body, init, derive or def: a named expression of a context.</summary>
    public class Constraint : SemanticsVisitable
    {
        private string kind, name;
        private OclExpression bodyExpression;

        public Constraint(string kind, string name, OclExpression bodyExpression)
        {
            this.kind = kind;
            this.name = name;
            this.bodyExpression = bodyExpression;
        }

        public virtual string getKind() { return kind; }
        public virtual string getName() { return name; }
        public virtual OclExpression getBodyExpression() { return bodyExpression; }
        /// <summary>
        /// In this stub a def constraint never yields its defined property or operation, since both
        /// getters give null; in the library they give what the def declares.
        /// </summary>
        public virtual DefPropertyExp getDefProperty() { return null; }
        public virtual OperationCallExp getDefOperation() { return null; }
        public virtual object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    /// <summary>def: name : Type = expression; the parser of this library reads none.</summary>
    public class DefPropertyExp : SemanticsVisitable
    {
        /// <summary>
        /// This gives null in this stub, unlike the library, where it gives the type expression
        /// written in the definition.
        /// </summary>
        public virtual TypeExp getTypeExpression() { return null; }
        public virtual object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    /// <summary>What one "context" heading declares: its element, self, and its constraints.</summary>
    public abstract class ContextDeclaration : SemanticsVisitable
    {
        private java.util.List constraint = new java.util.ArrayList();
        private VariableDeclaration self;

        protected ContextDeclaration(VariableDeclaration self) { this.self = self; }
        public virtual java.util.List getConstraint() { return constraint; }
        public virtual VariableDeclaration getSelf() { return self; }
        public abstract object accept(SemanticsVisitor v, object obj);
    }

    public class ClassifierContextDecl : ContextDeclaration
    {
        private Classifier referredClassifier;
        public ClassifierContextDecl(Classifier c, VariableDeclaration self) : base(self) { referredClassifier = c; }
        public virtual Classifier getReferredClassifier() { return referredClassifier; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public class OperationContextDecl : ContextDeclaration
    {
        private Operation referredOperation;
        public OperationContextDecl(Operation op, VariableDeclaration self) : base(self) { referredOperation = op; }
        public virtual Operation getReferredOperation() { return referredOperation; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }

    public class PropertyContextDecl : ContextDeclaration
    {
        private Property referredProperty;
        public PropertyContextDecl(Property p, VariableDeclaration self) : base(self) { referredProperty = p; }
        public virtual Property getReferredProperty() { return referredProperty; }
        public override object accept(SemanticsVisitor v, object obj) { return v.visit(this, obj); }
    }
}
