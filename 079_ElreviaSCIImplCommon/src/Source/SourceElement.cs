/*
 * Serves as the abstract base for named source elements. It holds an element's kind, name,
 * modifier bit flags, doc tag list, stamp counter and deleted flag. Name and modifiers are read
 * from a parsed node by AdjustNode. Renames, property changes and deletions each run inside a file
 * updater scope, which may be entered more than once in nested calls. Afterwards, when the file
 * belongs to a project, the change is reported to the project's current change through one of the
 * Fix methods. Members of the com.elrevia.tg.sci SciElement interface convert ints to SciProperty
 * or SciElementKind and forward to the .NET SciElement implementation through AsSciElement.
 */
namespace Elrevia.SCI.Impl.Common.Source
{
	[System.Serializable]
	public abstract class SourceElement : SourceObject, Elrevia.SCI.SciElement, com.elrevia.tg.sci.SciElement, IStampable
	{
		#region Fields

		/// <summary>
		/// Increased by one on each IStampable.Stamp call and exposed as SciElement.TimeStamp, so
		/// an observer can notice change by comparing two readings.
		/// </summary>
		long timeStamp;
		protected internal Elrevia.SCI.SciElementKind kind;
		
		string name;
		/// <summary>
		/// One bit per SciProperty, with bit index equal to the property's numeric value.
		/// HaveProperty shows the mask arithmetic.
		/// </summary>
		protected internal SciPropertiesAsFlags modifiers;

		bool isDeleted;

		// ee4.5 - added readonly
		internal readonly SourceTagList tagList;

		#endregion

		#region Construction

		public SourceElement(Elrevia.SCI.SciElementKind kind, SourceFile file, SourceObject owner)
			: base(file, owner)
		{

			this.kind = kind;
			// The tag list is created with this element as its owner. Being readonly, it stays the
			// same object for the element's whole life.
			this.tagList = new SourceTagList(this);
		}

		#endregion

		#region Copying

		protected abstract SourceElement CopyElement();

		protected void AdjustName(string name)
		{
			this.name = name;
		}

		protected void AdjustData(string name, SciPropertiesAsFlags modifiers)
		{
			AdjustName(name);
			this.modifiers = modifiers;
		}


		/// <summary>
		/// Copies only the name and modifiers into obj. Kind, tag list, stamp and deleted flag are
		/// left untouched. obj has to be a SourceElement, or this cast throws.
		/// </summary>
		public override void CloneTo(SourceObject obj)
		{
			SourceElement se = (SourceElement)obj;
			
			se.name = this.name;
			se.modifiers = this.modifiers;
		}

		/// <summary>
		/// Re-reads the name and modifier flags from node n through the file helper, then brings
		/// the tag list into line with the same node.
		/// </summary>
		public override void AdjustNode(INode n)
		{
			string name = file.Helper.Characteristics.GetName(n);
			SciPropertiesAsFlags modifiers = file.Helper.Characteristics.GetProperties(n);
			
			AdjustData(name, modifiers);

			tagList.Adjust(n);
		}

		#endregion

		#region Timestamp 

		void IStampable.Stamp()
		{
			timeStamp++;
		}

		#endregion

		#region Delete routines

		/// <summary>
		/// Sets only the flag reported by Deleted and isDeleted(); the element is not removed from
		/// its owner here.
		/// </summary>
		public virtual void MarkDeleted()
		{
			this.isDeleted = true;
		}

		#endregion

		#region Properties

		protected bool IsDeleted
		{
			get { return isDeleted; }
		}

		public Elrevia.SCI.SciElementKind Kind
		{
			get { return kind; }
		}

		protected virtual bool CanSetName(string newName)
		{
			// In this base class, any name is accepted unless the file is read-only. Subclasses
			// may narrow this further.
			return !file.IsReadonly;
		}

		#endregion

		#region Copy processing

		protected internal override SourceObjectBase Copy()
		{
			// The subclass builds the copy. When the file belongs to a project, references are
			// synchronized from this element to the copy, and then the doc tag text is copied
			// over.
			SourceElement copiedElement = CopyElement();

			if (file.project != null)
			{
				ReferenceUpdater updater = new ReferenceUpdater();
				updater.SynchronizeReferences(this, copiedElement);
			}
			
			UpdateTagList(copiedElement);
			
			return copiedElement;
		}

