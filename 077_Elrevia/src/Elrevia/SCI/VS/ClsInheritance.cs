/*
 * Holds one inheritance link's state: the owning list, the resolved target class, a deleted flag,
 * a timestamp and the last qualified name it reported. A link is either bound, through the
 * two-argument constructor or Initialize, or temporary, as Copy creates it, holding only a target
 * until Initialize attaches it to a list. Setting the target removes the old base from the source
 * through the language's type resolver, pastes the new one and notifies the element site. Delete
 * removes the base from the source and from the owning list and then marks the link deleted.
 */
namespace Elrevia.SCI.VS
{
	using System;
	using EnvDTE;

	/// <summary>
	/// Models one base-class or implemented-interface link of a class as an SCI element. It sits in
	/// the inheritance list of the inheriting class and points at the referenced class, and it
	/// exposes the same behaviour through both the .NET SCI interfaces and the
	/// com.tormera.openapi.sci interfaces.
	/// </summary>
	public partial class ClsInheritance : SciInheritance, SciElement, SciReference, SciObject, com.tormera.openapi.sci.SciInheritance, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciReference, com.tormera.openapi.sci.SciObject
	{
		/// <summary>
		/// Owning list; null for a temporary link. It supplies the inheritor class and whether this
		/// is an implementation link.
		/// </summary>
		private ClsInheritanceList




            inheritanceList = null;
		/// <summary>
		/// True for links built without an owner. Such links skip the read-only and access checks
		/// and make no source edits when their target is set.
		/// </summary>
		private bool

            temporary;
		/// <summary>
		/// Resolved target class; may be null, and QualifiedName then reports an unresolved
		/// reference.
		/// </summary>
		private SciClass

            referencedElement = null;
		private ClsUserData

            userData = null;
		/// <summary>
		/// Name last reported. A deleted link keeps returning it, and RefreshQualifiedName passes
		/// it to the site as the old name.
		/// </summary>
		private string

            lastKnownName = null;
		private bool

            deleted = false;
		private long

            timestamp = 0;

		/// <summary>
		/// Binds to the owner and resolves the target class from the code element.
		/// </summary>
		internal ClsInheritance(ClsInheritanceList owner, CodeElement codeElement)
		{
			Initialize(owner, codeElement);
			temporary = false;
		}

		/// <summary>
		/// Creates a temporary link with no owner, as Copy does. Members that reach the inheritor
		/// need Initialize first.
		/// </summary>
		internal ClsInheritance()
		{
			temporary = true;
		}

		internal void IncrementTimeStamp()
		{
			timestamp++;
		}

		/// <summary>
		/// Order matters: the list is stored first because ElementSite reaches the project through
		/// it, and lastKnownName is read last because QualifiedName needs the owner and the
		/// resolved target. The cast throws if the found element is not a SciClass.
		/// </summary>
		internal void Initialize(ClsInheritanceList a, CodeElement c)
		{
			inheritanceList = a;
			referencedElement = (SciClass) ElementSite.FindSciElement(c, true);
			temporary = false;
			lastKnownName = AsSciInheritance.QualifiedName;
		}

		/// <summary>
		/// Reached through the owning list, so it throws NullReferenceException on a temporary
		/// link.
		/// </summary>
		private IDependencyProject ElementSite
		{
			get
			{
				return ((ClsObject) this.InheritanceList.Inheritor()).GetElementSite();
			}

		}

		/// <summary>
		/// Shares the other link's target without editing source or notifying the site.
		/// </summary>
		internal void CopyReferenceFrom(ClsInheritance that)
		{
			referencedElement = that.referencedElement;
		}

		/// <summary>
		/// When the name has changed, asks the site to refresh entries under the old name and then
		/// remembers the new one; an unchanged name does nothing.
		/// </summary>
		internal void RefreshQualifiedName()
		{
			string qualifiedName = AsSciInheritance.QualifiedName;
			if (!qualifiedName.Equals(lastKnownName))
			{
				((ClsObject) this.OwnerClass).GetElementSite().Refresh(lastKnownName);
				lastKnownName = qualifiedName;
			}
		}

		private bool IsTemporary_
		{
			get
			{
				return temporary;
			}

		}

		internal bool IsDeleted
		{
			get
			{
				return deleted;
			}

		}

		public SciElementKind Kind
		{
			get
			{
				return SciElementKind.Inheritance;
			}

		}

