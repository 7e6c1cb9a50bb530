/*
 * Implements the extract-method refactoring over a selected range of a source file. init asks a
 * SelectedStatementsSearcher for the selected statements and their enclosing class, element,
 * routine and block. It then runs an Investigator over that block to get parameters, the returned
 * variable and the variables to declare, and fills the ExtractMethodParameters with the static
 * options, a body preview and a signature preview. _refactor later builds the rewritten routine
 * body around a call, creates and pastes the new method, and installs the new body. init must run
 * before checkParameters, getProblems or _refactor, because those read the fields init sets.
 */
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.refactoring.plugins.searcher.selection;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.cor;
using java.lang;
using System;

namespace com.elrevia.refactoring.plugins.extractMethod
{
    /// <summary>
    /// Worker driving one extract-method run; its state is filled by init and then read by the text
    /// builders and by _refactor.
    /// </summary>
    [JavaFlags(32)]
    public class ExtractMethodWorker : RefactoringWorkerBase
    {
        /// <summary>
        /// Chosen in init: BaseInvestigator when the language helper can pass parameters by
        /// reference, otherwise JavaInvestigator.
        /// </summary>
        private Investigator investigator;
        /// <summary>
        /// Set once by init; the signature, call, declaration and body builders all read it, so
        /// they fail if init has not run.
        /// </summary>
        private InvestigationResultSet investigationResult;
        /// <summary>
        /// Statements found by the searcher; createBodyTextToReplace takes its first and last
        /// entries, so at least one is required there.
        /// </summary>
        private SciObjectList selectedObjects;
        private SciClass containingClass;
        private SciElement containingElement;
        private SciFile file;
        /// <summary>
        /// Holds the raw offsets from the parameters until init replaces both bounds with the
        /// searcher's adjusted ones.
        /// </summary>
        private int selectionStart;
        private int selectionEnd;
        /// <summary>
        /// After init, the outermost routine that lacks property 38 (see findOuterRoutine); this
        /// routine's body is the one rewritten.
        /// </summary>
        private SciRoutine containingRoutine;
        /// <summary>
        /// Set to true only by findOuterRoutine; when true, createMethod pastes next to
        /// containingRoutine instead of containingElement.
        /// </summary>
        private bool routineIsNested;

        [JavaFlags(0)]
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public ExtractMethodWorker(ExtractMethodParameters @params) : base(@params)
        {
            // Only the file and raw bounds are captured here; everything else waits for init.
            routineIsNested = false;
            file = @params.getFile();
            selectionStart = @params.getSelectionStart();
            selectionEnd = @params.getSelectionEnd();
        }

        /// <summary>
        /// Rejects the run when the chosen name is not a valid identifier for the project's
        /// language, or when the containing class already has a member whose signature equals the
        /// one built by getNewMethodSignature.
        /// </summary>
        public override bool checkParameters()
        {
            ExtractMethodWorker extractMethodWorker = this;
            string name = extractMethodWorker.getExtractParameters().getName();
            if (!((RefactoringWorkerBase)extractMethodWorker).getProject().getLanguageHelper().isValidIdentifier(name))
            {
                return false;
            }
            if (SciUtil.findMemberBySignature(extractMethodWorker.containingClass, extractMethodWorker.getNewMethodSignature()) != null)
            {
                return false;
            }
            return true;
        }