		protected virtual void UpdateTagList(SourceElement copy)
		{
			// The updater is opened on the copy's file, because it is the copy's tag list that
			// gets written.
			using(copy.file.GetUpdater())
			{
				copy.tagList.SetTextExternal(tagList.GetText());
			}
		}


		abstract public void resolveColision(Elrevia.SCI.SciScope container);

		abstract public string GuessNameAfterPaste(Elrevia.SCI.SciContainer container);
		#endregion

		#region Name

		protected internal virtual string GetName()
		{
			return name;
		}

		public void SetName(string newName, bool renameReferences)
		{
			// The old qualified name is captured before the rename, because GetQualifiedName is
			// built from the current name. Afterwards it would already contain newName.
			string oldqn = GetQualifiedName();
			SetName(newName, oldqn, renameReferences);

		}
		public virtual void SetName(string newName, string oldQN, bool renameReferences)
		{
			using (file.GetUpdater())
			{
				// The field is set first, and then doSetName writes the new name into the source
				// node. FixRename reports the change using the qualified name from before it.
				name = newName;
				doSetName(newName, oldQN);
				FixRename(oldQN);
			}
		}
		
		public virtual  string GetQualifiedName()
		{
			// The result is built from the owner's qualified name and this element's name. For
			// example, with no project, an owner declaration whose full name is A.B, and a name C,
			// the result is A.B.C. With a project, the project's namespace prefix goes in front
			// and the language helper's declaration postfix goes before the dot.
			if(Owner is Elrevia.SCI.SciNamespaceDeclaration)
			{
				if(file.project != null)
				{
					return file.project.DefaultNamespacePreffix
						+ Elrevia.SCI.Impl.Common.Source.SourceUtil.NamespaceDeclarationFullName((Elrevia.SCI.SciNamespaceDeclaration)Owner)
						+ ((Elrevia.SCI.SciProject)file.project).GetLanguageHelper().GetNamespaceDeclPostfix(
							(Elrevia.SCI.SciNamespaceDeclaration)Owner
						) + '.' + GetName();
				}
				else
				{
					return
						Elrevia.SCI.Impl.Common.Source.SourceUtil.NamespaceDeclarationFullName((Elrevia.SCI.SciNamespaceDeclaration)Owner)
						+ '.' + GetName();
				}
			}
			else if (Owner is Elrevia.SCI.SciClass)
			{
				return ((Elrevia.SCI.SciClass)Owner).QualifiedName + '.' + GetName();
			}
			else if (Owner is Elrevia.SCI.SciClassPart )
			{
				return ((Elrevia.SCI.SciClassPart)Owner).CorrespondingClass.QualifiedName + '.' + GetName();
			}
			else if (Owner is Elrevia.SCI.SciCompoundMember )
			{
				return ((Elrevia.SCI.SciCompoundMember)Owner).QualifiedName + '.' + GetName();

			}
			else
			{
				// Reached when the owner is none of the four kinds above, including when there is
				// no owner.
				if( file.project != null)
				{
					return file.project.DefaultNamespacePreffix + GetName();
				}
				else 
				{
					return GetName();
				}
			}
		}

		#endregion
		#region Attribute Sections

		private System.Collections.IList AttributeSections
		{
			get{ return null;}
		}

		#endregion
		#region Delete processing
		protected virtual void RemoveFromOwner()
		{
			// A top-level element, which has no owner, is removed from the file's child list. Both
			// the owner and the file must implement ChildsHolder, or the cast throws.
			if (Owner != null)
			{
				((ChildsHolder)Owner).GetChilds().Remove(this);
			}
			else
				((ChildsHolder)file).GetChilds().Remove(this);
		} 
		
		protected internal override void Delete()
		{
			// The doc comment is cleared first, through its own tag-list call. doDelete and the
			// removal from the owner then share one updater scope, and FixDeleted is reported only
			// after that scope is disposed.
			RemoveDocComment();

			using(file.GetUpdater())
			{
				doDelete();
				RemoveFromOwner();
			}
			
			FixDeleted();
		}

		abstract protected void doDelete();