		/// <summary>
		/// Requires a resolved target; a null referencedElement throws.
		/// </summary>
		internal string GetReferencedQualifiedName()
		{
			return referencedElement.QualifiedName;
		}

		private ClsClass FindClass(CodeElement codeElement)
		{
			return (ClsClass) ((ClsObject) this.InheritanceList.Inheritor()).GetElementSite().FindSciElement(codeElement, true);
		}

		internal ClsInheritanceList InheritanceList
		{
			get
			{
				return inheritanceList;
			}

		}

		internal ClsClass OwnerClass
		{
			get
			{
				if (this.InheritanceList != null)
					return this.InheritanceList.Inheritor();
				else
					return null;
			}

		}

		internal SciInheritance AsSciInheritance
		{
			get
			{
				return this;
			}

		}

		internal SciObject AsSciObject
		{
			get
			{
				return this;
			}

		}

		/// <summary>
		/// With an owner, a class target passes only when the owner is an interface or the list is
		/// an implementation list. An interface target passes only in a non-implementation list,
		/// and any other kind is refused. Without an owner, every target passes.
		/// </summary>
		private bool ValidReferenceReplacement(SciClass referenceReplacement)
		{
			if (this.OwnerClass != null)
				switch (referenceReplacement.Kind)
				{
					case SciElementKind.Class:
						return (this.OwnerClass.CodeKind() == vsCMElement.vsCMElementInterface || this.InheritanceList.IsImplementation());
					case SciElementKind.Interface:
						return !this.InheritanceList.IsImplementation();
					default:
						return false;
				}

			return true;
		}

		/// <summary>
		/// The flag is set before the site is notified, so QualifiedName already returns
		/// lastKnownName while the site reacts.
		/// </summary>
		internal void MarkDeleted()
		{
			deleted = true;
			((ClsObject) OwnerClass).GetElementSite().FixElementDelete(this);
		}

		/// <summary>
		/// Null for a temporary link, which has no owning list.
		/// </summary>
		SciClass SciInheritance.Inheritor
		{
			get
			{
				if (!IsTemporary_)
					return this.OwnerClass.GetElementSite();
				return null;
			}

		}

		bool SciInheritance.Implementation
		{
			get
			{
				return this.InheritanceList.IsImplementation();
			}

		}

		SciElement SciReference.ReferencedElement
		{
			get
			{
				if (this.InheritanceList == null)
					return referencedElement;
				else return referencedElement;
			}

			// Returns silently unless both CanSetReferencedElement and ValidReferenceReplacement
			// pass. A temporary link just stores the class. For an owner of kind class, interface
			// or struct, the old base is removed by its previous qualified name when it is a
			// ClsClass, and by its qualified name otherwise. The new base is then pasted in
			// scoped, verbatim form, with -1 passed for implementation links and 0 otherwise. For
			// a bound owner of any kind, the field is updated and the site notified.
			set
			{
				if (!Reference.CanSetReferencedElement(value))
					return;
				SciClass referenceReplacement = value as SciClass;
				if (!ValidReferenceReplacement(referenceReplacement))
					return;
				if (IsTemporary_)
				{
					referencedElement = value as SciClass;
					return;
				}
				switch (((ClsObject) OwnerClass).GetCodeElement().Kind)
				{
					case vsCMElement.vsCMElementClass:
					case vsCMElement.vsCMElementInterface:
					case vsCMElement.vsCMElementStruct:
					{
                        // Remove existing references
						if (referencedElement is ClsClass)
							LanguageFactory.CreateTypeResolver(((ClsObject) OwnerClass).AsObject().Language).RemoveInheritance(OwnerClass.CodeType(), ((ClsObject) (ClsClass) referencedElement).GetPreviousQualifiedName());
						else
							LanguageFactory.CreateTypeResolver(((ClsObject) OwnerClass).AsObject().Language).RemoveInheritance(OwnerClass.CodeType(), ((SciElement) referencedElement).QualifiedName);

						// The target name is scoped relative to the owner before it is converted
						// to the language's verbatim form.
						string verbatimForm = ClsUtil.QualifiedNameToVerbatimForm(ClsUtil.GetScopedName(referenceReplacement, this.OwnerClass),
                                                                                      AsSciInheritance.Language);
						LanguageFactory.CreateTypeResolver(this.AsSciObject.Language).SciInheritanceListPasteInheritanse(this.OwnerClass.CodeType(), verbatimForm,
                                                                                      AsSciInheritance.Implementation ? -1:0);
					}
						break;
				}

				referencedElement = referenceReplacement;
				((ClsObject) this.InheritanceList.Inheritor()).GetElementSite().FixElementChange(this);
			}

		}

