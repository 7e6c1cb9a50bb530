/*
 * Extracts the selected members of one or more source classes into a destination class, then makes
 * each source class derive from it. prepare registers the affected files and related changes.
 * createPreviewRoot builds the preview tree and stores dstClassNode, which _refactor later
 * updates, so the preview must be built before _refactor runs. _refactor creates the destination,
 * moves or deletes members class by class, and derives the destination's template parameter list
 * from the source template parameters that the moved members use. It then performs and commits the
 * change list and finally moves the queued constructors.
 */
using System;
using System.Collections;
using java.util;
using com.elrevia.refactoring.plugins.movemem;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
namespace com.elrevia.refactoring.plugins.movemem
{
    public abstract class ExtractWorkerBase : MoveMemWorkerBase
    {
        /// <summary>
        /// Built by createPreviewRoot; _refactor calls setOpenInfo on it, so it must be set before
        /// _refactor runs.
        /// </summary>
        public com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode dstClassNode;
        /// <summary>
        /// Cached result of tryFindDstClass; it may stay null when no class was found.
        /// </summary>
        private SciClass m_dstClass;
        /// <summary>
        /// Set on the first lookup, so a null result is cached too and the project is searched only
        /// once.
        /// </summary>
        private bool m_dstClassWasSearched;
        /// <summary>
        /// Names of source template parameters that the moved members reference.
        /// setDestinationTemplateParameters and orderedAncestorParameters both iterate this set
        /// with no change in between, so the destination's parameter list and the ancestor's
        /// arguments come out in the same order.
        /// </summary>
        private java.util.Set usedTemplateParameterNames;
        /// <summary>
        /// Template parameter names of the source class currently being processed;
        /// collectTemplateParameterNames clears and refills it for each class.
        /// </summary>
        private java.util.Set srcTemplateParameterNames;
        /// <summary>
        /// Elements, not names, that are used as the template arguments when the destination
        /// template is instantiated as the sources' ancestor.
        /// </summary>
        private java.util.Set newTpsForDstClassAncestor;

        public abstract void adjustVisibility(MSInfo info);

        public abstract com.elrevia.tg.sci.SciClass createDestinationClass();

        /// <summary>
        /// Sets up the template bookkeeping sets and then immediately adjusts visibility for every
        /// member in the parameters.
        /// </summary>
        public ExtractWorkerBase(ExtractParameters parameters)
            : base(parameters)
        {
            m_dstClass = null;
            m_dstClassWasSearched = false;
            usedTemplateParameterNames = new java.util.HashSet();
            srcTemplateParameterNames = new java.util.HashSet();
            newTpsForDstClassAncestor = new java.util.HashSet();
            adjustVisibility();
        }

        /// <summary>
        /// Calls the abstract per-member overload once for each member info, in parameter order,
        /// whether or not it is selected.
        /// </summary>
        public void adjustVisibility()
        {
            {
                for (int currentMember = 0; currentMember < getExtractParameters().getMembersCount(); currentMember++)
                    adjustVisibility(getExtractParameters().getMemberInfo(currentMember));
            }
        }

        /// <summary>
        /// The class name must pass as a plain identifier. An empty namespace is accepted without
        /// any check, while a non-empty one is checked with the second flag set.
        /// </summary>
        public override bool checkParameters()
        {
            ExtractParameters parameters = getExtractParameters();
            string className = parameters.getClassName();
            if (!isValidIdentifier(className, false))
                return (false);
            string nmspc = parameters.getNamespaceName();
            if (com.ms.vjsharp.lang.StringImpl.length(nmspc) > 0 && !isValidIdentifier(nmspc, true))
                return (false);
            return (true);
        }

        public virtual ExtractParameters getExtractParameters()
        {
            return (ExtractParameters)getParameters();
        }

        /// <summary>
        /// Joins the source class names with bare commas, e.g. classes A and B give "A,B"; no
        /// classes give an empty string.
        /// </summary>
        public virtual string getClassesList()
        {
            java.lang.StringBuffer classesList = new java.lang.StringBuffer();
            SciClass[] classes = getExtractParameters().getClasses();
            {
                for (int i = 0; i < classes.Length; i++)
                {
                    SciClass cls = classes[i];
                    if (i > 0)
                        classesList.append(',');
                    classesList.append(cls.getName());
                }
            }
            return (classesList.ToString());
        }

