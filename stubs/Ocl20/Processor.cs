// Stand-in for the Kent OCL 2.0 library's processor (uk.ac.kent.cs.ocl20.OclProcessor), its
// standard library adapter, the model implementation adapter, the evaluator and the code
// generator interface: the processor parses, analyses and evaluates with the parts its subclass
// hands it.
using uk.ac.kent.cs.ocl20.logging;
using uk.ac.kent.cs.ocl20.semantics;
using uk.ac.kent.cs.ocl20.semantics.analyser;
using uk.ac.kent.cs.ocl20.semantics.bridge;
using uk.ac.kent.cs.ocl20.semantics.model.types;
using uk.ac.kent.cs.ocl20.standard.lib;
using uk.ac.kent.cs.ocl20.synthesis;
using uk.ac.kent.cs.ocl20.syntax.ast.contexts;
using uk.ac.kent.cs.ocl20.syntax.parser;

namespace uk.ac.kent.cs.ocl20
{
    public interface OclProcessor
    {
        OclLog getLog();
        java.util.List getModels();
        TypeFactory getTypeFactory();
        BridgeFactory getBridgeFactory();
        StdLibAdapter getStdLibAdapter();
        ModelImplementationAdapter getModelImplAdapter();
        OclEvaluator getEvaluator();
    }

    /// <summary>
    /// Parses OCL text into its syntax tree and analyses that against the models: the parts
    /// (parser, analyser, factories, evaluator) come from the subclass.
    /// </summary>
    public abstract class OclProcessorImpl : OclProcessor
    {
        private OclLog log;
        private readonly java.util.List models = new java.util.ArrayList();

        protected OclProcessorImpl(OclLog log)
        {
            this.log = log;
        }

        public virtual OclLog getLog() { return log; }
        public virtual void setLog(OclLog log) { this.log = log; }
        public virtual java.util.List getModels() { return models; }

        public abstract StdLibAdapter getStdLibAdapter();
        public abstract string getStdLibAdapterName();
        public abstract BridgeFactory getBridgeFactory();
        public abstract TypeFactory getTypeFactory();
        public abstract OclParser getParser();
        public abstract OclSemanticAnalyser getAnalyser();
        public abstract OclCodeGenerator getGenerator();
        public abstract void generate(java.io.Reader input, java.io.PrintWriter output, string pkgName, OclLog log);
        public abstract OclEvaluator getEvaluator();
        public abstract ModelImplementationAdapter getModelImplAdapter();
        public abstract string getModelImplAdapterName();

        /// <summary>The syntax tree of the text, or null where the text does not parse (the log says why).</summary>
        public virtual PackageDeclarationAS parse(java.io.Reader input, OclLog log)
        {
            return getParser().parse(input, log);
        }

        /// <summary>The context declarations of the tree, each with its analysed constraints.</summary>
        public virtual java.util.List analyse(PackageDeclarationAS root)
        {
            return getAnalyser().analyse(root, getLog());
        }
    }
}

namespace uk.ac.kent.cs.ocl20.standard.lib
{
    /// <summary>How the library's values stand in the host: here as .NET values (int, double, string, bool).</summary>
    public interface StdLibAdapter
    {
    }

    public class StdLibAdapterImpl : StdLibAdapter
    {
    }
}

namespace uk.ac.kent.cs.ocl20.synthesis
{
    using uk.ac.kent.cs.ocl20.semantics.model.expressions;

    /// <summary>How model objects compare; the model's adapter answers.</summary>
    public interface ModelImplementationAdapter
    {
        bool OclModelElement_equalTo(object o1, object o2);
        bool OclModelElement_oclIsUndefined(object o1);
    }

    public interface OclCodeGenerator
    {
    }

    public interface OclEvaluator
    {
        /// <summary>The value of the expression with self bound to the given object; null is undefined.</summary>
        object evaluate(OclExpression expression, object self);
    }

    public class OclEvaluatorImpl : OclEvaluator
    {
        private OclProcessor processor;
        private SemanticsVisitor visitor;

        public OclEvaluatorImpl(OclProcessor processor, SemanticsVisitor visitor)
        {
            this.processor = processor;
            this.visitor = visitor;
        }

        public virtual object evaluate(OclExpression expression, object self)
        {
            System.Collections.Generic.Dictionary<string, object> env = new System.Collections.Generic.Dictionary<string, object>();
            env["self"] = self;
            return expression.accept(visitor, env);
        }
    }
}

namespace uk.ac.kent.cs.ocl20.standard.lib
{
    /// <summary>The undefined value where a host keeps one as an object; this library's evaluator uses null.</summary>
    public class OclUndefined
    {
    }
}