		/// <summary>
		/// Refuses when a bound owner is read-only, when the element is not a SciClass, or when a
		/// bound inheritor cannot access it; temporary links skip both owner checks.
		/// </summary>
		bool SciReference.CanSetReferencedElement(SciElement element)
		{
			if (!IsTemporary_ && this.OwnerClass != null && ((ClsObject) this.OwnerClass).AsObject().ReadOnly)
                {
				return false;
			}

			SciClass referenceReplacement = element as SciClass;
			if (referenceReplacement == null)
				return false;
			if (!IsTemporary_ && !ClsUtil.CanBeAccessedBy(this.InheritanceList.Inheritor(), element))
                {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Mirrors the target's qualified name, or the empty string while unresolved.
		/// </summary>
		string SciReference.ReferenceText
		{
			get
			{
				if (Reference.ReferencedElement != null)
					return Reference.ReferencedElement.QualifiedName;
				else
					return string.Empty;
			}

			set
			{
				// Cannot set text on an inheritance.
			}

		}

		bool SciReference.CanSetReferenceText(string text)
		{
			return false;
		}

		/// <summary>
		/// The inheritor class, so it is null for a temporary link.
		/// </summary>
		SciObject SciReference.Owner
		{
			get
			{
				return this.AsSciInheritance.Inheritor;
			}

		}

		/// <summary>
		/// Reached through Owner, so it throws for a temporary link; Language, ContainingFile,
		/// ContainingScope and ReadOnly below also read the inheritor.
		/// </summary>
		SciProject SciObject.Project
		{
			get
			{
				return this.Reference.Owner.Project;
			}

		}

		string SciObject.Language
		{
			get
			{
				return this.AsSciInheritance.Inheritor.Language;
			}

		}

		SciFile SciObject.ContainingFile
		{
			get
			{
				return AsSciInheritance.Inheritor.ContainingFile;
			}

		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				return AsSciInheritance.Inheritor.ContainingScope;
			}

		}

		/// <summary>
		/// A new empty SciTextPositions on each read; GetText returns null and DeclarationText
		/// reuses it, so the link has no text of its own.
		/// </summary>
		SciTextPositions SciObject.Positions
		{
			get
			{
				return new SciTextPositions();
			}

		}

		string SciObject.GetText()
		{
			return null;
		}

		bool SciObject.ReadOnly
		{
			get
			{
				return AsSciInheritance.Inheritor.ReadOnly;
			}

		}

		/// <summary>
		/// Created on first access and reused, so values set through the second interface set's
		/// setUserProperty persist.
		/// </summary>
		SciUserData SciObject.UserData
		{
			get
			{
				if (userData == null)
					userData = new ClsUserData();
				return userData;
			}

		}

		/// <summary>
		/// The copy is a temporary link with the same target; because it is temporary, that
		/// assignment only stores the class and edits no source.
		/// </summary>
		SciObject SciObject.Copy()
		{
			SciInheritance newInheritance = new ClsInheritance();
			newInheritance.ReferencedElement = Reference.ReferencedElement;
			return newInheritance;
		}

		/// <summary>
		/// Copies before deleting, because Delete removes the source text and marks this link
		/// deleted; returns null when the link is read-only.
		/// </summary>
		SciObject SciObject.Cut()
		{
			if (!AsSciObject.CanCut())
				return null;
			SciObject res = AsSciObject.Copy();
			AsSciObject.Delete();
			return res;
		}

		bool SciObject.CanCut()
		{
			return !AsSciObject.ReadOnly;
		}

		/// <summary>
		/// Steps run in order: the base is removed from the source, then the link from the owning
		/// list, then it is marked deleted, which also notifies the site. Removal uses the target's
		/// qualified name, so an unresolved link throws here.
		/// </summary>
		void SciObject.Delete()
		{
			if (!AsSciObject.CanDelete())
				return ;

			LanguageFactory.CreateTypeResolver(AsSciObject.Language).RemoveInheritance(OwnerClass.CodeType(), Reference.ReferencedElement.QualifiedName);

			inheritanceList.RemoveInheritance(this);
			MarkDeleted();
		}

		bool SciObject.CanDelete()
		{
			if (AsSciObject.ReadOnly)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Yields null in every case, since CanReplace is false.
		/// </summary>
		SciObject SciObject.Replace(SciObject newObj)
		{
			if (!AsSciObject.CanReplace(newObj))
				return null;
			return null;
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			return false;
		}

		/// <summary>
		/// Built as the owner's qualified name, a colon, then the target's qualified name. Example:
		/// owner "N.C" with target "N.B" gives "N.C:N.B". A deleted link keeps returning
		/// lastKnownName.
		/// </summary>
		string SciElement.QualifiedName
		{
			get
			{
				if (deleted)
					return lastKnownName;
				if (referencedElement != null)
					return ((ClsElement) this.OwnerClass).SavePreviousQualifiedName().QualifiedName + ":" + referencedElement.QualifiedName;
				else
					return ((ClsElement) this.OwnerClass).SavePreviousQualifiedName().QualifiedName + ":<unresolved reference>";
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
				return null;
			}

		}

		string SciElement.DeclarationText
		{
			get
			{
				return AsSciObject.GetText();
			}

		}

		bool SciElement.Deleted
		{
			get
			{
				return deleted;
			}

		}

		long SciElement.TimeStamp
		{
			get
			{
				return timestamp;
			}

		}

		/// <summary>
		/// An inheritance link visits no references in any of these three overloads.
		/// </summary>
		void SciElement.VisitReferences(SciReferenceVisitor visitor)
		{
		}

		void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
		}

		void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
		}