        /// <summary>
        /// For each source class, adds a node for every member that sourceMemberWillBeChanged
        /// reports and registers it under that member's signature, then adds the class node. Nodes
        /// from the change list follow, and the destination node is inserted at index 0 so it
        /// becomes the first child.
        /// </summary>
        public override com.elrevia.refactoring.service.PreviewInfoNode createPreviewRoot()
        {
            com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode root = 
                new com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode(getDescription(), PreviewInfoNode.NodeKind.ROOT);
            com.elrevia.refactoring.plugins.util.preview.PreviewTreeBuilder builder = new com.elrevia.refactoring.plugins.util.preview.PreviewTreeBuilder(root);
            {
                SciClass source;
                SciClass[] classes = getExtractParameters().getClasses();
                int classCount = classes.Length;
                for (int i = 0; i < classCount; i++)
                {
                    source = classes[i];
                    {
                        {
                            for (int j = 0; j < getExtractParameters().getMembersCount(); j++)
                            {
                                MSInfo info = getMoveMembersParameters().getMemberInfo(j);
                                if (sourceMemberWillBeChanged(info, source))
                                {
                                    com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode memberNode = (com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode)builder.addNode(info.getMember(source), true);
                                    getNodesKeeper().registerPreviewNode(memberNode, info.getMember(source).getSignature
                                        ());
                                }
                            }
                        }
                        builder.addNode(source, true);
                    }
                }
            }
            getChangesList().createPreviewNodes(builder);
            dstClassNode = createDestinationClassNode();
            root.addChild(dstClassNode, 0);
            return (root);
        }

        public override void prepare()
        {
            base.prepare();
            ExtractParameters parameters = getExtractParameters();
            SciClass[] classes = parameters.getClasses();
            // Static moving and the explicit-import changer run only when exactly one class is
            // being extracted from.
            if (classes.Length == 1)
            {
                prepareMovingStatics(classes[0], parameters.getClassName(), parameters.getNamespaceName());
                if (classes[0].getKind().Equals(com.elrevia.tg.sci.SciElementKind.CLASS) && "csharp".Equals(classes[0].getLanguage()))
                {
                    MoveMemWorkerBase.ExpImpChanger eic = new MoveMemWorkerBase.ExpImpChanger(this, classes[0], parameters.getClassName()
                        , parameters.getNamespaceName());
                    eic.search();
                    eic.addChanges();
                }
            }
            // The destination file is affected only if a file to paste into already exists;
            // otherwise no file is registered here.
            SciFile dstFile = getLanguageHelper().getFileToPasteInto(getExtractParameters().getNamespaceName(), getProject
                ());
            if (dstFile != null)
                getChanger().addAffectedFile(dstFile);
            {
                for (int i = 0; i < classes.Length; i++)
                {
                    SciClass cls = classes[i];
                    // A single-parted class has no parts: its file is affected.
                    if (cls.isSingleParted())
                        getChanger().addAffectedFile(cls.getContainingFile());
                    else
                    {
                        // A class split into parts has each part's file registered, so edits in
                        // any part are covered.
                        SciClassPartEnumeration parts = cls.getParts();
                        while (parts.hasMoreElements())
                            getChanger().addAffectedFile(parts.nextSciClassPart().getContainingFile());
                    }
                }
            }
            // Runs after the changer has its files, so the change list adds its own affected files
            // last.
            getChangesList().addAffectedFiles();
        }

        public override void _refactor()
        {
            // order is always true, so the XOR below passes true exactly when the member is not
            // abstract.
            bool order = true;
            // Timestamps are checked before any destination class is created or any member is
            // touched.
            checkTimestamps();
            SciClass dstClass = createDestinationClass();
            ImportManager importManager = new ImportManager();
            SciClass[] classes = getExtractParameters().getClasses();
            System.Collections.ArrayList delayedList = new System.Collections.ArrayList();
            for (int classIndex = 0; classIndex < classes.Length; classIndex++)
            {
                SciClass srcClass = classes[classIndex];
                {
                    importManager.collectImports(srcClass);

                    // Resets the source template names to this class's parameters; only the first
                    // class's names matter, because used parameters are collected only for
                    // classIndex 0.
                    collectTemplateParameterNames(srcClass);
                }
                {
                    {
                        for (int memberIndex = 0; memberIndex < getExtractParameters().getMembersCount(); memberIndex++)
                        {
                            MSInfo info = getExtractParameters().getMemberInfo(memberIndex);
                            if (info.isSelected())
                            {
                                SciMember member = info.getMember(srcClass);
                                importManager.collectUsages(member, info.isAbstract() ^ order);
                                if (!member.hasProperty(com.elrevia.tg.sci.SciProperty.CONSTRUCTOR))
                                {
                                    SciMember dstMember = null;
                                    // Destination members are created only from the first source
                                    // class. For later classes dstMember stays null and their
                                    // matching members are only processed as descendants or
                                    // deleted.
                                    if (classIndex == 0)
                                    {
                                        collectUsedTemplateParameters(member);
                                        dstMember = createMemberInDestination(member, dstClass, info);
                                        processAncestorMember(dstMember, info);
                                    }
                                    // An abstract member stays in the source as a descendant of
                                    // the destination member; a non-abstract one is removed from
                                    // the source.
                                    if (info.isAbstract())
                                        processDescendantMember(member, info, dstClass, dstMember);
                                    else
                                    {
                                        deleteMember(member);
                                    }
                                }
                                else if (classIndex == 0)
                                    delayedList.Add(info);
                            }
                        }
                    }
                }
            }
            // Runs after every member is visited, so usedTemplateParameterNames is complete before
            // the parameter list is written.
            setDestinationTemplateParameters(dstClass);
            inheritFromDestination(classes, dstClass);
            importManager.addImports(dstClass);
            // Points the destination preview node at the newly created class.
            dstClassNode.setOpenInfo(new com.elrevia.refactoring.plugins.util.preview.SciObjOpenInfo(dstClass, true), true);
            getChangesList().perform();
            getChanger().commit();
            {
                // Each queued constructor is created in the destination, processed as an ancestor
                // member and deleted from the first source class, after the commit above.
                for (int i = 0; i < delayedList.Count; i++)
                {
                    MSInfo info = (MSInfo) delayedList[i];
                    SciMember member = info.getMember(classes[0]);
                    SciMember dstMember = createMemberInDestination(member, dstClass, info);
                    processAncestorMember(dstMember, info);
                    deleteMember(member);
                }
            }
        }

