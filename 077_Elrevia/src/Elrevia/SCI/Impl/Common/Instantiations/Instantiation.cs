/*
 * Represents a template bound to concrete type arguments, as the shared base for instantiations
 * such as ClassInstantiation. The constructor stores the template and wraps each argument type
 * with this object as owner. A qualified name is built from Owner's qualified name, the template's
 * name and the arguments' canonical texts, and it drives equality and hashing. Each member appears
 * twice: the explicit Elrevia.SCI interface members do the work, and the com.elrevia.tg.sci
 * methods cast this to the matching interface and forward to them, converting ints and visitors on
 * the way. SpecializedParameter pairs each template parameter with its argument.
 */
using System;
using System.Collections.Generic;
using Elrevia.SCI.Impl.JSciEnum;
using System.Text;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	public abstract class Instantiation : ObjectImpl, SciTemplateInstantiation, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciTemplateInstantiation
	{
		/// <summary>Шаблон, которые был объявлен экземпляром</summary>
		protected readonly SciTemplate template;
		/// <summary>Параметры шаблона</summary>
		private System.Collections.IEnumerable paramseters;

		/// <summary>Владелец</summary>
		/// <required>required</required>
		protected abstract SciElement Owner{get;}


		/// <summary>
		/// Initializes a new instance of the <see cref="Instantiation"/> class.
		/// </summary>
		/// <param name="template_">The template_.</param>
		/// <param name="params_">The params_.</param>
		public Instantiation(SciTemplate template_, System.Collections.IEnumerable params_)
		{
			template = template_;
			// This runs inside the base constructor, before any subclass constructor body. Each
			// wrapped type therefore receives this while fields a subclass sets, such as an
			// explicit owner, are still unassigned.
			paramseters = Convert(params_);
		}

		/// <summary>
		/// ObjectImpl reads Language, Project, ContainingFile and ContainingScope from this object,
		/// so an instantiation reports the template's file, project and scope.
		/// </summary>
		protected override SciObject CorrespondingObject
		{
			get { return template; }
		}

		#region many
		/// <summary>
		/// Конвертирует список вида <c>В</c> в список вида <c>К</c>. Пример: список <c>В</c> это параметры шаблона, <c>К</c> это экземпляра шаблона.
		/// </summary>
		/// <param name="params_">Исходный список</param>
		protected System.Collections.IEnumerable Convert(System.Collections.IEnumerable params_)
		{ 
			// Every element must be a SciType or the cast throws InvalidCastException. Each one
			// becomes a TypeOnRE owned by this instantiation, and these wrappers are what
			// GetTPSignature and SpecializedParameters read.
			return AlgUtil.Map(params_, delegate(object o)
						{
							TypeOnRE t = new TypeOnRE((SciType)o);
							t.SetOwner(this);
							return t;
						});
			
		}
		#endregion



		#region Object
		public override bool Equals(object obj)
		{
			Instantiation inst =  obj as Instantiation;
			// Equality ignores the concrete subclass and the template object: any two
			// instantiations with the same qualified name string are equal. Null or a
			// non-Instantiation gives false.
			return inst != null && inst.GetQN().Equals(GetQN());	
		}

		public override int GetHashCode()
		{
			// The hash comes from the same string as Equals, so equal objects hash alike. The name
			// is recomputed from Owner and the arguments on each call, so a change there while the
			// object is a dictionary or set key would leave it in the wrong bucket.
			return this.GetQN().GetHashCode();	
		}

		private string GetQN() 
		{
			// Owner is recomputed on each call and must not be null, and neither may its qualified
			// name, or this line throws NullReferenceException.
			string ownerQN = Owner.QualifiedName;
			// Example: owner name "N.Outer", template "List" and argument texts "int" and "string"
			// give "N.Outer.List<int,string>"; an empty owner name gives just "List<int,string>".
			if (ownerQN.Length == 0)
				return GetSignature();
			return ownerQN + "." + GetSignature();
		}

		#endregion

		#region SciInstantiation

		private SciScope ContainingScope {get {return ((SciObject)template).ContainingScope;}}
		/// <summary>
		/// Overriding this changes QualifiedName, Equals and GetHashCode together, since all three
		/// go through GetQN.
		/// </summary>
		protected virtual string GetSignature()
		{
			return ((SciElement)template).Name + "<" + this.GetTPSignature() + ">";	
		}


		protected string GetTPSignature()
		{
			// Joins the arguments' canonical texts with a bare comma: three arguments give
			// "A,B,C", and none gives an empty string and so a signature such as "List<>".
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			foreach (SciType type in paramseters) 
			{
				if (builder.Length > 0)
					builder.Append(',');
				builder.Append(type.GetCanonicalText());
			}
			return builder.ToString();
		}
	


		SciTemplate SciTemplateInstantiation.InstantiatedTemplate
		{
			get { return template; }
		}

		System.Collections.IEnumerable SciTemplateInstantiation.SpecializedParameters
		{
			get 
			{
                System.Collections.ArrayList result = new System.Collections.ArrayList();
				System.Collections.IEnumerator values = paramseters.GetEnumerator();
				// Values and template parameters are paired by position, and the loop stops at the
				// shorter list, so two arguments against three parameters give two entries. A new
				// list is built on every read.
				System.Collections.IEnumerator parameters = template.TemplateParameterList.Parameters.GetEnumerator();

				// Вообще, список value и список parameters должны содержать одинаковое количество элментов.
				while (values.MoveNext() && parameters.MoveNext()) 
				{
					// The template's parameter must be a SciTemplateNonSpecializedParameter and
					// the value a SciType, or the casts throw.
					SpecializedParameter p = new SpecializedParameter((SciTemplateNonSpecializedParameter)parameters.Current, 
																		(SciType)values.Current, this);
					result.Add(p);
				}

				return result;
			}
		}
		#endregion

		#region SciElement
		string SciElement.QualifiedName
		{
			get { return GetQN(); }
		}

		SciElementKind SciElement.Kind
		{
			// Kind and Name come straight from the template, so an instantiation reports the
			// template's kind and its bare name without the argument list; only QualifiedName
			// includes the arguments.
			get { return ((SciElement)template).Kind; }
		}

		string SciElement.Name
		{
			get { return ((SciElement)template).Name; }
			set { throw new Exception("The method or operation is not implemented."); }
		}

		SciTagList SciElement.TagList
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		SciProperties SciElement.SciProperties
		{
			// Each read creates a new InstantiationProperties over the template, so this class
			// shares nothing between reads.
			get { return new InstantiationProperties(template); }
		}

		string SciElement.DeclarationText
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		bool SciElement.Deleted
		{
			// Reported as never deleted and, below, as persistent, whatever the template's state.
			get { return false; }
		}
		
		long SciElement.TimeStamp
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		void SciElement.VisitReferences(SciReferenceVisitor visitor)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		bool SciElement.CanSetName(string name)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciElement.IsPersistent
		{
			get { return true; }
		}
		#endregion

		#region SciElement..SciTemplateInstantiation Helper
		private SciTemplateInstantiation AsSciTemplateInstantiation
		{
			get {return (SciTemplateInstantiation)this;}
		}

		private SciElement AsSciElement
		{
			get {return (SciElement)this;}
		}

		com.elrevia.tg.sci.SciTemplate com.elrevia.tg.sci.SciTemplateInstantiation.getInstantiatedTemplate()
		{
			return (com.elrevia.tg.sci.SciTemplate)(this.AsSciTemplateInstantiation.InstantiatedTemplate);
		}

		com.elrevia.tg.sci.enums.SciTemplateSpecializedParameterEnumeration com.elrevia.tg.sci.SciTemplateInstantiation.getSpecializedParameters()
		{
			return new SciTemplateSpecializedParameterEnumeration(this.AsSciTemplateInstantiation.SpecializedParameters);
		}

		bool com.elrevia.tg.sci.SciElement.isDeleted()
		{
			return this.AsSciElement.Deleted;
		}

		void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value)
		{
			// The Java-side int is cast to SciProperty, and the write goes to the object
			// SciProperties returned for this call, which is a fresh one each time.
			this.AsSciElement.SciProperties[(SciProperty)property] = value;
		}

		string com.elrevia.tg.sci.SciElement.getName()
		{
			return this.AsSciElement.Name;
		}

		long com.elrevia.tg.sci.SciElement.getTimeStamp()
		{
			return this.AsSciElement.TimeStamp;
		}

		bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property)
		{
			// Both isPropertyWritable and hasProperty answer false when SciProperties is null
			// instead of calling into it.
			return this.AsSciElement.SciProperties != null && this.AsSciElement.SciProperties.Writable((SciProperty)property);
		}

		bool com.elrevia.tg.sci.SciElement.hasProperty(int property)
		{
			return this.AsSciElement.SciProperties != null && this.AsSciElement.SciProperties[(SciProperty)property];
		}

		void com.elrevia.tg.sci.SciElement.setName(string name)
		{
			this.AsSciElement.Name = name;
		}

		bool com.elrevia.tg.sci.SciElement.canSetName(string name)
		{
			return this.AsSciElement.CanSetName(name);
		}

		bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property)
		{
			return this.AsSciElement.SciProperties.Readable((SciProperty)property);
		}

		int com.elrevia.tg.sci.SciElement.getKind()
		{
			// The enum value is passed as its underlying int, the reverse of the casts used for
			// property numbers.
			return (int)this.AsSciElement.Kind;
		}

		com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList()
		{
			return (com.elrevia.tg.sci.SciTagList)(this.AsSciElement.TagList);
		}

		string com.elrevia.tg.sci.SciElement.getQualifiedName()
		{
			return this.AsSciElement.QualifiedName;
		}

		string com.elrevia.tg.sci.SciElement.getDeclarationText()
		{
			return this.AsSciElement.DeclarationText;
		}

		bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value)
		{
			return this.AsSciElement.SciProperties.CanSet((SciProperty)property, value);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			// The Java visitor is wrapped in a ReferenceVisitorProxy, and the proxy's
			// ReferenceVisitor is handed to the matching Elrevia.SCI overload; the overload taking
			// a referenced element also casts that element to the Elrevia.SCI type.
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			this.AsSciElement.VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
		}

        void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			this.AsSciElement.VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			this.AsSciElement.VisitReferences(proxy.ReferenceVisitor);
		}

		int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly)
		{
			// No modifiers are reported: the result is null, not an empty array.
			return null;
		}

		bool com.elrevia.tg.sci.SciElement.canChangeName()
		{
			return false;
		}

		object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor)
		{
			// The visitor is not called, and accept gives null.
			return null;
		}

		bool com.elrevia.tg.sci.SciElement.isPersistent()
		{
			return this.AsSciElement.IsPersistent;
		}
		

		#endregion

		#region inner class

		/// <summary>
		/// Pairs one template parameter with the argument type bound to it. The name comes from the
		/// parameter, the value from the argument, and project, file and scope from the owning
		/// instantiation.
		/// </summary>
		private class SpecializedParameter : SciTemplateSpecializedParameter, com.elrevia.tg.sci.SciTemplateSpecializedParameter, SciObject
		{
			private readonly SciTemplateInstantiation instantiation;
			private readonly SciType type;
			private readonly SciTemplateNonSpecializedParameter p;

			internal SpecializedParameter(SciTemplateNonSpecializedParameter p_, SciType type_, SciTemplateInstantiation instantiation_)
			{
				type = type_;
				instantiation = instantiation_;
				p = p_;
			}
 
			 #region JSci
			SciObject SciTemplateSpecializedParameter.Value
			{
				get { return type; }
			}

			string SciTemplateSpecializedParameter.Name
			{
				get { return ((SciElement)p).Name;}
			}

			SciTemplateInstantiation SciTemplateSpecializedParameter.Owner
			{
				get { return instantiation; }
			}

			SciTemplateNonSpecializedParameter SciTemplateSpecializedParameter.NonSpecializedParameter
			{
				get { return p; }
			}
			#endregion

			#region SciObject
			string SciObject.Language
			{
				get { throw new Exception("The method or operation is not implemented."); }
			}

			SciProject SciObject.Project
			{
				// Goes through the instantiation's ObjectImpl members, which read the template, so
				// the parameter reports the template's project; file and scope below follow the
				// same path.
				get { return ((SciObject)instantiation).Project; }
			}

			SciFile SciObject.ContainingFile
			{
				get { return ((SciObject)instantiation).ContainingFile; }
			}

			SciScope SciObject.ContainingScope
			{
				get { return ((SciObject)instantiation).ContainingScope; }
			}

			SciTextPositions SciObject.Positions
			{
				get { throw new Exception("The method or operation is not implemented."); }
			}

			string SciObject.GetText()
			{
				throw new Exception("The method or operation is not implemented.");
			}

			bool SciObject.ReadOnly
			{
				get { throw new Exception("The method or operation is not implemented."); }
			}

			SciUserData SciObject.UserData
			{
				get { throw new Exception("The method or operation is not implemented."); }
			}

			SciObject SciObject.Copy()
			{
				throw new Exception("The method or operation is not implemented.");
			}

			SciObject SciObject.Cut()
			{
				throw new Exception("The method or operation is not implemented.");
			}

			bool SciObject.CanCut()
			{
				throw new Exception("The method or operation is not implemented.");
			}

			void SciObject.Delete()
			{
				throw new Exception("The method or operation is not implemented.");
			}

			bool SciObject.CanDelete()
			{
				throw new Exception("The method or operation is not implemented.");
			}

			SciObject SciObject.Replace(SciObject newObj)
			{
				throw new Exception("The method or operation is not implemented.");
			}

			bool SciObject.CanReplace(SciObject newObj)
			{
				throw new Exception("The method or operation is not implemented.");
			}

			#endregion

			#region SciObject Helper

			private SciObject AsSciObject
			{
				get {return (SciObject)this;}
			}

			private SciTemplateSpecializedParameter AsSciTemplateSpecializedParameter
			{
				get {return (SciTemplateSpecializedParameter)this;}
			}


			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciTemplateSpecializedParameter.getValue()
			{
				return (com.elrevia.tg.sci.SciObject)(this.AsSciTemplateSpecializedParameter.Value);
			}

			com.elrevia.tg.sci.SciTemplateParameter com.elrevia.tg.sci.SciTemplateSpecializedParameter.getNonSpecializedParameter()
			{
				return (com.elrevia.tg.sci.SciTemplateParameter)(this.AsSciTemplateSpecializedParameter.NonSpecializedParameter);
			}

			bool com.elrevia.tg.sci.SciObject.isReadOnly()
			{
				return this.AsSciObject.ReadOnly;
			}

			com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
			{
				return (com.elrevia.tg.sci.SciProject)(this.AsSciObject.Project);
			}

			com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
			{
				return (com.elrevia.tg.sci.SciFile)(this.AsSciObject.ContainingFile);
			}

			object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
			{
				return this.AsSciObject.UserData[key];
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
			{
				return (com.elrevia.tg.sci.SciObject)this.AsSciObject.Replace((Elrevia.SCI.SciObject)newObject);
			}

			com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
			{
				return (com.elrevia.tg.sci.SciScope)(this.AsSciObject.ContainingScope);
			}

			bool com.elrevia.tg.sci.SciObject.canDelete()
			{
				return this.AsSciObject.CanDelete();
			}

			void com.elrevia.tg.sci.SciObject.delete()
			{
				this.AsSciObject.Delete();
			}

			void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
			{
				this.AsSciObject.UserData[key] = value;
			}

			bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
			{
				return this.AsSciObject.CanReplace((Elrevia.SCI.SciObject)newObject);
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
			{
				return (com.elrevia.tg.sci.SciObject)(this.AsSciObject.Copy());
			}

			bool com.elrevia.tg.sci.SciObject.canCut()
			{
				return this.AsSciObject.CanCut();
			}

			com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
			{
				return new Elrevia.SCI.Impl.JTextPositions(this.AsSciObject.Positions);
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
			{
				return (com.elrevia.tg.sci.SciObject)(this.AsSciObject.Cut());
			}

			string com.elrevia.tg.sci.SciObject.getText()
			{
				return this.AsSciObject.GetText();
			}

			string com.elrevia.tg.sci.SciObject.getLanguage()
			{
				return this.AsSciObject.Language;
			}

			#endregion

		}

		#endregion
	}

}
