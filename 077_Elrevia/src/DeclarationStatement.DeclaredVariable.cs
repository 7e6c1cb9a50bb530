/*
 * Represents one variable introduced by a declaration statement as a code-model element, answering
 * queries about its name, type, initial value and source positions. The constructor takes the
 * declarator node, which is either a bare identifier or a binary node whose left side is the
 * identifier and whose right side is the initializer. The type is resolved from the type-name text
 * on first request and cached, while the initial value is rebuilt as a new expression on every
 * request. Many editing and metadata members are routed to Diagnostics.NotSupported or return
 * fixed values, and the lower-case Java-style members forward to the C# interface members.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Elrevia.SCI;

#pragma warning disable 1591

internal partial class DeclarationStatement :StatementBase
{
    /// <summary>
    /// One variable of a declaration such as 'int a = 1, b;', each with its own declarator but
    /// sharing the declaration's type node and body block.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class DeclaredVariable : NamedElementBase, 
                     SciVariable, com.tormera.openapi.sci.SciVariable,
                     IReferenceTextSource, ITypePositioned, IBodyBlockHolder
    {
        SciObject owner;
        /// <summary>
        /// Syntax node of the declared type, shared by every variable from the same declaration;
        /// when it is null, TypePosition reports default offsets.
        /// </summary>
        SyntaxNode typeName;
        SyntaxNode declarator;
        IdentifierNode nameNode;
        /// <summary>
        /// Cache for the Type getter; null until first resolved, and if resolution yields null it
        /// stays null, so the next read resolves again.
        /// </summary>
        SciType resolvedType;
        CodeBlock bodyBlock;
    
        public DeclaredVariable(SciFile sciFile, SciScope scope, SciObject owner, SyntaxNode typeName, SyntaxNode declarator, CodeBlock bodyBlock)
            : base(sciFile, scope, declarator)
        {
            this.owner = owner;
            this.typeName = typeName;
            this.declarator = declarator;
            // For 'x = 5' the declarator is a binary node whose Left is the identifier x; for a
            // plain 'x' it is the identifier itself. Any other node shape makes this cast throw.
            nameNode = (IdentifierNode)(declarator as BinaryNode != null ? ((BinaryNode)declarator).Left : declarator);
            this.bodyBlock = bodyBlock;
        }

        #region ITypePositioned Members

        SciTextPositions ITypePositioned.TypePosition
        {
            get
            {
                // Left at its default offsets when there is no type node, so callers get a
                // non-null object in every case.
                SciTextPositions position = new SciTextPositions();
                if (typeName != null)
                {
                    position.StartOffset = typeName.StartPosition;
                    position.EndOffset = typeName.EndPosition;
                }
                return position;
            }
        }

        #endregion

        #region IReferenceTextSource Members

        string GetTypeText()
        {
            try
            {
                // Prefers the text StringFromNode derives from the file; an empty result falls
                // back to the raw syntax text of the type node.
                String retType = StringFromNode(SciFile, typeName);
                if (retType.Equals("")) 
                {
                    return SyntaxText.FromNode(typeName);
                }
                return retType;
            }
            catch
            {
                // Any failure while extracting the text yields an empty string rather than
                // propagating, so type resolution is always handed a string.
                return "";
            }
        }

        /// <summary>
        /// Gets an object that should be called for extracting the reference text
        /// </summary>
        /// <value></value>
        ReferenceTextProvider IReferenceTextSource.GetReferenceTextCallback
        {
            get
            {
                // Hands out a delegate over GetTypeText so the consumer can extract the type text
                // later, when it needs it.
                return new ReferenceTextProvider(GetTypeText);
            }
        }

        #endregion

        #region IBodyBlockHolder Members

        /// <summary>
        /// Gets the Body block the declaration is contained in, if any
        /// </summary>
        /// <value></value>
        CodeBlock IBodyBlockHolder.BodyBlock
        {
            get
            {
                return bodyBlock;
            }
        }

        #endregion

        #region SciElement Members ########################################

        string SciElement.QualifiedName
        {
            // Routed to Diagnostics.NotSupported; the empty string is what callers see if that
            // call returns.
            get { Diagnostics.NotSupported(); return ""; }
        }

        SciElementKind SciElement.Kind
        {
            get {return SciElementKind.SciVariableKind;}
        }

        string SciElement.Name
        {
            // The name comes from the identifier node picked in the constructor, never from the
            // initializer.
            get {return nameNode.Text;}
            set {Diagnostics.NotSupported();}
        }

        SciTagList SciElement.TagList
        {
            get {Diagnostics.NotSupported(); return null;}
        }

        SciProperties SciElement.SciProperties
        {
            // A new NullSciProperties instance on each read, so the Java-style property members
            // below each work on a separate object and a value written through setProperty is not
            // seen by a later read.
            get {return new NullSciProperties();}
        }

        string SciElement.DeclarationText
        {
            get {Diagnostics.NotSupported(); return null;}
        }

        bool SciElement.Deleted
        {
            get { Diagnostics.NotSupported(); return false; }
        }

        long SciElement.TimeStamp
        {
            get {Diagnostics.NotSupported(); return 0L;}
        }

        void SciElement.VisitReferences(SciReferenceVisitor visitor)
        {
            // Reports the resolved type first, then every reference inside the initializer; either
            // step is skipped when its value is null.
            SciType type;
            type = ((SciVariable)this).Type;
            if (type != null)
                visitor(type);
            SciExpression initialExpr = ((SciVariable)this).InitialValue;
            if (initialExpr != null)
                initialExpr.VisitReferences(visitor);
        }

        void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
        {
            SciType type;
            type = ((SciVariable)this).Type;
            // Only the type is filtered by the referenced element; the initializer's references
            // are passed on without that filter.
            if (type != null && type.ReferencedElement == referencedElement)
            {
                visitor(type);
            }
            SciExpression initialExpr = ((SciVariable)this).InitialValue;
            if (initialExpr != null)
                initialExpr.VisitReferences(visitor);
        }

        void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
        {
            Diagnostics.NotSupported();
        }

        bool SciElement.CanSetName(String name)
        {
            Diagnostics.NotSupported(); return false;
        }

        bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
        {
            // Declared variables are never movable, and MoveTo below returns null to match.
            return false;
        }

        SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
        {
            return null;
        }
        #endregion

        #region SciVariable Members ########################################

        SciType SciVariable.Type
        {
            get
            {
                // Resolved on first read only: a type text such as 'Dictionary<string, int>'
                // becomes 'Dictionary<string,int>' once spaces are removed, and is passed together
                // with a callback that can still produce the unstripped text.
                if (resolvedType == null)
                {
                    String var_type = GetTypeText();
                    var_type = var_type.Replace(" ", "");
                    resolvedType = StatementBase.ResolveType(new ReferenceTextProvider(GetTypeText), var_type, this);
                }
                return resolvedType; 
            }
            set { Diagnostics.NotSupported(); }
        }

        bool SciVariable.CanSetType(SciType type)
        {
            Diagnostics.NotSupported(); return false;
        }

        SciExpression SciVariable.InitialValue
        {
            get 
            {
                // Only declarators with an initializer are binary nodes, so 'int x;' yields null
                // here. Each read builds a new expression from the right side, scoped to this
                // variable's containing scope and body block.
                if (declarator is BinaryNode)
                {
                    return ExpressionFactory.CreateExpression(SciFile, ((SciObject)this).ContainingScope, ((BinaryNode)declarator).Right, this, null, ((IBodyBlockHolder)this).BodyBlock);
                }
                return null;
            }
            set { Diagnostics.NotSupported(); }
        }

        bool SciVariable.CanSetInitialValue(SciExpression expression)
        {
            Diagnostics.NotSupported(); return false;
        }


        #endregion

        #region Interface for SciElement
         
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        SciElement SciElementImpl
        {
            // Lets the Java-style members reach the explicit C# interface implementations, which
            // are only callable through an interface-typed reference.
            get { return this; }
        }

        bool com.tormera.openapi.sci.SciElement.isDeleted()
        {
            return SciElementImpl.Deleted;
        }
    
        void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value)
        {
            // The integer property code is cast directly to SciProperty, so Java-side codes must
            // match that enumeration's values.
            SciElementImpl.SciProperties[(SciProperty)property] = value;
        }
    
        string com.tormera.openapi.sci.SciElement.getName()
        {
            return SciElementImpl.Name;
        }
    
        long com.tormera.openapi.sci.SciElement.getTimeStamp()
        {
            return SciElementImpl.TimeStamp;
        }
    
        bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property)
        {
            return SciElementImpl.SciProperties.Writable((SciProperty)property);
        }
    
        bool com.tormera.openapi.sci.SciElement.hasProperty(int property)
        {
            return SciElementImpl.SciProperties[((SciProperty)property)];
        }
    
        void com.tormera.openapi.sci.SciElement.setName(string name)
        {
            SciElementImpl.Name = name;
        }
    
        bool com.tormera.openapi.sci.SciElement.canSetName(string name)
        {
            return SciElementImpl.CanSetName(name);
        }
    
        bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property)
        {
            return SciElementImpl.SciProperties.Readable((SciProperty)property);
        }
    
        int com.tormera.openapi.sci.SciElement.getKind()
        {
            return (int)SciElementImpl.Kind;
        }
    
        com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList()
        {
            // The C# tag list is cast to the Java-style type; the getter it reads is routed to
            // NotSupported and returns null.
            return (com.tormera.openapi.sci.SciTagList)SciElementImpl.TagList;
        }
    
        string com.tormera.openapi.sci.SciElement.getQualifiedName()
        {
            return SciElementImpl.QualifiedName;
        }
    
        string com.tormera.openapi.sci.SciElement.getDeclarationText()
        {
            return SciElementImpl.DeclarationText;
        }
    
        bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value)
        {
            return SciElementImpl.SciProperties.CanSet((SciProperty)property, value);
        }
    
        void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
        {
            // Each visit wraps the Java visitor in a proxy whose ReferenceVisitor delegate is what
            // the C# visiting methods call back.
            Elrevia.SCI.VS.ReferenceVisitorProxy value = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
            SciElementImpl.VisitReferences(value.ReferenceVisitor, inDeclarationsOnly);
        }
    
        void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
        {
            Elrevia.SCI.VS.ReferenceVisitorProxy value = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
            SciElementImpl.VisitReferences(value.ReferenceVisitor, (SciElement)referencedElement);
        }
    
        void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
        {
            Elrevia.SCI.VS.ReferenceVisitorProxy value = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
            SciElementImpl.VisitReferences(value.ReferenceVisitor);
        }
    
        /// <summary>
        /// The Java-style interface offers no modifiers, no renaming and no visitor dispatch for
        /// declared variables.
        /// </summary>
        int[] com.tormera.openapi.sci.SciElement.getModifiers(bool declaredOnly) {
            return null;
        }

        bool com.tormera.openapi.sci.SciElement.canChangeName() {
            return false;
        }
    
        Object com.tormera.openapi.sci.SciElement.accept(com.tormera.openapi.sci.visitor.SciElementVisitor visitor) {
            return null;
        }
        #endregion

        #region Interface for SciVariable
        
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        SciVariable SciVariableImpl {
            get 
            {
                return this;
            }
        }

        com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciVariable.getType()
        {
            // Type and initial value cross between interface families by casting, so the resolved
            // objects must implement the Java-style interfaces as well.
            return (com.tormera.openapi.sci.SciType)SciVariableImpl.Type;
        }
    
        void com.tormera.openapi.sci.SciVariable.setType(com.tormera.openapi.sci.SciType type)
        {
            // Both setters forward to C# setters that are routed to Diagnostics.NotSupported.
            SciVariableImpl.Type = (SciType)type;
        }
    
        bool com.tormera.openapi.sci.SciVariable.canSetType(com.tormera.openapi.sci.SciType type)
        {
            return SciVariableImpl.CanSetType((SciType)type);
        }
    
        com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciVariable.getInitialValue()
        {
            return (com.tormera.openapi.sci.SciExpression)SciVariableImpl.InitialValue;
        }
    
        void com.tormera.openapi.sci.SciVariable.setInitialValue(com.tormera.openapi.sci.SciExpression expr)
        {
            SciVariableImpl.InitialValue = (SciExpression)expr;
        }

        bool com.tormera.openapi.sci.SciVariable.canSetInitialValue(com.tormera.openapi.sci.SciExpression expr)
        {
            return (SciVariableImpl.CanSetInitialValue((SciExpression)expr));
        }
        
        #endregion
        
    }
}
