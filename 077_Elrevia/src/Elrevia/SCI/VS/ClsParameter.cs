using System;
using Elrevia.SCI.Ext;
using EnvDTE;
using com.tormera.openapi.sci;
using com.tormera.openapi.util;
using com.tormera.openapi.sci.visitor;
#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using Elrevia.SCI.CSharp;
#endif

namespace Elrevia.SCI.VS
{
    public partial class ClsParameter : ClsObject, SciParameter, SciVariable, SciElement, SciObject, com.tormera.openapi.sci.SciParameter, com.tormera.openapi.sci.SciVariable, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject
    {
        private ClsElement m_enclosingElement;
        private bool m_behavesLikeNull;
        private bool m_isDeleted = false;
        
        /// <summary>
        /// The parameter shares its owner's element site, so changes to it are reported through
        /// that owner.
        /// </summary>
        internal ClsParameter(ClsElement owner, CodeParameter codeParameter) : base(((ClsObject)owner).GetElementSite(), (CodeElement)codeParameter)
        {
            m_enclosingElement = owner;
            m_behavesLikeNull = false;
        }
        
        /// <summary>
        /// This constructor makes a parameter with no owner or code element that behaves like null.
        /// AssociateWithOwner can bind it later.
        /// </summary>
        internal ClsParameter() : base()
        {
            m_behavesLikeNull = true;
        }
        
        /// <summary>
        /// Rebinds an existing wrapper to a new owner and code parameter, and returns the same
        /// instance so that calls can be chained.
        /// </summary>
        internal ClsParameter AssociateWithOwner(ClsElement enclosingElement, CodeParameter codeParameter)
        {
            m_enclosingElement = enclosingElement;
            AssociateWith(((ClsObject)enclosingElement).GetElementSite(), (CodeElement)codeParameter);
            return this;
        }
        
        internal override void Delete()
        {
            if (IsDeleted) {
                return;
            }
        }
        
        internal new bool GetElementSite() 
        {
            return m_behavesLikeNull;
        }
        
        internal new CodeParameter AsObject() 
        {
            return (CodeParameter)base.GetCodeElement();
        }
        
        internal void SetCodeParameter(CodeParameter codeParameter) 
        {
            base.BindCodeElement((CodeElement)codeParameter);
        }
        
        internal new string GetPreviousQualifiedName() 
        {
            return BuildSignature(this.AsObject());
        }
        
        internal new SciParameter SavePreviousQualifiedName() 
        {
            return (SciParameter)this;
        }
        private SciElement SciElement 
        {
            get 
            {
                return (SciElement)this;
            }
        }
        internal ClsElement GetOwner() 
        {
            return m_enclosingElement;
        }
        
        /// <summary>
        /// Builds the text that identifies a parameter in its owner's signature: the passing-mode
        /// prefix followed by the full type name. For an out parameter of type int in C# this
        /// yields "out@" plus the full name of int.
        /// </summary>
        internal static string BuildSignature (CodeParameter codeParameter) 
        {
            // reference passing mode notation
            string result = ClsUtil.getLanguage(codeParameter.Language);
            string refOrOut = GetVerbatimPrefixForPassingMode(codeParameter);
            CodeTypeRef typeRef = codeParameter.Type;
            // The type text is read in the parameter's own language and then turned into a full
            // name, so the same type gives the same signature whichever language declared it.
            string typeName = ClsUtil.FullNameFromVerbatimForm(CodeTypeRefHolder.GetTypeText(typeRef, result), result);
            string typeNameResult = refOrOut + typeName;

            return typeNameResult;
        }
        
        private static string GetVerbatimPrefixForPassingMode(CodeParameter codeParameter) 
        {
            switch (GetPassingMode(codeParameter)) 
            {
                // REF and OUT get a marker prefix ending in '@' so that two parameters of the same
                // type that differ only in passing mode give different signatures; any other mode
                // adds nothing.
                case SciProperty.REF:
                    return "ref@";
                case SciProperty.OUT:
                    return "out@";
                default:
                    return "";
            }
        }
        
