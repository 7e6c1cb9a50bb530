using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Elrevia.SCI;
using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	/// <summary>
	/// Wraps one class, struct, interface or enum nested inside a template instantiation and
	/// exposes its members as instantiation children, under both the .NET and the Java-style
	/// code-model interfaces.
	/// </summary>
	internal class InstantiationChildClass : InstantiationChildElement, InheritanceContainer, SciClass, Elrevia.SCI.Ext.SciTemplateEx, SciTemplate, com.elrevia.tg.sci.SciClass, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciScope, com.elrevia.tg.sci.SciTemplate, com.elrevia.tg.sci.SciTemplateEx
    {
        /// <summary>
        /// Maps each real child element to its wrapper so repeated enumeration hands back the same
        /// wrapper objects. A null value is cached for kinds that get no wrapper, so those are not
        /// re-examined.
        /// </summary>
        private Dictionary<SciElement, SciElement> childs = new Dictionary<SciElement, SciElement>();
        /// <summary>
        /// Maps each real inheritance to its wrapper, with the same identity-preserving purpose as
        /// childs.
        /// </summary>
        private Dictionary<SciInheritance, SciInheritance> inheritances = new Dictionary<SciInheritance, SciInheritance>();

		internal InstantiationChildClass(SciElement owner, SciClass element) : base(owner, element)
		{
		}

        private SciClass Element
        {
            get
            {
                return (SciClass)element;
            }
        }

        /// <summary>
        /// Appends the template parameter count to the base signature, so a nested class with two
        /// parameters gets "&lt;2&gt;" added while a non-template or zero-parameter class keeps the
        /// bare base signature.
        /// </summary>
        protected override String GetSignature()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.GetSignature());
            if (Element is SciTemplate)
            {
                int parametersCount = AlgUtil.Count(((SciTemplate)Element).TemplateParameterList.Parameters);
                if (parametersCount != 0)
                {
                    sb.Append("<").Append(parametersCount).Append(">");
                }
            }

            return sb.ToString();
        }
        #region SciTemplateInstantiation implementation

        /// <summary>
        /// Instantiates this nested class with the given types as template arguments.
        /// </summary>
        SciTemplateInstantiation Elrevia.SCI.Ext.SciTemplateEx.getInstantiation(SciElement owner, IEnumerable<SciType> parameters)
        {
            return new ClassInstantiation(owner, this, parameters);
        }

        /// <summary>
        /// Wraps each element in a TypeOnRE before the instantiation exists, then points every
        /// wrapper at the new instantiation. The wrappers cannot be given their owner earlier
        /// because the instantiation is built from the finished list.
        /// </summary>
        SciTemplateInstantiation Elrevia.SCI.Ext.SciTemplateEx.getInstantiation(SciElement owner, IEnumerable<SciElement> elements)
        {
            ArrayList paramList = new ArrayList();

            foreach (SciElement el in elements)
            {
                TypeOnRE type = new TypeOnRE(el);
                paramList.Add(type);
            }
            ClassInstantiation inst = new ClassInstantiation(owner, this, paramList);
            foreach (TypeOnRE type in paramList)
            {
                type.SetOwner(inst);
            }

            return inst;
        }
        #endregion

        /// <summary>
        /// Builds a fresh list on every read, in the order of the real class's objects, reusing
        /// cached wrappers. Only nested classes, fields and methods (including constructors and
        /// destructors) appear. Every other kind, and non-element objects, are left out.
        /// </summary>
        private IEnumerable Childs
        {                        
            get
            {
                ArrayList list = new ArrayList();
                foreach (SciObject obj in Element.Objects)
                {
                    if (obj is SciElement)
                    {
                        SciElement realChild = (SciElement)obj;
                        SciElement child = null;
                        // TryGetValue leaves child null when the real element has not been seen
                        // yet.
                        childs.TryGetValue(realChild, out child);
                        if (child == null)
                        {
                            switch (((SciElement)obj).Kind)
                            {
                                case SciElementKind.Class:
                                case SciElementKind.Struct:
                                case SciElementKind.Interface:
#if SCI_OTHER_VERSION_NAMES
                                // that version's ABSTRACT_CLASS: the same value as Class above in 076
                                case SciElementKind.ABSTRACT_CLASS:
#endif
                                case SciElementKind.Enum:
                                    child = new InstantiationChildClass(this, (SciClass)realChild);
                                    break;
                                case SciElementKind.Field:
                                    child = new InstantiationChildField(this, (SciField)realChild);
                                    break;
                                case SciElementKind.Method:
                                case SciElementKind.Constructor:
                                case SciElementKind.Destructor:
                                    child = new InstantiationChildMethod(this, (SciMethod)realChild);
                                    break;
                                // These kinds deliberately produce no wrapper. The null is still
                                // cached below, and the null check keeps them out of the result.
#if SCI_OTHER_VERSION_NAMES
                                // that version's kinds: an enum member is a Field above in 076,
                                // the others have no 076 kind
                                case SciElementKind.ENUM_MEMBER:
                                    break;
#endif
                                case SciElementKind.GenericParameter:
                                    break;
#if SCI_OTHER_VERSION_NAMES
                                case SciElementKind.CHILD_INSTANTIATION:
                                    break;
                                case SciElementKind.INSTANTIATION_CHILD_FIELD:
                                    break;
                                case SciElementKind.INSTANTIATION_CHILD_METHOD:
                                    break;
                                case SciElementKind.OUT_OF_DATE:
                                    break;
                                case SciElementKind.OPTION_VALUE:
                                    break;
#endif
                            }
                            // Stores the result even when it is null, marking the element as
                            // already handled.
                            childs[realChild] = child;
                        }
                        if (child != null)
                        {
                            list.Add(child);
                        }
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Maps real inheritances to cached wrappers so the same real inheritance always yields the
        /// same wrapper from this object. The mapping runs through AlgUtil.Map, so when it is
        /// evaluated follows that helper.
        /// </summary>
        public IEnumerable GetInheritances(IEnumerable list)
        {
            return AlgUtil.Map(list, new AlgUtil.To(delegate(Object o)
                {
                    SciInheritance realInheritance = (SciInheritance)o;
                    SciInheritance inheritance = null;
                    inheritances.TryGetValue(realInheritance, out inheritance);
                    if (inheritance == null)
                    {
                        inheritance = new InstantiationChildInheritance(this, realInheritance);
                        inheritances[realInheritance] = inheritance;
                    }
                    return inheritance;
                }));
        }

        #region InheritanceContainer implemetation
        /// <summary>
        /// Hands back the real class's inheritances unwrapped. InheritanceList is given this
        /// container and is the one that works on these.
        /// </summary>
        IEnumerable InheritanceContainer.Implements
        {
            get
            {
                return Element.ImplementsList.Inheritences;
            }
        }

        IEnumerable InheritanceContainer.Extends
        {
            get
            {
                return Element.ExtendsList.Inheritences;
            }
        }
        #endregion

        #region SciClass Members

        SciNamespace SciClass.ContainingNamespace
        {
            get
            {
                return Element.ContainingNamespace;
            }
        }

        /// <summary>
        /// Assumes the owner passed at construction is a class. Any other owner makes this cast
        /// throw.
        /// </summary>
        SciClass SciClass.ContainingClass
        {
            get
            {
                return (SciClass)owner;
            }
        }

        IEnumerable SciClass.Members
        {
            get
            {
                return AlgUtil.Filter(Childs, Filters.MEMBER);
            }
        }

        IEnumerable SciClass.Fields
        {
            get
            {
                return AlgUtil.Filter(Childs, Filters.FIELD);
            }
        }

        IEnumerable SciClass.Methods
        {
            get
            {
                return AlgUtil.Filter(Childs, Filters.METHOD);
            }
        }

        IEnumerable SciClass.Classes
        {
            get
            {
                return AlgUtil.Filter(Childs, Filters.CLASS);
            }
        }

        IEnumerable SciClass.Inheritances
        {
            get
            {
                return GetInheritances(Element.Inheritances);
            }
        }

        /// <summary>
        /// A new list object is created on every access, with true selecting the implements side
        /// and false the extends side.
        /// </summary>
        SciInheritanceList SciClass.ImplementsList
        {
            get
            {
                return new InheritanceList(this, true);
            }
        }

        SciInheritanceList SciClass.ExtendsList
        {
            get
            {
                return new InheritanceList(this, false);
            }
        }

        String SciClass.Namespace
        {
            get
            {
                return Element.Namespace;
            }
        }

        /// <summary>
        /// Instantiation children are always reported as single-parted, which is why Parts below
        /// throws instead of returning parts.
        /// </summary>
        bool SciClass.IsSingleParted
        {
            get
            {
                return true;
            }
        }

        List<SciClassPart> SciClass.Parts
        {
            get 
            {
                throw new Exception("Class is single parted");
            }            
        }
        #endregion

        #region SciScope Members

        IEnumerable SciScope.DeclaredElements
        {
            get 
            { 
                throw new Exception("The method or operation is not implemented."); 
            }
        }

        bool SciScope.IsDeleted
        {
            get 
            { 
                throw new Exception("The method or operation is not implemented.");
            }
        }

        void SciScope.VisitReferences(SciReferenceVisitor visitor)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void SciScope.VisitExpressions(SciExpressionVisitor visitor)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void SciScope.VisitStatements(SciStatementVisitor visitor)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region SciContainer Members

        IEnumerable SciContainer.Objects
        {
            get 
            { 
                return Childs;
            }
        }

        SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
        {
            throw new Exception("The method or operation is not implemented."); 
        }

        bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
        {
            throw new Exception("The method or operation is not implemented."); 
        }
        #endregion

        #region SciTemplate Members

        SciTemplateKind SciTemplate.TemplateKind
        {
            get
            {
                throw new Exception("The method or operation is not implemented."); 
            }
        }

        /// <summary>
        /// Each access returns a new wrapper that reads the underlying template's parameters live.
        /// </summary>
        SciTemplateNonSpecializedParameterList SciTemplate.TemplateParameterList
        {
            get 
            { 
                return new TemplateParameterList(this);
            }
        }

        SciTemplateParameterConstraintsList SciTemplate.Constraints
        {
            get 
            { 
                return new ConstraintList(this); 
            }
        }
        #endregion
        #region JSci functions

        /// <summary>
        /// The As* helpers cast this to one interface so the Java-style methods can reach the
        /// explicit .NET implementations, which are not callable through this directly.
        /// </summary>
        private SciClass AsSciClass
        {
            get
            {
                return this as SciClass;
            }
        }

        private SciTemplate AsSciTemplate
        {
            get
            {
                return this as SciTemplate;
            }
        }

        private SciScope AsSciScope
        {
            get
            {
                return this as SciScope;
            }
        }

        private SciContainer AsSciContainer
        {
            get
            {
                return this as SciContainer;
            }
        }


        private Elrevia.SCI.Ext.SciTemplateEx AsSciTemplateEx
        {
            get 
            {
                return this as Elrevia.SCI.Ext.SciTemplateEx;
            }
        }

        /// <summary>
        /// Java-style overload that converts the element array to the .NET type and forwards to the
        /// .NET getInstantiation.
        /// </summary>
        com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation(com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciElement[] parameters)
        {
            return (com.elrevia.tg.sci.SciTemplateInstantiation)AsSciTemplateEx.getInstantiation((SciElement)owner, Array.ConvertAll<com.elrevia.tg.sci.SciElement, SciElement>(parameters, new System.Converter<com.elrevia.tg.sci.SciElement, SciElement>(delegate(com.elrevia.tg.sci.SciElement el)
            {
                return (SciElement)el;
            })));
        }

        com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation(com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciType[] parameters)
        {
            return (com.elrevia.tg.sci.SciTemplateInstantiation)AsSciTemplateEx.getInstantiation((SciElement)owner, Array.ConvertAll<com.elrevia.tg.sci.SciType, SciType>(parameters, new System.Converter<com.elrevia.tg.sci.SciType,SciType>(delegate(com.elrevia.tg.sci.SciType type)
            {
                return (SciType)type;
            })));
        }
		
		com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciClass.inheritances()
		{
			return new Impl.JSciEnum.SciInheritanceEnumerationAdapter(AsSciClass.Inheritances);
		}
		
		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciClass.getContainingNamespace()
		{
			return (com.elrevia.tg.sci.SciNamespace)AsSciClass.ContainingNamespace;
		}
		
		com.elrevia.tg.sci.enums.SciAttributeEnumeration com.elrevia.tg.sci.SciClass.attributes()
		{
			return new Impl.JSciEnum.SciAttributeEnumerationAdapter(AsSciClass.Fields);
		}
		
		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getImplementsList()
		{
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ImplementsList;
		}
		
		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getExtendsList()
		{
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ExtendsList;
		}
		
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciClass.getContainingClass()
		{
			return (com.elrevia.tg.sci.SciClass)AsSciClass.ContainingClass;
		}
		
		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciClass.innerClasses()
		{
			return new Impl.JSciEnum.SciClassEnumerationAdapter(AsSciClass.Classes);
		}
		
		com.elrevia.tg.sci.enums.SciOperationEnumeration com.elrevia.tg.sci.SciClass.operations()
		{
			return new Impl.JSciEnum.SciOperationEnumerationAdapter(AsSciClass.Methods);
		}
		
		com.elrevia.tg.sci.enums.SciMemberEnumeration com.elrevia.tg.sci.SciClass.members()
		{
			return new Impl.JSciEnum.SciMemberEnumerationAdapter(AsSciClass.Members);
		}
		
		int com.elrevia.tg.sci.SciTemplate.getTemplateKind()
		{
			return (int)AsSciTemplate.TemplateKind;
		}
		
		com.elrevia.tg.sci.SciTemplateParameterList com.elrevia.tg.sci.SciTemplate.getTemplateParameterList()
		{
			return (com.elrevia.tg.sci.SciTemplateParameterList)AsSciTemplate.TemplateParameterList;
		}
		
		com.elrevia.tg.sci.SciTemplateConstraintsList com.elrevia.tg.sci.SciTemplate.getConstraintsList()
		{
			return (com.elrevia.tg.sci.SciTemplateConstraintsList)AsSciTemplate.Constraints;
		}
		
		bool com.elrevia.tg.sci.SciScope.isDeleted()
		{
			return AsSciScope.IsDeleted;
		}
		
		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
		{
			return new Impl.JSciEnum.SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
		}

		/// <summary>
		/// Adapts the Java-style visitor through a proxy before forwarding to the .NET scope
		/// method.
		/// </summary>
		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
            ReferenceVisitorProxy rvp = new ReferenceVisitorProxy(visitor);
            AsSciScope.VisitReferences(rvp.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
            ReferenceVisitorProxy rvp = new ReferenceVisitorProxy(visitor);
            AsSciScope.VisitReferences(rvp.ReferenceVisitor);
		}

		/// <summary>
		/// The Java-style statement and expression visits return without doing anything, while
		/// their .NET counterparts throw.
		/// </summary>
		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind)
		{
		}

		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
		{
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
		{
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
		{
		}
		
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)obj, (SciObject)anchor, before);
		}
		
		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((SciObject)obj, (SciObject)anchor, before);
		}
		
		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

        /// <summary>
        /// Parts throws for this class, so this throws as well, because isSingleParted always
        /// returns true.
        /// </summary>
        public com.elrevia.tg.sci.enums.SciClassPartEnumeration getParts()
        {
            return new Impl.JSciEnum.SciClassPartEnumeration(AsSciClass.Parts);
        }

        public bool isSingleParted()
        {
            return AsSciClass.IsSingleParted;
        }

        #endregion

        private class TemplateParameterList : AbstractTemplateParameterList
        {
            private readonly InstantiationChildClass owner;           

            internal TemplateParameterList(InstantiationChildClass owner_) : base()
            {
                owner = owner_;
            }
           
            protected override System.Collections.IEnumerable RealChildren
            {
                get
                {
                    return ((SciTemplate)owner.Element).TemplateParameterList.Parameters;
                }
            }

            public override int Count
            {
                get 
                {
                    // Count reads the real template's count and not that of Parameters, so the two
                    // are only consistent if the real list keeps them in step.
                    return AlgUtil.Count(((SciTemplate)owner.Element).TemplateParameterList.Parameters);
                }
            }
        } //TemplateParameterList

        private class ConstraintList : AbstractConstraintList
        {   
            private InstantiationChildClass owner;

            internal ConstraintList(InstantiationChildClass c) : base()
            {
                owner = c;
            }

            protected override SciTemplate Owner
            {
                get 
                {
                    return owner;
                }
            }

            protected override System.Collections.IEnumerable RealConstraints()
            {
                // Reads the real template's constraints through the wrapped element. The
                // Constraint wrappers then resolve parameters against this instantiation child
                // through Owner.
                return ((SciTemplate)owner.element).Constraints.Constraints;
            }
        } //ConstraintList
	}
}
