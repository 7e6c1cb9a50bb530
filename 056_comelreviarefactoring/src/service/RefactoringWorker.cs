/*
 * Contract for one refactoring run. init, prepare, refactor, undo and redo can each fail with a
 * RefactoringException, and canPreview, canRefactor, canUndo and canRedo let a caller check
 * whether a step is available before calling it. getState reports one of the nested State values.
 * getParameters, checkParameters, getProblems and getPreviewRoot give access to the settings,
 * their validation, the problems found and a preview tree; cleanup is the closing call.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service
{
    [JavaInterface()]
    public interface RefactoringWorker
    {
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        void init();

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        void prepare();

        RefactoringParameters getParameters();

        PreviewInfoNode getPreviewRoot();

        bool canPreview();

        bool canRefactor();

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        void refactor();

        bool canUndo();

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        void undo();

        bool canRedo();

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        void redo();

        State getState();

        void cleanup();

        bool checkParameters();

        ProblemList getProblems();

        string getName();

        string getDescription();

        /// <summary>
        /// Closed set of three run states, INITIAL, DONE and UNDONE, compared by reference. The
        /// private constructor stops any code outside this class from creating other values, and
        /// ToString returns the lower-case id.
        /// </summary>
        [JavaFlags(41)]
        public class State
        {
            private string id;

            public static readonly State INITIAL = new State("initial");

            public static readonly State DONE = new State("done");

            public static readonly State UNDONE = new State("undone");

            private State(string id)
            {
                this.id = id;
            }

            public override string ToString()
            {
                return this.id;
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone((object)this);
                return base.MemberwiseClone();
            }
        }
    }
}
