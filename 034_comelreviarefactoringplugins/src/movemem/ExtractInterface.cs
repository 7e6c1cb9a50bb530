/*
 * Offers the Extract Interface refactoring for a selection of classes or a selection of members.
 * createWorker gathers the signatures to extract, either those common to all selected classes or
 * those of the selected members. It wraps them in ExtractInterfaceParameters and hands them to an
 * ExtractInterfaceWorker. filterMember decides which members may become interface members. The
 * isApplicable overloads accept only classes and structs that are neither helpers nor references,
 * and the menu text, error text and id come from localized resources.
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
	public class ExtractInterface : ExtractBase {
		public override RefactoringWorker createWorker(SciClass[] classes) {
			System.String[] sigs = getCommonSignatures(classes);
			// With no shared signature there is nothing to extract, so the worker is refused; the
			// message key differs for one selected class and for several.
			if (sigs.Length == 0) {
				System.String key = classes.Length <= 1 ? "Extract.interface.noCommonMembers.single" : "Extract.interface.noCommonMembers.multy";
				throw new RefactoringException(com.elrevia.refactoring.service.I18n.getInstance().loadString(key));
			}
			// Members start out selected whenever at least one class was given.
			ExtractInterfaceParameters parameters = new ExtractInterfaceParameters(classes, sigs, classes.Length > 0 ? true : false);
			return new ExtractInterfaceWorker(parameters);
		}
		
		public override RefactoringWorker createWorker(SciMember[] members) {
			System.String[] sigs = getSignatures(members);
			// All selected members are treated as belonging to the class of the first member, so
			// members[0] must exist.
			ExtractInterfaceParameters parameters = new ExtractInterfaceParameters(new SciClass[] { members[0].getContainingClass() }, sigs, true);
			return new ExtractInterfaceWorker(parameters);
		}
		
		public override bool filterMember(SciMember member, bool multipleClasses) {
			bool NOT_OPERATION = true;
			LanguageHelper help = LanguageHelperAccess.getLanguageHelper(member);
			// Static members are never offered, whatever their kind.
			if (help.isStatic(member)) {
				return false;
			}
			switch (member.getKind()) {
				
				case com.elrevia.tg.sci.SciElementKind.FUNCTION: 
				
				
				case com.elrevia.tg.sci.SciElementKind.PROCEDURE: 
				
				case com.elrevia.tg.sci.SciElementKind.CONSTRUCTOR: 
					{
						// Methods and constructors marked FINAL, or written as explicit
						// implementations, are left out; NOT_OPERATION is the local constant true,
						// so it does not change the outcome.
						if (member.hasProperty(com.elrevia.tg.sci.SciProperty.FINAL)) {
							return false;
						}
						return !help.isExplicitImplementation(member) && NOT_OPERATION;
					}
				
				
				case com.elrevia.tg.sci.SciElementKind.ATTRIBUTE: 
					{
						// An attribute is accepted only when the element really is a SciAttribute
						// and its language helper allows it as an interface member; any other kind
						// falls to default and is rejected.
						if (!(member is SciAttribute))
							return false;
						SciAttribute attribute = (SciAttribute) member;
						return LanguageHelperAccess.getLanguageHelper(attribute).canBeInterfaceMember(attribute);
					}
				
				
				
				default: 
					return false;
				
			}
		}
		
		public override bool isApplicable(SciClass[] classes) {
			// Every class must be a class or struct and must be neither a helper nor a reference;
			// an empty array passes.
			for (int i = 0; i < classes.Length; i++)
				if (!isClassApplicable(classes[i]) || SciTools.isClassHelper(classes[i]) || SciTools.isClassReference(classes[i]))
					return false;
			return true;
		}
		
		private bool isClassApplicable(SciClass _class) {
			return _class.getKind() == com.elrevia.tg.sci.SciElementKind.CLASS || _class.getKind() == com.elrevia.tg.sci.SciElementKind.STRUCT;
		}
		
		public override bool isApplicable(SciMember[] members) {
			// Each member must pass filterMember as if a single class were selected, and the first
			// member's class then decides applicability.
			for (int i = 0; i < members.Length; i++)
				if (!filterMember(members[i], false))
					return false;
			return isClassApplicable(members[0].getContainingClass());
		}
		
		public override System.String getMenuItemName() {
			return com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.interface.menuItem.Text");
		}
		
		public override System.String getMenuItemName(SciClass[] classes) {
			return getMenuItemName();
		}
		
		public override System.String getMenuItemName(SciMember[] members) {
			return getMenuItemName();
		}
		
		public override System.String getWrongSelectionMessage() {
			return com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.interface.selectionShould");
		}
		
		
		public override System.String getId() {
			System.String ID_EXTRACT_INTERFACE = "ExtractInterface";
			return ID_EXTRACT_INTERFACE;
		}
	}
}
