using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.conflicts
{
	/// **
	/// * This class provides a standard implementation of a conflict.
	/// *
	/// * @since Together4-VS
	/// */
    public class StandardConflict : Conflict
    {
        /// <summary>
        ///  The list of problems found.
        /// </summary>
        private ProblemList problems;

        /// <summary>
        ///  List of changes to be applied.
        /// </summary>
        private ChangesList changes;

        /// <summary>
        ///  Flag to know if the conflict has been analyzed.
        /// </summary>
        private bool analyzed;

        /// <returns> the problems list</returns>
        /// @see
        /// com.elrevia.refactoring.plugins.conflicts.Conflict#getProblems()
        /// 
        public virtual ProblemList getProblems()
        {
            // analyzeConflict sets analyzed, so analysis runs at most once whichever of
            // getProblems or addChanges is called first.
            if (!analyzed)
            {
                analyzeConflict();
            }
            return this.problems;
        }

        /// <summary>
        ///  Adds a problem to the problem list
        /// </summary>
        /// <param name="problem"> Problem to be added</param>
        /// 
        protected internal /*protected*/ virtual void addProblem(Problem problem)
        {
            problems.add(problem);
        }

        /// @see
        /// com.elrevia.refactoring.plugins.conflicts.Conflict#addChanges(com.elrevia.refactoring.plugins.changes.ChangesList)
        /// 
        public virtual void addChanges(ChangesList changes)
        {
            if (!analyzed)
            {
                analyzeConflict();
            }
            // Only add the changes, not conflicts
            for (int i = 0; i < this.changes.size(); i++)
            {
                changes.add(this.changes.get(i));
            }
        }

        /// <summary>
        ///  Add a change to the changes list.
        /// </summary>
        /// <param name="change"> Change for refactoring.</param>
        /// 
        protected internal /*protected*/ virtual void addChange(Change change)
        {
            changes.add(change);
        }

        /// <summary>
        ///  Analyzes the conflict.
        /// </summary>
        /// 
        protected internal /*protected*/ virtual void analyzeConflict()
        {
            // Overrides must call this base, or each getProblems and addChanges call would analyze
            // again and duplicate entries.
            analyzed = true;
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        /// 
        public StandardConflict()
        {
            problems = new ProblemList();
            changes = new ChangesList(null, null);
            analyzed = false;
        }
    }
}