        private string getNewMethodSignature()
        {
            ExtractMethodWorker extractMethodWorker = this;
            SciVariableList sciVariableList = extractMethodWorker.investigationResult.parmPrototypes;
            // One flag per parameter, read by the same index as parmPrototypes.
            bool[] array = extractMethodWorker.investigationResult.parmModifiers;
            StringBuffer stringBuffer = new StringBuffer(extractMethodWorker.getExtractParameters().getName());
            stringBuffer.append("(");
            for (int i = 0; i < sciVariableList.size(); i++)
            {
                if (i > 0)
                {
                    stringBuffer.append(',');
                }
                if (array[i])
                {
                    stringBuffer.append("ref@");
                }
                SciType type = sciVariableList.get(i).getType();
                string text = ((SciObject)type).getText();
                // A resolved reference wins over the written text, so differently spelled names of
                // one type give the same key.
                SciElement referencedElement = ((SciReference)type).getReferencedElement();
                if (referencedElement != null)
                {
                    text = referencedElement.getQualifiedName();
                }
                stringBuffer.append(text);
            }
            stringBuffer.append(")");
            return stringBuffer.ToString();
        }

        /// <summary>
        /// The parameters given to the constructor are read back through the base class and cast to
        /// the extract-method type.
        /// </summary>
        private ExtractMethodParameters getExtractParameters()
        {
            return (ExtractMethodParameters)(object)((RefactoringWorkerBase)this).getParameters();
        }

        /// <summary>
        /// Preview is not offered: no preview root is built, and canPreview reports false.
        /// </summary>
        [JavaFlags(4)]
        public override PreviewInfoNode createPreviewRoot()
        {
            return null;
        }

        public override bool canPreview()
        {
            return false;
        }

        /// <summary>
        /// Nothing to do here; the analysis runs in init and the edits run in _refactor.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public override void prepare()
        {
        }

        /// <summary>
        /// Edits the file in three steps. The replacement text is computed first, so the selected
        /// objects' offsets are read against the untouched routine body. Next the new method is
        /// created and pasted. Last, the text is parsed into a code block and set as the routine
        /// body. Factory failures are rethrown as RefactoringException with the same message.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        [JavaFlags(4)]
        public override void _refactor()
        {
            ExtractMethodWorker extractMethodWorker = this;
            string text = extractMethodWorker.createBodyTextToReplace();
            extractMethodWorker.createMethod();
            try
            {
                SciCodeBlock sciCodeBlock = ((SciObject)extractMethodWorker.containingClass).getProject().getGenericFactory().newCodeBlock(text);
                extractMethodWorker.setRoutineBody(sciCodeBlock);
            }
            catch (SciGenericFactoryException ex)
            {
                SciGenericFactoryException ex2 = ex;
                throw new com.elrevia.refactoring.service.RefactoringException(ex2.getMessage());
            }
        }

        /// <summary>
        /// Creates the declaration from text in the containing class, gives it a body built from
        /// the selection, and pastes it into the class next to the anchor element. It throws a
        /// localized RefactoringException when the class refuses the paste. Factory errors are
        /// rewrapped with their message.
        /// </summary>
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual void createMethod()
        {
            ExtractMethodWorker extractMethodWorker = this;
            try
            {
                string text = extractMethodWorker.createDeclarationText();
                SciGenericFactory genericFactory = ((SciObject)extractMethodWorker.containingClass).getProject().getGenericFactory();
                SciMember member = genericFactory.newMember(text, extractMethodWorker.containingClass);
                // The body is built after the member exists, because createMethodBodyText takes
                // its indent from the new operation.
                SciCodeBlock codeBlock = genericFactory.newCodeBlock(extractMethodWorker.createMethodBodyText((SciOperation)(object)member));
                ((SciRoutine)member).setBody(codeBlock);
                // For a nested routine the anchor is the enclosing outer routine, so the new
                // method lands at class level rather than beside an inner routine.
                SciElement sciElement;
                if (extractMethodWorker.routineIsNested)
                {
                    sciElement = extractMethodWorker.containingRoutine;
                }
                else
                {
                    sciElement = extractMethodWorker.containingElement;
                }
                if (((SciContainer)extractMethodWorker.containingClass).canPaste((SciObject)member, (SciObject)sciElement, false))
                {
                    ((SciContainer)extractMethodWorker.containingClass).paste((SciObject)member, (SciObject)sciElement, false);
                }
                else
                {
                    throw new com.elrevia.refactoring.service.RefactoringException(com.elrevia.refactoring.service.I18n.getInstance().loadString("ExtractMethod.cant.paste.method"));
                }
            }
            catch (SciGenericFactoryException ex)
            {
                SciGenericFactoryException ex2 = ex;
                throw new com.elrevia.refactoring.service.RefactoringException(ex2.getMessage());
            }
        }

