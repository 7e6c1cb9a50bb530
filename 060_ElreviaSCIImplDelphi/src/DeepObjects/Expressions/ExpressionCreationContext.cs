/*
 * Carries where a new expression belongs: its file, its owner object, the enclosing body block
 * and, through the owner, its scope. A context can be created from a statement, variable, compound
 * member, type or parent expression. It is handed to an expression's constructor, which stores a
 * clone. Only statement and parent-expression contexts carry a body block, so a block passes down
 * from a statement through nested expressions.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Statements;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	internal class ExpressionCreationContext
	{
		private Elrevia.SCI.SciFile         sciFile;
		/// <summary>
		/// The object that creates the expression; Parent and ContainingScope are derived from it.
		/// </summary>
		private Elrevia.SCI.SciObject       owner;
		private SourceCodeBlock             bodyBlock;
		private Elrevia.SCI.SciScope        scope;
		
		
		#region
		/// <summary>
		/// The statement must be a DelphiStatementBase, because its body block is read through an
		/// as-cast.
		/// </summary>
		public ExpressionCreationContext(Elrevia.SCI.SciStatement outerStatement)			            
        {
			sciFile		= outerStatement.ContainingFile;
			owner		= outerStatement;
			bodyBlock	= (outerStatement as DelphiStatementBase).BodyBlock;
        } // ExpressionCreationContext(Elrevia.SCI.SciStatement outerStatement)

        public ExpressionCreationContext(Elrevia.SCI.SciVariable ownerVariable)
        {
            sciFile     = ownerVariable.ContainingFile;
            owner       = ownerVariable;
            bodyBlock   = null;
        } // ExpressionCreationContext(Elrevia.SCI.SciVariable ownerVariable)

        public ExpressionCreationContext(Elrevia.SCI.SciCompoundMember ownerCompound)
        {
            sciFile     = ownerCompound.ContainingFile;
            owner       = ownerCompound;
            bodyBlock   = null;
        } // ExpressionCreationContext(Elrevia.SCI.SciCompoundMember ownerCompound)

        public ExpressionCreationContext(Elrevia.SCI.SciType type)
        {
            sciFile = type.ContainingFile;
            owner = type;
            bodyBlock = null;
        } // ExpressionCreationContext(Elrevia.SCI.SciType type)

        /// <summary>
        /// The parent must be a DelphiExpressionBase. Its BodyBlock comes from its own context, so
        /// children inherit the block of the statement above them.
        /// </summary>
        public ExpressionCreationContext(SciExpression parentExpression)
        {
            sciFile     = parentExpression.ContainingFile;
            owner       = parentExpression;
            bodyBlock   = (parentExpression as DelphiExpressionBase).BodyBlock;
        } // ExpressionCreationContext(Elrevia.SCI.SciExpression parentExpression)
        
        private ExpressionCreationContext(ExpressionCreationContext r)
        {
            sciFile     = r.sciFile;
            owner       = r.owner;
            bodyBlock   = r.bodyBlock;
            scope       = r.scope;
        } // ExpressionCreationContext(ExpressionCreationContext r)
        #endregion

        /// <summary>
        /// Produces a copy holding the same four references; the owner and block objects themselves
        /// are not copied.
        /// </summary>
        public ExpressionCreationContext Clone()
        {
            return new ExpressionCreationContext(this);
        } // Clone()
		
		/// <summary>
		/// This property can be null even if it is statement expression.
		/// </summary>
		public SourceCodeBlock	BodyBlock 
		{
			get { 
			    return bodyBlock; 
			} // get
		} // BodyBlock

		public Elrevia.SCI.SciObject	Owner 
		{
			get { 
			    return owner; 
			} // get
		} // Owner

		/// <summary>
		/// Null for contexts owned by anything other than an expression, such as a statement or
		/// variable.
		/// </summary>
		public Elrevia.SCI.SciExpression	Parent 
		{
			get { 
			    if (owner is Elrevia.SCI.SciExpression)
                {
			        return owner as Elrevia.SCI.SciExpression;
			    } //if
			    return null;
			} // get
		} // Parent
		
		
		/// <summary>
		/// Lookup order: a carried scope first, then the owner itself if it is a scope, then the
		/// owner's own ContainingScope. With no scope and no owner, the result is null.
		/// </summary>
		public Elrevia.SCI.SciScope    ContainingScope
        {
            get 
            { 
                if (scope != null )
                {
                    return scope;
                } //if
                if (owner != null)
                {
                    if (owner is Elrevia.SCI.SciScope)
                    {
                        return owner as Elrevia.SCI.SciScope;   // В этом случае, возвращем самого себя
                    } //if
                    return owner.ContainingScope;               // В остальных случаях возвращаем owner
                } //if
                if (Parent != null)
                {
                    if (Parent is Elrevia.SCI.SciScope)
                    {
                        return Parent as Elrevia.SCI.SciScope;  // В этом случае, возвращем самого себя
                    } //if
                    if (Parent is Elrevia.SCI.SciStatement)
                    {
                        return (Parent as Elrevia.SCI.SciStatement).ContainingScope;
                    } //if
                } //if
                return null;
            } // get
        } //ContainingScope
		
		/// <summary>
		/// The file taken from the owner when the context was created.
		/// </summary>
		public Elrevia.SCI.SciFile	ContainingFile 
		{
			get { 
			    return sciFile; 
			} // get
		} // ContainingFile
	} // ExpressionCreationContext
} // Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
