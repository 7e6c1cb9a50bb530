/*
 * Holds the parameter state shared by Extract Interface and Extract Superclass: the source
 * classes, the target namespace and the new type's name. The namespace defaults to that of the
 * first source class, and the name stays empty until setClassName runs. The project and
 * presentable signatures also come from the first class, so the array must not be empty.
 */
using System;
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.movemem {
	public abstract class ExtractParameters : MoveMemParametersBase {
		private System.String namespace_Renamed;
		private System.String className;
		private SciClass[] classes;
		
		public ExtractParameters(SciClass[] classes, System.String[] signatures, bool defaultSelection)
			: base(signatures, defaultSelection, classes) {
			this.namespace_Renamed = "";
			this.className = "";
			this.classes = classes;
			// Replaces the empty default with the first class's containing namespace.
			this.namespace_Renamed = SciGateAccess.getGate().getContainingNamespace(classes[0]).getQualifiedName();
		}
		
		public override SciProject getProject() {
			return classes[0].getProject();
		}

		public virtual SciClass[] getClasses() {
			return classes;
		}
		
		public virtual System.String getNamespaceName() {
			return namespace_Renamed;
		}
		
		public virtual void setNamespaceName(System.String namespaceName) {
			this.namespace_Renamed = namespaceName;
		}
		
		public virtual System.String getClassName() {
			return className;
		}
		
		public virtual void setClassName(System.String className) {
			this.className = className;
		}
		
		/// <summary>
		/// Signatures are displayed as the member appears in the first source class.
		/// </summary>
		public override System.String getPresentableSignature(MSInfo info) {
			return SciTools.getPresentableSignature(info.getMember(classes[0]));
		}
	}
}