        /// <summary>
        /// Rewrites the body text. It keeps everything before the first selected object, inserts
        /// declarations for varsToDeclareOutside and then the call text, and resumes after the last
        /// selected object. Offsets are relative to the body's start. Example: body starts at 100,
        /// first selection at 120, last ends at 130 gives prefix text[0..20) and a suffix from
        /// index 30, or from 31 when text[30] is ';'.
        /// </summary>
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual string createBodyTextToReplace()
        {
            ExtractMethodWorker extractMethodWorker = this;
            SciCodeBlock sciCodeBlock = extractMethodWorker.getRoutineBody();
            if (sciCodeBlock == null)
            {
                // With no body there is nothing to rewrite, and the empty string becomes the new
                // body text.
                return "";
            }
            SciTextPositions positions = ((SciObject)sciCodeBlock).getPositions();
            if (positions == null)
            {
                throw new com.elrevia.refactoring.service.RefactoringException("Can't change body due to its null positions");
            }
            int startOffset = positions.getStartOffset();
            int offset = extractMethodWorker.selectedObjects.get(0).getPositions().getStartOffset() - startOffset;
            int offset2 = extractMethodWorker.selectedObjects.get(extractMethodWorker.selectedObjects.size() - 1).getPositions().getEndOffset() - startOffset;
            string text = ((SciObject)sciCodeBlock).getText();
            StringBuffer stringBuffer = new StringBuffer();
            stringBuffer.append(text.Substring(0, offset));
            // These are variables whose declarations must stay in the routine, placed before the
            // call so later code still sees them.
            SciVariableEnumeration sciVariableEnumeration = extractMethodWorker.investigationResult.varsToDeclareOutside.elements();
            while (((java.util.Enumeration)sciVariableEnumeration).hasMoreElements())
            {
                stringBuffer.append(extractMethodWorker.getExtractHelper().createVariableDeclaration(sciVariableEnumeration.nextSciVariable()));
            }
            stringBuffer.append(extractMethodWorker.createCallText());
            // A trailing ';' after the last selected object is dropped so it does not follow the
            // call text twice.
            int num = ((text[offset2] != ';') ? 0 : 1);
            stringBuffer.append(text.Substring(offset2 + num));
            return stringBuffer.ToString();
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        private SciCodeBlock getRoutineBody()
        {
            return containingRoutine.getBody();
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        private void setRoutineBody(SciCodeBlock body)
        {
            containingRoutine.setBody(body);
        }

        /// <summary>
        /// The language-specific helper is looked up from the project on each call rather than
        /// cached.
        /// </summary>
        private ExtractMethodLanguageHelper getExtractHelper()
        {
            return ExtractMethodLanguageHelperAccess.getHelper(((RefactoringWorkerBase)this).getProject());
        }

        /// <summary>
        /// The helper gets the returned variable, whether that variable must also be declared at
        /// the call site, the method name, and the parameter list with its ref flags.
        /// </summary>
        private string createCallText()
        {
            ExtractMethodWorker extractMethodWorker = this;
            return extractMethodWorker.getExtractHelper().createCallText(extractMethodWorker.investigationResult.var2ret, extractMethodWorker.investigationResult.declareVar2ret, extractMethodWorker.getExtractParameters().getName(), extractMethodWorker.investigationResult.parmPrototypes, extractMethodWorker.investigationResult.parmModifiers);
        }

        /// <summary>
        /// Returns the first child object of the routine body, or null when there is no body or it
        /// is empty.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        private SciObject getFirstBodyObject()
        {
            ExtractMethodWorker extractMethodWorker = this;
            SciCodeBlock sciCodeBlock = extractMethodWorker.getRoutineBody();
            if (sciCodeBlock != null)
            {
                SciObjectEnumeration sciObjectEnumeration = ((SciContainer)sciCodeBlock).objects();
                if (((java.util.Enumeration)sciObjectEnumeration).hasMoreElements())
                {
                    return sciObjectEnumeration.nextSciObject();
                }
            }
            return null;
        }

        /// <summary>
        /// Produces a leading newline, an optional doc comment, the routine's indent (default one
        /// tab), and the helper's declaration line. init uses the same text for the signature
        /// preview, and createMethod uses it to create the member.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        private string createDeclarationText()
        {
            ExtractMethodWorker extractMethodWorker = this;
            string indent = SciTools.getIndent(extractMethodWorker.containingRoutine, "\t");
            StringBuffer stringBuffer = new StringBuffer(TextUtils.NL);
            ExtractMethodParameters extractMethodParameters = extractMethodWorker.getExtractParameters();
            string comment = extractMethodParameters.getComment();
            // A null or empty comment skips the doc comment entirely; otherwise the text is
            // wrapped in summary tags and formatted by the language helper at the same indent.
            if (comment != null && !comment.ToString().Equals(""))
            {
                StringBuffer stringBuffer2 = new StringBuffer("<summary>");
                stringBuffer2.append(TextUtils.NL);
                stringBuffer2.append(comment);
                stringBuffer2.append(TextUtils.NL);
                stringBuffer2.append("</summary>");
                stringBuffer.append(((RefactoringWorkerBase)extractMethodWorker).getLanguageHelper().makeDocComment(stringBuffer2.ToString(), indent));
            }
            stringBuffer.append(indent);
            stringBuffer.append(extractMethodWorker.getExtractHelper().createMethodDeclaration(extractMethodParameters.isStatic(), extractMethodParameters.getVisibility(), extractMethodWorker.investigationResult.var2ret, extractMethodParameters.getName(), extractMethodWorker.investigationResult.parmPrototypes, extractMethodWorker.investigationResult.parmModifiers, null));
            return stringBuffer.ToString();
        }

        /// <summary>
        /// The outer indent comes from the new operation, defaulting to two tabs, and the inner
        /// indent adds four spaces. The helper lays out the inner declarations, the selected
        /// objects and the returned variable with them.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        private string createMethodBodyText(SciOperation operation)
        {
            ExtractMethodWorker extractMethodWorker = this;
            string indent = SciTools.getIndent(operation, "\t\t");
            string indent2 = indent + "    ";
            return extractMethodWorker.getExtractHelper().createMethodBody(extractMethodWorker.investigationResult.varsToDeclareInside, extractMethodWorker.investigationResult.parmPrototypes, extractMethodWorker.selectedObjects.elements(), extractMethodWorker.investigationResult.var2ret, indent, indent2);
        }

        /// <summary>
        /// Refactoring is allowed exactly when checkParameters passes.
        /// </summary>
        [JavaFlags(4)]
        public override bool _canRefactor()
        {
            return checkParameters();
        }

        /// <summary>
        /// Performs all analysis and must precede every other step. It resolves the selection,
        /// climbs to the outer routine, investigates the block, sets the static options, and stores
        /// the body and signature previews in the parameters.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public override void init()
        {
            ExtractMethodWorker extractMethodWorker = this;
            SelectedStatementsSearcher selectedStatementsSearcher = new SelectedStatementsSearcher();
            // The searcher may widen or narrow the selection, so its bounds replace the raw ones
            // before investigation.
            selectedStatementsSearcher.advanced_search(extractMethodWorker.file, extractMethodWorker.selectionStart, extractMethodWorker.selectionEnd);
            extractMethodWorker.selectedObjects = selectedStatementsSearcher.getObjects();
            extractMethodWorker.selectionStart = selectedStatementsSearcher.getSelectionStart();
            extractMethodWorker.selectionEnd = selectedStatementsSearcher.getSelectionEnd();
            extractMethodWorker.containingClass = selectedStatementsSearcher.getContainingClass();
            extractMethodWorker.containingElement = selectedStatementsSearcher.getContainingElement();
            extractMethodWorker.containingRoutine = selectedStatementsSearcher.getContainingRoutine();
            // Overwrites the searcher's routine with the outermost routine that lacks property 38,
            // setting routineIsNested on the way if it climbs.
            extractMethodWorker.containingRoutine = extractMethodWorker.findOuterRoutine(extractMethodWorker.containingRoutine);
            if (extractMethodWorker.getExtractHelper().canPassParametersByReference())
            {
                extractMethodWorker.investigator = new BaseInvestigator(extractMethodWorker.containingClass, extractMethodWorker.selectedObjects);
            }
            else
            {
                extractMethodWorker.investigator = new JavaInvestigator(extractMethodWorker.containingClass, extractMethodWorker.selectedObjects);
            }
            // Can throw BadSelectionException, which leaves the worker without an investigation
            // result.
            extractMethodWorker.investigationResult = extractMethodWorker.investigator.investigate(selectedStatementsSearcher.getContainingBlock(), extractMethodWorker.selectionStart, extractMethodWorker.selectionEnd);
            extractMethodWorker.getExtractHelper().checkOnPreparation(selectedStatementsSearcher);
            // Static handling has three cases: if the code cannot be static, the option is forced
            // off and locked; if the containing element has property 7, it is forced on and
            // locked; otherwise it starts off and the user may enable it.
            if (!extractMethodWorker.investigationResult.mayBeStatic)
            {
                extractMethodWorker.getExtractParameters().setStatic(false);
                extractMethodWorker.getExtractParameters().setStaticEnabled(false);
            }
            else if (extractMethodWorker.containingElement.hasProperty(7))
            {
                extractMethodWorker.getExtractParameters().setStatic(true);
                extractMethodWorker.getExtractParameters().setStaticEnabled(false);
            }
            else
            {
                extractMethodWorker.getExtractParameters().setStatic(false);
                extractMethodWorker.getExtractParameters().setStaticEnabled(true);
            }
            // Builds the body preview from each selected object's trimmed text on its own line.
            StringBuffer stringBuffer = new StringBuffer();
            SciObjectEnumeration sciObjectEnumeration = extractMethodWorker.selectedObjects.elements();
            while (((java.util.Enumeration)sciObjectEnumeration).hasMoreElements())
            {
                SciObject sciObject = sciObjectEnumeration.nextSciObject();
                string text = sciObject.getText().Trim();
                stringBuffer.append(text);
                char c = stringBuffer.charAt(stringBuffer.length() - 1);
                // Statements not already ending in '}' or ';' get a ';', so "x = 1" becomes "x =
                // 1;\n", while a block ending in '}' is kept as is.
                if (sciObject is SciStatement && '}' != c && ';' != c)
                {
                    stringBuffer.append(';');
                }
                stringBuffer.append('\n');
            }
            extractMethodWorker.getExtractParameters().setBodyText(((object)stringBuffer).ToString());
            // The preview signature is the real declaration text passed through the helper's
            // presentable form.
            extractMethodWorker.getExtractParameters().setNewSignature(extractMethodWorker.getExtractHelper().makePresentableDeclaration(extractMethodWorker.createDeclarationText()));
        }

        /// <summary>
        /// Unlike checkParameters, which blocks the run, this only adds a warning when a member
        /// with the new signature is found with the extra true lookup flag. The message names the
        /// member and the class that holds it.
        /// </summary>
        public override ProblemList getProblems()
        {
            ExtractMethodWorker extractMethodWorker = this;
            ProblemList problems = base.getProblems();
            SciMember sciMember = SciUtil.findMemberBySignature(extractMethodWorker.containingClass, extractMethodWorker.getNewMethodSignature(), true);
            if (sciMember != null)
            {
                problems.add(new com.elrevia.refactoring.service.Problem(com.elrevia.refactoring.service.Problem.Severity.WARNING, com.elrevia.refactoring.service.I18n.getInstance().loadString("ExtractMethod.name.exists.brief", (object)((SciElement)sciMember).getName()), com.elrevia.refactoring.service.I18n.getInstance().loadString("ExtractMethod.name.exists.full", (object)((SciElement)sciMember).getName(), (object)((SciElement)((SciMember)sciMember).getContainingClass()).getName())));
            }
            return problems;
        }

        /// <summary>
        /// Returns the routine unchanged unless it has property 38. Otherwise it marks
        /// routineIsNested and walks outward from owner to owner until it reaches a routine without
        /// property 38.
        /// </summary>
        private SciRoutine findOuterRoutine(SciRoutine routine)
        {
            if (!((SciElement)routine).hasProperty(38))
            {
                return routine;
            }
            routineIsNested = true;
            SciObject sciObject;
            // The empty loop does all the work in its header. Each step takes the current object's
            // containing scope as a code block and moves to that block's owner, stopping at the
            // first SciRoutine lacking property 38.
            for (sciObject = ((SciCodeBlock)(object)((SciObject)routine).getContainingScope()).getOwner(); !(sciObject is SciRoutine) || ((SciElement)(SciRoutine)(object)sciObject).hasProperty(38); sciObject = ((SciCodeBlock)(object)sciObject.getContainingScope()).getOwner())
            {
            }
            return (SciRoutine)(object)sciObject;
        }

        /// <summary>
        /// The display name is a localized string; the description below is always empty.
        /// </summary>
        public override string getName()
        {
            return com.elrevia.refactoring.service.I18n.getInstance().loadString("ExtractMethod.worker.name");
        }

        public override string getDescription()
        {
            return "".ToString();
        }
    }
    /// <summary>
    /// Output of an Investigator, read by ExtractMethodWorker to build signatures, calls,
    /// declarations and bodies.
    /// </summary>
    [JavaFlags(32)]
    public class InvestigationResultSet
    {
        /// <summary>
        /// Starts as true; investigate replaces it with the visitor's verdict.
        /// </summary>
        public bool mayBeStatic;
        public bool declareVar2ret;
        /// <summary>
        /// The variable whose value the new method hands back to the caller; null until an
        /// investigator sets one.
        /// </summary>
        public SciVariable var2ret;
        public SciVariableList varsToDeclareOutside;
        public SciVariableList varsToDeclareInside;
        public SciVariableList parmPrototypes;
        /// <summary>
        /// Not allocated here; getNewMethodSignature reads it by the parmPrototypes index, so it
        /// needs at least that many entries before the signature is built.
        /// </summary>
        public bool[] parmModifiers;

        [JavaFlags(0)]
        public InvestigationResultSet()
        {
            mayBeStatic = true;
            declareVar2ret = false;
            var2ret = null;
            varsToDeclareOutside = new SciVariableList();
            varsToDeclareInside = new SciVariableList();
            parmPrototypes = new SciVariableList();
        }

        /// <summary>
        /// Calls ObjectImpl.clone on this object and then returns the base shallow copy.
        /// </summary>
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Returns the Java-style object string via ObjectImpl.
        /// </summary>
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
    /// <summary>
    /// Working data filled during investigate by the Visitor and RefAnalyzer, then handed to
    /// fillResultSet.
    /// </summary>
    [JavaFlags(32)]
    public class InvestigationWorkSet
    {
        public SciVariableList referencedAfterSelection;
        public SciVariableList referencedInSelection;
        /// <summary>
        /// Allocated by investigate with one slot per referencedInSelection entry, all zero before
        /// RefAnalyzer records modes.
        /// </summary>
        public int[] referenceModes;
        public SciVariableList alteredInSelection;
        public SciVariableSet declaredInSelection;
        /// <summary>
        /// TreeSets keep their elements sorted, so whatever goes into these sets must be comparable
        /// with the other elements.
        /// </summary>
        public java.util.Set throwSet;
        public java.util.Set catchedSet;

        [JavaFlags(0)]
        public InvestigationWorkSet()
        {
            referencedAfterSelection = new SciVariableList();
            referencedInSelection = new SciVariableList();
            alteredInSelection = new SciVariableList();
            declaredInSelection = new SciVariableSet();
            throwSet = new java.util.TreeSet();
            catchedSet = new java.util.TreeSet();
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
    /// <summary>
    /// Base for the analyses that decide the new method's parameters and return. The shared walk
    /// lives in investigate, and subclasses only turn the work set into results.
    /// </summary>
    [JavaFlags(1056)]
    public abstract class Investigator
    {
        private SciClass containingClass;
        private SciObjectList selectedObjects;
        private InvestigationWorkSet workSet;
        private InvestigationResultSet resultSet;

        /// <summary>
        /// Subclass hook, called last in investigate with the filled work set; it may reject the
        /// selection with BadSelectionException.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/selection/BadSelectionException;")]
        [JavaFlags(1028)]
        public abstract void fillResultSet(InvestigationWorkSet workSet, InvestigationResultSet resultSet);

        public Investigator(SciClass cls, SciObjectList objects)
        {
            containingClass = cls;
            selectedObjects = objects;
        }

        /// <summary>
        /// Each call starts from a fresh work set and result set. A Visitor walks the whole block
        /// with the selection bounds; a return or a jump leaving the selection throws a localized
        /// BadSelectionException. RefAnalyzer then visits each selected statement to record
        /// reference modes, and the subclass fills the results.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/selection/BadSelectionException;")]
        public virtual InvestigationResultSet investigate(SciCodeBlock codeBlock, int start, int end)
        {
            workSet = new InvestigationWorkSet();
            resultSet = new InvestigationResultSet();
            Visitor visitor = new Visitor(containingClass, start, end, workSet);
            visitor.processCodeBlock(codeBlock);
            if (visitor.isReturnFound())
            {
                throw new BadSelectionException(com.elrevia.refactoring.service.I18n.getInstance().loadString("ExtractMethod.RETURN".ToString()));
            }
            if (visitor.isJumpOutFound())
            {
                throw new BadSelectionException(com.elrevia.refactoring.service.I18n.getInstance().loadString("ExtractMethod.JUMPOUT", (object)((SciObject)visitor.getJumpOut()).getText()));
            }
            resultSet.mayBeStatic = visitor.mayBeStatic();
            InvestigationWorkSet investigationWorkSet = workSet;
            // The mode array must match referencedInSelection in size, because RefAnalyzer gets
            // both and indexes them together.
            investigationWorkSet.referenceModes = new int[workSet.referencedInSelection.size()];
            Util.fill(workSet.referenceModes, 0);
            RefAnalyzer refAnalyzer = new RefAnalyzer(workSet.referencedInSelection, workSet.referenceModes);
            for (int num2 = 0; num2 < selectedObjects.size(); num2++)
            {
                // Selected objects that are not statements are skipped by the reference analysis.
                if (selectedObjects.get(num2) is SciStatement)
                {
                    refAnalyzer.visit((SciStatement)(object)selectedObjects.get(num2));
                }
            }
            fillResultSet(workSet, resultSet);
            return resultSet;
        }

        /// <summary>
        /// Calls ObjectImpl.clone on this object and then returns the base shallow copy.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public new virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Returns the Java-style object string via ObjectImpl.
        /// </summary>
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
