/*
 * Models a function call as an expression with a callee and an argument list, built in one of two
 * ways. Built from a binary syntax node, the left child is the callee and the right child heads
 * the argument chain. Built from a constructor initializer, the initializer's own argument chain
 * is used, and the callee is a named expression for the initialized method. That form gets a
 * private MethodScope whose declared elements are the method's parameters, so lookups made through
 * that scope see those parameters. The callee and result type are computed on first request and
 * cached, while the argument list is rebuilt on every request.
 */
using System;
using Elrevia.SCI;
using EnvDTE;
using Elrevia.SCI.VS;
using VSLangProj;
using System.Collections;
using Elrevia.CSharp;

class FunctionCallExpression : ExpressionBase, SciFunctionCallExpression, com.tormera.openapi.sci.SciFunctionCallExpression
{
    /// <summary>
    /// Set only by the first constructor, from its isNewCtorCall argument. It changes how Function
    /// and Type are derived.
    /// </summary>
    private bool isConstructorCall = false;
    /// <summary>
    /// Cache for the callee; it stays null until Function is first read.
    /// </summary>
    private SciExpression function;
    /// <summary>
    /// True only for instances made by the constructor-initializer constructor. In that case node
    /// is a ConstructorInitializer, not a BinaryNode.
    /// </summary>
    private bool isCtorInitializer = false;
    /// <summary>
    /// The method whose constructor initializer this call represents; set only together with
    /// isCtorInitializer.
    /// </summary>
    private SciMethod initializedMethod;
    
    /// <summary>
    /// node must be a BinaryNode here, because Function and ParameterList cast it and read Left as
    /// the callee and Right as the first argument.
    /// </summary>
    public FunctionCallExpression (SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, bool isNewCtorCall, CodeBlock bodyBlock) : base(sciFile, scope, node, owner, bodyBlock)
    {
        this.isConstructorCall = isNewCtorCall;
    }
    
    // for ctor call
    public FunctionCallExpression (SciMethod method, ConstructorInitializer nodeCtorInit) : base(method.ContainingFile, CreateMethodScope(method), nodeCtorInit, method, null)
    {
        // The base class received the method's file, a MethodScope around the method, the method
        // as owner and no body block. These two fields steer Function and ParameterList to the
        // ConstructorInitializer paths.
        this.isCtorInitializer = true;
        this.initializedMethod = method;
    }
    
    // Private inner scope that plays the role of the "this" scope
    // for the parameter list owner of a constructor initializer.
    private static SciScope CreateMethodScope (SciMethod method)
    {
        // Static because it is called inside the base constructor call, where no instance members
        // can be used yet.
        return new FunctionCallExpression.MethodScope(method);
    }
    
    SciExpressionList SciFunctionCallExpression.ParameterList
    {
        get
        {
            // A new ArgumentList2 is made on every read, with this call as the owner of every
            // argument. Its Expressions therefore produce new argument expressions each time.
            if (isCtorInitializer)
            {
                return new ArgumentList2(sciFile, ((ConstructorInitializer)node).Arguments, this, this.GetBodyBlock());
            }
            return new ArgumentList2(sciFile, ((BinaryNode)node).Right, this, this.GetBodyBlock());
        }
    }
    
    /// <summary>
    /// Passed as the ExpressionListFactory delegate in Function, so the callee expression can
    /// obtain this call's argument list through it.
    /// </summary>
    public SciExpressionList GetNode ()
    {
        return this.AsFunctionCall().ParameterList;
    }
    
