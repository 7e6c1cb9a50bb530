/*
 * Classifies, for each variable in a given list, how a statement first touches it: read before any
 * write, assigned first, or not touched. The walk sends assignments and variable references to
 * handlers that update a state array indexed by each variable's position in the list. Within the
 * handlers shown, a slot only changes while it is still UNUSED, so the first touch wins. Nesting
 * depth is compared with a threshold that loops and if-else statements raise, and a plain write
 * counts as an assignment only when depth does not exceed it. For an if with an else, each branch
 * works on its own copy of the states, and the copies are merged afterwards.
 */
using System;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.tg.sci;
namespace com.elrevia.refactoring.plugins.extractMethod
{
    public class RefAnalyzer : SequentialVisitor
    {
        /// <summary>
        /// These are the per-variable states, stored at the variable's index in
        /// referencedVariables; the handlers only move a slot off UNUSED, never between ASSIGNED
        /// and REFERENCED.
        /// </summary>
        public const int UNUSED = 0;
        public const int ASSIGNED = 1;
        public const int REFERENCED = 2;

        /// <summary>
        /// Current statement nesting depth, raised on entry to each statement handled by
        /// processStatement and lowered on exit.
        /// </summary>
        private int lvl;
        /// <summary>
        /// Depth limit used by isAtTopLevel; visit starts it at 1, and each loop or if with an else
        /// raises it by one while its parts run.
        /// </summary>
        private int flag;
        private int[] canBeUsed;
        private int[] mode;
        private SciVariableList referencedVariables;
        /// <summary>
        /// Label names gathered in sorted order, with comments and any trailing colon removed.
        /// </summary>
        private java.util.Set labels;

        public RefAnalyzer(SciVariableList referencedVariables, int[] mode)
        {
            labels = new java.util.TreeSet();
            this.referencedVariables = referencedVariables;
            this.mode = mode;
        }

        public virtual void visit(SciStatement stmt)
        {
            // Resets depth so the statement passed in sits at depth 1, equal to flag, and counts
            // as top level.
            lvl = 0;
            flag = 1;
            try
            {
                // No copy is made: states are written straight into the caller's mode array, which
                // is how the results reach the caller.
                canBeUsed = mode;
                // A StopException thrown during the walk ends it early, and any states already set
                // are kept.
                processStatement(stmt);
            }
            catch (StopException e)
            {
            }
        }

        private bool isAtTopLevel()
        {
            int c;
            // Example: the statement given to visit has lvl 1 and flag 1, so it is top level; a
            // statement entered through processStatement beneath it, with no loop or if-else
            // between them, reaches lvl 2 and is not.
            if (lvl > flag)
            {
                c = 0;
            }
            else
            {
                c = 1;
            }
            return (c != 0);
        }


        public override void processStatement(SciStatement stmt)
        {
            if (stmt == null)
            {
                return;
            }
            if (stmt.getKind() == com.elrevia.tg.sci.SciStatementKind.LABEL)
            {
                string s = TextUtils.stripComments(stmt.getText(), true, stmt.getLanguage());
                if (s.EndsWith(":"))
                {
                    // Drops only the final colon, so "loop:" is stored as "loop".
                    s = s.Substring(0, (s.Length - 1) - (0));
                }
                labels.add(s);
            }
            lvl++;
            if (stmt is SciLoopStatement)
            {
                SciLoopStatement loop = (SciLoopStatement)stmt;
                // Raising flag lets the loop's parts, one level deeper, still count as top level.
                flag++;
                // Initialization goes straight to the base visitor, so it skips the label and
                // depth handling above.
                base.processStatement(loop.getInitialization());
                processExpression(loop.getExitCondition());
                processExpression(loop.getRepeatCondition());
                processStatement(loop.getIteration());
                processStatement(loop.getBodyStatement());
                flag--;
            }
            else if (stmt is SciSwitchStatement)
            {
                base.processStatement(stmt);
            }
            else if (stmt is SciIfStatement)
            {
                SciIfStatement ifs = (SciIfStatement)stmt;
                SciStatement es = ifs.getElseStatement();
                // Without an else, the if goes to the base visitor and flag is not raised, so its
                // body is not lifted to top level.
                if (es == null)
                {
                    base.processStatement(stmt);
                }
                else
                {
                    SciStatement ts = ifs.getThenStatement();
                    // The condition is processed before either branch, so reads in it are recorded
                    // in the shared states.
                    processExpression(ifs.getCondition());
                    // Each branch gets its own copy of the current states, so a write in one
                    // cannot hide a read in the other. Example: if x is UNUSED, the then branch
                    // assigns it and the else branch reads it, tmode ends with ASSIGNED and emode
                    // with REFERENCED, and the merge gives REFERENCED.
                    int[] saved = canBeUsed;
                    int[] tmode = new int[saved.Length];
                    {
                        System.Array.Copy((System.Array)saved, 0, (System.Array)tmode, 0, (int)(saved.Length));
                    }
                    int[] emode = new int[saved.Length];
                    {
                        System.Array.Copy((System.Array)tmode, 0, (System.Array)emode, 0, (int)(saved.Length));
                    }
                    flag++;
                    canBeUsed = tmode;
                    processStatement(ts);
                    canBeUsed = emode;
                    processStatement(es);
                    flag--;
                    canBeUsed = saved;
                    // Merge rule: a variable still UNUSED before the if becomes ASSIGNED only when
                    // both branches assigned it first. A read in either branch marks it REFERENCED.
                    // An assignment made in only one branch is dropped here.
                    for (int i = 0; i < canBeUsed.Length; i++)
                    {
                        if (canBeUsed[i] == UNUSED && (tmode[i] == REFERENCED || emode[i] == REFERENCED))
                        {
                            canBeUsed[i] = REFERENCED;
                        }
                        else if (canBeUsed[i] == UNUSED && tmode[i] == ASSIGNED && emode[i] == ASSIGNED)
                        {
                            canBeUsed[i] = ASSIGNED;
                        }
                    }
                }
            }
            else
            {
                base.processStatement(stmt);
            }
            lvl--;
        }