        /// <summary>
        /// The passing mode is read through the text editor for the parameter's language, because
        /// each language spells ref and out in its own way.
        /// </summary>
        private static SciProperty GetPassingMode (CodeParameter codeParameter) 
        {
            string lang = ClsUtil.getLanguage(codeParameter.Language);
            IParameterEditor rootLanguageHandler = LanguageFactory.CreateTextEditor(lang);
            return rootLanguageHandler.getParameterPassingMode(codeParameter);
        }
        
        #region SciVariable Members

        SciObject SciParameter.Owner
        {
            get
            {
                return this.GetOwner();
            }
        }

        SciType SciVariable.Type
        {
            get
            {
                CodeTypeRef dteTypeRef = this.AsObject().Type;
                // A VB.NET property parameter gets its own type holder. Every other parameter gets
                // a CodeTypeRefHolder. Both are given the same setter, text factory and
                // canonical-text callbacks.
                if (base.AsObject().Language.Equals("vbnet") && GetOwner().Kind == SciElementKind.Property) 
                {
                    return new ParameterTypeRef(base.GetElementSite(), dteTypeRef, this, GetConfiguration(), GetTypeRefToTypeText(), GetTypeConvertion());
                } 
                else 
                {
                    return new CodeTypeRefHolder(base.GetElementSite(), dteTypeRef, this, GetConfiguration(), GetTypeRefToTypeText(), GetTypeConvertion());
                }
            }
            // The setter ignores the value, and CanSetType always returns false. A type change
            // goes through the holder's text callback, DTETypeSetter, and not through this
            // property.
            set
            {
            }
        }

        bool SciVariable.CanSetType(SciType type)
        {
            return false;
        }

        SciExpression SciVariable.InitialValue
        {
            get
            {
                return null; 
            }
            set
            {
            }
        }

        bool SciVariable.CanSetInitialValue(SciExpression expression)
        {
            return false;
        }

        #endregion

        #region SciElement Members

        public string QualifiedName
        {
            get
            {
                return base.GetCodeElement().FullName; 
            }
        }

        public SciElementKind Kind
        {
            get
            {
                return SciElementKind.Parameter; 
            }
        }

        SciTagList SciElement.TagList
        {
            get
            {
                return null; 
            }
        }

        SciProperties SciElement.SciProperties
        {
            get
            {
                return new ClsParameterProperties(this); 
            }
        }

        string SciElement.DeclarationText
        {
            get
            {
                return base.AsObject().GetText(); 
            }
        }

        /// <summary>
        /// A parameter counts as deleted as soon as its owner is deleted, even when its own flag is
        /// still false.
        /// </summary>
        bool SciElement.Deleted
        {
            get
            {
                if(GetOwner().SavePreviousQualifiedName().Deleted) 
                {
                    return true; 
                }
                return m_isDeleted; 
            }
        }

        string SciElement.Name
        {
            get
            {
                return base.GetCodeElement().Name; 
            }
            set
            {
                base.GetCodeElement().Name = value; 
            }
        }

        bool SciElement.CanSetName(string name)
        {
            return PerformCanSetName(); 
        }

        /// <summary>
        /// A parameter has no time stamp of its own and always reports its owner's.
        /// </summary>
        long SciElement.TimeStamp
        {
            get
            {
                return GetOwner().SavePreviousQualifiedName().TimeStamp; 
            }
        }

        /// <summary>
        /// Any exception thrown while walking references is swallowed, so a visitor may see no
        /// reference at all. This holds for all three overloads.
        /// </summary>
        void SciElement.VisitReferences(SciReferenceVisitor visitor)
        {
            try
            {
                VisitTypeReferences(visitor, false); 
            }
            catch
            {
            }
        }

        void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
        {
            try
            {
                VisitTypeReferences(ReferenceVisitorFactory.Create(visitor, referencedElement), false); 
            }
            catch
            {
            }
        }

        void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
        {
            try
            {
                VisitTypeReferences(visitor, inDelarationsOnly); 
            }
            catch
            {
            }
        }