    SciExpression SciFunctionCallExpression.Function
    {
        get
        {
            // Once built, the callee is reused; each branch below stores it in the cache before
            // returning.
            if (this.function != null)
            {
                return this.function;
            }
            if (this.isConstructorCall)
            {
                // For a call flagged as a constructor call, the left child is wrapped directly as
                // a named expression rather than passed to ExpressionFactory.
                this.function = new NamedExpressionBase(sciFile, this.AsObject().ContainingScope, ((BinaryNode)node).Left, this, this.GetBodyBlock());
                return this.function;
            }
            if (this.isCtorInitializer)
            {
                this.function = new NamedExpressionBase(this.initializedMethod, (ConstructorInitializer)node, this);
                return this.function;
            }
            
            // For ordinary calls, ExpressionFactory chooses the expression kind for the left child
            // and receives GetNode to reach the arguments.
            this.function = ExpressionFactory.CreateExpression(sciFile, this.AsObject().ContainingScope, ((BinaryNode)node).Left, this, new ExpressionListFactory(this.GetNode), this.GetBodyBlock());
            return this.function;
        }
    }
    
    SciExpressionKind SciExpression.Kind
    {
        get
        {
            return SciExpressionKind.FunctionCallExpression;
        }
    }
    
    protected override IEnumerable GetOperands
    {
        get
        {
            // Operands come out with the callee first and then each argument in list order; for
            // f(x, y) that is f, x, y. Reading them builds and caches Function and builds a new
            // argument list.
            ArrayList ret = new ArrayList();
            ret.Add(((SciFunctionCallExpression)this).Function);
            foreach (SciExpression e in ((SciFunctionCallExpression)this).ParameterList.Expressions)
            {
                ret.Add(e);
            }
            return ret;
        }
    }
    
    public SciType Type
    {
        get
        {
            // ResolvedType serves as the cache. A null result is not remembered, so a call whose
            // type is not found is worked out again on every read.
            if (this.ResolvedType != null)
            {
                return this.ResolvedType;
            }
                if (this.isConstructorCall)
                {
                    // For a constructor call, the type comes from the parent expression rather
                    // than from the callee.
                    this.ResolvedType = this.AsExpression().Parent.Type;
                }
                else
                {
                    SciExpression function = this.AsFunctionCall().Function;
                    SciType functionType = function.Type;
                    this.ResolvedType = functionType;
                    if (null != functionType)
                    {
                        // When the callee's type refers to a delegate, the call's type becomes the
                        // delegate's return type. Example: calling a variable whose delegate type
                        // returns int gives int. Otherwise the callee's own type is kept.
                        SciElement referenced = functionType.ReferencedElement;
                        if (null != functionType && null != referenced && SciElementKind.Delegate == referenced.Kind)
                        {
                            this.ResolvedType = ((SciDelegate)referenced).ReturnType;
                        }
                    }
                }
            return this.ResolvedType;
        }
    }
    
    private SciFunctionCallExpression AsFunctionCall ()
    {
        return this;
    }
    
    com.tormera.openapi.sci.SciExpressionList com.tormera.openapi.sci.SciFunctionCallExpression.getParameterList ()
    {
        // The Java-facing getters cast the C# results to the second family's interfaces, so the
        // same objects must implement both.
        return (com.tormera.openapi.sci.SciExpressionList)(this.AsFunctionCall().ParameterList);
    }
    
    com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciFunctionCallExpression.getFunction ()
    {
        return (com.tormera.openapi.sci.SciExpression)(this.AsFunctionCall().Function);
    }
    
    /// <summary>
    /// Acts as the scope, code block and object for a constructor initializer. It declares only the
    /// method's parameters and takes its project, file and containing scope from the method. It
    /// reports itself read-only and answers cut, copy, delete, replace and paste with null, false
    /// or nothing. Its visitor methods make no callbacks, and it has no statements.
    /// </summary>
    private class MethodScope : SciCodeBlock, SciScope, SciContainer, SciObject, com.tormera.openapi.sci.SciCodeBlock, com.tormera.openapi.sci.SciScope, com.tormera.openapi.sci.SciContainer, com.tormera.openapi.sci.SciObject
    {
        private SciMethod method;
        
        internal MethodScope (SciMethod method)
        {
            this.method = method;
        }
        
        private SciScope AsScope ()
        {
            return this;
        }
        
        private SciContainer AsContainer ()
        {
            return this;
        }
        
        private SciObject AsObject ()
        {
            return this;
        }
        
