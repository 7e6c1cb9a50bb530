using System;
using System.Collections.Generic;
using com.elrevia.tg.sci.enums;
using System.Collections;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	/// <summary>
	/// A class instantiation exposes the template's members and inheritances wrapped for this
	/// binding; wrappers are cached per source element, so repeated reads return the same objects.
	/// </summary>
	public class ClassInstantiation : Instantiation, InheritanceContainer, SciClass, com.elrevia.tg.sci.SciClass, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciScope
	{
		private readonly SciElement owner;
		/// <summary>
		/// Both dictionaries map a template element to its wrapper and are filled lazily; nothing
		/// is ever removed from them.
		/// </summary>
		private System.Collections.Generic.Dictionary<SciElement, SciElement> childs =new System.Collections.Generic.Dictionary<SciElement,SciElement>();
		private System.Collections.Generic.Dictionary<SciInheritance, SciInheritance> inheritances = new System.Collections.Generic.Dictionary<SciInheritance, SciInheritance>();

		/// <summary>
		/// Initializes a new instance of the <see cref="ClassInstantiation"/> class.
		/// </summary>
		/// <param name="owner_">The owner_.</param>
		/// <param name="template_">The template_.</param>
		/// <param name="params_">The params_.</param>
		public ClassInstantiation(SciElement owner_ ,SciTemplate template_, System.Collections.IEnumerable params_) : base(template_, params_)
		{
			owner = owner_;
		}

		#region property

		private SciClass Template
		{ 
			get { return ( SciClass ) template;}
		}

		/// <summary>
		/// Without an explicit owner, the owner is the template's enclosing class, or its namespace
		/// at top level.
		/// </summary>
		protected override SciElement Owner
		{
			get 
			{ 
				if (owner != null)
					return owner; 

				SciClass clazz = Template.ContainingClass;
				return (clazz == null ) ? (SciElement)Template.ContainingNamespace :clazz  ;
		
			}
			
		}
		#endregion

		#region Helper

		/// <summary>
		/// Возвращает список экземепляров наследований класса, для которого заполняется шаблон. Реализованно кэширование
		/// </summary>
		/// <value>The instantiations of inheritances.</value>
		public System.Collections.IEnumerable GetInheritances(System.Collections.IEnumerable list)
		{ 
			// Each inheritance is wrapped once and cached, so its identity stays stable across
			// calls.
			return AlgUtil.Map(list, delegate(object o)
				 			{
								SciInheritance bind = (SciInheritance)o;
								SciInheritance result = null;

								// Из кэша
								inheritances.TryGetValue(bind, out result);
								
								// Его нет в кэше
								if (result == null)
								{
									result = new InstantiationChildInheritance(this, bind);
									// Кэшируем
									inheritances[bind] = result;
								}

								return result;
							});
			
		}

		#endregion
	

		#region TemplateReaderCOM.InheritanceContainer

		System.Collections.IEnumerable InheritanceContainer.Implements
		{
			get { return this.Template.ImplementsList.Inheritences; }
		}

		System.Collections.IEnumerable InheritanceContainer.Extends
		{
			get { return this.Template.ExtendsList.Inheritences; }
		}
		#endregion

		#region JSci.SciClass
		SciNamespace SciClass.ContainingNamespace
		{
			get { return this.Template.ContainingNamespace; }
		}

		SciClass SciClass.ContainingClass
		{
			// An explicit owner that is not a SciClass gives null here, although Owner would
			// return it.
			get { return (owner == null) ? this.Template.ContainingClass :(owner as SciClass); }
		}

		private System.Collections.IEnumerable Childs
		{
			get 
			{ 
				ArrayList result = new ArrayList();

				// The template's objects are walked on every read, so members added to the
				// template show up, and only SciElement objects are considered.
				foreach (SciObject jsciObjeect in ((SciContainer)Template).Objects)
				{
					if (jsciObjeect is SciElement)
					{
						SciElement source = (SciElement)jsciObjeect;
					    SciElement cl = null;
						childs.TryGetValue(source, out cl);
						// Null results are not stored, so kinds with no wrapper, such as ENUM, are
						// asked for again on every read.
						if ( cl == null)
						{
							cl = CreateInstantiationChild(source, this);
							childs[source] = cl; 
						}
						if ( cl != null )
							result.Add(cl);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Chooses the wrapper by element kind; enums and unlisted kinds give null and are left out
		/// of the members.
		/// </summary>
		internal static SciElement CreateInstantiationChild(SciElement source, SciElement owner) 
		{
				switch (source.Kind)
				{
					case SciElementKind.Class:
#if SCI_OTHER_VERSION_NAMES
					// that version's MIXIN, which 076 has no kind for
					case SciElementKind.MIXIN:
#endif
					case SciElementKind.Struct:
					case SciElementKind.Template:
#if SCI_OTHER_VERSION_NAMES
					// that version's GENERIC: the same value as Template above in 076
					case SciElementKind.GENERIC:
#endif
					case SciElementKind.Interface:
						return new InstantiationChildClass(owner, (SciClass)source);
					case SciElementKind.Enum:
						return null;
					case SciElementKind.Event:
						return new InstantiationChildEvent(owner, (SciCompoundMember)source);
					case SciElementKind.Property:
					case SciElementKind.Indexer:
						// A property or indexer that is also a SciFunction is wrapped as an
						// indexer, whatever its kind says.
						if (source is SciFunction)
							return new InstantiationChildIndexer(owner, (SciCompoundMember)source);
						else
							return new InstantiationChildProperty(owner, (SciCompoundMember)source);
					case SciElementKind.Field:
						return new InstantiationChildField(owner, (SciField)source);
#if SCI_OTHER_VERSION_NAMES
					// that version's NATIVE_METHOD and INTERFACE_METHOD: the same value as Method in 076
					case SciElementKind.NATIVE_METHOD:
#endif
					case SciElementKind.Constructor:
					case SciElementKind.Method:
					case SciElementKind.Destructor:
#if SCI_OTHER_VERSION_NAMES
					case SciElementKind.INTERFACE_METHOD:
#endif
						return new InstantiationChildMethod(owner, (SciMethod)source);
					default:
						return null;
				} 
		}

		System.Collections.IEnumerable SciClass.Members
		{
			get { return AlgUtil.Filter(Childs, Filters.MEMBER); }
		}

		System.Collections.IEnumerable SciClass.Fields
		{
			get { return AlgUtil.Filter(Childs, Filters.FIELD); }
		}

		System.Collections.IEnumerable SciClass.Methods
		{
			get { return AlgUtil.Filter(Childs, Filters.METHOD); }
		}

		System.Collections.IEnumerable SciClass.Classes
		{
			get { return AlgUtil.Filter(Childs, Filters.CLASS); }
		}

		System.Collections.IEnumerable SciClass.Inheritances
		{
			get { return GetInheritances(this.Template.Inheritances); }
		}

		/// <summary>
		/// A new list object on every read; the flag picks implements (true) or extends (false).
		/// </summary>
		SciInheritanceList SciClass.ImplementsList
		{ 
			get
			{
				// Подходит для всех классов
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
		string SciClass.Namespace
		{
			get { return this.Template.Namespace; }
		}

		bool SciClass.IsSingleParted
		{
			// An instantiation is treated as one part, so Parts is an empty list.
			get { return true; }
		}

		List<SciClassPart> SciClass.Parts
		{
			get { return new List<SciClassPart>(); }
		}

		#endregion

		#region JSci.SciScope

		System.Collections.IEnumerable SciScope.DeclaredElements
		{
			get { return AlgUtil.Filter(Childs, Filters.ELEMENT); }
		}

		bool SciScope.IsDeleted
		{
			get { return false; }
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

		#region JSci.SciContainer

		System.Collections.IEnumerable SciContainer.Objects
		{
			get { return Childs; }
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{ 
			// Pasting is always refused here, while Paste itself throws.
			return false;
		}
		#endregion

		#region SciClass Helper
		private SciClass AsSciClass
		{
			get {return (SciClass)this;}
		}

		private SciScope AsSciScope
		{
			get {return (SciScope)this;}
		}

		private SciContainer AsSciContainer
		{
			get{ return (SciContainer)this; }
		}

		com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciClass.inheritances()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciInheritanceEnumerationAdapter(this.AsSciClass.Inheritances);
		}

		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciClass.getContainingNamespace()
		{
			return (com.elrevia.tg.sci.SciNamespace)(this.AsSciClass.ContainingNamespace);
		}

		com.elrevia.tg.sci.enums.SciAttributeEnumeration com.elrevia.tg.sci.SciClass.attributes()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciAttributeEnumerationAdapter(this.AsSciClass.Fields);
		}

		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getImplementsList()
		{
            return (com.elrevia.tg.sci.SciInheritanceList)(this.AsSciClass.ImplementsList);
        }

		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getExtendsList()
		{
            return (com.elrevia.tg.sci.SciInheritanceList)(this.AsSciClass.ExtendsList);
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciClass.getContainingClass()
		{
			return (com.elrevia.tg.sci.SciClass)(this.AsSciClass.ContainingClass);
		}

		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciClass.innerClasses()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciClassEnumerationAdapter(this.AsSciClass.Classes);
		}

		com.elrevia.tg.sci.enums.SciOperationEnumeration com.elrevia.tg.sci.SciClass.operations()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciOperationEnumerationAdapter(this.AsSciClass.Methods);
		}

		com.elrevia.tg.sci.enums.SciMemberEnumeration com.elrevia.tg.sci.SciClass.members()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciMemberEnumerationAdapter(this.AsSciClass.Members);
		}
		#endregion

		#region JSci.SciScope Helper


		bool com.elrevia.tg.sci.SciScope.isDeleted()
		{
			return this.AsSciScope.IsDeleted;
		}

		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciElementEnumerationAdapter(this.AsSciScope.DeclaredElements);
		}

        void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			this.AsSciScope.VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			this.AsSciScope.VisitReferences(proxy.ReferenceVisitor);
		}


		/// <summary>
		/// The Java-style statement and expression visits do nothing, while their .NET counterparts
		/// throw.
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


		#endregion

		#region JSci.SciContainer Helper

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)this.AsSciContainer.Paste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return this.AsSciContainer.CanPaste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(this.AsSciContainer.Objects);
		}

        public com.elrevia.tg.sci.enums.SciClassPartEnumeration getParts()
        {
            return new JSciEnum.SciClassPartEnumeration(this.AsSciClass.Parts);

        }

        public bool isSingleParted()
        {
            return  this.AsSciClass.IsSingleParted;
        }

		#endregion
	}
}
