/*
 * Collects refactoring edits into queues instead of applying them at once, and applies them in a
 * fixed order when commit runs. Reference, directive, initializer, parameter, rename, move and
 * import requests become small Change objects, or go straight to a TextualChanger for text inside
 * bodies, attributes and similar regions. Directive and deferred-reference changes go to
 * sciChanges, which runs first; then the text changer commits; then everything in changes runs.
 * The newNames map records pending renames, so names built before commit, such as directive text,
 * already reflect them.
 */
#region Imports

using System;

using java.util;
using StringBuffer = java.lang.StringBuffer;
using RuntimeException = java.lang.RuntimeException;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.visitor;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;

#endregion

namespace com.elrevia.refactoring.plugins.changer {
    public class NonDeepChangerImpl : DeepChangerImpl {
        /// <summary>
        /// Lets the nested SciRefChange reach DeepChangerImpl's changeReference; calling
        /// changeReference directly would hit the override below and only queue the change again.
        /// </summary>
        private SciTextPositions baseChangeReference(SciReference sciRef, SciElement el2change) {
            return base.changeReference(sciRef, el2change);
        }

        /// <summary>
        /// Works out the replacement name for the reference and passes it on together with the
        /// element. Because the element is passed, a reference found in no special text region is
        /// queued as a SciRefChange.
        /// </summary>
        public override SciTextPositions changeReference(SciReference sciRef, SciElement el2change) {
            string newText = getRefNameToChange(sciRef, el2change);
            return changeReference(sciRef, el2change, newText);
        }

        /// <summary>
        /// With a null element, a reference that matches none of the text regions produces no
        /// change and null is returned.
        /// </summary>
        public override SciTextPositions changeReference(SciReference sciRef, string str) {
            // this variant is used for refs with string replacement
            return changeReference(sciRef, null, str);
        }

        /// <summary>
        /// Queued in sciChanges, so it runs before text edits and the other changes on commit.
        /// el2change is cast to SciClass, so it must be a class or null; with null and no text, the
        /// directive is later deleted.
        /// </summary>
        public override SciTextPositions changeReference(SciAliasDirective aliasDirective, SciElement el2change) {
            addAffectedFile(aliasDirective.getContainingFile());
            sciChanges.add(new SciDirectiveChange(this, aliasDirective, (SciClass) el2change));
            return null;
        }

        /// <summary>
        /// Also queued in sciChanges; the directive's text is replaced wholesale by newText when
        /// the change runs.
        /// </summary>
        public override SciTextPositions changeReference(SciDirective dir, string newText) {
            addAffectedFile(dir.getContainingFile());
            sciChanges.add(new SciDirectiveChange(this, dir, newText));
            return null;
        }