        private SciCodeBlock AsCodeBlock ()
        {
            return this;
        }
        
        IEnumerable SciScope.DeclaredElements
        {
            get
            {
                // Parameters are read through the method on every access rather than copied into
                // this scope.
                return this.method.ParameterList.Parameters;
            }
        }
        
        bool SciScope.IsDeleted
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// None of the visitor overloads calls the visitor, so visiting this scope yields no
        /// references, expressions or statements.
        /// </summary>
        void SciScope.VisitReferences (SciReferenceVisitor visitor)
        {
        }
        
        void SciScope.VisitReferences (SciReferenceVisitor vistior, SciElement referencedElement)
        {
        }
        
        void SciScope.VisitExpressions (SciExpressionVisitor visitor)
        {
        }
        
        void SciScope.VisitExpressions (SciExpressionVisitor visitor, int expressionKind)
        {
        }
        
        void SciScope.VisitStatements (SciStatementVisitor visitor)
        {
        }
        
        void SciScope.VisitStatements (SciStatementVisitor visitor, int statementKind)
        {
        }
        
        IEnumerable SciContainer.Objects
        {
            get
            {
                // The container's objects are the same as its declared elements, namely the
                // method's parameters.
                return this.AsScope().DeclaredElements;
            }
        }
        
        SciObject SciContainer.Paste (SciObject obj, SciObject anchor, bool before)
        {
            return null;
        }
        
        bool SciContainer.CanPaste (SciObject obj, SciObject anchor, bool before)
        {
            return false;
        }
        
        string SciObject.Language
        {
            get
            {
                return "csharp";
            }
        }
        
        SciProject SciObject.Project
        {
            get
            {
                return this.method.Project;
            }
        }
        
        SciFile SciObject.ContainingFile
        {
            get
            {
                return this.method.ContainingFile;
            }
        }
        
        SciScope SciObject.ContainingScope
        {
            get
            {
                // The scope chain continues from the method's own containing scope.
                return this.method.ContainingScope;
            }
        }
        
        SciTextPositions SciObject.Positions
        {
            get
            {
                // It has no text of its own: Positions is always a new default SciTextPositions,
                // and GetText returns an empty string.
                return new SciTextPositions();
            }
        }
        
        string SciObject.GetText ()
        {
            return "";
        }
        
        bool SciObject.ReadOnly
        {
            get
            {
                return true;
            }
        }
        
        SciUserData SciObject.UserData
        {
            get
            {
                // UserData is null, so the Java setUserProperty wrapper below will dereference
                // null, and getUserProperty returns null.
                return null;
            }
        }
        
        SciObject SciObject.Copy ()
        {
            return null;
        }
        
        SciObject SciObject.Cut ()
        {
            return null;
        }
        
        bool SciObject.CanCut ()
        {
            return false;
        }
        
        void SciObject.Delete ()
        {
        }
        
        bool SciObject.CanDelete ()
        {
            return false;
        }
        
        SciObject SciObject.Replace (SciObject newObj)
        {
            return null;
        }
        
        bool SciObject.CanReplace (SciObject newObj)
        {
            return false;
        }
        
        IEnumerable SciCodeBlock.Statements
        {
            get
            {
                return StubEmptyEnumerable.GetInstance;
            }
        }
        
        SciObject SciCodeBlock.Owner
        {
            get
            {
                // Links the code block back to the method it was made for.
                return this.method;
            }
        }
        
        bool com.tormera.openapi.sci.SciScope.isDeleted ()
        {
            return this.AsScope().IsDeleted;
        }
        
        com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciScope.declaredElements ()
        {
            return new SciElementEnumerationAdapter(this.AsScope().DeclaredElements);
        }
        