		#endregion

		#region References visiting

		protected internal override void Visit(Elrevia.SCI.SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			// Attribute references are visited only for a full visit. When inDeclarationsOnly is
			// true, this base method visits nothing.
			if (inDeclarationsOnly == false)
			{
				Elrevia.SCI.SciLanguageHelper helper = AsSciElement.Project.GetLanguageHelper();
				//if the language has attribute sections then they should be visited aswell
				Elrevia.SCI.SciAttributeSection section = helper.GetAttributeSection(this, true);
				while(section != null)
				{
					foreach(Elrevia.SCI.SciClrAttribute attribute in section.Attributes)
					{
						// ee 5.0 
						visitor.Invoke(attribute.AttributeClassRef);

						//might be the attribute does not have paramterer list
						
						//ee 5.0
						Elrevia.SCI.SciExpressionList  attributeArgumentList =attribute.ArgumentList;

						// An attribute written without arguments has no argument list. In that
						// case only its class reference has been visited.
						if(null != attributeArgumentList)
						{
							foreach(Elrevia.SCI.SciExpression expr in 
										attributeArgumentList.Expressions)
							{
								expr.VisitReferences(visitor);
							}
						}
					}
					// The next section is found by asking the helper relative to the section just
					// processed, so the loop follows the chain until the helper returns null.
					section = helper.GetAttributeSection(section, true);
				}
			}
		}

		#endregion

		#region Melify routines

		/// <summary>
		/// removes the doc comment in this element, if any
		/// </summary>
		protected virtual void RemoveDocComment()
		{
			// Replaces the tag text with an empty doc element instead of removing the tag list.
			tagList.SetTextExternal(@"<doc/>");
		}

		#endregion

		#region Declaration text

		protected virtual string GetDeclarationText()
		{
			// By default an element's declaration text is just its qualified name.
			return GetQualifiedName();
		}

		#endregion

		#region Element move

		protected virtual bool CanMoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
		{
			// In this base class, moving is refused and MoveTo returns null. A subclass has to
			// override both to support moves.
			return false;
		}

		protected virtual Elrevia.SCI.SciElement MoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
		{
			return null;
		}

		#endregion
		#region Project notification handling

		public void FixAdded()
		{
			// Each Fix method does nothing when the file is not part of a project.
			if(file.project != null)
				file.project.CurrentProjectChange.FixAdded(this);
		}

		protected void FixRename(string oldname)
		{
			if (file.project != null)
				file.project.CurrentProjectChange.FixRename(this, oldname);
		}

		public void FixChanged()
		{
			if(file.project != null)
				file.project.CurrentProjectChange.FixChanged(this);
		}

		internal void FixDeleted()
		{
			if(file.project != null)
				file.project.CurrentProjectChange.FixDeleted(this);
		}

		#endregion

		#region Set name routine
		protected virtual void doSetName(string name, string oldQN)
		{
			// Opens its own updater scope, which nests inside the scope SetName already holds. The
			// new name is written into this element's node, and the element is then added to the
			// updater's adjust list.
			using(IFileUpdater data = file.GetUpdater())
			{
				INode node = data.Get(this);
			
				file.Helper.Write.SetName(node, name, data);

				data.AddToAdjustList(this);
			}
		}

		#endregion

		#region Properties
		public static bool HaveProperty(SciPropertiesAsFlags m, Elrevia.SCI.SciProperty property)
		{
			// The property's value is the bit index. For example, a property with value 3 gives
			// the mask 1<<3 = 8, and the result is true when bit 8 of m is set. The shift is done
			// on ulong, so indices from 0 to 63 each select their own bit.
			return (m & (SciPropertiesAsFlags)((ulong)1 << (int)property)) != 0;
		}

