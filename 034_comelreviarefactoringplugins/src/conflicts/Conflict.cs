/*
 * A detected refactoring conflict that reports its problems and can add its own changes to a
 * ChangesList.
 */
using com.ms.vjsharp.cor;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.plugins.changes;

namespace com.elrevia.refactoring.plugins.conflicts
{
    [JavaInterface]
    public interface Conflict
    {
        ProblemList getProblems();
        void addChanges(ChangesList changes);
    }
}
