/*
 * Offers a "Test" refactoring action only for namespace selections. getAction checks the selected
 * objects and returns either a TestAction bound to this refactoring and the invocation context, or
 * a placeholder action. When performed, the action gathers the context's objects as namespaces,
 * wraps them in TestParameters and passes a TestWorker to run.
 */
namespace com.elrevia.refactoring.plugins.test
{
    public class TestRefactoring : com.elrevia.refactoring.plugins.@base.RefactoringBase
    {
        public class TestAction : com.elrevia.refactoring.api.IAction
        {
            /// <summary>
            /// Refactoring whose run method receives the worker built in actionPerformed.
            /// </summary>
            private TestRefactoring refactoring;

            public readonly com.elrevia.refactoring.api.RefactoringInvocationContext context;

            public virtual string getText()
            {
                return "&Test";
            }

            public virtual bool isEnabled()
            {
                return true;
            }

            public virtual void actionPerformed()
            {
                com.elrevia.tg.sci.SciObject[] objects = context.getSciObjects();
                com.elrevia.tg.sci.SciNamespace[] namespaces = new com.elrevia.tg.sci.SciNamespace[objects.Length];
                // Array.Copy casts each element into the namespace array, so any object that is
                // not a SciNamespace throws InvalidCastException here rather than being skipped.
                System.Array.Copy(objects, namespaces, objects.Length);
                TestParameters testParameters = new TestParameters(namespaces);
                refactoring.run(new TestWorker(testParameters));
            }

            public TestAction(TestRefactoring refactoring, com.elrevia.refactoring.api.RefactoringInvocationContext context)
            {
                this.refactoring = refactoring;
                this.context = context;
            }
        }

        public override com.elrevia.refactoring.api.IAction getAction(com.elrevia.refactoring.api.RefactoringInvocationContext context)
        {
            com.elrevia.tg.sci.SciObject[] selectedNodes = com.elrevia.refactoring.plugins.util.RefactoringUtils.getSciObjectsFromContext(context);
            
            // A real action is built only when every selected object passes the namespace class
            // test; otherwise a dummy action labelled "Test..." is returned.
            if (com.elrevia.refactoring.plugins.util.Util.areAllOfClass(selectedNodes, java.lang.Class.FromType(typeof(com.elrevia.tg.sci.SciNamespace))))
            {
                return new TestRefactoring.TestAction(this, context);
            }
            else
            {
                return getDummyAction("Test...");
            }
        }
    
        /// <summary>
        /// States the namespace-only rule that getAction checks.
        /// </summary>
        public override string getWrongSelectionMessage()
        {
            return "Selection should contain one or several namespaces";
        }

        public override string getId()
        {
            return "Test";
        }
    }
}
