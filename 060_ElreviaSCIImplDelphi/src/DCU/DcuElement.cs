/*
 * Models a named, read-only symbol from a compiled Delphi unit and exposes it through two
 * interfaces: the .NET SciElement and its Java-style com.elrevia.tg.sci counterpart. Each
 * Java-style method reaches the matching explicit .NET member through AsSciElement, casting int
 * codes to enums and wrapping visitors in ReferenceVisitorProxy. Name, properties and qualified
 * name come from virtual methods that subclasses override. The qualified name is built by walking
 * up through the owner. Editing members answer false or null or do nothing, and identity is
 * decided by qualified name alone.
 */
using System;

using Elrevia.SCI;
using Elrevia.Studio.Delphi.STAPI;
using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Delphi.DCU
{
	internal class DcuElement : DcuObject, SciElement, com.elrevia.tg.sci.SciElement
	{
		/// <summary>
		/// Set to Other by the constructor; subclasses such as DcuNamespace overwrite it, and
		/// getKind returns it cast to int.
		/// </summary>
		internal SciElementKind kind;
		
		/// <summary>
		/// DcuNamespace passes null here.
		/// </summary>
		internal IDelphiSymbol sym;
		internal string name;
		internal DcuElement(DcuFile file, DcuObject owner, IDelphiSymbol sym, string name) : base(file,owner)
		{
			this.sym = sym;
			this.kind = SciElementKind.Other;
			this.name = name;
		}

		/// <summary>
		/// Hash and equality both use only the qualified name, so two separate instances with the
		/// same qualified name act as the same dictionary key; change both methods together to keep
		/// them consistent.
		/// </summary>
		public override int GetHashCode()
		{
			return this.AsSciElement.QualifiedName.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Any object that is not a DcuElement, including null, compares unequal.
			DcuElement elt = obj as DcuElement;
			if (elt == null) return false;
			return this.AsSciElement.QualifiedName.Equals(elt.AsSciElement.QualifiedName);
		}

		// descendant will implement more stuff
		protected internal virtual string GetName()
		{
			return this.name;
		}

		protected internal virtual SciProperties GetProperties()
		{
			return new Elrevia.SCI.Impl.SourcePropertiesEmpty();
		}

		/// <summary>
		/// Three cases. With no owner, the result is the bare name. An owner that is a namespace
		/// declaration contributes its Name. Any other owner contributes its own qualified name,
		/// which recurses up the chain and must be a SciElement or the cast throws. E.g. a
		/// declaration named Unit1 owning TFoo gives Unit1.TFoo, and Bar owned by TFoo gives
		/// Unit1.TFoo.Bar.
		/// </summary>
		protected internal virtual string GetQualifiedName()
		{
			if (this.owner == null) return this.GetName();

			if (this.owner is SciNamespaceDeclaration)
				return ((Elrevia.SCI.SciNamespaceDeclaration)this.owner).Name + "."+this.GetName();
			else
				return ((SciElement)this.owner).QualifiedName + "." + this.GetName();
		}

		#region SciElement Members

		Elrevia.SCI.SciElementKind Elrevia.SCI.SciElement.Kind
		{
			get { return this.kind;}
		}

		Elrevia.SCI.SciElement Elrevia.SCI.SciElement.MoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
		{
			return null;
		}

		Elrevia.SCI.SciTagList Elrevia.SCI.SciElement.TagList
		{
			get { return null; }
		}

		Elrevia.SCI.SciProperties Elrevia.SCI.SciElement.SciProperties
		{
			get { return this.GetProperties(); }
		}

		long Elrevia.SCI.SciElement.TimeStamp
		{
			get { return 0L; }
		}

		string Elrevia.SCI.SciElement.Name
		{
			get
			{
				return this.GetName();
			}
			// The assigned value is discarded and CanSetName answers false, so renaming through
			// either interface leaves the name unchanged.
			set
			{
            
			}
		}

		bool Elrevia.SCI.SciElement.Deleted
		{
			// Follows the owning file's isDeleted flag; an element with no file reports false.
			get { return this.file != null && this.file.isDeleted; }
		}

		string Elrevia.SCI.SciElement.DeclarationText
		{
			get { return string.Empty; }
		}

		bool Elrevia.SCI.SciElement.CanMoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
		{
			return false;
		}

		string Elrevia.SCI.SciElement.QualifiedName
		{
			get
			{
                return this.GetQualifiedName();
			}
		}

		bool Elrevia.SCI.SciElement.CanSetName(string name)
		{
			return false;
		}

		void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
		}

		void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement)
		{

		}

		void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
		{
		}

		bool Elrevia.SCI.SciElement.IsPersistent
		{
			get { return true; }
		}

		#endregion

		#region Global Stuff

		/// <summary>
		/// Explicit interface members can only be called through an interface-typed reference, so
		/// the Java-style methods below go through this cast to reach them.
		/// </summary>
		private SciElement AsSciElement
		{
			get { return this; }
		}

		#endregion

		#region SciElement Members

		bool com.elrevia.tg.sci.SciElement.isDeleted()
		{
			return this.AsSciElement.Deleted;
		}

		void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value)
		{
			// The int is cast straight to SciProperty, so Java-side property codes must match that
			// enum's values.
			this.AsSciElement.SciProperties[(Elrevia.SCI.SciProperty) property] = value;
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
			return this.AsSciElement.SciProperties != null && this.AsSciElement.SciProperties.Writable((Elrevia.SCI.SciProperty) property);
		}

		bool com.elrevia.tg.sci.SciElement.hasProperty(int property)
		{
			return this.AsSciElement.SciProperties != null && this.AsSciElement.SciProperties[(Elrevia.SCI.SciProperty) property];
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
			return this.AsSciElement.SciProperties.Readable((Elrevia.SCI.SciProperty) property);
		}

		int com.elrevia.tg.sci.SciElement.getKind()
		{
			// The enum value is passed to the Java side as its underlying int.
			return (int) this.AsSciElement.Kind;
		}

		com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList()
		{
			return (com.elrevia.tg.sci.SciTagList) this.AsSciElement.TagList;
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
			return this.AsSciElement.SciProperties.CanSet((Elrevia.SCI.SciProperty) property, value);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			// The proxy adapts the Java visitor to the .NET visitor type; the .NET VisitReferences
			// overloads above are empty, so in this class the visitor receives no callbacks.
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			this.AsSciElement.VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
		}

        void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			// The Java element is cast to the .NET SciElement, which succeeds for DcuElement
			// instances because they implement both.
			this.AsSciElement.VisitReferences(proxy.ReferenceVisitor, (SciElement) referencedElement);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			this.AsSciElement.VisitReferences(proxy.ReferenceVisitor);
		}

		int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool com.elrevia.tg.sci.SciElement.canChangeName()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool com.elrevia.tg.sci.SciElement.isPersistent()
		{
			return this.AsSciElement.IsPersistent;
		}

		#endregion
	}
}