		/// <summary>
		/// The link has no name of its own: reading gives null, writing is ignored, and CanSetName
		/// is false.
		/// </summary>
		string SciElement.Name
		{
			get
			{
				return null;
			}

			set
			{}

		}

		bool SciElement.CanSetName(string name)
		{
			return false;
		}

		/// <summary>
		/// Links cannot be moved to another container.
		/// </summary>
		bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			return false;
		}

		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			return null;
		}

		/// <summary>
		/// Self view typed as SciReference, used to call its explicitly implemented members.
		/// </summary>
		private SciReference Reference
		{
			get
			{
				return this;
			}

		}

		private SciElement Element
		{
			get
			{
				return this;
			}

		}

		#region Socket/UML-JSCI interfaces

		#region com.tormera.openapi.sci.SciInheritance (Interface)

		/// <summary>
		/// The second interface set starts here: each member casts its arguments or results and
		/// forwards to the matching first-set member.
		/// </summary>
		com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciInheritance.getInheritor() 
		{
			return (com.tormera.openapi.sci.SciClass) this.AsSciInheritance.Inheritor;
		}

		bool com.tormera.openapi.sci.SciInheritance.isImplementation() 
		{
			return this.AsSciInheritance.Implementation;
		}

		#endregion

		#region com.tormera.openapi.sci.SciElement (Interface)

		bool com.tormera.openapi.sci.SciElement.isDeleted() 
		{
			return this.Element.Deleted;
		}

		void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value) 
		{
			 this.Element.SciProperties[(SciProperty)property] = value;
		}

		string com.tormera.openapi.sci.SciElement.getName() 
		{
			return this.Element.Name;
		}

		long com.tormera.openapi.sci.SciElement.getTimeStamp() 
		{
			return this.Element.TimeStamp;
		}

		bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property) 
		{
			return this.Element.SciProperties.Writable((SciProperty)property);
		}

		bool com.tormera.openapi.sci.SciElement.hasProperty(int property) 
		{
			return this.Element.SciProperties[(SciProperty)property];
		}

		void com.tormera.openapi.sci.SciElement.setName(string name) 
		{
			this.Element.Name = name;
		}

		bool com.tormera.openapi.sci.SciElement.canSetName(string name) 
		{
			return this.Element.CanSetName(name);
		}

		bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property) 
		{
			return this.Element.SciProperties.Readable((SciProperty)property);
		}

		int com.tormera.openapi.sci.SciElement.getKind() 
		{
			return (int)this.Element.Kind;
		}

		com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList() 
		{
			return (com.tormera.openapi.sci.SciTagList) this.Element.TagList;
		}

		string com.tormera.openapi.sci.SciElement.getQualifiedName() 
		{
			return this.Element.QualifiedName;
		}

		string com.tormera.openapi.sci.SciElement.getDeclarationText() 
		{
			return this.Element.DeclarationText;
		}

		bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value) 
		{
			return this.Element.SciProperties.CanSet((SciProperty)property, value);
		}

		/// <summary>
		/// Each visitReferences overload wraps the visitor in a ReferenceVisitorProxy and passes
		/// its delegate on.
		/// </summary>
		void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) 
		{
			Elrevia.SCI.VS.ReferenceVisitorProxy helperVar_visitor;
			helperVar_visitor = new ReferenceVisitorProxy(visitor);
			this.Element.VisitReferences(helperVar_visitor.ReferenceVisitor, inDeclarationsOnly);
		}

		void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement) 
		{
			Elrevia.SCI.VS.ReferenceVisitorProxy helperVar_visitor;
			helperVar_visitor = new ReferenceVisitorProxy(visitor);
			this.Element.VisitReferences(helperVar_visitor.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor) 
		{
			Elrevia.SCI.VS.ReferenceVisitorProxy helperVar_visitor;
			helperVar_visitor = new ReferenceVisitorProxy(visitor);
			this.Element.VisitReferences(helperVar_visitor.ReferenceVisitor);
		}

		/// <summary>
		/// No modifiers, no renaming and no element visitor are offered for an inheritance link.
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

		#endregion

		#region com.tormera.openapi.sci.SciObject (Interface)


		bool com.tormera.openapi.sci.SciObject.isReadOnly() 
		{
			
			return this.AsSciObject.ReadOnly;
			
		}

		com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject() 
		{
			
			return (com.tormera.openapi.sci.SciProject) this.AsSciObject.Project;
			
		}

		com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile() 
		{
			
			return (com.tormera.openapi.sci.SciFile) this.AsSciObject.ContainingFile;
			
		}

		object com.tormera.openapi.sci.SciObject.getUserProperty(object key) 
		{
			
			return this.AsSciObject.UserData[key];

		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject) 
		{
			
			return (com.tormera.openapi.sci.SciObject) this.AsSciObject.Replace((SciObject) newObject);
			
		}

		com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope() 
		{
			
			return (com.tormera.openapi.sci.SciScope) this.AsSciObject.ContainingScope;
			
		}

		bool com.tormera.openapi.sci.SciObject.canDelete() 
		{
			
			return this.AsSciObject.CanDelete();
			
		}

		void com.tormera.openapi.sci.SciObject.delete() 
		{
			
			this.AsSciObject.Delete();
			
		}

		void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value) 
		{
			
			this.AsSciObject.UserData[key] = value;
			
		}

		bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject) 
		{
			
			return this.AsSciObject.CanReplace((SciObject) newObject);
			
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy() 
		{
			
			return (com.tormera.openapi.sci.SciObject) this.AsSciObject.Copy();
			
		}

		bool com.tormera.openapi.sci.SciObject.canCut() 
		{
			
			return this.AsSciObject.CanCut();
			
		}
		/// <summary>
		/// Wraps the empty positions in a JTextPositions.
		/// </summary>
		com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
		{
			return new JTextPositions(AsSciObject.Positions);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut() 
		{
			
			return (com.tormera.openapi.sci.SciObject) this.AsSciObject.Cut();
			
		}

		string com.tormera.openapi.sci.SciObject.getText() 
		{
			
			return this.AsSciObject.GetText();
			
		}

		string com.tormera.openapi.sci.SciObject.getLanguage() 
		{
			
			return this.AsSciObject.Language;
			
		}



		#endregion

		#region com.tormera.openapi.sci.SciReference (Interface)

		/// <summary>
		/// Reference members forward to the first-set reference, so the read-only, access and kind
		/// checks of the setter apply here too.
		/// </summary>
		com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement() 
		{
			
			return (com.tormera.openapi.sci.SciElement) this.Reference.ReferencedElement;
			
		}

		void com.tormera.openapi.sci.SciReference.setReferencedElement(com.tormera.openapi.sci.SciElement element) 
		{
			
			this.Reference.ReferencedElement = (SciElement) element;
			
		}

		bool com.tormera.openapi.sci.SciReference.canSetReferencedElement(com.tormera.openapi.sci.SciElement element) 
		{
			
			return this.Reference.CanSetReferencedElement((SciElement) element);
			
		}

		string com.tormera.openapi.sci.SciReference.getReferenceText() 
		{
			
			return this.Reference.ReferenceText;
			
		}

		void com.tormera.openapi.sci.SciReference.setReferenceText(string text) 
		{
			
			this.Reference.ReferenceText = text;
			
		}

		bool com.tormera.openapi.sci.SciReference.canSetReferenceText(string text) 
		{
			
			return this.Reference.CanSetReferenceText(text);
			
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner() 
		{
			
			return (com.tormera.openapi.sci.SciObject) this.Reference.Owner;
			
		}

		#endregion

		#endregion
	}
}
