/*
 * Carries out Extract Interface using the parameters that ExtractInterface prepares. The
 * constructor rejects any interface among the source classes, and checkParameters also demands at
 * least one selected member. getProblems reports a paste conflict when no target type exists yet,
 * and fatal duplicates when one does. createDestinationClass reuses or creates the target type,
 * and createDestinationClassNode builds its preview entry. The remaining overrides widen the
 * visibility of members and accessors and add the inheritance link while no existing target type
 * is found.
 */
using System;
using System.IO;
using com.ms.vjsharp.lang;
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.plugins;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.plugins.conflicts;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.movemem {
	public class ExtractInterfaceWorker : ExtractWorkerBase {
		public ExtractInterfaceWorker(ExtractInterfaceParameters parameters): base(parameters) {
			for (int i = 0; i < parameters.getClasses().Length; i++)
				if (SciTools.isInterface(parameters.getClasses()[i]))
					throw new RefactoringException(com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.interface.no.interface"));
		}
		
		public override bool checkParameters() {
			if (!base.checkParameters())
				return false;
			return getExtractParameters().hasSelectedMembers();
		}
		
		public override void adjustVisibility(MSInfo info) {
			// For every language except vbnet each extracted member is set to PUBLIC; for vbnet
			// this method leaves the visibility unchanged.
			if (!StringImpl.equals(getLanguage(), "vbnet"))
				info.setVisibility(com.elrevia.refactoring.plugins.util.sci.Visibility.PUBLIC);
		}
		
		public override System.String getName() {
			return com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.interface.name");
		}
		
		public override System.String getDescription() {
			System.String classes = getClassesList();
			return com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.interface.description", classes);
		}
		
		public override ProblemList getProblems() {
			// When no target type exists, a paste conflict for the first source class into the
			// target namespace is registered before the base problem list is collected.
			if (tryFindDstClass() == null)
				addConflict(new PasteConflict(getExtractParameters().getClasses()[0], getProject().findNamespace(getExtractParameters().getNamespaceName())));
			ProblemList problems = base.getProblems();
			// If a type already exists under the chosen name, each selected member whose signature
			// it already declares becomes a FATAL duplicate problem.
			if (tryFindDstClass() != null) {
				SciClass dstClass = tryFindDstClass();
				ExtractParameters parameters = getExtractParameters();
				for (int i = 0; i < parameters.getMembersCount(); i++) {
					MSInfo info = parameters.getMemberInfo(i);
					if (info.isSelected()) {
						System.String signature = info.getSignature();
						if (SciUtil.findMemberBySignature(dstClass, signature) != null) {
							System.String targetClass = dstClass.getQualifiedName();
							problems.add(new Problem(Problem.Severity.FATAL, com.elrevia.refactoring.service.I18n.getInstance().loadString("UpDown.duplicate.brief", signature, targetClass), com.elrevia.refactoring.service.I18n.getInstance().loadString("UpDown.duplicate.full", signature, targetClass)));
						}
					}
				}
			}
			return problems;
		}
		
		public override SciClass createDestinationClass() {
			// A type found under the chosen name is returned as is. Otherwise one is created,
			// passing true in the slot that ExtractSuperclassWorker fills with whether its first
			// source is an interface.
			if (tryFindDstClass() != null)
				return tryFindDstClass();
			SciClass dstClass = getChanger().createClass(getProject(), getExtractParameters().getClassName(), getExtractParameters().getNamespaceName(), true, com.elrevia.tg.sci.SciProperty.ABSTRACT, "");
			int visibility = SciTools.getMinVisibility(getExtractParameters().getClasses(), com.elrevia.refactoring.plugins.util.sci.Visibility.PUBLIC).getSciProperty();
			// If the least visibility among the source classes (defaulting to PUBLIC) maps to NONE
			// and the new type allows it, the PUBLIC property is set with false.
			if (visibility == com.elrevia.refactoring.plugins.util.sci.Visibility.NONE.getSciProperty() && dstClass.canSetProperty(com.elrevia.tg.sci.SciProperty.PUBLIC, false))
				dstClass.setProperty(com.elrevia.tg.sci.SciProperty.PUBLIC, false);
			return dstClass;
		}
		
		public override MutablePreviewNode createDestinationClassNode() {
			ExtractParameters parameters = getExtractParameters();
			System.String namespaceName = parameters.getNamespaceName();
			SciClass[] classes = parameters.getClasses();
			MutablePreviewNode fileNode = null;
			// The interface is shown inside the file of the first source class whose namespace
			// matches the target namespace.
			for (int i = 0; i < classes.Length; i++)
				if (NameComparer.CompareNamespaceName(classes[i].getContainingNamespace(), namespaceName, true)) {
					fileNode = new MutablePreviewNode(classes[i].getContainingFile().getQualifiedName(), PreviewInfoNode.NodeKind.FILE);
					break;
				}
			if (fileNode == null)
                if (classes.Length > 0) {
					FileInfo file = new FileInfo(classes[0].getContainingFile().getQualifiedName());
					fileNode = new MutablePreviewNode(com.elrevia.refactoring.service.I18n.getInstance().loadString("Extract.base.newfile.node", Path.Combine(file.DirectoryName, namespaceName + '.' + getLanguageHelper().getFileExtension())), PreviewInfoNode.NodeKind.FILE);
				}
                else
                    return null;
                        
			// The file node gets one text child, such as IShape = interface.
			fileNode.addChild(new MutablePreviewNode(parameters.getClassName() + " = interface", PreviewInfoNode.NodeKind.TEXT));
			return fileNode;
		}
		
		public override void processInheritance(SciClass sourceClass, SciClass ancestor) {
			// The inheritance link is added only while tryFindDstClass finds no type under the
			// chosen name.
			if (tryFindDstClass() == null)
				getChanger().addInheritance(sourceClass, ancestor);
		}
		
		public override void processDescendantMember(SciMember member, MSInfo info, SciClass ancestor, SciMember memberInAncestor) {
			base.processDescendantMember(member, info, ancestor, memberInAncestor);
			// For compound members, each accessor lacking PUBLIC gets an AccessorVisibilityChange
			// to PUBLIC queued in the changes list, after base processing of the member.
			if (member is SciCompoundMember) {
				SciAccessorEnumeration accessors = ((SciCompoundMember) member).accessors();
				while (accessors.hasMoreElements()) {
					SciAccessor access = (SciAccessor) accessors.nextSciAccessor();
					if (!access.hasProperty(com.elrevia.tg.sci.SciProperty.PUBLIC)) {
						getChangesList().add(new AccessorVisibilityChange(access, com.elrevia.tg.sci.SciProperty.PUBLIC));
					}
				}
			}
		}
	}
}