        /// <summary>
        /// Each source class is given an ancestor. If the destination is a template and moved
        /// members used source template parameters, that ancestor is an instantiation of the
        /// destination with those parameters as arguments. Otherwise it is the destination class
        /// itself. The instantiation is rebuilt for each source class with the same arguments.
        /// </summary>
        private void inheritFromDestination(SciClass[] srcClasses, SciClass dstClass)
        {
            for (int classIndex = 0; classIndex < srcClasses.Length; classIndex++)
            {
                SciClass srcClass = srcClasses[classIndex];
                if (dstClass is SciTemplateEx && newTpsForDstClassAncestor.size() > 0)
                {
                    object[] parameters = orderedAncestorParameters();
                    SciElement[] elements = new SciElement[parameters.Length];
                    for (int i = 0; i < parameters.Length; i++)
                        elements[i] = (SciElement)parameters[i];
                    SciClass ancestor = (SciClass)((SciTemplateEx)dstClass).getInstantiation((SciElement)null, elements);
                    processInheritance(srcClass, ancestor);
                }
                else
                    processInheritance(srcClass, dstClass);
            }
        }

        /// <summary>
        /// For each used name, takes the first recorded element that matches it, either by getName
        /// or by getText for SciObjects. Both are checked because TemplateParametersVisitor records
        /// by text and collectSpecializedParameters records by name. Names with no match are
        /// skipped, so the result can be shorter than the name set.
        /// </summary>
        private object[] orderedAncestorParameters()
        {
            // Follows the order of usedTemplateParameterNames, which also orders the destination
            // parameter list.
            java.util.ArrayList ordered = new java.util.ArrayList();
            java.util.Iterator names = usedTemplateParameterNames.iterator();
            while (names.hasNext())
            {
                object name = names.next();
                java.util.Iterator tps = newTpsForDstClassAncestor.iterator();
                while (tps.hasNext())
                {
                    SciElement tp = (SciElement)tps.next();
                    if (name.Equals(tp.getName()) || (tp is SciObject && name.Equals(((SciObject)tp).getText())))
                    {
                        ordered.add(tp);
                        break;
                    }
                }
            }
            return ordered.toArray();
        }

        /// <summary>
        /// A class that is not a template leaves the set empty, so none of its references count as
        /// template parameters.
        /// </summary>
        private void collectTemplateParameterNames(SciClass srcClass)
        {
            srcTemplateParameterNames.clear();
            if (srcClass is SciTemplate)
            {
                SciTemplate template = (SciTemplate)srcClass;
                SciTemplateParameterEnumeration parameters = template.getTemplateParameterList().parameters();
                while (parameters.hasMoreElements())
                    srcTemplateParameterNames.add(parameters.nextTemplateParameter().getName());
            }
        }

        private void collectUsedTemplateParameters(SciMember member)
        {
            member.visitReferences(new TemplateParametersVisitor(this), true);
        }

