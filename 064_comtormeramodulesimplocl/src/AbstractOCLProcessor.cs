/*
 * Supplies the parts of an OCL processor built on the Kent OCL library: a parser, a semantic
 * analyser, a type factory, a standard library adapter and an evaluator. Each is made on first
 * request and reused afterwards. The constructor routes library logging into a ParserLog and
 * registers one root model node as the processor's model. A subclass must supply the evaluation
 * visitor and set the bridge factory, since getBridgeFactory only returns what setBridgeFactory
 * stored.
 */
using System;
using java.lang;
using java.io;

namespace com.tormera.modules.impl.ocl
{
	public abstract class AbstractOCLProcessor : uk.ac.kent.cs.ocl20.OclProcessorImpl
	{
		private uk.ac.kent.cs.ocl20.synthesis.OclEvaluator myEvaluator;
		
		private uk.ac.kent.cs.ocl20.semantics.analyser.OclSemanticAnalyserImpl myAnalyer;
		
		private uk.ac.kent.cs.ocl20.syntax.parser.OclParserImpl myParser;
		
		private uk.ac.kent.cs.ocl20.semantics.model.types.TypeFactory myTypeFactory;
		
		private uk.ac.kent.cs.ocl20.semantics.bridge.BridgeFactory myBridgeFactory;

		private ParserLog myParserLog;
		
		private uk.ac.kent.cs.ocl20.standard.lib.StdLibAdapter myStdLibAdapter;
		
		public abstract uk.ac.kent.cs.ocl20.semantics.SemanticsVisitor createEvaluationVisitor();

		/// <summary>
		/// The base gets a null log; the ParserLog installed below replaces it, so parse and
		/// analysis errors can later be read back as structured errors through getParserLog.
		/// </summary>
		public AbstractOCLProcessor(System.Object rootModelNode) : base ((uk.ac.kent.cs.ocl20.logging.OclLog) null)
		{
			myAnalyer = null;
			myParser = null;
			myTypeFactory = null;
			myBridgeFactory = null;
			myParserLog = null;
			myStdLibAdapter = null;
			myParserLog = new ParserLog();
			this.setLog(myParserLog);
			// The node is added to the processor's model list before any parser, analyser or
			// factory is created.
			this.getModels().add(rootModelNode);
		}

        public virtual ParserLog getParserLog()
        {
            return myParserLog;
        }

        public override uk.ac.kent.cs.ocl20.standard.lib.StdLibAdapter getStdLibAdapter()
        {
            if (myStdLibAdapter == null)
            {
                myStdLibAdapter = new uk.ac.kent.cs.ocl20.standard.lib.StdLibAdapterImpl();
            }
            return myStdLibAdapter;
        }

        /// <summary>
        /// Calling this creates the adapter if needed, then reports the runtime class name of that
        /// adapter.
        /// </summary>
        public override System.String getStdLibAdapterName()
        {
            return com.ms.vjsharp.lang.ObjectImpl.getClass(getStdLibAdapter()).getName();
        }

        /// <summary>
        /// Stays null until setBridgeFactory is called; ElreviaOCLProcessor sets it in its
        /// constructor.
        /// </summary>
        public override uk.ac.kent.cs.ocl20.semantics.bridge.BridgeFactory getBridgeFactory()
        {
            return myBridgeFactory;
        }

        public virtual void setBridgeFactory(uk.ac.kent.cs.ocl20.semantics.bridge.BridgeFactory bridgeFactory)
        {
            this.myBridgeFactory = bridgeFactory;
        }

        public override uk.ac.kent.cs.ocl20.semantics.model.types.TypeFactory getTypeFactory()
        {
            if (myTypeFactory == null)
            {
                myTypeFactory = new uk.ac.kent.cs.ocl20.standard.types.TypeFactoryImpl(this);
            }
            return myTypeFactory;
        }

        public override uk.ac.kent.cs.ocl20.syntax.parser.OclParser getParser()
        {
            if (myParser == null)
            {
                myParser = new uk.ac.kent.cs.ocl20.syntax.parser.OclParserImpl();
            }
            return myParser;
        }

        public override uk.ac.kent.cs.ocl20.semantics.analyser.OclSemanticAnalyser getAnalyser()
        {
            if (myAnalyer == null)
            {
                // Built once with this processor, a semantic analyser visitor and a debug visitor;
                // the fourth argument is left null.
                myAnalyer = new uk.ac.kent.cs.ocl20.semantics.analyser.OclSemanticAnalyserImpl(this, new uk.ac.kent.cs.ocl20.semantics.analyser.OclSemanticAnalyserVisitorImpl(this), new uk.ac.kent.cs.ocl20.semantics.analyser.OclDebugVisitorImpl(), null);
            }
            return myAnalyer;
        }

        public override uk.ac.kent.cs.ocl20.synthesis.OclCodeGenerator getGenerator()
        {
            return null;
        }

        public override void generate(java.io.Reader input, java.io.PrintWriter output, System.String pkgName, uk.ac.kent.cs.ocl20.logging.OclLog log)
        {
        }

        public override uk.ac.kent.cs.ocl20.synthesis.OclEvaluator getEvaluator()
        {
            if (myEvaluator == null)
            {
                // The first call asks the subclass for its evaluation visitor; later calls reuse
                // the same evaluator and visitor.
                myEvaluator = new uk.ac.kent.cs.ocl20.synthesis.OclEvaluatorImpl(this, createEvaluationVisitor());
            }
            return myEvaluator;
        }
	}
}