        /// <summary>
        /// Picks how to edit by where the reference sits, checking in this order: split directive
        /// reference, attribute, body, field initializer, implements list, constraint. The text
        /// changer applies edits in the first five regions only when it commits. Only when none of
        /// these match and an element is given does it queue a model-level SciRefChange.
        /// </summary>
        private SciTextPositions changeReference(SciReference sciRef, SciElement el2change, string newText) {
            addAffectedFile(sciRef.getContainingFile());
            // A split reference whose original is a directive is rewritten as a whole new
            // directive name, not by editing the reference text.
            if (sciRef is SplitReference && ((SplitReference) sciRef).getOriginalReference() is SciDirectiveAsSciReference) {
                return changeDirectiveAsReference(sciRef, newText);
            }

            SciNetAttribute containingAttribute = SciTools.getContainingAttribute(sciRef);
            if (containingAttribute != null) {
                // The attribute's owner is passed along with the reference and text.
                return textChanger.changeTextInAttribute(sciRef, newText, SciTools.getAttributeOwner(containingAttribute));
            } else if (SciTools.isInBody(sciRef)) {
                return textChanger.changeTextInBody(sciRef, newText);
            } else if (SciTools.isInFieldInitializer(sciRef)) {
                SciAttribute att = SciTools.getAttributeWithInitializer(sciRef);
                // If no attribute carries the initializer, control leaves the chain and the method
                // returns null.
                if (att != null) return textChanger.changeTextInFieldInitializer(sciRef, newText, att);
            } else if (SciTools.isInImplementsList(sciRef)) {
                // The reference's owner is taken to be an interface member specifier, and its own
                // owner is the member whose implements list is edited.
                return textChanger.changeTextInImplementsList(sciRef, newText, (SciMember) ((SciInterfaceMemberSpecifier) sciRef.getOwner()).getOwner());
            } else if (SciTools.isInConstraint(sciRef)) {
                SciTemplate t = SciTools.getConstraintOwner(sciRef);
                return textChanger.changeTextInConstraint(sciRef, newText, t);
            } else if (el2change != null) {
                SciTextPositions sciChange = new SciRefChange(this, sciRef, el2change);
                changes.add(sciChange);
                return sciChange;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the directive's full dotted name with the referenced element's segment replaced
        /// by newName. Example: directive names A.B.C, the reference points at B and newName is X.
        /// The first loop gives ".C", X is inserted to give "X.C", and the outer loop adds "A." to
        /// give "A.X.C". The result is queued as a directive text change.
        /// </summary>
        public virtual SciTextPositions changeDirectiveAsReference(SciReference sciRef, String newName) {
            SciDirectiveAsSciReference originalReference = (SciDirectiveAsSciReference) ((SplitReference) sciRef).getOriginalReference();
            SciElement referencedElement = sciRef.getReferencedElement();
            SciElement directiveElement = originalReference.getReferencedElement();
            StringBuffer bf = new StringBuffer();
            // Walks up from the directive's target, prepending ".name" for each level below the
            // renamed element. It stops only when it reaches the reference's element, so that
            // element must lie on the directive target's scope chain.
            while (!referencedElement.Equals(directiveElement)) {
                bf.insert(0, directiveElement.getName()).insert(0, '.');
                directiveElement = GetElement(directiveElement.getContainingScope());
            }
            // The renamed segment goes in place of the element's old name.
            bf.insert(0, newName);
            directiveElement = GetElement(directiveElement.getContainingScope());
            // Adds every enclosing element's name until GetElement returns null for a scope that
            // is neither an element nor a namespace declaration.
            while (directiveElement != null) {
                bf.insert(0, '.').insert(0, directiveElement.getName());
                directiveElement = GetElement(directiveElement.getContainingScope());
            }

            return changeReference(originalReference.getDirective(), bf.ToString());
        }

        /// <summary>
        /// Turns a scope into the element that names it. A namespace declaration maps to its
        /// namespace, and any other non-element scope yields null, which ends the name-building
        /// loops.
        /// </summary>
        private static SciElement GetElement(SciScope scope) {
            if (scope is SciElement) {
                return (SciElement) scope;
            }
            if (scope is SciNamespaceDeclaration) {
                return ((SciNamespaceDeclaration) scope).getNamespace();
            }
            return null;
        }


        /// <summary>
        /// Builds the initializer's new text, parses it into an expression and queues a
        /// SciInitChange if the variable accepts it. Returns the queued change, or null when
        /// parsing fails or the variable refuses the expression.
        /// </summary>
        public override SciTextPositions changeReferenceInInitializer(SciExpression refExp, SciExpression topExpr, SciVariable variable, string newText) {
            StringBuffer buf = new StringBuffer();

            // When the reference is the whole initializer, the new text replaces it outright.
            if (topExpr.Equals(refExp)) {
                buf.append(newText);
            } else {
                SciTextPositions topExprPos = topExpr.getPositions();
                SciTextPositions refExpPos = refExp.getPositions();
                // If either position is invalid the buffer stays empty, and an empty string is
                // what gets parsed.
                if (SciTools.isValid(topExprPos) && SciTools.isValid(refExpPos)) {
                    String topString = topExpr.getText();
                    int topOffset = topExprPos.getStartOffset();
                    int refOffset = refExpPos.getStartOffset();
                    int refEndOffset = refExpPos.getEndOffset();
                    // Offsets are made relative to the top expression's text. Example: top "a +
                    // foo * 2" starts at 100 and "foo" spans 104 to 107, so the split points are 4
                    // and 7, giving "a + " + newText + " * 2".
                    int offsetInString = refOffset - topOffset;
                    int rightPartStart = refEndOffset - topOffset;
                    buf.append(topString.Substring(0, offsetInString));
                    buf.append(newText);
                    buf.append(topString.Substring(rightPartStart));
                }
            }


            SciExpression expr;
            try {
                // The spliced text is parsed again into an expression object so that it can be set
                // as the variable's initial value.
                expr = refExp.getProject().getGenericFactory().newExpression(buf.ToString());
                if (variable.canSetInitialValue(expr)) {
                    SciTextPositions sciChange = new SciInitChange(this, variable, topExpr, expr);
                    changes.add(sciChange);
                    return sciChange;
                }
            } catch (SciGenericFactoryException e) {
                e.printStackTrace();
            }

            return null;
        }



        /// <summary>
        /// Goes straight to the text changer as a body edit, so the replacement lands when the text
        /// changer commits, between the two change queues.
        /// </summary>
        public override SciTextPositions replaceExpression(SciExpression expr, string newText) {
            addAffectedFile(expr.getContainingFile());
            return textChanger.changeTextInBody(expr, newText);
        }


        /// <summary>
        /// Joins the parameter strings with the language's own delimiter and queues one change that
        /// replaces the whole parameter list text.
        /// </summary>
        public override void changeParameters(SciOperation operation, string[] parameters) {
            addAffectedFile(operation.getContainingFile());

            StringBuffer bf = new StringBuffer();
            // The delimiter goes only between items. Example: ["int a", "int b"] with delimiter D
            // gives "int a" D "int b"; an empty array gives "".
            for (int i = 0; i < parameters.Length; ++i) {
                bf.append(parameters[i]);
                if (i + 1 < parameters.Length) {
                    bf.append(
                        LanguageHelperAccess.getLanguageHelper(operation).getParametersDelimiter()
                        );
                }
            }
            String text = bf.ToString();
            Change change = new OperationParametersChange(operation, text);
            changes.add(change);
        }

        /// <summary>
        /// Sets an operation's parameter list text at commit. The operation must also be a
        /// SciFunction, because change casts it.
        /// </summary>
        private class OperationParametersChange : Change {
            private readonly SciOperation operation;
            private readonly String text;

            public OperationParametersChange(SciOperation operation, String text) {
                this.operation = operation;
                this.text = text;
            }

            public virtual void change() {
                SciParameterList parameterList = ((SciFunction) this.operation).getParameterList();
                parameterList.setText(this.text);
            }

            /// <summary>
            /// Offsets are read from the operation when asked, not fixed at construction.
            /// </summary>
            public virtual int getStartOffset() {
                return operation.getPositions().getStartOffset();
            }

            public virtual int getEndOffset() {
                return operation.getPositions().getEndOffset();
            }

            public virtual int getEndColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Queued in changes; at commit the member's overrides property is set to false.
        /// </summary>
        public override void resetOverridesModifier(SciMember member) {
            Change change = new ResetOverrridesChange(this, member);
            changes.add(change);
        }

        /// <summary>
        /// Records the new name first and then either edits text at once or queues a model rename.
        /// Returns true only when an ElementRenameChange is queued; local variables and catch
        /// parameters are renamed through the text changer and return false.
        /// </summary>
        public override bool renameElement(SciElement element,
                                           string newName) {
            // Namespace elements are not added to the affected files; every other kind adds its
            // containing file.
            if (element.getKind() != NAMESPACE_KIND) {
                addAffectedFile(element.getContainingFile());
            }

            // Registered before any change runs, so getNewElementName already returns the new name
            // for this element during the same batch.
            registerNewName(element, newName);
            bool is_local = SciTools.isLocalVariable(element);
            bool is_catch = SciTools.isCatchParameter(element);

            // For locals and catch parameters the language helper produces the renamed text, and
            // the element is cast to SciVariable for that.
            if (is_local || is_catch) {
                textChanger.changeTextInBody(element,
                                            LanguageHelperAccess.getLanguageHelper(element).renameLocalVariable(
                                                    newName,
                                                    (SciVariable)element
                                                )
                                            );
            } else {
                SciTextPositions sciChange = new ElementRenameChange(this, element, newName);
                changes.add(sciChange);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Performs a class move through the gate at commit time; its offsets come from the class's
        /// safe positions.
        /// </summary>
        private class MoveClassChange : Change {
            private SciClass movingClass;
            private SciNamespace destinationNamespace;

            private NonDeepChangerImpl _this;

            public MoveClassChange(NonDeepChangerImpl _this, SciClass sourceClass, SciNamespace destinationNamespace) {
                this._this = _this;
                this.movingClass = sourceClass;
                this.destinationNamespace = destinationNamespace;
            }

            public virtual void change() {
                SciGateAccess.getGate().moveClass(movingClass, destinationNamespace);
            }

            public virtual int getStartOffset() {
                return SciTools.getSafePositions(movingClass).getStartOffset();
            }

            public virtual int getEndOffset() {
                return SciTools.getSafePositions(movingClass).getEndOffset();
            }

            public virtual int getEndColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }
        }

        public override void moveClass(SciClass sourceClass,
                                       SciNamespace destinationNamespace) {
            // A null class or namespace is ignored and nothing is queued.
            if (sourceClass != null && destinationNamespace != null) {
                Change change = new MoveClassChange(this, sourceClass, destinationNamespace);
                changes.add(change);
            }
        }

        /// <summary>
        /// Reorders two members of a class at commit time. The members are stored as signatures and
        /// looked up only when the change runs, against the class as it is at that moment.
        /// </summary>
        private sealed class RelocateInClassChange : Change {
            private SciClass container;
            private String subjectSignature;
            private String anchorSignature;
            private bool before;

            private NonDeepChangerImpl _this;

            public RelocateInClassChange(
                NonDeepChangerImpl _this, SciClass container,
                String subjectSignature, String anchorSignature,
                bool before
                ) {
                this._this = _this;
                this.container = container;
                this.subjectSignature = subjectSignature;
                this.anchorSignature = anchorSignature;
                this.before = before;
            }


            public void change() {
                // Does nothing when the container is missing or has been deleted by the time the
                // change runs.
                if (container == null || ((SciElement)container).isDeleted()) return;

                SciMember subjectMember = SciUtil.findMemberBySignature(container, subjectSignature);
                SciMember anchorMember = SciUtil.findMemberBySignature(container, anchorSignature);

                if (subjectMember != null && anchorMember != null) {
                    // insAfterStored is true when the subject currently starts before the anchor.
                    bool insAfterStored = (subjectMember.getPositions().getStartOffset() <
                                           anchorMember.getPositions().getStartOffset());
                    // A copy happens only when the current order differs from the requested one.
                    // Example: before=true with the subject already ahead of the anchor leaves it
                    // alone; before=true with the subject after the anchor triggers copyMember.
                    if (before != insAfterStored) {
                        _this.copyMember(subjectMember, container, anchorMember, before, true);
                    }
                }
            }

            public int getStartOffset() {
                return SciTools.getSafePositions(container).getStartOffset();
            }

            public int getEndOffset() {
                return SciTools.getSafePositions(container).getEndOffset();
            }

            public int getEndColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public int getEndLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public int getStartColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public int getStartLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Queued without checks; null or deleted containers are handled when the change runs.
        /// </summary>
        public override void relocateInClass(SciClass container, String subjectSignature, String anchorSignature, bool before) {
            changes.add(
                new RelocateInClassChange(this, container, subjectSignature, anchorSignature, before)
                );
        }


        /// <summary>
        /// Asks the project's language helper to make sure a forward declaration of the needed
        /// class exists near the anchor.
        /// </summary>
        private sealed class EnsureForwardChange : Change {
            private SciObject anchor;
            private SciClass needed;

            private NonDeepChangerImpl _this;

            public EnsureForwardChange(NonDeepChangerImpl _this, SciObject anchor, SciClass needed) {
                this._this = _this;
                this.anchor = anchor;
                this.needed = needed;
            }


            public void change() {
                SciLanguageHelper phelper = anchor.getProject().getLanguageHelper();
                // Only a SciDelphiHelper acts on this; with any other language helper the change
                // has no effect.
                if (phelper is SciDelphiHelper) {
                    ((SciDelphiHelper) phelper).ensureForward(anchor, needed);
                }
            }

            public int getStartOffset() {
                return SciTools.getSafePositions(anchor).getStartOffset();
            }

            public int getEndOffset() {
                return SciTools.getSafePositions(anchor).getEndOffset();
            }

            public int getEndColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public int getEndLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public int getStartColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public int getStartLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }
        }

        public override void ensureForward(SciObject anchor, SciClass needed) {
            // A null anchor or class is ignored and nothing is queued.
            if (anchor != null && needed != null) {
                Change change = new EnsureForwardChange(this, anchor, needed);
                changes.add(change);
            }
        }

        /// <summary>
        /// Changes the num-th reference inside an element that is resolved only at commit, through
        /// the getter. This lets the change target references that do not exist yet when it is
        /// requested.
        /// </summary>
        private sealed class FutureReferenceChange : Change {
            private SciElementGetter toTraverse;
            private int num;
            private string newText;

            private NonDeepChangerImpl _this;

            public FutureReferenceChange(
                NonDeepChangerImpl _this, SciElementGetter toTraverse,
                int num, string newText
                ) {
                this._this = _this;
                this.toTraverse = toTraverse;
                this.num = num;
                this.newText = newText;
            }


            /// <summary>
            /// Counts references as they are visited and stores the one whose zero-based index
            /// equals num in the shared one-slot array.
            /// </summary>
            public class NthReferenceVisitor : SciReferenceVisitor {
                public NthReferenceVisitor(FutureReferenceChange _this, SciReference[] sciRef){
                    this._this = _this;
                    this.sciRef = sciRef;
                    // Starting at -1 makes the first visited reference index 0.
                    this.temp = -1;
                }


                public virtual Object visitReference(SciReference _ref) {
                    ++temp;
                    // Only the matching index is stored, so with num = 2 the third visited
                    // reference is the one kept.
                    if (_this.num == temp) {
                        sciRef[0] = _ref;
                    }
                    return null;
                }

                private FutureReferenceChange _this;

                public readonly SciReference[] sciRef;
                private int temp;
            }

            /// <summary>
            /// Runs in the sciChanges phase. The changeReference call it makes queues text or model
            /// edits, and those are applied later in the same commit, when the text changer and
            /// changes run.
            /// </summary>
            public void change() {
                SciElement element = toTraverse.getElement();
                // A one-element array serves as an out slot the visitor can fill.
                SciReference[] sciRef = new SciReference[1];
                element.visitReferences(new NthReferenceVisitor(this, sciRef));
                _this.changeReference(sciRef[0], newText);
            }

            // Not implemented methods
            public int getStartOffset() {
                return 0;
            }

            public int getEndOffset() {
                return 0;
            }

            public int getEndColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public int getEndLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public int getStartColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public int getStartLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Placed in sciChanges so the deferred lookup happens before text edits and the main
        /// change list run.
        /// </summary>
        public override void changeFutureReference(SciElementGetter toTraverse,
                                                   int num,
                                                   string newText) {
            sciChanges.add(new FutureReferenceChange(this, toTraverse, num, newText));
        }

        /// <summary>
        /// Applies a queued rename by setting the element's name at commit; its offsets come from
        /// the element's safe positions.
        /// </summary>
        private class ElementRenameChange : Change {
            private string newName;
            private SciElement element;

            private NonDeepChangerImpl _this;

            public ElementRenameChange(NonDeepChangerImpl _this, SciElement element, String newName) {
                this._this = _this;
                this.newName = newName;
                this.element = element;
            }


            public virtual void change() {
                element.setName(newName);
            }

            public virtual int getStartOffset() {
                return SciTools.getSafePositions(element).getStartOffset();
            }

            public virtual int getEndOffset() {
                return SciTools.getSafePositions(element).getEndOffset();
            }

            public virtual int getEndColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Replaces a member's interface member list text at commit. The project's language helper
        /// must be a SciVBNetHelper, because change casts it.
        /// </summary>
        private class ImplementsListChange : Change {
            private string newText;
            private SciMember sci_member;

            private NonDeepChangerImpl _this;

            public ImplementsListChange(NonDeepChangerImpl _this, SciMember member, String newText) {
                this._this = _this;
                this.newText = newText;
                this.sci_member = member;
            }

            public virtual void change() {
                SciVBNetHelper helper =
                (SciVBNetHelper) sci_member.getProject().getLanguageHelper();
                helper.getInterfaceMemberList(sci_member).setText(newText);
            }

            public virtual int getStartOffset() {
                return SciTools.getSafePositions(sci_member).getStartOffset();
            }

            public virtual int getEndOffset() {
                return SciTools.getSafePositions(sci_member).getEndOffset();
            }

            public virtual int getEndColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }
        }

        public override void resetExplicitImplementation(SciMember member, string newText) {
            // Only members whose language string is "csharp" are renamed; for any other language
            // the call does nothing.
            if (member.getLanguage().Equals("csharp")) {
                renameElement(member, newText);
            }
        }

        /// <summary>
        /// A later call for the same element replaces the earlier name in the map.
        /// </summary>
        public virtual void registerNewName(SciElement element,
                                    string name) {
            newNames.put(element, name);
        }

        /// <summary>
        /// Base for changes whose offsets come from a stored positions value. Subclasses set that
        /// value in their constructor and may replace it when change runs.
        /// </summary>
        private abstract class SciChangeBase : Change {
            public SciTextPositions positions;

            private NonDeepChangerImpl _this;

            public SciChangeBase(NonDeepChangerImpl _this){
                this._this = _this;
            }


            public abstract void change();

            public virtual int getStartOffset() {
                return positions.getStartOffset();
            }

            public virtual int getEndOffset() {
                return positions.getEndOffset();
            }

            public virtual int getEndColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Rewrites a using or alias directive, either from explicit text or from a class whose
        /// qualified name is built at commit.
        /// </summary>
        private class SciDirectiveChange : SciChangeBase {
            public SciDirectiveChange(NonDeepChangerImpl _this, SciDirective dir, SciClass cls2change)
                : base(_this) {
                this._this = _this;

                this.ref2change = null;
                this.newText = null;
                directive = dir;
                this.ref2change = cls2change;
                positions = dir.getPositions();
            }

            public SciDirectiveChange(NonDeepChangerImpl _this, SciDirective dir, String newText)
                : base(_this) {
                this._this = _this;

                this.ref2change = null;
                this.newText = null;
                directive = dir;
                this.newText = newText;
                positions = dir.getPositions();
            }

            private NonDeepChangerImpl _this;

            private SciDirective directive;
            private SciClass ref2change;
            private String newText;

            /// <summary>
            /// The qualified name is built at commit rather than at construction, so renames
            /// registered in between are included.
            /// </summary>
            public override void change() {
                if (newText == null) {
                    // With neither text nor class, the directive is deleted.
                    if (ref2change == null) {
                        directive.delete();
                        return;
                    }

                    // Each segment uses getNewElementName, so pending renames of the class or its
                    // outer classes appear. Example: Inner renamed to Inner2 inside Outer in N.M
                    // gives "N.M.Outer.Inner2".
                    StringBuffer buffer = new StringBuffer(_this.getNewElementName(ref2change));
                    SciClass containingClass = ref2change.getContainingClass();
                    while (containingClass != null) {
                        buffer.insert(0, '.').insert(0, _this.getNewElementName(containingClass));
                        // ref2change is overwritten with each outer class, so after the loop it
                        // holds the outermost class, whose namespace is used below.
                        ref2change = containingClass;
                        containingClass = containingClass.getContainingClass();
                    }

                    String namespaceName = ref2change.getContainingNamespace().getQualifiedName();
                    // An empty or null namespace name adds no prefix.
                    if (namespaceName != null && !namespaceName.Equals("")) {
                        buffer.insert(0, '.').insert(0, namespaceName);
                    }

                    newText = buffer.ToString();
                }

                // Only alias and using directives are updated; any other kind is left unchanged.
                switch (directive.getKind()) {
                    case ALIAS_DIRECTIVE_KIND:
                        ((SciAliasDirective) directive).setNamespaceOrTypeName(newText);
                        break;
                    case USING_DIRECTIVE_KIND:
                        ((SciUsingDirective) directive).setNamespaceName(newText);
                        break;
                    default :
                        break;
                }
            }
        }

        /// <summary>
        /// Applies a reference change through the base implementation at commit and keeps the
        /// positions that call returns.
        /// </summary>
        private class SciRefChange : SciChangeBase {

            public SciRefChange(NonDeepChangerImpl _this, SciReference sciRef, SciElement ref2change)
                : base(_this) {
                this._this = _this;

                this.sciRef = sciRef;
                this.ref2change = ref2change;
                positions = sciRef.getPositions();
            }


            private NonDeepChangerImpl _this;

            private SciReference sciRef;
            private SciElement ref2change;

            /// <summary>
            /// Goes through baseChangeReference so that the override in the outer class does not
            /// queue the change again.
            /// </summary>
            public override void change() {
                positions = _this.baseChangeReference(sciRef, ref2change);
            }

        }

        /// <summary>
        /// Sets a variable's initializer at commit. Its positions start as the old initializer's
        /// and switch to the new initializer's after the change.
        /// </summary>
        private class SciInitChange : SciChangeBase {
            public SciInitChange(NonDeepChangerImpl _this, SciVariable variable,
                                SciExpression oldInit, SciExpression newInit)
                : base(_this) {
                this._this = _this;

                this.variable = variable;
                newExpr = newInit;
                positions = oldInit.getPositions();
            }

            private NonDeepChangerImpl _this;

            private SciVariable variable;
            private SciExpression newExpr;

            public override void change() {
                variable.setInitialValue(newExpr);
                positions = variable.getInitialValue().getPositions();
            }
        }

        /// <summary>
        /// Adds a using directive for a namespace to a file at commit; the language helper decides
        /// where it goes.
        /// </summary>
        private class SciAddImportChange : SciChangeBase {
            public SciAddImportChange(NonDeepChangerImpl _this, SciFile file, String nspName)
                : base(_this) {
                this._this = _this;

                this.file = file;
                this.nspName = nspName;
                this.positions = file.getPositions();
            }


            private NonDeepChangerImpl _this;

            private SciFile file;
            private String nspName;

            public override void change() {
                // The helper returns a pasting mode that createUsingDirective then uses.
                int placed = LanguageHelperAccess.getLanguageHelper(file).getDirectivePastingMode(this.nspName, file);
                SciDirective directive = LanguageHelperAccess.getLanguageHelper(file).createUsingDirective(this.nspName, file.getProject(), placed);

                if (directive != null) {
                    // The directive is pasted only if the file accepts it; its positions are taken
                    // either way when a directive was created.
                    if (file.canPaste(directive, null, false)) {
                        file.paste(directive, null, false);
                    }
                    positions = directive.getPositions();
                }
            }
        }

        /// <summary>
        /// Clears the member's overrides property at commit; its offsets are read from the member
        /// when asked.
        /// </summary>
        public class ResetOverrridesChange : Change {
            private NonDeepChangerImpl _this;

            public readonly SciMember member;

            public virtual int getStartOffset() {
                return member.getPositions().getStartOffset();
            }

            public virtual int getEndOffset() {
                return member.getPositions().getEndOffset();
            }

            public virtual void change() {
                member.setProperty(ISOVERRIDES_PROPERTY, false);
            }

            public virtual int getEndColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine() {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public ResetOverrridesChange(NonDeepChangerImpl _this, SciMember member) {
                this._this = _this;
                this.member = member;
            }
        }

        #region utility

        /// <summary>
        /// Applies every queued edit in three phases: sciChanges, then the text changer's commit,
        /// then changes. Each change list is cleared once its loop finishes, so a second commit
        /// does not run the same changes again.
        /// </summary>
        public override void commit() {
            // Directive and deferred-reference changes run first; changes they queue land in the
            // text changer or in changes and are applied later in this same call.
            Iterator iter = sciChanges.iterator();
            while (iter.hasNext()) {
                Change change = (Change) iter.next();
                change.change();
            }
            sciChanges.clear();
            // Text edits are applied between the two queues, so model changes in changes run after
            // them.
            textChanger.commit();

            iter = changes.iterator();
            while (iter.hasNext()) {
                Change change = (Change) iter.next();
                change.change();
            }

            changes.clear();
        }

        /// <summary>
        /// Returns the registered new name, falling back to the current name. For an operation
        /// without its own entry, the containing class's registered name is used. Example: class
        /// registered as "Bar", operation unregistered, gives "Bar".
        /// </summary>
        public override string getNewElementName(SciElement element) {
            String result = newNames.get(element) as String;
            if (result == null && element.getKind() == OPERATION_KIND) {
                result = newNames.get(((SciMember) (SciOperation) element).getContainingClass()) as String;
            }
            if (result == null) {
                result = element.getName();
            }
            return result;
        }


        public override void findOrCreateImport(SciNamespaceDeclaration nspDecl, string nspName) {
            // A null declaration, a null name or an empty name adds nothing.
            if (nspDecl == null || nspName == null || nspName.Length == 0) {
                return;
            }
            bool isCaseSensitive = LanguageHelperAccess.getLanguageHelper(nspDecl).isCaseSensitive();
            string currentNspName = nspDecl.getNamespace().getQualifiedName();
            // No import is needed for the namespace already being declared; whether case counts
            // depends on the language helper.
            if (isCaseSensitive ? currentNspName.Equals(nspName) : currentNspName.Equals(nspName, StringComparison.OrdinalIgnoreCase)) {
                return;
            }
            SciNamespace nsp = nspDecl.getProject().findNamespace(nspName);
            SciNamespaceDeclaration nspToPaste = SciTools.getNamespaceDeclarationToPaste(nsp);
            String postfix = SciTools.getNamespaceDeclPostfix(nspToPaste, nspDecl.getProject());
            // A non-empty postfix extends the name. Example: "A.B" with postfix "C" becomes
            // "A.B.C".
            if (postfix.Length > 0) {
                nspName = nspName + '.' + postfix;
            }

            // A directive is queued only when the file has none for the extended name yet.
            SciDirective directive = SciTools.getDirectiveIfPresent(nspDecl, nspName);
            if (directive == null) {
                SciFile file = nspDecl.getContainingFile();
                SciTextPositions sciChange = new SciAddImportChange(this, file, nspName);
                changes.add(sciChange);
            }
        }

        #endregion

        /// <summary>
        /// Kind and property codes compared against getKind() values and passed to setProperty.
        /// </summary>
        private const int USING_DIRECTIVE_KIND = 1;
        private const int ALIAS_DIRECTIVE_KIND = 2;
        private const int NAMESPACE_KIND = 21;
        private const int OPERATION_KIND = 25;
        private const int ISOVERRIDES_PROPERTY = 12;

        /// <summary>
        /// Element to pending new name, filled by registerNewName and read by getNewElementName.
        /// </summary>
        private Map newNames = new HashMap();
        /// <summary>
        /// Model changes applied last on commit, after the text changer.
        /// </summary>
        private Collection changes = new ArrayList();

        /// <summary>
        /// Changes applied first on commit, before the text changer and changes.
        /// </summary>
        private Collection sciChanges = new ArrayList();

        /// <summary>
        /// Collects text edits in bodies, attributes, initializers, implements lists and
        /// constraints, and applies them when commit calls its own commit.
        /// </summary>
        private TextualChanger textChanger = new TextualChanger();

    }
}