        /// <summary>
        /// For each specialized parameter, the value is taken as a reference. If the referenced
        /// element's name is a source template parameter, the element and its name are recorded.
        /// Example: a member that uses List&lt;T&gt;, where T is a parameter of the source class,
        /// records T.
        /// </summary>
        private void collectSpecializedParameters(SciTemplateInstantiation instantiation)
        {
            SciTemplateSpecializedParameterEnumeration parameters = instantiation.getSpecializedParameters();
            while (parameters.hasMoreElements())
            {
                SciTemplateSpecializedParameter parameter = parameters.nextSpecializedParameter();
                SciElement element = ((SciReference)parameter.getValue()).getReferencedElement();
                if (srcTemplateParameterNames.contains(element.getName()))
                {
                    newTpsForDstClassAncestor.add(element);
                    usedTemplateParameterNames.add(element.getName());
                }
            }
        }

        /// <summary>
        /// Writes the used names joined by bare commas, e.g. {T, U} gives "T,U"; with no used names
        /// the parameter list text becomes empty.
        /// </summary>
        private void setDestinationTemplateParameters(SciClass dstClass)
        {
            if (dstClass is SciTemplate)
            {
                SciTemplate template = (SciTemplate)dstClass;
                java.lang.StringBuffer text = new java.lang.StringBuffer();
                java.util.Iterator names = usedTemplateParameterNames.iterator();
                while (names.hasNext())
                {
                    string name = (string)names.next();
                    text.append(name);
                    if (names.hasNext())
                        text.append(",");
                }
                template.getTemplateParameterList().setText(text.ToString());
            }
        }

        /// <summary>
        /// Plain classes receive an added base; every other kind has its ancestor changed instead.
        /// </summary>
        public virtual void processInheritance(SciClass sourceClass, SciClass ancestor)
        {
            if (sourceClass.getKind().Equals(com.elrevia.tg.sci.SciElementKind.CLASS))
                getChanger().addInheritance(sourceClass, ancestor);
            else
                getChanger().changeAncestor(sourceClass, ancestor);
        }

        public virtual com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode createDestinationClassNode()
        {
            string className = getExtractParameters().getClassName();
            string nmspc = getExtractParameters().getNamespaceName();
            SciFile dstFile = getLanguageHelper().getFileToPasteInto(nmspc, getProject());
            // The label uses the existing target file's name when there is one, otherwise the
            // localized new-file text built from the name that file would get. The class label
            // then wraps it.
            string label = (dstFile!=null) ? dstFile.getName() : I18n.getInstance().loadString("Extract.base.newfile.node", getLanguageHelper().getNewFileName(className, nmspc, getProject()));
            label = I18n.getInstance().loadString("Extract.base.class.node", className, label);
            com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode dstClassNode = new com.elrevia.refactoring.plugins.util.preview.
                MutablePreviewNode(label, PreviewInfoNode.NodeKind.FILE);
            // Only an existing file can be opened from the node; _refactor later sets the open
            // info to the created class.
            if (dstFile != null)
                dstClassNode.setOpenInfo(new com.elrevia.refactoring.plugins.util.preview.SciObjOpenInfo(dstFile, true));
            return (dstClassNode);
        }

        public virtual SciClass tryFindDstClass()
        {
            if (!m_dstClassWasSearched)
            {
                m_dstClassWasSearched = true;
                ExtractParameters parameters = getExtractParameters();
                // An empty namespace gives the bare class name. Otherwise the name is namespace,
                // the language's FQN separator and class name, e.g. "N" and "C" with "." give
                // "N.C".
                string destinationName = (!"".Equals(parameters.getNamespaceName())) ? 
                    parameters.getNamespaceName() + getLanguageHelper().getFqnSeparator() + parameters.getClassName() : parameters.getClassName();
                m_dstClass = getProject().findClass(destinationName);
            }
            return (m_dstClass);
        }

        /// <summary>
        /// Visits each reference of a moved member. A referenced template parameter whose text is
        /// one of the source's parameter names is recorded in the worker's sets, and a referenced
        /// template instantiation has its specialized parameters scanned the same way. It always
        /// returns null, and references with no resolved element are ignored.
        /// </summary>
        public class TemplateParametersVisitor : SciReferenceVisitor
        {
            private ExtractWorkerBase worker;

            public virtual object visitReference(SciReference @ref)
            {
                SciElement refedElement = @ref.getReferencedElement();
                if (refedElement != null)
                {
                    if (refedElement is SciTemplateParameter && worker.srcTemplateParameterNames.contains(((SciObject)refedElement).getText()))
                    {
                        worker.newTpsForDstClassAncestor.add(refedElement);
                        worker.usedTemplateParameterNames.add(((SciObject)refedElement).getText());
                    }
                    if (refedElement is SciTemplateInstantiation)
                        worker.collectSpecializedParameters((SciTemplateInstantiation)refedElement);
                }
                return (null);
            }

            public TemplateParametersVisitor(ExtractWorkerBase worker)
            {
                this.worker = worker;
            }
        }
    }
}