        /// <summary>
        /// inDelarationsOnly is not used. The only reference reported is the parameter's type, and
        /// only when that type is not null.
        /// </summary>
        internal void VisitTypeReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
        {
            SciType typeRef = ((SciVariable)this.SavePreviousQualifiedName()).Type; 
            if (typeRef != null) 
            {
                visitor((SciReference)typeRef); 
            }
        }
        
        bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
        {
            return false;            
        }

        SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
        {
            return null; 
        }

        #endregion

        #region helper stuff
        
        private CodeTypeRefHolder.CodeTypeRefSetter GetConfiguration() 
        {
            return new CodeTypeRefHolder.CodeTypeRefSetter(this.SetNamedTypeTypeRef); 
        }
        /// <summary>
        /// Sets the type object directly and reports the change to the element site.
        /// </summary>
        private void SetNamedTypeTypeRef(CodeTypeRef typeRef) 
        {
            this.AsObject().Type = typeRef; 
            base.GetElementSite().FixElementChange(this);
        }
        
        private CodeTypeRefHolder.SciTypeTextFactory GetTypeRefToTypeText() 
        {
            return new CodeTypeRefHolder.SciTypeTextFactory(DTETypeSetter);
        }

        private CodeTypeRefHolder.CanonicalTextGetter GetTypeConvertion() 
        {
            return new CodeTypeRefHolder.CanonicalTextGetter(TypeData);
        }
        /// <summary>
        /// Rewrites the parameter's type as text, lets the owner adjust to the element that comes
        /// back, refreshes the owner's parameter list for whichever owner kind it is, then
        /// refreshes the owner's qualified name. The name is refreshed last because the signature
        /// depends on the refreshed parameter types. Returns the type as read back from the code
        /// model after the edit.
        /// </summary>
        private CodeTypeRef DTETypeSetter(string typeName) 
        {
            ProjectItem containingPI = base.GetCodeElement().ProjectItem;
            CodeElement redirectString = LanguageFactory.CreateTextEditor(base.AsObject().Language).SciParameterSetTypeText(this.AsObject(), typeName);
            this.GetOwner().adjustFor (redirectString);
            if (this.GetOwner() is ClsMethod) 
            {
                ((ClsMethod)this.GetOwner()).GetCodeElement().RefreshParameters();
            }
            else if (this.GetOwner() is SciDelegate) 
            {
                ((ClsParameterList)((SciDelegate)this.GetOwner()).ParameterList).RefreshParameters();
            }
            else if (this.GetOwner() is MethodMember) 
            {
                ((ClsParameterList)((SciFunction)this.GetOwner()).ParameterList).RefreshParameters();
            }
            
            this.GetOwner().RefreshQualifiedName();
            // The change is reported only after the owner's name is refreshed, so listeners see
            // the new signature.
            base.GetElementSite().FixElementChange(this);
            return this.AsObject().Type;
            
        }
        
        /// <summary>
        /// A name can be set only while the parameter is not deleted, still has a code element, and
        /// is not read-only.
        /// </summary>
        private bool PerformCanSetName()
        {
            return IsAvailable() && !((SciObject)SavePreviousQualifiedName()).ReadOnly; 
        }

        private bool IsAvailable()
        {
            return !m_isDeleted && base.GetCodeElement() != null; 
        }

        #endregion


        #region SciVariable implementation
        private SciVariable SciVariable 
        {
            get
            {
                return this; 
            }
        }
        #endregion SciVariable implementation
        
        #region Explicitly implemented interfaces CMA

        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciParameter.getOwner()
        {
            return (com.tormera.openapi.sci.SciObject) ((SciParameter)this).Owner;
        }

        bool com.tormera.openapi.sci.SciElement.isDeleted()
        {
            return ((SciElement)this).Deleted;
        }

        void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value)
        {
            ((SciElement)this).SciProperties[(Elrevia.SCI.SciProperty)property] = value;
        }

        string com.tormera.openapi.sci.SciElement.getName()
        {
            return ((SciElement)this).Name;
        }