        public override void processExpression(SciExpression expr)
        {
            RefAnalyzer analyzer = this;
            // Assignments and variable references go to dedicated handlers, and every other
            // expression is left to the base visitor.
            if (expr is SciAssignmentExpression)
            {
                analyzer.processAssignment((SciAssignmentExpression)expr);
            }
            else if (expr is SciReferenceExpression)
            {
                analyzer.processReference((SciReferenceExpression)expr);
            }
            else
            {
                base.processExpression(expr);
            }
        }


        /// <summary>
        /// Returns true for a fixed set of expression kind codes; for these the target is also
        /// read, so processAssignment handles the target as a reference.
        /// </summary>
        private bool isCompoundAssignment(SciExpression c)
        {
            int d = c.getKind();
            int i = d;
            switch (i)
            {
                case 10010:
                    {
                        return true;
                    }
                case 10:
                    {
                        return true;
                    }
                case 11:
                    {
                        return true;
                    }
                case 12:
                    {
                        return true;
                    }
                case 5:
                    {
                        return true;
                    }
                case 93:
                    {
                        return true;
                    }
                case 3:
                    {
                        return true;
                    }
                case 4:
                    {
                        return true;
                    }
                case 2:
                    {
                        return true;
                    }
                case 13:
                    {
                        return true;
                    }
                case 6:
                    {
                        return true;
                    }
                case 7:
                    {
                        return true;
                    }
                case 8:
                    {
                        return true;
                    }
                case 9:
                    {
                        return true;
                    }
            }
            return false;
        }

        private void processAssignment(SciAssignmentExpression c)
        {
            RefAnalyzer analyzer = this;
            bool proceed = true;
            if (analyzer.isAtTopLevel())
            {
                // The right side is processed first, so in x = x + 1 the read marks x REFERENCED
                // and the later write leaves it that way.
                processExpression(c.getRValue());
                proceed = false;
                SciExpression lv = c.getLValue();
                if (analyzer.isCompoundAssignment((SciExpression)c))
                {
                    // A compound target is read before it is written, so it goes through
                    // processExpression and ends as REFERENCED if it was still UNUSED.
                    processExpression(lv);
                }
                else if (lv is SciReferenceExpression)
                {
                    SciElement al = ((SciReference)(SciReferenceExpression)lv).getReferencedElement();
                    if (al != null)
                    {
                        // Elements that are not in referencedVariables give a negative index and
                        // are ignored.
                        int v = referencedVariables.indexOf(al);
                        if (v >= 0)
                        {
                            // Only the first touch counts, so an earlier read is never overwritten
                            // by a later write.
                            if (canBeUsed[v] == UNUSED)
                            {
                                canBeUsed[v] = ASSIGNED;
                            }
                        }
                    }
                }
            }
            // Below top level the whole assignment goes to the base visitor instead, so this
            // method marks nothing ASSIGNED there.
            if (proceed)
            {
                base.processExpression(c);
            }
        }

        private void processReference(SciReferenceExpression c)
        {
            SciElement ct = ((SciReference)c).getReferencedElement();
            if (ct != null)
            {
                // A listed variable is marked REFERENCED only if nothing touched it before, and
                // the base visitor still walks the reference afterwards.
                int d = referencedVariables.indexOf(ct);
                if (d >= 0)
                {
                    if (canBeUsed[d] == UNUSED)
                    {
                        canBeUsed[d] = REFERENCED;
                    }
                }
            }
            base.processExpression(c);
        }
    }
}