		internal protected virtual void SetProperty(Elrevia.SCI.SciProperty p, bool value)
		{
			// The old qualified name is captured before anything changes, because it is needed for
			// FixRename below.
			string oldQn = GetQualifiedName();
			
			// Asking for the state the element already has returns at once, without touching the
			// node or notifying the project.
			if (HaveProperty(modifiers, p) == value)
				//already
				return;

			if (!CanSetProperty(p, value))
				return;

			using(IFileUpdater data = file.GetUpdater())
			{
				if (value)
					doSetProperty(p);
				else 
					doClearProperty(p);

				// Adds this element to the updater's adjust list, the same step doSetName takes
				// after writing the node.
				data.AddToAdjustList(this);
			}

			// Make rename of closing constructor ':' when abstract changed.
			if (this.Kind == Elrevia.SCI.SciElementKind.Method &&
				Elrevia.SCI.SciProperty.Abstract == p)
			{
				FixRename(oldQn);
			}
			else
			{
				FixChanged();
			}
		}

		internal bool CanSetProperty(Elrevia.SCI.SciProperty p, bool value)
		{
			// Three checks, in order: the object-level ReadOnly flag, then the writable mask from
			// GetWritable, and finally the subclass hook for setting or clearing.
			if (ReadOnly)
				return false;

			if (!IsWritableProperty(p))
				return false;

			if (value)
				return doCanSetProperty(p);

			return doCanClearProperty(p);
		}

		internal bool IsReadibleProperty(Elrevia.SCI.SciProperty p)
		{
			// Uses the same single-bit mask as HaveProperty, tested against the readable set
			// instead of the current modifiers.
			SciPropertiesAsFlags p2Check = (SciPropertiesAsFlags)((ulong)1 << (int)p);
			SciPropertiesAsFlags all = GetReadible();

			SciPropertiesAsFlags keepCurProps = p2Check & all;

			return keepCurProps != SciPropertiesAsFlags.None;
		}

		internal bool IsWritableProperty(Elrevia.SCI.SciProperty p)
		{
			SciPropertiesAsFlags p2Check = (SciPropertiesAsFlags)((ulong)1 << (int)p);
			SciPropertiesAsFlags all = GetWritable();

			SciPropertiesAsFlags keepCurProps =  p2Check & all;

			return keepCurProps != SciPropertiesAsFlags.None;
		}

		protected virtual SciPropertiesAsFlags GetReadible()
		{
			// Both default masks are None, so in this base class no property is readable or
			// writable, and CanSetProperty is false until a subclass widens them.
			return SciPropertiesAsFlags.None;
		}

		protected virtual SciPropertiesAsFlags GetWritable()
		{
			return SciPropertiesAsFlags.None;
		}

		protected abstract bool doCanSetProperty(Elrevia.SCI.SciProperty p);

		protected abstract bool doCanClearProperty(Elrevia.SCI.SciProperty p);

		public abstract  void doClearProperty(Elrevia.SCI.SciProperty p);

		protected abstract void doSetProperty(Elrevia.SCI.SciProperty p);	

		internal Elrevia.SCI.SciProperty GetDefaultVisibility() 
		{
			return file.Helper.Characteristics.GetDefaultVisibility(this);
		}
		#endregion

		#region Implementation of SciElement

		Elrevia.SCI.SciElementKind Elrevia.SCI.SciElement.Kind
		{
			get { return this.Kind; }
		}

		Elrevia.SCI.SciElement Elrevia.SCI.SciElement.MoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
		{
			return MoveTo(targetContainer, anchor, before);
		}

		Elrevia.SCI.SciTagList Elrevia.SCI.SciElement.TagList
		{
			get { return this.tagList; }
		}


		Elrevia.SCI.SciProperties Elrevia.SCI.SciElement.SciProperties
		{
			// Each access creates a new SourceProperties wrapping this element.
			get { return new SourceProperties(this); }
		}

		long Elrevia.SCI.SciElement.TimeStamp
		{
			get { return timeStamp; }
		}

		string Elrevia.SCI.SciElement.Name
		{
			get
			{
				return GetName();
			}
			set
			{
				// value.Equals is called on the new name, so assigning null throws
				// NullReferenceException. Assigning the current name does nothing at all.
				if (value.Equals(this.name))
					return;

				// A refused name is dropped without notice. Callers that need to know whether it
				// was accepted should call CanSetName first.
				if (!CanSetName(value))
					return;

				SetName(value, /*renameReferences*/ true);
			}
		}

		bool Elrevia.SCI.SciElement.Deleted
		{
			get { return isDeleted; }
		}

		string Elrevia.SCI.SciElement.DeclarationText
		{
			get { return GetDeclarationText(); }
		}

