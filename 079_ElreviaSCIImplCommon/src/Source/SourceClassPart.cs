/*
 * Models one declared part of a class inside a source file and keeps it in step with the file's
 * syntax tree. Its children are filled lazily by a Filler from the node for this part. AdjustNode
 * rereads the name, modifiers, tags, inheritances, generic parameters and extra objects from a
 * node. Renaming, property changes, pasting and deleting run inside an updater from the owning
 * file, write text through file.Helper.Write, and mostly register the part or its new child for
 * readjustment. The same data is exposed through two interface families; the com.elrevia.tg.sci
 * members reach the Elrevia.SCI ones through the As... accessors and enumeration adapters.
 */
using System;
using Elrevia.SCI;
using System.Collections;
using System.Collections.Generic;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.JSciEnum;
using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.Common.Source
{
	[Serializable]
	public abstract class SourceClassPart : SourceObject, ChildsHolder, GenericParametersHolder,
		Elrevia.SCI.SciClassPart, Elrevia.SCI.SciScope, Elrevia.SCI.SciContainer, Elrevia.SCI.SciObject,
		com.elrevia.tg.sci.SciClassPart, com.elrevia.tg.sci.SciScope, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciObject
	{
		/// <summary>
		/// Filled on first use: the constructor passes doFill as the fill callback, so enumerating
		/// childs can trigger parsing of this part's node.
		/// </summary>
		public readonly LazyChilds childs;
		public readonly SciElementKind kind;
		string name;
		/// <summary>
		/// Bit set indexed by SciProperty: the property with index n is bit (1L &lt;&lt; n), as
		/// tested by HaveProperty.
		/// </summary>
		protected internal SciPropertiesAsFlags modifiers;
		internal readonly SourceTagList tagList;
		/// <summary>
		/// Stays null until SetCorrespondingClass is called; AdjustNode checks for null before
		/// asking it to drop cached inheritances.
		/// </summary>
		SourceClass correspondingClass;

		public abstract System.Collections.Generic.IEnumerable<Elrevia.SCI.SciTemplateParameterConstraint> GetConstraints();
		protected abstract void doDelete();
		protected internal abstract void SetTemplateParametersText(string value);
		public readonly GenericParameters genericParameters = new GenericParameters();
		public readonly Inheritances inheritances = new Inheritances();
		/// <summary>
		/// Extra non-child objects, rebuilt from scratch by each AdjustNode; the Objects property
		/// lists them before the children.
		/// </summary>
		public ArrayList objects = new ArrayList();

		public SourceClassPart(SciElementKind kind_, SourceFile file, SourceObject owner)
			: base(file, owner)
		{
			this.kind = kind_;
			childs = new LazyChilds(doFill);
			tagList = new SourceTagList(this);
		}

		internal void SetCorrespondingClass(SourceClass cls)
		{
			correspondingClass = cls;
		}

		/// <summary>
		/// Fill callback for childs: opens an updater only to look up this part's node, and passes
		/// null as the class argument to the filler.
		/// </summary>
		public void doFill()
		{
			using (IFileUpdater file = this.file.GetUpdater())
			{
				INode node = file.Get(this);
				new Filler().FiilClass(this, node, this.file, null);
			}
		}

		/// <summary>
		/// Returns at once when the children are already filled, so this path never refills them.
		/// Otherwise childs.Init runs first, and the filler gets sourceClass where doFill passes
		/// null.
		/// </summary>
		internal void AddClassCorrespondingClassesTo(SourceClass sourceClass)
		{
			if (childs.IsFiled())
				return;

			childs.Init();

			using (IFileUpdater file = this.file.GetUpdater())
			{
				INode node = file.Get(this);
				new Filler().FiilClass(this, node, this.file, sourceClass);
			}
		}

		public SourceClass GetCorrespondingClass()
		{
			return correspondingClass;
		}

		/// <summary>
		/// The signature is the name plus the generic arity. For example, a part named Map with two
		/// generic parameters gives "Map&lt;2&gt;", and with none it gives plain "Map".
		/// </summary>
		internal static string GetSignature(SourceClassPart scp)
		{
			string signature = scp.GetName();
			if(scp.genericParameters.Count != 0)
				signature += "<" + scp.genericParameters.Count + ">";
			return signature;
		}

		/// <summary>
		/// Rereads all state from a freshly parsed node in a fixed order: name and modifiers, tags,
		/// inheritances, generic parameters, then extra objects.
		/// </summary>
		public override void AdjustNode(INode node)
		{
			string name = file.Helper.Characteristics.GetName(node);
			SciPropertiesAsFlags properties = file.Helper.Characteristics.GetProperties(node);
			
			this.name = name;
			this.modifiers = properties;

			//Tag List
			tagList.Adjust(node);

			//Inheritances
			foreach(SourceInheritance inherit in inheritances)
				inherit.MarkDeleted();
			inheritances.DropChilds();
			new Filler().FillInheritances(this, node, file);
			
			// The corresponding class is told to drop its inheritances so that it reflects the
			// refilled list of this part.
			if(correspondingClass != null)
				correspondingClass.DropInheritances();

			//Generic Paramenters
			genericParameters.DropChilds();
			new Filler().FillGenericParameters(this, genericParameters, node, file);

			//Objects
			objects = new ArrayList();
			foreach (INode objNode in file.Helper.ChildPerformer.Objects(node))
			{
				SciObject obj = file.Helper.Deep.CreateExtraObject(objNode, file, this);
				objects.Add(obj);
			}
		}

		/// <summary>
		/// A part without an owner is top level, so it is removed from the file's children instead.
		/// </summary>
		private void RemoveFromOwner()
		{
			if(Owner != null)
				((ChildsHolder)Owner).GetChilds().Remove(this);
			else
				((ChildsHolder)file).GetChilds().Remove(this);
		}

		/// <summary>
		/// If this part is the only child of its file, the whole file is deleted instead; for
		/// example, a file holding just this class goes away. Likewise a namespace declaration with
		/// no other children is deleted in its place.
		/// </summary>
		protected internal override void Delete()
		{
			if (Owner == null)
			{
				if (file.childs.Count == 1)
				{
					file.Delete();
					return;
				}
			}
			else if (Owner is SourceNamespaceDeclaration)
			{
				if (((SourceNamespaceDeclaration)Owner).childs.Count == 1)
				{
					Owner.Delete();
					return;
				}
			}

			foreach (IStampable inherit in inheritances)
				inherit.MarkDeleted();

			// Tag text is reset to "<doc/>" before the source text is removed.
			tagList.SetTextExternal("<doc/>");

			// doDelete and the removal from the owner's children share one updater, so text and
			// model change as one edit.
			using (file.GetUpdater())
			{
				doDelete();
				RemoveFromOwner();
			}
		}	

		protected internal string GetName()
		{
			return name;
		}

		internal void AddMembersTo(ArrayList list)
		{
			foreach (SourceObject child in childs)
				if (child is SciMember)
					list.Add(child);
		}

		internal void AddClassTo(ArrayList list)
		{
			foreach (SourceObject child in childs)
				if (child is SciClass)
					list.Add(child);
		}

		internal void AddElementsTo(ArrayList list)
		{
			foreach (SourceObject child in childs)
				if (child is SciElement)
					list.Add(child);
		}

		internal void AddClassPartTo(ArrayList list)
		{
			foreach (SourceObject child in childs)
				if (child is SourceClassPart)
					list.Add(child);
		}

		protected internal virtual void SetConstraintsText(string value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		GenericParameters GenericParametersHolder.GetGenericParameters()
		{
			return genericParameters;
		}

		Childs ChildsHolder.GetChilds()
		{
			return childs;
		}

		/// <summary>
		/// Owner is a namespace declaration: its full name, prefixed by the project's
		/// DefaultNamespacePreffix when there is a project. Otherwise the project's
		/// DefaultNamespace, or an empty string when the file has no project.
		/// </summary>
		string Namespace
		{
			get
			{
				if (Owner is SciNamespaceDeclaration)
				{
					if (file.project != null)
						return file.project.DefaultNamespacePreffix + SourceUtil.NamespaceDeclarationFullName((SciNamespaceDeclaration)Owner);
					return SourceUtil.NamespaceDeclarationFullName((SciNamespaceDeclaration)Owner);
				}
				
				if (file.project != null)
					return file.project.DefaultNamespace;
				
				return string.Empty;
			}
		}		

		#region SciObject Members

		/// <summary>
		/// Visits inheritance references first, then recurses into children. Only when
		/// inDeclarationsOnly is false does it also visit attribute class references and argument
		/// expressions.
		/// </summary>
		protected internal override void Visit(SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			foreach (SciInheritance inh in inheritances)
				visitor(inh);
			
			foreach (SourceObject child in childs)
				child.Visit(visitor, inDeclarationsOnly);
			
			if (!inDeclarationsOnly)
			{
				SciLanguageHelper lh = AsSciClassPart.Project.GetLanguageHelper();
				SciAttributeSection sec = lh.GetAttributeSection(this, true);
				// Attribute sections form a chain: each GetAttributeSection call is given the
				// previous section, and the loop stops when null is returned.
				while (sec != null)
				{				
					foreach (SciClrAttribute clrAttribute in sec.Attributes)
					{				
						visitor(clrAttribute.AttributeClassRef);
						SciExpressionList clrAttributeArgs = clrAttribute.ArgumentList;
						if(clrAttributeArgs != null)
							foreach(SciExpression clrExpAttr in clrAttributeArgs.Expressions)
								clrExpAttr.VisitReferences(visitor);
					}
					
					sec = lh.GetAttributeSection(sec, true);
				}
			}
		}

		/// <summary>
		/// Offsets match inclusively at both ends. Only at TARGET level are inheritances checked,
		/// and before children. The first match is descended into, and with no match this part
		/// itself is returned.
		/// </summary>
		public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
		{
			if(level == SciObjectAtPositionLevel.TARGET)
			{
				foreach(SourceInheritance i in inheritances)
				{
					SciTextPositions pos = i.GetPositions();
					if(pos.StartOffset <= offset && pos.EndOffset >= offset)
						return i.ObjectAtPosition(level, offset);
				}
			}
				
			foreach(SourceObject child in childs)
			{
				SciTextPositions pos = child.GetPositions();
				if(pos.StartOffset <= offset && pos.EndOffset >= offset)
					return child.ObjectAtPosition(level, offset);
			}
			
			return this;
		}
		/// <summary>
		/// The copy is produced by re-parsing text; the tag text is then copied separately inside
		/// its own updater.
		/// </summary>
		protected internal override SourceObjectBase Copy()
		{
			SourceClassPart copy = CopyElement();
			
			copy.UpdateTagList(copy);
			return copy;
			
		}

		protected virtual void UpdateTagList(SourceClassPart copy)
		{
			using (copy.file.GetUpdater())
				copy.tagList.SetTextExternal(tagList.GetText());
		}

		/// <summary>
		/// Generates this part's text, builds a new class from it through the project's factory and
		/// takes its first class part. This needs file.project to be non-null.
		/// </summary>
		protected virtual SourceClassPart CopyElement()
		{
			string text = GetTextToPaste(0);
			return ((SourceClass)file.project.GetGenericFactory().NewClass(text)).classParts[0];
		}

		/// <summary>
		/// Copies only the name, modifiers and tag data; CloneChildsTo copies inheritances
		/// separately.
		/// </summary>
		public override void CloneTo(SourceObject obj)
		{
			SourceClassPart clone = (SourceClassPart)obj;
			clone.name = this.name;
			clone.modifiers = this.modifiers;
			clone.tagList.AdjustData(tagList.GetText());
		}

		protected void CloneChildsTo(SourceClassPart clone, SourceFile file)
		{
			foreach (SourceInheritance inh in inheritances)
				clone.inheritances.Add(inh.CloneTo(file, clone));
		}
		
		/// <summary>
		/// The field is set before the node text is written. Registering for adjustment then lets
		/// AdjustNode reread the name from the rewritten node.
		/// </summary>
		public virtual void SetName(string newName)
		{			
			name = newName;
			using (IFileUpdater updater = file.GetUpdater())
			{
				INode node = updater.Get(this);
				file.Helper.Write.SetName(node, name, updater);
				updater.AddToAdjustList(this);
			}
		}

		/// <summary>
		/// Collects the elements of this file and renames the file only when this part is the first
		/// of them.
		/// </summary>
		protected virtual void TryRenameFile(string newName)
		{
			ArrayList files = new ArrayList();
			ArrayList fileElements = new ArrayList();
			
			files.Add(file);
			AlgUtil.Fold(files, fileElements, OnMoveReferenceUpdater.COLLECT_ELEMENTS);
			
			if (fileElements.Count >= 1 && fileElements[0] == this)
				file.SetName(newName);
		}

		/// <summary>
		/// For example, a property with index 3 tests the mask 8 against m.
		/// </summary>
		public static bool HaveProperty(SciPropertiesAsFlags m, SciProperty property)
		{
			return ((SciPropertiesAsFlags)((long)m & (1L << (int)property))) != 0;
		}

		/// <summary>
		/// Does nothing when the flag already has the requested value or CanSetProperty refuses.
		/// Otherwise the subclass edits the text and the part is queued for readjustment, which
		/// updates modifiers.
		/// </summary>
		protected internal virtual void SetProperty(SciProperty p, bool value)
		{
			if(HaveProperty(modifiers, p) == value)
				return;
			if (!CanSetProperty(p, value))
				return;
			using (IFileUpdater file = this.file.GetUpdater())
			{				
				if (value)
					doSetProperty(p);
				else
					doClearProperty(p);
				file.AddToAdjustList(this);
			}
		}

		public abstract void doSetProperty(SciProperty p);
		
		public abstract void doClearProperty(SciProperty p);

		/// <summary>
		/// Refused for read-only parts and for properties missing from GetWritable; otherwise the
		/// subclass decides for set or for clear.
		/// </summary>
		internal bool CanSetProperty(SciProperty p, bool value)
		{
			if (ReadOnly)
				return false;
			if (!IsWritableProperty(p))
				return false;
			if (value)
				return doCanSetProperty(p);
			return doCanClearProperty(p);
		}

		public abstract bool doCanSetProperty(SciProperty p);

		public abstract bool doCanClearProperty(SciProperty p);		

		#region Properties

		/// <summary>
		/// Get properties that can be read thru SetProperty
		/// </summary>
		/// <returns></returns>
		internal bool IsReadibleProperty(SciProperty p)
		{
			// Uses the same single-bit mask as HaveProperty. The base GetReadible returns None, so
			// this is false unless a subclass widens it.
			SciPropertiesAsFlags changeP = (SciPropertiesAsFlags)( 1L << (int)p);
			SciPropertiesAsFlags readibleP = this.GetReadible();
			SciPropertiesAsFlags result = (changeP & readibleP);
			return result != SciPropertiesAsFlags.None;
		}

		/// <summary>
		/// Get properties that can be changed thru SetProperty
		/// </summary>
		/// <returns></returns>
		internal bool IsWritableProperty(SciProperty p)
		{
			// As with reading, the base GetWritable returns None, so CanSetProperty refuses every
			// property unless a subclass overrides it.
			SciPropertiesAsFlags changeP = (SciPropertiesAsFlags)( 1L << (int)p);
			SciPropertiesAsFlags writableP = this.GetWritable();
			SciPropertiesAsFlags result = (changeP & writableP);
			return result != SciPropertiesAsFlags.None;
		}

		public virtual SciPropertiesAsFlags GetReadible()
		{	
			return SciPropertiesAsFlags.None;
		}

		public virtual SciPropertiesAsFlags GetWritable()
		{
			return SciPropertiesAsFlags.None;
		}

		internal SciProperty GetDefaultVisibility()
		{
			if (this.Owner is SourceClassPart)	// Inner class has PRIVATE as default
				return SciProperty.Private;	
			else								// Outter class has PACKAGE as default
				return SciProperty.SCI_PROPERTY_PACKAGE_LOCAL;	
		}

		#endregion

		#region Container member
		/// <summary>
		/// Clones the pasted inheritance and writes its qualified name into this part's header.
		/// Implements entries are appended; extends entries go to the front of the list.
		/// </summary>
		protected internal virtual SciInheritance PasteInheritance(SciObject obj, SciObject anchor, bool before, bool isImplements)
		{
			using (IFileUpdater file = this.file.GetUpdater())
			{
				SourceInheritance copy = (SourceInheritance)((SourceInheritance)obj).CloneTo(this.file, this);
				INode classPartNode = file.Get(this);
				string inheritance = copy.RefQN(null).ToString();

				SciElement referencedElement = ((SciReference)(SciInheritance)obj).ReferencedElement;
				if (referencedElement != null)
				{
					// Shortens the qualified name to its last identifier when that identifier,
					// resolved from this part, gives the same element. For example, "A.B.Base"
					// becomes "Base" if "Base" resolves to the same class.
					int last = inheritance.LastIndexOf('.');
					if (last > 0)
					{
						string id = inheritance.Substring(last + 1);
						SciElement es = this.file.Helper.ResolveInheritance(id, this);
						if (es == referencedElement)
							inheritance = id;
					}
				}

				inheritance = this.file.Helper.LanguageType.ToVerbatimForm(inheritance);
				this.file.Helper.Write.PasteInheritance(classPartNode, inheritance, isImplements, file);
				if (isImplements)
					inheritances.Add(copy);
				else
					inheritances.AddFist(copy);
				copy.FixAdded();
				return copy;
			}
		}

		/// <summary>
		/// Copies the object, generates its text for this part's kind, inserts it plus a newline at
		/// the default paste position, and adds the clone to childs. Element copies first resolve
		/// name collisions against the corresponding class.
		/// </summary>
		protected internal virtual SourceObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			if (obj is SourceElement)
			{
				SourceElement copy, clone;
				IFileUpdater updater = file.GetUpdater();
				try
				{
					copy = (SourceElement)obj.Copy();
					copy.resolveColision(GetCorrespondingClass());
					string text = copy.GetTextToPaste(kind);
					clone = (SourceElement)copy.CloneTo(file, this);
					INode node = updater.Get(this);
					int index = file.Helper.Write.GetDefaultPositionToPasteTo(node);
					updater.Replace(index, index, text + "\n");
					childs.Add(clone);
					if (clone is SourceMember)
						updater.AddToAdjustList((SourceMember)clone);
				}
				finally
				{
					// The updater is disposed in finally, so it is closed even if copying or
					// writing throws.
					if (updater != null)
						updater.Dispose();
				}
				// Tag text is applied in a second updater, only after the first one has been
				// disposed.
				using (file.GetUpdater())
					clone.tagList.SetTextExternal(((SourceElement)obj).tagList.GetText());
				file.project.CurrentProjectChange.FixAdded(clone);
				return clone;
			}
			else
			{
				SourceObject copy, clone;
				IFileUpdater updater = file.GetUpdater();
				try
				{
					copy = (SourceObject)obj.Copy();
					string text = copy.GetTextToPaste(kind);
					clone = copy.CloneTo(file, this);
					INode node = updater.Get(this);
					int index = file.Helper.Write.GetDefaultPositionToPasteTo(node);
					updater.Replace(index, index, text + "\n");
					childs.Add(clone);
					updater.AddToAdjustList(clone);
				}
				finally
				{
					if (updater != null)
						updater.Dispose();
				}
				// For non-element objects, tag text is copied only when the clone is itself a
				// class part.
				if (clone is SourceClassPart)
					using (file.GetUpdater())
						((SourceClassPart)clone).tagList.SetTextExternal(((SourceClassPart)obj).tagList.GetText());
				return clone;
			}
		}

		protected virtual bool CanPaste(SciElement pe)
		{
			return true;
		}
		#endregion

		#endregion

		#region SciClassPart Members

		IEnumerable Elrevia.SCI.SciClassPart.Methods
		{
			get
			{
				return AlgUtil.Filter(childs, Filters.METHOD);
			}
		}

		SciInheritanceList Elrevia.SCI.SciClassPart.ImplementsList
		{
			get { return GetInheritanceList(true); }
		}

		protected virtual SciInheritanceList GetInheritanceList(bool isImplements)
		{
			return null;
		}

		SciInheritanceList Elrevia.SCI.SciClassPart.ExtendsList
		{
			get { return GetInheritanceList(false); }
		}

		IEnumerable Elrevia.SCI.SciClassPart.Inheritances
		{
			get { return inheritances; }
		}

		IEnumerable Elrevia.SCI.SciClassPart.Members
		{
			get
			{
				return AlgUtil.Filter(childs, Filters.MEMBER);
			}
		}

		IEnumerable Elrevia.SCI.SciClassPart.Fields
		{
			get { return AlgUtil.Filter(childs, Filters.FIELD); }
		}

		SciClass Elrevia.SCI.SciClassPart.CorrespondingClass
		{
			get { return GetCorrespondingClass(); }
		}


		IEnumerable Elrevia.SCI.SciClassPart.Classes
		{
			get
			{
				return AlgUtil.Filter(childs, Filters.CLASS);
			}
		}
		
		#endregion

		#region SciScope Members

		IEnumerable Elrevia.SCI.SciScope.DeclaredElements
		{
			get { return AlgUtil.Filter(childs, Filters.ELEMENT); }
		}

		/// <summary>
		/// Always false at this level.
		/// </summary>
		bool Elrevia.SCI.SciScope.IsDeleted
		{
			get { return false; }
		}

		/// <summary>
		/// Expression and statement visits have empty bodies here, so nothing is reported for a
		/// class part.
		/// </summary>
		void Elrevia.SCI.SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
		{
		}

		void Elrevia.SCI.SciScope.VisitExpressions(SciExpressionVisitor visitor)
		{
		}

		void Elrevia.SCI.SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
		{
		}

		void Elrevia.SCI.SciScope.VisitStatements(SciStatementVisitor visitor)
		{
		}

		/// <summary>
		/// Wraps the visitor so that only references to referencedElement reach it, then runs the
		/// full visit.
		/// </summary>
		void Elrevia.SCI.SciScope.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			this.Visit(new Elrevia.SCI.Impl.Common.Source.FilteredVisitor(visitor, referencedElement), false);
		}

		void Elrevia.SCI.SciScope.VisitReferences(SciReferenceVisitor visitor)
		{
			this.Visit(visitor, false);
		}

		#endregion

		#region SciContainer Members

		/// <summary>
		/// Anything that is not an SciElement is rejected; elements go on to the overridable
		/// CanPaste, which accepts all of them by default.
		/// </summary>
		bool Elrevia.SCI.SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			SciElement pe = obj as SciElement;
			if (pe == null)
				return false;
			return CanPaste(pe);
		}

		/// <summary>
		/// For elements, the result is also marked as added, gets its tag text set once more and is
		/// queued for adjustment, beyond what Paste itself did.
		/// </summary>
		SciObject Elrevia.SCI.SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			SourceObject result = Paste(obj, anchor, before);
			if (result is SourceElement)
			{
				((SourceElement)result).FixAdded();
				using (IFileUpdater updater = file.GetUpdater())
				{
					((SourceElement)result).tagList.SetTextExternal(((SourceElement)obj).tagList.GetText());


					updater.AddToAdjustList(result);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds a new list on each call: extra objects first, then every child.
		/// </summary>
		IEnumerable Elrevia.SCI.SciContainer.Objects
		{
			get
			{
				ArrayList results = new ArrayList();
				results.AddRange(objects);
				foreach (object child in childs)
					results.Add(child);
				return results;
			}
		}
		#endregion

		#region Interface accessors

		/// <summary>
		/// Gives typed access to explicitly implemented interface members, which cannot be called
		/// on this directly.
		/// </summary>
		private Elrevia.SCI.SciClassPart AsSciClassPart
		{
			get { return this; }
		}

		private Elrevia.SCI.SciScope AsSciScope
		{
			get { return this; }
		}

		private Elrevia.SCI.SciContainer AsSciContainer
		{
			get { return this; }
		}

		#endregion

		#region com.elrevia.tg.sci.SciClassPart Members

		SciInheritanceEnumeration com.elrevia.tg.sci.SciClassPart.inheritances()
		{
			return new SciInheritanceEnumerationAdapter(AsSciClassPart.Inheritances);
		}

		/// <summary>
		/// attributes() is served from the Fields filter.
		/// </summary>
		SciAttributeEnumeration com.elrevia.tg.sci.SciClassPart.attributes()
		{
			return new SciAttributeEnumerationAdapter(AsSciClassPart.Fields);
		}

		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClassPart.getImplementsList()
		{
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClassPart.ImplementsList;
		}

		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClassPart.getExtendsList()
		{
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClassPart.ExtendsList;
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciClassPart.getCorrespondingClass()
		{
			return (com.elrevia.tg.sci.SciClass)AsSciClassPart.CorrespondingClass;
		}

		SciClassEnumeration com.elrevia.tg.sci.SciClassPart.innerClasses()
		{
			return new SciClassEnumerationAdapter(AsSciClassPart.Classes);
		}

		SciOperationEnumeration com.elrevia.tg.sci.SciClassPart.operations()
		{
			return new SciOperationEnumerationAdapter(AsSciClassPart.Methods);
		}

		SciMemberEnumeration com.elrevia.tg.sci.SciClassPart.members()
		{
			return new SciMemberEnumerationAdapter(AsSciClassPart.Members);
		}

		#endregion

		#region com.elrevia.tg.sci.SciScope Members

		bool com.elrevia.tg.sci.SciScope.isDeleted()
		{
			return AsSciScope.IsDeleted;
		}

		SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
		{
			return new SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
		}

		/// <summary>
		/// The proxy adapts the com.elrevia.tg.sci visitor to the Elrevia.SCI visitor delegate.
		/// </summary>
		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(proxy.ReferenceVisitor);
		}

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

		#region com.elrevia.tg.sci.SciContainer Members

		/// <summary>
		/// Casts between the two interface families in both directions around the Elrevia.SCI
		/// paste.
		/// </summary>
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)obj, (SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((SciObject)obj, (SciObject)anchor, before);
		}

		SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

		#endregion
	}
}