        long com.tormera.openapi.sci.SciElement.getTimeStamp()
        {
            return ((SciElement)this).TimeStamp;
        }

        bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property)
        {
            return ((SciElement)this).SciProperties.Writable((Elrevia.SCI.SciProperty)property);
        }

        bool com.tormera.openapi.sci.SciElement.hasProperty(int property)
        {
            return ((SciElement)this).SciProperties[(Elrevia.SCI.SciProperty)property];
        }

        void com.tormera.openapi.sci.SciElement.setName(string name)
        {
            ((SciElement)this).Name = name;
        }

        bool com.tormera.openapi.sci.SciElement.canSetName(string name)
        {
            return ((SciElement)this).CanSetName(name);
        }

        bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property)
        {
            return ((SciElement)this).SciProperties.Readable((Elrevia.SCI.SciProperty)property);
        }

        int com.tormera.openapi.sci.SciElement.getKind()
        {
            return (int)((SciElement)this).Kind;
        }

        com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList()
        {
            return (com.tormera.openapi.sci.SciTagList) ((SciElement)this).TagList;
        }

        string com.tormera.openapi.sci.SciElement.getQualifiedName()
        {
            return ((SciElement)this).QualifiedName;
        }

        string com.tormera.openapi.sci.SciElement.getDeclarationText()
        {
            return ((SciElement)this).DeclarationText;
        }

        bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value)
        {
            return ((SciElement)this).SciProperties.CanSet((Elrevia.SCI.SciProperty)property, value);
        }

        /// <summary>
        /// Each Java-side visitor is wrapped in a proxy so that it can be passed as a .NET
        /// reference visitor.
        /// </summary>
        void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
        {
            ReferenceVisitorProxy visitorProxy = new ReferenceVisitorProxy(visitor);
            ((SciElement)this).VisitReferences(visitorProxy.ReferenceVisitor, inDeclarationsOnly);
        }

        void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
        {
            ReferenceVisitorProxy visitorProxy = new ReferenceVisitorProxy(visitor);
            ((SciElement)this).VisitReferences(visitorProxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
        }

        void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
        {
            ReferenceVisitorProxy visitorProxy = new ReferenceVisitorProxy(visitor);
            ((SciElement)this).VisitReferences(visitorProxy.ReferenceVisitor);
        }
        
        /// <summary>
        /// The members below give fixed answers: no modifiers, no name change through this
        /// interface, and no visitor dispatch.
        /// </summary>
        int[] com.tormera.openapi.sci.SciElement.getModifiers(bool declaredOnly)
        {
            return null;
        }

        bool com.tormera.openapi.sci.SciElement.canChangeName()
        {
            return false;
        }

        object com.tormera.openapi.sci.SciElement.accept(com.tormera.openapi.sci.visitor.SciElementVisitor visitor)
        {
            return null;
        }

        com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciVariable.getType()
        {
            return (com.tormera.openapi.sci.SciType) ((SciVariable)this).Type;
        }

        void com.tormera.openapi.sci.SciVariable.setType(com.tormera.openapi.sci.SciType type)
        {
            ((SciVariable)this).Type = (Elrevia.SCI.SciType)type;
        }

        bool com.tormera.openapi.sci.SciVariable.canSetType(com.tormera.openapi.sci.SciType type)
        {
            return ((SciVariable)this).CanSetType((Elrevia.SCI.SciType)type);
        }

        com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciVariable.getInitialValue()
        {
            return (com.tormera.openapi.sci.SciExpression) ((SciVariable)this).InitialValue;
        }

        void com.tormera.openapi.sci.SciVariable.setInitialValue(com.tormera.openapi.sci.SciExpression expr)
        {
            ((SciVariable)this).InitialValue = (Elrevia.SCI.SciExpression)expr;
        }

        bool com.tormera.openapi.sci.SciVariable.canSetInitialValue(com.tormera.openapi.sci.SciExpression expr)
        {
            return ((SciVariable)this).CanSetInitialValue((Elrevia.SCI.SciExpression)expr);
        }

        #endregion Explicitly implemented interfaces
    }
}