		bool Elrevia.SCI.SciElement.CanMoveTo(
			Elrevia.SCI.SciContainer targetContainer,
			Elrevia.SCI.SciObject anchor,
			bool before
			)
		{
			return CanMoveTo(targetContainer, anchor, before);
		}
		string Elrevia.SCI.SciElement.QualifiedName
		{
			get { return GetQualifiedName(); }
		}

		bool Elrevia.SCI.SciElement.CanSetName(string name)
		{
			// A name equal to the current one is always reported as settable, even when the file
			// is read-only.
			if (this.name.Equals(name))
				return true;

			return CanSetName(name);
		}

		void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
			Visit(visitor, inDelarationsOnly);
		}

		void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement)
		{
			// The caller's visitor is wrapped in a FilteredVisitor for referencedElement, and a
			// full visit that includes attribute references is run through it.
			Visit(new FilteredVisitor(visitor, referencedElement), false);
		}
		void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
		{
			Visit(visitor, false);
		}



		bool Elrevia.SCI.SciElement.IsPersistent
		{
			get { return true; }
		}

		#region Impelementation of com.elrevia.tg.sci.SciElement

		private Elrevia.SCI.SciElement AsSciElement { get { return this; } }

		bool com.elrevia.tg.sci.SciElement.isDeleted()
		{
			return AsSciElement.Deleted;
		}

		void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value)
		{
			// The int is cast directly to SciProperty, so Java-style callers use the same numeric
			// property values as the .NET side.
			AsSciElement.SciProperties[(Elrevia.SCI.SciProperty)property] = value;
		}

		string com.elrevia.tg.sci.SciElement.getName()
		{
			return AsSciElement.Name;
		}

		long com.elrevia.tg.sci.SciElement.getTimeStamp()
		{
			return AsSciElement.TimeStamp;
		}

		bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property)
		{
			// SciProperties is created anew on every access, as SourceProperties wrapping this
			// element.
			if(AsSciElement.SciProperties != null)
				return AsSciElement.SciProperties.Writable((Elrevia.SCI.SciProperty)property);
			
			return false;

		}

		bool com.elrevia.tg.sci.SciElement.hasProperty(int property)
		{
			if(AsSciElement.SciProperties != null)
				return AsSciElement.SciProperties[(Elrevia.SCI.SciProperty)property];

			return false;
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
			return AsSciElement.SciProperties.Readable((Elrevia.SCI.SciProperty)property);
		}

		int com.elrevia.tg.sci.SciElement.getKind()
		{
			return (int)AsSciElement.Kind;
		}

		com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList()
		{
			return (com.elrevia.tg.sci.SciTagList)AsSciElement.TagList;
		}

		string com.elrevia.tg.sci.SciElement.getQualifiedName()
		{
			return AsSciElement.QualifiedName;
		}

		string com.elrevia.tg.sci.SciElement.getDeclarationText()
		{
			return AsSciElement.DeclarationText;
		}

		bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value)
		{
			return AsSciElement.SciProperties.CanSet((Elrevia.SCI.SciProperty)property,value);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			System.Diagnostics.Debug.Assert(visitor != null);
			// As in the class scope methods, the Java-style visitor is wrapped in a
			// ReferenceVisitorProxy before the .NET overload is called.
			Elrevia.SCI.Impl.ReferenceVisitorProxy myVis = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciElement.VisitReferences(myVis.ReferenceVisitor,inDeclarationsOnly);

		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			System.Diagnostics.Debug.Assert(visitor != null);
			Elrevia.SCI.Impl.ReferenceVisitorProxy myVis = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciElement.VisitReferences(myVis.ReferenceVisitor, (Elrevia.SCI.SciElement) referencedElement);
		}
		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			System.Diagnostics.Debug.Assert(visitor != null);
			Elrevia.SCI.Impl.ReferenceVisitorProxy myVis = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciElement.VisitReferences(myVis.ReferenceVisitor);
		}


		int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciElement.canChangeName()
		{
			return false;
		}

		object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciElement.isPersistent()
		{
			return AsSciElement.IsPersistent;
		}

		#endregion

		#endregion

	}
}
