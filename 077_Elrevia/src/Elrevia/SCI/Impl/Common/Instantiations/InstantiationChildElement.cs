/*
 * Wraps one member of a template so it appears as a child of a specific template instantiation.
 * Most reads, such as Name, Kind and SciProperties, pass straight through to the template element.
 * The qualified name, equality and hash code are instead rebuilt from the owner's qualified name
 * plus GetSignature. The com.elrevia.tg.sci methods go through AsSciElement to the explicit
 * SciElement members, so a change to an explicit member shows in both interfaces.
 */
using System;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	internal class InstantiationChildElement : ObjectImpl, SciElement, SciTemplateChildInstantiation, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciTemplateChildInstantiation
	{
		/// <summary>
		/// The instantiation, or the instantiated member, that this wrapper lives under; its
		/// QualifiedName is the prefix of this element's qualified name.
		/// </summary>
		protected readonly SciElement owner;
		/// <summary>
		/// The template's element that this wrapper stands for; reads of name, kind and properties
		/// go to it.
		/// </summary>
		protected readonly SciElement element;

		internal InstantiationChildElement( SciElement owner_, SciElement element_ )
		{
			owner = owner_;
			element = element_;
		}

		/// <summary>
		/// Gives the suffix of the qualified name, which here is the bare name. Subclasses may
		/// override it, and an override also changes Equals and GetHashCode.
		/// </summary>
		protected virtual string GetSignature()
		{
			return element.Name;
		}

		/// <summary>
		/// ObjectImpl receives the template element as the corresponding object, and sealing the
		/// override keeps subclasses from pointing it elsewhere.
		/// </summary>
		protected sealed override SciObject CorrespondingObject
		{
			get
			{
				return  element;
			}
		}

		/// <summary>
		/// Two wrappers are equal when both are InstantiationChildElement instances with the same
		/// qualified name, even if they were created separately. For example, an owner named N.C
		/// wrapping an element named Foo gives N.C.Foo for both. A null argument or any other type
		/// gives false.
		/// </summary>
		public override bool Equals( object obj )
		{
			InstantiationChildElement child = obj as InstantiationChildElement;

			return child != null && child.GetQN().Equals( GetQN() );
		}

		/// <summary>
		/// Hashes the same string that Equals compares, which keeps the two consistent for
		/// Hashtable keys.
		/// </summary>
		public override int GetHashCode()
		{
			return GetQN().GetHashCode();
		}

		/// <summary>
		/// Joins the owner's qualified name and the signature with a dot; the result is built on
		/// each call, not stored.
		/// </summary>
		string GetQN()
		{
			return owner.QualifiedName + "." + GetSignature();
		}

		#region SciTemplateChildInstantiation Members
		SciObject SciTemplateChildInstantiation.InstantiatedObject
		{
			get
			{
				return element;
			}
		}

		#endregion

		#region SciElement Members

		string SciElement.QualifiedName
		{
			get
			{
				return GetQN();
			}
		}

		SciElementKind SciElement.Kind
		{
			get
			{
				return  element.Kind;
			}
		}

		/// <summary>
		/// Names are read-only through both interfaces: CanSetName and canChangeName return false
		/// for any input.
		/// </summary>
		bool SciElement.CanSetName(string name)
		{
			return false;
		}

		string SciElement.Name
		{
			get
			{
				return element.Name;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciTagList SciElement.TagList
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		SciProperties SciElement.SciProperties
		{
			get
			{
				return  element.SciProperties;
			}
		}

		/// <summary>
		/// Instantiation children have no declaration text of their own, so null is returned rather
		/// than the template's text.
		/// </summary>
		string SciElement.DeclarationText
		{
			get
			{
				return  null;
			}
		}

		bool SciElement.Deleted
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		long SciElement.TimeStamp
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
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

		bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			return false;
		}

		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Reported as persistent unconditionally, whatever the wrapped element reports.
		/// </summary>
		bool SciElement.IsPersistent
		{
			get
			{
				return  true;
			}
		}

		private SciElement AsSciElement { get { return this; } }

		#endregion

		#region SciTemplateChildInstantiation Members

		private SciTemplateChildInstantiation AsSciTemplateChildInstantiation { get { return this; } }

		#endregion

		#region SciElement Members

		bool  com.elrevia.tg.sci.SciElement.isDeleted()
		{
			return AsSciElement.Deleted;
		}

		/// <summary>
		/// The int is cast straight to SciProperty, so callers must pass a valid SciProperty value.
		/// The write goes to the property set returned by the template element.
		/// </summary>
		void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value)
		{
			AsSciElement.SciProperties[(SciProperty)property] = value;
		}

		string com.elrevia.tg.sci.SciElement.getName()
		{
			return AsSciElement.Name;
		}

		long com.elrevia.tg.sci.SciElement.getTimeStamp()
		{
			return AsSciElement.TimeStamp;
		}

		/// <summary>
		/// A null property set makes this method and hasProperty answer false instead of throwing.
		/// </summary>
		bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property)
		{
			return  AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable((SciProperty)property);
		}

		bool com.elrevia.tg.sci.SciElement.hasProperty(int property)
		{
			return  AsSciElement.SciProperties != null && AsSciElement.SciProperties[(SciProperty)property];
		}

		void com.elrevia.tg.sci.SciElement.setName(string name)
		{
			AsSciElement.Name = name;
		}

		bool com.elrevia.tg.sci.SciElement.canSetName(string name)
		{
			return AsSciElement.CanSetName(name);
		}

		bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property)
		{
			return  AsSciElement.SciProperties.Readable((SciProperty)property);
		}

		int com.elrevia.tg.sci.SciElement.getKind()
		{
			return (int)AsSciElement.Kind;
		}

		com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList()
		{
			return (com.elrevia.tg.sci.SciTagList)(AsSciElement.TagList);
		}

		string com.elrevia.tg.sci.SciElement.getQualifiedName()
		{
			return AsSciElement.QualifiedName;
		}

		string com.elrevia.tg.sci.SciElement.getDeclarationText()
		{
			return  AsSciElement.DeclarationText;
		}

		bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value)
		{
			return AsSciElement.SciProperties.CanSet((SciProperty)property, value);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			// Each visit wraps the com.elrevia.tg.sci visitor in a ReferenceVisitorProxy and hands
			// the proxy's ReferenceVisitor to the matching SciElement overload.
			Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);

			AsSciElement.VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);

			AsSciElement.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);

			AsSciElement.VisitReferences(proxy.ReferenceVisitor);
		}

		int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciElement.canChangeName()
		{
			return false;
		}

		object  com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciElement.isPersistent()
		{
			return AsSciElement.IsPersistent;
		}

		#endregion

		#region SciTemplateChildInstantiation Members

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciTemplateChildInstantiation.getInstantiatedObject()
		{
			return (com.elrevia.tg.sci.SciObject)(AsSciTemplateChildInstantiation.InstantiatedObject);
		}

		#endregion
	}
}
