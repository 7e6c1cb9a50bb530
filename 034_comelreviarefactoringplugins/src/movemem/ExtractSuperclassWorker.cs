/*
 * Carries out Extract Superclass. The constructor insists that all source classes extend exactly
 * the same set of types. createDestinationClass copies those types onto the new type, together
 * with a kind, a reference name and the widest visibility found among the sources.
 * adjustVisibility gives each extracted member the widest visibility it has across the sources.
 * init registers dependents when only one class is involved, and getProblems rejects a target name
 * that already exists.
 */
using System;
using com.ms.vjsharp.lang;
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.plugins;
using com.elrevia.refactoring.plugins.conflicts;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.movemem {
	public class ExtractSuperclassWorker : ExtractWorkerBase {
		public ExtractSuperclassWorker(ExtractSuperclassParameters parameters): base(parameters) {
            SciClass[] classes = parameters.getClasses();
			if (classes.Length > 0) {
				// Any source whose set of direct ancestors differs from the first one's aborts
				// with a localized RefactoringException.
				SciClassSet ancestors = getAncestors(classes[0]);
				for (int i = 1; i < classes.Length; i++) {
					SciClassSet ancestors2 = getAncestors(classes[i]);
					if (!ancestors2.Equals(ancestors))
						throw new RefactoringException(com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.superclass.no.common.ancestors"));
				}
			}
		}
		
		private SciClassSet getAncestors(SciClass _class) {
			SciClassSet classSet = new SciClassSet();
			// Collects the types named in the class's extends list, casting every referenced
			// element to SciClass.
			SciInheritanceEnumeration inheritances = _class.getExtendsList().inheritances();
			while (inheritances.hasMoreElements()) {
                SciInheritance inherit = (SciInheritance)inheritances.nextSciInheritance();
				classSet.add((SciClass) inherit.getReferencedElement());
			}
			return classSet;
		}
		
		public override void adjustVisibility(MSInfo info) {
			SciClass[] classes = getExtractParameters().getClasses();
			for (int i = 0; i < classes.Length; i++) {
				com.elrevia.refactoring.plugins.util.sci.Visibility visibility  = com.elrevia.refactoring.plugins.util.sci.Visibility.getVisibililtyByElement(info.getMember(classes[i]));
                // A private member is raised to protected so it stays reachable from the derived
                // classes.
                if (visibility == com.elrevia.refactoring.plugins.util.sci.Visibility.PRIVATE)
					visibility = com.elrevia.refactoring.plugins.util.sci.Visibility.PROTECTED;
				// Keeps the widest visibility across sources. For example, private in one class
				// and public in another gives protected first, then public.
				if (i == 0)
					info.setVisibility(visibility);
				else if (info.getVisibility().isLessThan(visibility))
					info.setVisibility(visibility);
			}
		}
		
		public override void init() {
			base.init();
			initDependents();
		}
		
		private void initDependents() {
			SciClass[] classes = getExtractParameters().getClasses();
			// Dependents are added only when there is a single source class.
			if (classes.Length == 1)
				addDependents(classes[0], true);
		}
		
		public override System.String getName() {
			return com.elrevia.refactoring.service.I18n.getInstance().loadString(isInterface() ? "Extract.superclass.iface.name" : "Extract.superclass.clas.name");
		}

		private bool isInterface() {
			return SciTools.isInterface(getExtractParameters().getClasses()[0]);
		}

		public override System.String getDescription() {
			return com.elrevia.refactoring.service.I18n.getInstance().loadString(isInterface() ? "Extract.superclass.iface.description" : "Extract.superclass.cls.description", getClassesList());
		}
		
		public override SciClass createDestinationClass() {
			SciClass[] classes = getExtractParameters().getClasses();
			// The new type is ABSTRACT unless the first class is EXTERN or INTERNAL, checked in
			// that order.
			int kind = com.elrevia.tg.sci.SciProperty.ABSTRACT;
			System.String refName = getLanguageHelper().getReferenceName(classes[0]);
			if (classes[0].hasProperty(com.elrevia.tg.sci.SciProperty.EXTERN))
				kind = com.elrevia.tg.sci.SciProperty.EXTERN;
			else if (classes[0].hasProperty(com.elrevia.tg.sci.SciProperty.INTERNAL))
				kind = com.elrevia.tg.sci.SciProperty.INTERNAL;
			SciClass result = getChanger().createClass(getProject(), getExtractParameters().getClassName(), getExtractParameters().getNamespaceName(), SciTools.isInterface(classes[0]), kind, refName);
			SciClassSet exts = new SciClassSet();
			// The visibility property is the widest one among the sources, with PUBLIC as the
			// default.
			result.setProperty(SciTools.getMaxVisibility(classes, com.elrevia.refactoring.plugins.util.sci.Visibility.PUBLIC).getSciProperty(), true);
			// Gathers the classes that any source extends, skipping referenced elements that are
			// not SciClass.
			for (int i = 0; i < classes.Length; i++) {
				SciInheritanceEnumeration inheritances = classes[i].getExtendsList().inheritances();
				while (inheritances.hasMoreElements()) {
					SciInheritance inherit = (SciInheritance) inheritances.nextSciInheritance();
					SciElement referenced = inherit.getReferencedElement();
					if (referenced is SciClass)
						exts.add((SciClass) referenced);
				}
			}
			bool toSetAbstract = false;
			SciInheritanceList inheritance = result.getExtendsList();
			SciClassEnumeration enumeration = exts.elements();
			// Each gathered class becomes an inheritance of the new type wherever the extends list
			// accepts the paste. If any of them is ABSTRACT, the new type is made abstract too,
			// when allowed.
			while (enumeration.hasMoreElements()) {
				SciInheritance inherit = (SciInheritance) getProject().getFactory().newInheritance();
				SciClass _class = enumeration.nextSciClass();
				toSetAbstract |= _class.hasProperty(com.elrevia.tg.sci.SciProperty.ABSTRACT);
				((SciReference) inherit).setReferencedElement(_class);
				if (inheritance.canPaste(inherit, null, false))
					inheritance.paste(inherit, null, false);
			}
			if (toSetAbstract && result.canSetProperty(com.elrevia.tg.sci.SciProperty.ABSTRACT, true))
				result.setProperty(com.elrevia.tg.sci.SciProperty.ABSTRACT, true);
			return result;
		}
		
		public override void processDescendantMember(SciMember member, MSInfo info, SciClass ancestor, SciMember memberInAncestor) {
			base.processDescendantMember(member, info, ancestor, memberInAncestor);
			// When the sources are interfaces, the descendant's member is deleted after base
			// processing, unless it is already deleted.
			if (getExtractParameters().getClasses()[0].getKind() == com.elrevia.tg.sci.SciElementKind.INTERFACE && !member.isDeleted())
				member.delete();
		}
		
		public override ProblemList getProblems() {
			// When no target type exists, a paste conflict into the target namespace is registered
			// before the base problems are collected. An existing type under the chosen name is
			// always a fatal problem.
			if (tryFindDstClass() == null)
				addConflict(new PasteConflict(getExtractParameters().getClasses()[0], getProject().findNamespace(getExtractParameters().getNamespaceName())));
			ProblemList problems = base.getProblems();
			if (tryFindDstClass() != null)
				problems.add(new Problem(Problem.Severity.FATAL, com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.class.exists.brief"), com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.class.exists.full", getExtractParameters().getClassName(), getExtractParameters().getNamespaceName())));
			return problems;
		}
	}
}
