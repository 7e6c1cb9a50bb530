/*
 * Walks a class's code tree depth first: class, then members, then parameters, accessors and
 * bodies, then statements, then expressions. Each kind of node has its own virtual process method,
 * and each method calls the next level down. Subclasses hook in by overriding visitExpression,
 * which runs on every non-null expression reached, or by overriding any process method. A hook
 * ends the whole walk early by throwing StopException, which unwinds through every recursive call
 * to whoever started the walk. For Java classes, initializer blocks are visited before the
 * members. Anonymous classes created in new expressions are walked as well, through the Java
 * language helper.
 */
using System;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci
{
    public class SequentialVisitor
    {
        /// <summary>
        /// Thrown from any hook to abort the traversal. The caller that started the walk must catch
        /// it, and the optional cargo lets the thrower pass a result out with it.
        /// </summary>
        public class StopException : java.lang.Exception
        {
            /**
            * Constructs a new StopException with no cargo.
            */
            public StopException()
            {
            }//the end of constructor

            /**
            * Constructs a new StopException with the specified cargo.
            */
            public StopException(Object cargo)
            {
                this.cargo = cargo;
            }//the end of constructor

            public virtual Object getCargo()
            {
                return cargo;
            }//the end of getCargo

            /// <summary>
            /// Stays null when the exception is built with the no-argument constructor.
            /// </summary>
            private Object cargo = null;
        }

        /// <summary>
        /// processClass compares a class's language with this value to decide whether to visit
        /// initializers, and getJavaHelper uses it to look up the helper.
        /// </summary>
        private const string LANGUAGE_JAVA = "java";
        /// <summary>
        /// Members that carry this property are skipped by processClass, together with everything
        /// inside them.
        /// </summary>
        private const int PROPERTY_NO_REFACTORING_VISIBILITY = 37;
        /// <summary>
        /// Kind codes from SciMember.getKind that processClass dispatches on. A member whose kind
        /// is not one of these matches no case in the switch and is not visited.
        /// </summary>
        private const int KIND_EVENT = 6;
        private const int KIND_PROPERTY = 15;
        private const int KIND_INDEXER = 16;
        private const int KIND_ATTRIBUTE = 19;
        private const int KIND_OPERATION = 20;
        private const int KIND_CONSTRUCTOR = 25;
        private const int KIND_DESTRUCTOR = 26;

        public SciMember myCurrMbr;
    
        public virtual void processAnonymousClass(SciClass cls)
        //p - throws StopException
        {
            // By default an anonymous class is walked exactly like a named one; overriding this
            // method lets a subclass treat it differently.
            processClass(cls);
        }//the end of processAnonymousClass

        public virtual void processClass(SciClass cls)
        //p - throws StopException
        {
            // C# == on strings compares their values. Initializers are visited only when the class
            // is in Java and a Java helper is registered.
            if (cls.getLanguage() == LANGUAGE_JAVA)
            {
                SciJavaHelper helper = getJavaHelper();
                if (helper != null)
                {
                    processInitializers(helper.initializers(cls));
                }
            }

            SciMemberEnumeration memberEnum = cls.members();
            while (memberEnum.hasMoreElements())
            {
                SciMember member = memberEnum.nextSciMember();

                // Hidden and deleted members are skipped before their kind is read.
                if (member.hasProperty(PROPERTY_NO_REFACTORING_VISIBILITY))
                    continue;
                if (member.isDeleted())
                    continue;

                int kind = member.getKind();
                switch (kind)
                {
                    // Each member is cast to the type its kind implies, and a cast throws
                    // InvalidCastException if the member has another type.
                    case KIND_ATTRIBUTE:
                        processAttrib((SciAttribute)member);
                        break;
                    case KIND_OPERATION:
                        processOper((SciOperation)member);
                        break;
                    case KIND_CONSTRUCTOR:
                        processConstructor((SciOperation)member);
                        break;
                    case KIND_DESTRUCTOR:
                        processDestructor((SciOperation)member);
                        break;
                    case KIND_EVENT:
                        // An event is either a compound member with accessors or a field-like
                        // attribute. An event of any other type is passed over.
                        if (member is SciCompoundMember)
                            processEvent((SciCompoundMember)member);
                        else if (member is SciAttribute)
                            processEvent(member);
                        break;
                    case KIND_INDEXER:
                        processIndexer((SciCompoundMember)member);
                        break;
                    case KIND_PROPERTY:
                        processProperty((SciCompoundMember)member);
                        break;
                }
            }
        }//the end of processClass
            
        public virtual void processEvent(SciMember @event)
        //p - throws StopException
        {
            // A field-like event is handled like a variable, so only its initial value is visited;
            // a compound event is walked through its accessors.
            if (@event is SciAttribute)
                processConceptVar((SciAttribute)@event);
            else if (@event is SciCompoundMember)
                processCompoundMember((SciCompoundMember)@event);
        }//the end of processEvent

        public virtual void processIndexer(SciCompoundMember indexer)
        //p - throws StopException
        {
            processCompoundMember(indexer);
        }//the end of processIndexer

        public virtual void processProperty(SciCompoundMember property)
        //p - throws StopException
        {
            processCompoundMember(property);
        }//the end of processProperty

        /// <summary>
        /// Properties, indexers and compound events all come through here, and their accessors are
        /// visited in enumeration order.
        /// </summary>
        public virtual void processCompoundMember(SciCompoundMember memebr)
        //p - throws StopException
        {
            SciAccessorEnumeration accessorEnum = memebr.accessors();
            while (accessorEnum.hasMoreElements())
            {
                SciAccessor accessor = accessorEnum.nextSciAccessor();
                processAccessor(accessor);
            }
        }//the end of processCompoundMember

        public virtual void processAccessor(SciAccessor accessor)
        //p - throws StopException
        {
            // The accessor's parameter and its body are both optional, and a null one is skipped.
            SciParameter param = accessor.getParameter();
            if (param != null)
                processParam(param);

            SciCodeBlock codeBlock = accessor.getBody();
            if (codeBlock != null)
                processCodeBlock(codeBlock);
        }//the end of processAccessor

        public virtual void processConstructor(SciOperation constructor)
        //p - throws StopException
        {
            processOper(constructor);
        }//the end of processConstructor

        public virtual void processDestructor(SciOperation destructor)
        //p - throws StopException
        {
            processOper(destructor);
        }//the end of processDestructor

        public virtual void processInitializers(SciInitializerEnumeration initializers)
        //p - throws StopException
        {
            while (initializers.hasMoreElements())
            {
                SciInitializer initializer = initializers.nextSciInitializer();
                processInitializer(initializer);
            }
        }//the end of processInitializers

        public virtual void processInitializer(SciInitializer initializer)
        //p - throws StopException
        {
            // A null body is tolerated because processCodeBlock returns early on null.
            processCodeBlock(initializer.getBody());
        }//the end of processInitializer

        public virtual void processAttrib(SciAttribute attr)
        //p - throws StopException
        {
            processConceptVar(attr);
        }//the end of processAttrib

        public virtual void processOper(SciOperation opr)
        //p - throws StopException
        {
            // Visits in a fixed order: parameters, then throw specifiers, then the body. The throw
            // list may be null, but the parameter list is used without a null check.
            SciParameterEnumeration paramEnum = opr.getParameterList().parameters();
            while (paramEnum.hasMoreElements())
            {
                SciParameter param = paramEnum.nextSciParameter();
                processParam(param);
            }

            SciThrowList throwList = opr.getThrowList();
            if (throwList != null)
            {
                SciThrowSpecifierEnumeration throwSpecEnum = throwList.throwSpecifiers();
                while (throwSpecEnum.hasMoreElements())
                {
                    SciThrowSpecifier throwSpec = throwSpecEnum.nextSciThrowSpecifier();
                    processThrowSpec(throwSpec);
                }
            }

            processCodeBlock(opr.getBody());
        }//the end of processOper

        public virtual void processConstructorInitializer(SciExpression initializer)
        //p - throws StopException
        {
            processExpression(initializer);
        }//the end of processConstructorInitializer

        public virtual void processParam(SciParameter param)
        //p - throws StopException
        {
            processConceptVar(param);
        }//the end of processParam

        /// <summary>
        /// Empty by default, so the walk visits no expressions under throw specifiers.
        /// </summary>
        public virtual void processThrowSpec(SciThrowSpecifier thr)
        //p - throws StopException
        {
        }//the end of processThrowSpec

        public virtual void processCodeBlock(SciCodeBlock cb)
        //p - throws StopException
        {
            // A missing block (for example an operation without a body) ends the call here.
            if (cb == null)
                return;

            SciStatementEnumeration stmtEnum = cb.statements();
            while (stmtEnum.hasMoreElements())
            {
                SciStatement stmt = stmtEnum.nextSciStatement();
                processStatement(stmt);
            }
        }//the end of processCodeBlock

        public virtual void processStatement(SciStatement stmt)
        //p - throws StopException
        {
            // Returning on null lets callers pass optional children, such as a missing else branch
            // or finally block, without checking them first.
            if (stmt == null)
                return;

            // The first type test that matches wins, so the case, catch and switch checks come
            // before the plain compound-statement fallback. A statement that matches no test is
            // ignored.
            if (stmt is SciCaseStatement)
                processCaseStmt((SciCaseStatement)stmt);
            else if (stmt is SciCompoundStatement)
            {
                if (stmt is SciCatchBlockStatement)
                    processCatchStmt((SciCatchBlockStatement)stmt);
                else if (stmt is SciSwitchStatement)
                    processSwitchStmt((SciSwitchStatement)stmt);
                else
                    processCompStmt((SciCompoundStatement)stmt);
            }
            else if (stmt is SciDeclarationStatement)
                processDeclStmt((SciDeclarationStatement)stmt);
            else if (stmt is SciExpressionStatement)
                processExprStmt((SciExpressionStatement)stmt);
            else if (stmt is SciIfStatement)
                processIfStmt((SciIfStatement)stmt);
            else if (stmt is SciForeachStatement)
                processForeachStmt((SciForeachStatement)stmt);
            else if (stmt is SciLoopStatement)
                processLoopStmt((SciLoopStatement)stmt);
            else if (stmt is SciExpressionListStatement)
                processExpListStmt((SciExpressionListStatement)stmt);
            else if (stmt is SciParametrizedStatement)
                processParamStmt((SciParametrizedStatement)stmt);
            else if (stmt is SciReturnStatement)
                processReturnStmt((SciReturnStatement)stmt);
            else if (stmt is SciThrowStatement)
                processThrowStmt((SciThrowStatement)stmt);
            else if (stmt is SciTryStatement)
                processTryStmt((SciTryStatement)stmt);
        }//the end of processStatement

        public virtual void processCaseStmt(SciCaseStatement cs)
        //p - throws StopException
        {
            // Only the case label's expression is visited here.
            processExpression(cs.getExpression());
        }//the end of processCaseStmt

        public virtual void processCatchStmt(SciCatchBlockStatement cs)
        //p - throws StopException
        {
            SciParameter param = cs.getParameter();
            if (param != null)
                processConceptVar(param);

            processCodeBlock(cs.getCodeBlock());
        }//the end of processCatchStmt

        public virtual void processCompStmt(SciCompoundStatement cs)
        //p - throws StopException
        {
            processCodeBlock(cs.getCodeBlock());
        }//the end of processCompStmt

        public virtual void processDeclStmt(SciDeclarationStatement ds)
        //p - throws StopException
        {
            SciElementEnumeration elementEnum = ds.elements();
            while (elementEnum.hasMoreElements())
            {
                SciElement element = elementEnum.nextSciElement();
                // Only elements that are variables are visited; any other element in the
                // declaration is skipped.
                if (element is SciVariable)
                    processLocalVar((SciVariable)element);
            }
        }//the end of processDeclStmt

        public virtual void processExprStmt(SciExpressionStatement es)
        //p - throws StopException
        {
            processExpression(es.getExpression());
        }//the end of processExprStmt

        public virtual void processIfStmt(SciIfStatement @is)
        //p - throws StopException
        {
            // Condition first, then the then branch, then the else branch; processStatement
            // ignores a missing else branch.
            processExpression(@is.getCondition());
            processStatement(@is.getThenStatement());
            processStatement(@is.getElseStatement());
        }//the end of processIfStmt

        public virtual void processForeachStmt(SciForeachStatement stmt)
        //p - throws StopException
        {
            // Visits the collection expression, then the iteration variable's expression, then the
            // body.
            processExpression(stmt.getExpression());
            processExpression(stmt.getParameterExpression());
            processStatement(stmt.getBodyStatement());
        }//the end of processForeachStmt

        public virtual void processLoopStmt(SciLoopStatement ls)
        //p - throws StopException
        {
            // The loop parts are visited in this fixed order, not in the order they run. Any part
            // may be null, since both processStatement and processExpression return on null.
            processStatement(ls.getInitialization());
            processExpression(ls.getRepeatCondition());
            processStatement(ls.getIteration());
            processExpression(ls.getExitCondition());
            processStatement(ls.getBodyStatement());
        }//the end of processLoopStmt

        public virtual void processExpListStmt(SciExpressionListStatement els)
        //p - throws StopException
        {
            SciExpressionEnumeration exprEnum = els.expressions();
            while (exprEnum.hasMoreElements())
            {
                SciExpression expr = exprEnum.nextSciExpression();
                processExpression(expr);
            }
        }//the end of processExpListStmt

        public virtual void processParamStmt(SciParametrizedStatement ps)
        //p - throws StopException
        {
            // The parameter object is visited as a variable or as an expression, whichever it is,
            // and then the body. Any other kind of parameter object is skipped.
            SciObject paramObj = ps.getParameterObject();
            if (paramObj is SciVariable)
                processConceptVar((SciVariable)paramObj);
            else if (paramObj is SciExpression)
                processExpression((SciExpression)paramObj);

            processStatement(ps.getBodyStatement());
        }//the end of processParamStmt

        public virtual void processReturnStmt(SciReturnStatement rs)
        //p - throws StopException
        {
            processExpression(rs.getReturnExpression());
        }//the end of processReturnStmt

        public virtual void processSwitchStmt(SciSwitchStatement ss)
        //p - throws StopException
        {
            processExpression(ss.getExpression());
            processCodeBlock(ss.getCodeBlock());
        }//the end of processSwitchStmt

        public virtual void processThrowStmt(SciThrowStatement ts)
        //p - throws StopException
        {
            processExpression(ts.getExpression());
        }//the end of processThrowStmt

        public virtual void processTryStmt(SciTryStatement ts)
        //p - throws StopException
        {
            // Visits the try block, then each catch block in order, then the finally block. A
            // missing finally block is a null that processStatement ignores.
            processStatement(ts.getTryBlock());
            SciStatementEnumeration catchEnum = ts.catchBlocks();
            while (catchEnum.hasMoreElements())
            {
                SciStatement catchStmt = catchEnum.nextSciStatement();
                processStatement(catchStmt);
            }
            processStatement(ts.getFinallyBlock());
        }//the end of processTryStmt

        public virtual void processLocalVar(SciVariable var)
        //p - throws StopException
        {
            processConceptVar(var);
        }//the end of processLocalVar

        public virtual void processConceptVar(SciVariable var)
        //p - throws StopException
        {
            // Locals, parameters, attributes, field-like events and catch parameters all end up
            // here, and only the initial value is visited; a variable without one reaches
            // processExpression as null.
            processInitValue(var.getInitialValue());
        }//the end of processConceptVar

        public virtual void processInitValue(SciExpression expr)
        //p - throws StopException
        {
            processExpression(expr);
        }//the end of processInitValue

        public virtual void processExpression(SciExpression expr)
        //p - throws StopException
        {
            // Pre-order walk: visitExpression sees a node before any of its operands. For a node
            // with two operands, the node is visited first, then the whole subtree of the first
            // operand, then that of the second.
            if (expr == null)
                return;

            visitExpression(expr);
            SciExpressionEnumeration exprEnum = expr.operands();
            while (exprEnum.hasMoreElements())
            {
                SciExpression operand = exprEnum.nextSciExpression();
                processExpression(operand);
            }

            // After the operands, a new expression that declares an anonymous class (as reported
            // by the Java helper) has that class walked too, so code inside anonymous class bodies
            // is reached.
            if (expr is SciNewExpression)
            {
                SciJavaHelper helper = getJavaHelper();
                if (helper != null)
                {
                    SciClass anonymousClass = helper.getAnonymousClass((SciNewExpression)expr);
                    if (anonymousClass != null)
                        processAnonymousClass(anonymousClass);
                }
            }
        }//the end of processExpression

        /// <summary>
        /// Does nothing by default. This is the one hook called for every non-null expression; an
        /// override inspects the expression and may throw StopException to end the walk.
        /// </summary>
        public virtual void visitExpression(SciExpression expr)
        //p - throws StopException
        {
        }//the end of visitExpression

        /// <summary>
        /// The helper is looked up in the global model on every call. Null means no Java helper is
        /// available, and then Java initializers and anonymous classes are skipped.
        /// </summary>
        private static SciJavaHelper getJavaHelper()
        {
            SciLanguageHelper helper = 
                SciModelAccess.getModel().getLanguageHelper(LANGUAGE_JAVA);
            if (helper is SciJavaHelper)
                return (SciJavaHelper)helper;
            return null;
        }//the end of getJavaHelper
    }//the end of SequentialVisitor

}
