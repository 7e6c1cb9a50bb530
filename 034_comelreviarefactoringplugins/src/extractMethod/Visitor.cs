/*
 * Collects, in one pass over a method body, what an extract-method refactoring needs to know about
 * a selected text range [selStart, selEnd]. Statement and expression callbacks from the sequential
 * base traversal classify each local variable or parameter as declared in, referenced in, altered
 * in, or referenced after the selection. They also track which exception names are thrown from the
 * selection and not caught inside it, and whether the selection jumps out of itself or returns.
 * The results are written into the shared InvestigationWorkSet and into flags that the caller
 * reads through the accessors after the traversal.
 */
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.elrevia.refactoring.plugins.extractMethod
{
    [JavaFlags(32)]
    public class Visitor : SequentialVisitor
    {
        /// <summary>
        /// Set once any return statement lies inside the selection, and never cleared.
        /// </summary>
        private bool returnFound;
        /// <summary>
        /// The last statement found inside the selection that transfers control outside it; null
        /// means none was found.
        /// </summary>
        private SciStatement jumpOut;
        private StaticChecker staticChecker;
        /// <summary>
        /// Selection bounds are text offsets into the containing file, and both are treated as
        /// inclusive by isInSelection.
        /// </summary>
        private int selStart;
        private int selEnd;
        /// <summary>
        /// Starts true and is only ever cleared, the first time a reference inside the selection
        /// fails the static check.
        /// </summary>
        private bool staticPossible = true;
        /// <summary>
        /// Shared result sets owned by the caller; this visitor only adds to them, except for the
        /// temporary entries it pushes into and pops from catchedSet.
        /// </summary>
        private  InvestigationWorkSet workSet;
        [JavaFlags(0)]
        public Visitor(SciClass cls, int selStart, int selEnd, InvestigationWorkSet workSet)
        {
            Visitor self = this;
            staticChecker = new StaticChecker(cls);
            this.selStart = selStart;
            this.selEnd = selEnd;
            this.workSet = workSet;
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/util/sci/SequentialVisitor+StopException;")]
        public override void processStatement(SciStatement stmt)
        {
            Visitor self = this;
            if (null == stmt)
            {
                return;
            }
            // The base traversal runs first, so nested statements are classified before this
            // statement's own jump check.
            base.processStatement(stmt);
            if (self.isInSelection(stmt))
            {
                // Returns are excluded here because processReturnStmt records them separately as
                // returnFound.
                if (stmt is SciFlowChangeStatement && !(stmt is SciReturnStatement))
                {
                    SciStatement stTarget = ((SciFlowChangeStatement) stmt).getTargetStatement();
                    // A jump counts as leaving the selection when its target is unknown, or lies
                    // neither inside the selection nor immediately after it. For example, a break
                    // whose target ends right where the selection ends still stays within the
                    // extracted code.
                    if (null == stTarget || !(self.isInSelection(stTarget) || self.isRightAfterSelection(stTarget)))
                    {
                        jumpOut = stmt;
                    }
                }
                else if (stmt is SciExpressionStatement)
                {
                    SciExpression expr = ((SciExpressionStatement) stmt).getExpression();
                    if (expr is SciAssignmentExpression)
                    {
                        SciExpression lv = ((SciAssignmentExpression) expr).getLValue();
                        // An assignment whose left side is a reference resolving to a routine is
                        // also recorded as a jump out of the selection.
                        if (lv.getKind() == 17 && ((SciReference) (SciReferenceExpression) lv).getReferencedElement() is SciRoutine)
                        {
                            jumpOut = stmt;
                        }
                    }
                }
            }
        }

        public override void processCodeBlock(SciCodeBlock cb)
        {
            try
            {
                // A StopException raised by the base traversal ends processing of this block only,
                // and does not propagate to the enclosing code.
                base.processCodeBlock(cb);
            }
            catch (StopException e)
            {
            }
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/util/sci/SequentialVisitor+StopException;")]
        public override void processForeachStmt(SciForeachStatement stmt)
        {
            Visitor self = this;
            if (self.isInSelection(stmt))
            {
                // The loop variable is registered before the body is traversed, so later uses of
                // it inside the body are not reported as inputs of the selection.
                workSet.declaredInSelection.add(stmt.getParameter());
            }
            base.processForeachStmt(stmt);
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/util/sci/SequentialVisitor+StopException;")]
        public override void processIfStmt(SciIfStatement @is)
        {
            Visitor self = this;
            processExpression(@is.getCondition());
            SciStatement then = @is.getThenStatement();
            processStatement(then);
            // The else branch is skipped when the then branch encloses the whole selection. Code
            // there follows the selection in the text but is not visited, so it is not added to
            // referencedAfterSelection.
            if (!self.containsSelection(then))
            {
                processStatement(@is.getElseStatement());
            }
        }

        public override void visitExpression(SciExpression expr)
        {
            Visitor self = this;
            if (expr is SciReferenceExpression)
            {
                self.visitReference((SciReferenceExpression) expr);
            }
            else if (expr is SciFunctionCallExpression)
            {
                self.visitFunctionCall((SciFunctionCallExpression) expr);
            }
        }

        private object visitReference(SciReferenceExpression e)
        {
            Visitor self = this;
            SciElement elem = ((SciReference) e).getReferencedElement();
            // The static check stops running after the first failure, because staticPossible can
            // never become true again.
            if (self.isInSelection(e) && staticPossible)
            {
                if (!staticChecker.canBeStatic(e))
                {
                    staticPossible = false;
                }
            }
            // Only parameters and local variables are tracked; fields and other elements pass
            // through with only the static check above applied.
            if (elem is SciParameter || SciTools.isLocalVariable(elem))
            {
                SciVariable var = (SciVariable) elem;
                if (self.isInSelection(e))
                {
                    // Variables declared inside the selection are skipped, because they would move
                    // into the extracted method and need no parameter. Each set is kept free of
                    // duplicates by the contains checks.
                    if (!workSet.declaredInSelection.contains(var))
                    {
                        if (!workSet.referencedInSelection.contains(var))
                        {
                            workSet.referencedInSelection.add(var);
                        }
                        // A variable written inside the selection is also put into
                        // alteredInSelection, in addition to referencedInSelection.
                        if (ChangeMatcher.isExpressionChanged(e))
                        {
                            if (!workSet.alteredInSelection.contains(var))
                            {
                                workSet.alteredInSelection.add(var);
                            }
                        }
                    }
                }
                else if (self.isAfterSelection(e))
                {
                    // References that start after selEnd are recorded, whether or not the variable
                    // was declared inside the selection.
                    if (!workSet.referencedAfterSelection.contains(var))
                    {
                        workSet.referencedAfterSelection.add(var);
                    }
                }
            }
            return null;
        }

        private object visitFunctionCall(SciFunctionCallExpression e)
        {
            Visitor self = this;
            if (self.isInSelection(e))
            {
                // If the call cannot be resolved to a function, it contributes no thrown types.
                SciFunction fn = SciTools.getFunction(e);
                if (null != fn)
                {
                    SciThrowList th = fn.getThrowList();
                    if (null != th)
                    {
                        for (SciThrowSpecifierEnumeration en = th.throwSpecifiers(); en.hasMoreElements(); )
                        {
                            // Each declared throw specifier of the called function goes through
                            // addThrown, which drops types that an enclosing try inside the
                            // selection catches.
                            self.addThrown((SciReference) en.nextSciThrowSpecifier());
                        }
                    }
                }
            }
            return null;
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/util/sci/SequentialVisitor+StopException;")]
        public override void processTryStmt(SciTryStatement ts)
        {
            Visitor self = this;
            // A try statement outside the selection gets the default traversal, so its catch
            // clauses never mask anything.
            if (!self.isInSelection(ts))
            {
                base.processTryStmt(ts);
                return;
            }
            java.util.Set newCatched = new java.util.TreeSet();
            for (SciStatementEnumeration en = ts.catchBlocks(); en.hasMoreElements(); )
            {
                SciStatement st = en.nextSciStatement();
                if (st is SciCatchBlockStatement)
                {
                    SciParameter par = ((SciCatchBlockStatement) st).getParameter();
                    if (null != par)
                    {
                        workSet.declaredInSelection.add(par);
                        SciType type = ((SciVariable) par).getType();
                        // Catch types are keyed by qualified name when the type resolves, and
                        // otherwise by their reference text, the same rule that addThrown uses for
                        // lookups.
                        SciElement el = ((SciReference) type).getReferencedElement();
                        if (null == el)
                        {
                            newCatched.add(((SciReference) type).getReferenceText());
                        }
                        else
                        {
                            newCatched.add(el.getQualifiedName());
                        }
                    }
                }
            }
            // Names that an enclosing try already catches are dropped from newCatched first.
            // Otherwise the removal after the try block would also erase the outer try's entries
            // from catchedSet.
            Util.removeAll(newCatched, workSet.catchedSet);
            Util.addAll(workSet.catchedSet, newCatched);
            // Only the try block is traversed while this try's catch names are active in
            // catchedSet.
            processStatement(ts.getTryBlock());
            Util.removeAll(workSet.catchedSet, newCatched);
            // Catch and finally blocks are visited after the names are removed, so exceptions
            // thrown there are still reported.
            for (SciStatementEnumeration en = ts.catchBlocks(); en.hasMoreElements(); )
            {
                processStatement(en.nextSciStatement());
            }
            processStatement(ts.getFinallyBlock());
        }

        /// <summary>
        /// Adds a thrown type to throwSet unless catchedSet holds the same name, compared as a
        /// qualified name if it resolves or as raw text if not. The name stored is always the
        /// reference text. For example, a resolved type whose qualified name exactly equals a catch
        /// entry is dropped, while a different name such as a supertype does not match.
        /// </summary>
        private void addThrown(SciReference e)
        {
            if (null != e)
            {
                SciElement el = e.getReferencedElement();
                if (null == el)
                {
                    if (workSet.catchedSet.contains(e.getReferenceText()))
                    {
                        return;
                    }
                }
                else
                {
                    if (workSet.catchedSet.contains(el.getQualifiedName()))
                    {
                        return;
                    }
                }
                workSet.throwSet.add(e.getReferenceText());
            }
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/util/sci/SequentialVisitor+StopException;")]
        public override void processDeclStmt(SciDeclarationStatement stmt)
        {
            Visitor self = this;
            // The declaration's own children are traversed before its variables are registered, so
            // the registration affects only references visited later.
            base.processDeclStmt(stmt);
            if (!self.isInSelection(stmt))
            {
                return;
            }
            for (SciElementEnumeration en = stmt.elements(); en.hasMoreElements(); )
            {
                SciElement el = en.nextSciElement();
                if (el is SciVariable)
                {
                    workSet.declaredInSelection.add((SciVariable) el);
                }
            }
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/util/sci/SequentialVisitor+StopException;")]
        public override void processThrowStmt(SciThrowStatement stmt)
        {
            Visitor self = this;
            base.processThrowStmt(stmt);
            if (!self.isInSelection(stmt))
            {
                return;
            }
            SciExpression expr = stmt.getExpression();
            if (null != expr)
            {
                // The type of the thrown expression is treated as a reference and filtered against
                // the active catch names.
                self.addThrown((SciReference) expr.getType());
            }
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/util/sci/SequentialVisitor+StopException;")]
        public override void processReturnStmt(SciReturnStatement stmt)
        {
            Visitor self = this;
            base.processReturnStmt(stmt);
            if (self.isInSelection(stmt))
            {
                returnFound = true;
            }
        }

        private bool isAfterSelection(SciObject obj)
        {
            // This method is used for checking if object placed after selection
            SciTextPositions pos = obj.getPositions();
            // The comparison is strict: an object starting exactly at selEnd is not after the
            // selection.
            return selEnd < pos.getStartOffset();
        }

        private bool isInSelection(SciObject obj)
        {
            SciTextPositions pos = obj.getPositions();
            // Both bounds are inclusive. With selStart=10 and selEnd=50, an object spanning 10..50
            // is inside, while one spanning 9..20 or 40..51 is not.
            return selStart <= pos.getStartOffset() && pos.getEndOffset() <= selEnd;
        }

        private bool isRightAfterSelection(SciObject obj)
        {
            SciTextPositions pos = obj.getPositions();
            // Targets that start before selEnd cannot be right after the selection.
            if (selEnd > pos.getStartOffset()) //selection end is later then object start
            {
                return false;
            }
            SciFile file = obj.getContainingFile();
            // Takes the file text from selEnd up to the object's start, strips comments and
            // directives, and requires nothing to remain. With selEnd=100 and a target starting at
            // 100, the gap is empty and the result is true.
            string between = StringImpl.substring(file.getText(), selEnd, pos.getStartOffset());
            between = TextUtils.stripComments(between, true, obj.getLanguage());
            between = TextUtils.stripDirectives(between, true);
            return StringImpl.equals(between, "");
        }

        private bool containsSelection(SciObject obj)
        {
            SciTextPositions pos = obj.getPositions();
            // True when the object spans the whole selection, for example an object at 0..200 and
            // a selection at 10..50.
            return pos.getStartOffset() <= selStart && selEnd <= pos.getEndOffset();
        }

        public virtual bool isReturnFound()
        {
            return returnFound;
        }

        public virtual bool isJumpOutFound()
        {
            return null != jumpOut;
        }

        public virtual SciStatement getJumpOut()
        {
            return jumpOut;
        }

        public virtual bool mayBeStatic()
        {
            return staticPossible;
        }
    }
}
