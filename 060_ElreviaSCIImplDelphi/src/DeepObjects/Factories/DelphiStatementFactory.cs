/*
 * Maps each parsed Delphi statement form onto a concrete statement object. A caller passes the
 * statement's labels, its tree node, the child nodes that make it up and an opaque data argument.
 * Each Create method builds one statement and returns it typed as object. The data argument is
 * cast with 'as' to StatementCreationContext, so an argument of any other type reaches the
 * constructors as null instead of throwing. Several forms share one class: break, continue and
 * goto become DelphiStatementFlowChange told apart by kind, and repeat, while, for-to and
 * for-downto become DelphiStatementLoop told apart by a boolean.
 */
using System.Collections;

using Elrevia.Studio.Delphi.STAPI;

using Elrevia.SCI.Impl.Delphi.DeepObjects.Statements;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Factories {
    /// <summary>
    /// instance of IDelphiStatementFactory
    /// </summary>
    internal class DelphiStatementFactory : IDelphiStatementFactory {

        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance creates the
        /// factory.
        /// </summary>
        private static DelphiStatementFactory instance;
        public static DelphiStatementFactory Instance {
            get {
                // The factory is built on the first access only, and every later read returns that
                // same object.
                if (instance == null) {
                    instance = new DelphiStatementFactory ();
                }
                return instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain a factory.
        /// </summary>
        private DelphiStatementFactory () {
        }


        /// <summary>
        /// isBreak picks the kind: true gives Break and false gives Continue. These statements have
        /// no target label, so null is passed in the slot where goto passes its label.
        /// </summary>
        public object CreateStatementFlow(bool isBreak, IEnumerable labelsNodes, IDelphiNode node, object data) {
            return new DelphiStatementFlowChange ( isBreak ? SciStatementKind.Break : SciStatementKind.Continue, labelsNodes, node, null, data as StatementCreationContext);
        }
        
        public object CreateStatementReturn(IEnumerable labelsNodes, IDelphiNode node, object data) {
            return new DelphiStatementReturn (labelsNodes, node, data as StatementCreationContext);
        }
        
        public object CreateStatementExpression( IEnumerable labelsNodes, IDelphiNode node, object data ) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                // An expression statement gets no separate child nodes, because the node itself
                // carries the expression.
                st = new DelphiStatementExpression (labelsNodes, node, creationContext);

            }
            return st;
        }

        /// <summary>
        /// Uses the same class as break and continue, marked by the Goto kind and given
        /// gotoTargetLabel as its target.
        /// </summary>
        public object CreateStatementGoto(IEnumerable labelsNodes, IDelphiNode node, string gotoTargetLabel, object data) {
            StatementCreationContext creationContext = data as StatementCreationContext;
            return new DelphiStatementFlowChange (SciStatementKind.Goto, labelsNodes, node, gotoTargetLabel, creationContext);
        }

        /// <summary>
        /// throwExpressionNode is the raised expression, and it is handed to the constructor apart
        /// from the statement node.
        /// </summary>
        public object CreateStatementThrow(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode throwExpressionNode, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementThrow (labelsNodes, node, throwExpressionNode, creationContext);

            }
            return st;
        }
        
        /// <summary>
        /// node is the whole compound statement, and statements is the node that holds its inner
        /// statements.
        /// </summary>
        public object CreateStatementCompound(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode statements, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementCompound (labelsNodes, node, statements, creationContext);
            }
            return st;
        }
        
        public object CreateStatementIf(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode ifExpression, IDelphiNode thenStatement, IDelphiNode elseStatement, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementIf (labelsNodes, node, ifExpression, thenStatement, elseStatement, creationContext);

            }
            return st;
        }
        
        /// <summary>
        /// Repeat and while share DelphiStatementLoop with the same argument shape. This variant
        /// passes false and the while variant passes true.
        /// </summary>
        public object CreateStatementIterationRepeat(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode repeatExpression, IDelphiNode repeatStatements, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementLoop (labelsNodes, node, repeatExpression, repeatStatements, false, creationContext);

            }
            return st;
        }
        
        public object CreateStatementIterationWhile(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode whileExpression, IDelphiNode whileStatements, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementLoop (labelsNodes, node, whileExpression, whileStatements, true, creationContext);

            }
            return st;
        }
        
        /// <summary>
        /// Uses the longer DelphiStatementLoop overload, which also takes the loop variable and
        /// both bounds. The for-to variant passes true and the for-downto variant passes false.
        /// </summary>
        public object CreateStatementIterationForTo (IEnumerable labelsNodes, IDelphiNode node, IDelphiNode symbolNode, IDelphiNode startExpression, IDelphiNode endExpression, IDelphiNode forStatements, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementLoop (labelsNodes, node, symbolNode, startExpression, endExpression, forStatements, true, creationContext);

            }
            return st;
        }
        
        public object CreateStatementIterationForDownto(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode symbolNode, IDelphiNode startExpression, IDelphiNode endExpression, IDelphiNode forStatements, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementLoop (labelsNodes, node, symbolNode, startExpression, endExpression, forStatements, false, creationContext);

            }
            return st;
        }
        
        /// <summary>
        /// A for-in loop gets its own class, DelphiStatementForeach, which takes the loop variable
        /// and the enumerated expression and no bounds.
        /// </summary>
        public object CreateStatementIterationForIn(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode symbolNode, IDelphiNode inExpression, IDelphiNode forStatements, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementForeach (labelsNodes, node, symbolNode, inExpression, forStatements, creationContext);

            }
            return st;
        }
        
        /// <summary>
        /// Only a try part and a finally part are passed on to the statement.
        /// </summary>
        public object CreateStatementTry(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode tryStatements, IDelphiNode finallyStatements, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementTry(labelsNodes, node, tryStatements, finallyStatements, creationContext);
            }
            return st;
        }
        
        /// <summary>
        /// A Delphi case statement becomes a switch-style compound. caseSelectorsList holds the
        /// selector branches and elseStatement holds the else branch.
        /// </summary>
        public object CreateStatementCase(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode expression, IEnumerable caseSelectorsList, IDelphiNode elseStatement, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementCompoundSwitch(labelsNodes, node, expression, caseSelectorsList, elseStatement, creationContext);

            }
            return st;
        }
        
        /// <summary>
        /// expressionsList holds all the with-expressions in a single node, and statement is the
        /// body they apply to.
        /// </summary>
        public object CreateStatementWith(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode expressionsList, IDelphiNode statement, object data) {
            SciStatement st = null;
            StatementCreationContext creationContext = data as StatementCreationContext;
            {
                st = new DelphiStatementWith(labelsNodes, node, expressionsList, statement, creationContext);

            }
            return st;
        }
    }
}
