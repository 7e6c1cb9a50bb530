/*
 * An OCL evaluator that passes enumeration, OclAny and OCL library operations to the base
 * evaluator. Every model operation call and every property read returns null, so expressions that
 * navigate model data evaluate to null here.
 */
using System;

namespace com.tormera.modules.impl.ocl.interpretation {
	
	public class GDMEvaluatorVisitor:uk.ac.kent.cs.ocl20.synthesis.OclEvaluatorVisitorImpl {
		public GDMEvaluatorVisitor(uk.ac.kent.cs.ocl20.OclProcessor proc):base(proc) {
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object invokeEnumerationOperation(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier sourceType, object source, System.String operName, java.util.List oclTypes, java.util.List args) {
			// Pure delegation to the base evaluator, with no changes.
			return base.invokeEnumerationOperation(sourceType, source, operName, oclTypes, args);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object invokeModelOperation(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier sourceType, object source, uk.ac.kent.cs.ocl20.semantics.bridge.Operation operation, java.util.List javaTypes, java.util.List args, uk.ac.kent.cs.ocl20.logging.OclLog log) {
			return null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object invokeOclAnyOperation(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier sourceType, object source, System.String operName, java.util.List oclTypes, java.util.List args) {
			return base.invokeOclAnyOperation(sourceType, source, operName, oclTypes, args);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object invokeOclLibOperation(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier sourceType, object source, System.String operName, java.util.List oclTypes, java.util.List args, uk.ac.kent.cs.ocl20.logging.OclLog log) {
			return base.invokeOclLibOperation(sourceType, source, operName, oclTypes, args, log);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object getPropertyValue(object source, System.String name) {
			return null;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
