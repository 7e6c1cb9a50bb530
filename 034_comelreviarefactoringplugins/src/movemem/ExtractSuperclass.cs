/*
 * Offers the Extract Superclass refactoring, which extracts a base interface instead when the
 * selected types are interfaces. createWorker builds ExtractSuperclassParameters from the
 * signatures common to the classes, or from the chosen members, and passes them to
 * ExtractSuperclassWorker. isApplicable requires the selected types to agree on being interfaces
 * and on being helpers. The menu text switches between class and interface wording based on the
 * first type.
 */
using System;
using com.ms.vjsharp.lang;
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.plugins.conflicts;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.movemem {
	public class ExtractSuperclass : ExtractBase {
		public override RefactoringWorker createWorker(SciClass[] classes) {
			// Members start out selected whenever at least one class was given.
			ExtractSuperclassParameters parameters = new ExtractSuperclassParameters(classes, getCommonSignatures(classes), classes.Length > 0 ? true : false);
			return new ExtractSuperclassWorker(parameters);
		}

		public override RefactoringWorker createWorker(SciMember[] members) {
			// The first member's class becomes the only source class.
			ExtractSuperclassParameters parameters = new ExtractSuperclassParameters(new SciClass[] { members[0].getContainingClass() }, getSignatures(members), true);
			return new ExtractSuperclassWorker(parameters);
		}
		
		public override bool filterMember(SciMember member, bool multipleClasses) {
			switch (member.getKind()) {
				
				// Elements of kind N_A are never offered.
				case com.elrevia.tg.sci.SciElementKind.N_A: 
				
					return false;
				
				default: 
		            // Members carrying INTERFACE are excluded. With several classes a member also
		            // needs an abstract flag that can change, since ExtractSuperclassParameters
		            // then marks every member abstract.
		            if (member.hasProperty(com.elrevia.tg.sci.SciProperty.INTERFACE))
		                return false;
					return !multipleClasses || new MSInfo(member, true).canChangeAbstract();
					
				
			}
		}
		
		public override bool isApplicable(SciClass[] classes) {
			for (int i = 0; i < classes.Length; i++) {
				if (!isClassApplicable(classes[i]))
					return false;
			}
			// The first type sets the pattern: each later type must match its interface and helper
			// status and must not be a reference, and helpers must share the first's reference
			// name. A class selected together with an interface is therefore rejected.
			bool isInterface = SciTools.isInterface(classes[0]);
			bool isHelper = SciTools.isClassHelper(classes[0]);
			System.String refer = isHelper ? SciTools.getRefName(classes[0]) : "";
			for (int i = 1; i < classes.Length; i++) {
				if (SciTools.isInterface(classes[i]) != isInterface || SciTools.isClassReference(classes[i]) || SciTools.isClassHelper(classes[i]) != isHelper)
					return false;
				if (isHelper && !StringImpl.equals(refer, SciTools.getRefName(classes[i])))
					return false;
			}
			return true;
		}

		private bool isClassApplicable(SciClass _class) {
            return _class.getKind() == com.elrevia.tg.sci.SciElementKind.CLASS || _class.getKind() == com.elrevia.tg.sci.SciElementKind.INTERFACE;
		}
		
		public override bool isApplicable(SciMember[] members) {
			// An empty member selection is not applicable.
			return members.Length != 0 && isClassApplicable(members[0].getContainingClass());
		}
		
		public override System.String getMenuItemName() {
			return com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.superclass.menuitem.text");
		}
		
		public override System.String getMenuItemName(SciClass[] classes) {
			return getSuperClassName(classes[0]);
		}
		
		public override System.String getMenuItemName(SciMember[] members) {
			return getSuperClassName((SciClass) members[0].getContainingClass());
		}
		
		private System.String getSuperClassName(SciClass _class) {
			return I18n.getInstance().loadString(SciTools.isInterface(_class) ? "Extract.superclass.menuitem.iface.text" : "Extract.superclass.menuitem.cls.text");
		}
		
		public override System.String getWrongSelectionMessage() {
			return com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.superclass.selectionShould");
		}
		
		
		public override System.String getId() {
			System.String ID_EXTRACT_SUPERCLASS = "ExtractSuperclass";
			return ID_EXTRACT_SUPERCLASS;
		}
	}
}