        void com.tormera.openapi.sci.SciScope.visitReferences (com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
        {
                // Wraps the Java visitor in a proxy and forwards it to the C# overload. That
                // overload does nothing here, so the visitor gets no callbacks.
                ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
                this.AsScope().VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
        }
        
        void com.tormera.openapi.sci.SciScope.visitReferences (com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
        {
                ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
                this.AsScope().VisitReferences(proxy.ReferenceVisitor);
        }
        
        /// <summary>
        /// The Java statement and expression visitor entry points are empty themselves and do not
        /// forward.
        /// </summary>
        void com.tormera.openapi.sci.SciScope.visitStatements (com.tormera.openapi.sci.visitor.SciStatementVisitor visitor, int statementKind)
        {
        }
        
        void com.tormera.openapi.sci.SciScope.visitStatements (com.tormera.openapi.sci.visitor.SciStatementVisitor visitor)
        {
        }
        
        void com.tormera.openapi.sci.SciScope.visitExpressions (com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
        {
        }
        
        void com.tormera.openapi.sci.SciScope.visitExpressions (com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
        {
        }
        
        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste (com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
        {
            return (com.tormera.openapi.sci.SciObject)(this.AsContainer().Paste((SciObject)@object, (SciObject)anchor, before));
        }
        
        bool com.tormera.openapi.sci.SciContainer.canPaste (com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
        {
            return this.AsContainer().CanPaste((SciObject)@object, (SciObject)anchor, before);
        }
        
        com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects ()
        {
            return new SciObjectEnumerationAdapter(this.AsContainer().Objects);
        }
        
        bool com.tormera.openapi.sci.SciObject.isReadOnly ()
        {
            return this.AsObject().ReadOnly;
        }
        
        com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject ()
        {
            return (com.tormera.openapi.sci.SciProject)(this.AsObject().Project);
        }
        
        com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile ()
        {
            return (com.tormera.openapi.sci.SciFile)(this.AsObject().ContainingFile);
        }
        
        object com.tormera.openapi.sci.SciObject.getUserProperty (object key)
        {
            SciUserData userData = this.AsObject().UserData;
            return userData == null ? null : userData[key];
        }
        
        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace (com.tormera.openapi.sci.SciObject newObject)
        {
            return (com.tormera.openapi.sci.SciObject)(this.AsObject().Replace((SciObject)newObject));
        }
        
        com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope ()
        {
            return (com.tormera.openapi.sci.SciScope)(this.AsObject().ContainingScope);
        }
        
        bool com.tormera.openapi.sci.SciObject.canDelete ()
        {
            return this.AsObject().CanDelete();
        }
        
        void com.tormera.openapi.sci.SciObject.delete ()
        {
            this.AsObject().Delete();
        }
        
        void com.tormera.openapi.sci.SciObject.setUserProperty (object key, object value)
        {
            this.AsObject().UserData[key] = value;
        }
        
        bool com.tormera.openapi.sci.SciObject.canReplace (com.tormera.openapi.sci.SciObject newObject)
        {
            return this.AsObject().CanReplace((SciObject)newObject);
        }
        
        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy ()
        {
            return (com.tormera.openapi.sci.SciObject)(this.AsObject().Copy());
        }
        
        bool com.tormera.openapi.sci.SciObject.canCut ()
        {
            return this.AsObject().CanCut();
        }
        
        com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions ()
        {
            // Wraps the always-default positions in JTextPositions for the Java side.
            return new JTextPositions(this.AsObject().Positions);
        }
        
        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut ()
        {
            return (com.tormera.openapi.sci.SciObject)(this.AsObject().Cut());
        }
        
        string com.tormera.openapi.sci.SciObject.getText ()
        {
            return this.AsObject().GetText();
        }
        
        string com.tormera.openapi.sci.SciObject.getLanguage ()
        {
            return this.AsObject().Language;
        }
        
        com.tormera.openapi.sci.@enum.SciStatementEnumeration com.tormera.openapi.sci.SciCodeBlock.statements ()
        {
            return new SciStatementEnumerationAdapter(this.AsCodeBlock().Statements);
        }
        
        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciCodeBlock.getOwner ()
        {
            return (com.tormera.openapi.sci.SciObject)(this.AsCodeBlock().Owner);
        }
    }
}
