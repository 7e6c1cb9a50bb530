/*
 * Connects the generic processor to the modeling environment. The model access singleton is the
 * root model, and a GDM bridge factory, evaluator visitor and implementation adapter supply the
 * model-specific parts. Parsing and analysing take an expression text object, feed its text to the
 * library and write the reported errors back onto that object as markers.
 */
using System;
using System.Collections;
using java.lang;
using java.io;
using Elrevia.Together.OpenAPI3.Model.Elements;
using com.tormera.modules.impl.ocl.cs;
using com.tormera.modules.impl.ocl.cs.haders;
using com.tormera.modules.impl.ocl.gdmBridge;
using com.tormera.modules.impl.ocl.interpretation;
using com.tormera.modules.impl.ocl.messages;
using com.tormera.modules.impl.ocl.model;
using uk.ac.kent.cs.ocl20.standard.lib;
using uk.ac.kent.cs.ocl20.standard.types;
using uk.ac.kent.cs.ocl20.syntax.ast.contexts;
using uk.ac.kent.cs.ocl20.syntax.parser;
using uk.ac.kent.cs.ocl20.semantics.analyser;
using uk.ac.kent.cs.ocl20.semantics.bridge;
using uk.ac.kent.cs.ocl20.semantics.model.types;
using uk.ac.kent.cs.ocl20.syntax;
using uk.ac.kent.cs.ocl20.synthesis;
using uk.ac.kent.cs.ocl20.semantics;
using uk.ac.kent.cs.ocl20.logging;

namespace com.tormera.modules.impl.ocl
{

	public class ElreviaOCLProcessor : AbstractOCLProcessor
	{
		
		private uk.ac.kent.cs.ocl20.synthesis.ModelImplementationAdapter myImplAdapter;

		private static readonly System.String AnaliseFailMessage = "The expression could not be parsed.";

		public ElreviaOCLProcessor() 
            : base(ModelAccess.getInstance())
		{
			this.setBridgeFactory(new GDMBridgeFactory(this));
		}

		public virtual PackageDeclarationAS parse(OclExpressionCS expression)
		{
			PackageDeclarationAS root;
			// Each pass marks the reported errors with excludeFromText true, so the next pass
			// parses the text with those spans blanked. The loop ends on the first pass whose
			// errors add no new marker, and the tree from that pass is returned.
			do 
			{
				root = this.parse(new StringReader(expression.getText()), getLog());
			}
			while (expression.highlightErrors(getParserLog().getStructuredErrors(), true));	
			return root;
		}

        public virtual System.Collections.IList analyse(OclExpressionCS expression)
		{
            ArrayList errors = new ArrayList();
			java.util.List symboltables = null;
			PackageDeclarationAS root = parse(expression);
			if (root == null)
			{
				// Nothing parsed even after blanking, so one general message is marked, and the
				// text it covers is kept rather than hidden.
				expression.highlightErrors(new ErrorMessage[]{new ErrorMessage(AnaliseFailMessage)}, false);
				return errors;
			}
			// The cast picks the library's analyse overload that takes a parsed tree, not this
			// class's overload; the returned list is copied into a .NET list.
			symboltables = ((uk.ac.kent.cs.ocl20.OclProcessorImpl) this).analyse(root);
			// Analysis errors are marked without hiding text, so they do not change what a later
			// parse sees.
			expression.highlightErrors(getParserLog().getStructuredErrors(), false);
			if (symboltables != null)
			{
				for (java.util.Iterator iterator = symboltables.iterator(); iterator.hasNext(); )
				{
					errors.Add(iterator.next());
				}
			}
			return errors;
		}

		public override uk.ac.kent.cs.ocl20.semantics.SemanticsVisitor createEvaluationVisitor()
		{
			return new GDMEvaluatorVisitor(this);
		}

		public override uk.ac.kent.cs.ocl20.synthesis.ModelImplementationAdapter getModelImplAdapter()
		{
			if (myImplAdapter == null)
			{
				myImplAdapter = new GDMImplementationAdapter();
			}
			return myImplAdapter;
		}

		public override System.String getModelImplAdapterName()
		{
			return "GDM Model Implementation Adapter";
		}
	}
}
