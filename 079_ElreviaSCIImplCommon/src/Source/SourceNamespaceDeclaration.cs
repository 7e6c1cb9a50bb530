/*
 * Models one namespace declaration in a source file, holding its name, a list of nested children
 * (childs) and a list of extra objects built from the parsed node, and exposes them through the
 * Sci interfaces and, by forwarding, through the lower-case com.elrevia.tg.sci interfaces.
 * AdjustNode refreshes name and extra objects from a syntax node. Deleting, renaming and pasting
 * edit the file text inside file.GetUpdater() scopes and keep childs in step with those edits.
 * Deletion cascades upward, deleting the owner or the file once it has no children left.
 */
using System;
using System.Collections;

namespace Elrevia.SCI.Impl.Common.Source
{
	[Serializable]
	public class SourceNamespaceDeclaration : SourceObject, SciNamespaceDeclaration, SciScope, SciContainer, SciObject, com.elrevia.tg.sci.SciNamespaceDeclaration, com.elrevia.tg.sci.SciScope, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciObject, ChildsHolder
	{
		/// <summary>
		/// Null after the two-argument constructor until AdjustNode runs.
		/// </summary>
		internal string name;
		/// <summary>
		/// The reference is readonly but the contents change: doPasteObject adds to it, and a
		/// nested declaration's RemoveFromOwner removes from it.
		/// </summary>
		public readonly Childs childs = new Childs();
		/// <summary>
		/// AdjustNode replaces this list with a new one rather than clearing it.
		/// </summary>
		public ArrayList objects = new ArrayList();

		public SourceNamespaceDeclaration(SourceFile file, SourceObject owner)
			: base(file, owner)
		{
		}

		public SourceNamespaceDeclaration(string name, SourceFile file, SourceObject owner)
			: base(file, owner)
		{
			this.name = name;
		}

		private void AdjustData(string name)
		{
			this.name = name;
		}

		public override void AdjustNode(INode node)
		{
			// The name is read first but assigned only after the extra objects are rebuilt,
			// through AdjustData.
			string name = file.Helper.Characteristics.GetName(node);

			objects = new ArrayList();
			foreach (INode oNode in file.Helper.ChildPerformer.Objects(node))
			{
				SciObject o = file.Helper.Deep.CreateExtraObject(oNode, file, this);
				objects.Add(o);
			}

			AdjustData(name);
		}

		public sealed override SourceObject CloneTo(SourceFile file, SourceObject owner) // clone not need yet
		{
			return null;
		}

		public override void CloneTo(SourceObject obj)
		{
		}

		protected internal override SourceObjectBase Copy()
		{
			return null;
		}

		/// <summary>
		/// The owner, or the file when there is no owner, must implement ChildsHolder, or the cast
		/// throws InvalidCastException.
		/// </summary>
		internal void RemoveFromOwner()
		{
			if (Owner != null)
			{
				((ChildsHolder)Owner).GetChilds().Remove(this);
			}
			else
			{
				((ChildsHolder)file).GetChilds().Remove(this);
			}
		}

		internal void doDelete()
		{
			using (IFileUpdater u = file.GetUpdater())
			{
				// Fetches this declaration's node through the updater before its positions are
				// read; the whole span from StartOffset to EndOffset is then replaced with empty
				// text.
				u.Get(this);

				SciTextPositions p = GetPositions();
				u.Replace(p.StartOffset, p.EndOffset, "");
			}
		}

		protected internal override void Delete()
		{
			// The project drops the declaration first; the text removal and the child-list removal
			// then share one outer updater scope, inside which doDelete opens its own.
			file.project.RemoveNamespaceDeclaration(this);
			using (file.GetUpdater())
			{
				doDelete();
				RemoveFromOwner();
			}

			ArrayList collection = new ArrayList();
			// Starts from a list holding only this declaration and collects its members with
			// COLLECT_MEMBERS; each one is then reported to the current project change as deleted.
			AlgUtil.Fold(new ArrayList {this}, collection, SourceProject.COLLECT_MEMBERS);
			foreach (SciElement element in collection)
			{
				file.project.CurrentProjectChange.FixDeleted(element);
			}

			// Cascade: a nested declaration whose removal leaves its owner with 0 children deletes
			// the owner too, which can repeat upward.
			if (Owner != null && ((ChildsHolder)Owner).GetChilds().Count == 0)
			{
				Owner.Delete();
			}

			// For a top-level declaration, e.g. the only one in a file, RemoveFromOwner leaves
			// file.childs.Count at 0, so the file itself is deleted.
			if (Owner == null && file.childs.Count == 0)
			{
				file.Delete();
			}
		}

		protected internal virtual void SetName(String newName, int pos)
		{
			using (IFileUpdater u = file.GetUpdater())
			{
				INode node = u.Get(this);
				// Writes the new name into the node at pos; queuing this for adjustment lets
				// AdjustNode read the name back from the node later, and AfterSetName runs while
				// the updater scope is still open.
				file.Helper.Write.SetNDNeme(node, newName, pos, u);
				u.AddToAdjustList(this);
				AfterSetName(newName, pos);
			}
		}

		protected virtual void AfterSetName(string newName, int pos)
		{
		}

		Childs ChildsHolder.GetChilds()
		{
			return childs;
		}

		internal ArrayList NamespaceDeclarations()
		{
			// Keeps only children that implement SciNamespaceDeclaration, in child order.
			ArrayList list = new ArrayList();

			foreach (SciObject o in childs)
			{
				if (o is SciNamespaceDeclaration)
				{
					list.Add(o);
				}
			}

			return list;
		}

		// refactoring
		protected internal virtual SourceObject PasteObject(SciObject o, SciObject anchor, bool before)
		{
			// Works on the result of o.Copy(); if doPasteObject gives null, nothing more is done
			// and null is returned.
			SourceObject src = (SourceObject)o.Copy();
			SourceObject newObject = doPasteObject(src);
			if (newObject == null)
			{
				return null;
			}

			// Elements also get FixAdded; both elements and class parts take their tag text from
			// the pasted source and are queued for adjustment.
			if (newObject is SourceElement)
			{
				((SourceElement)newObject).FixAdded();
				using (IFileUpdater u = file.GetUpdater())
				{
					((SourceElement)newObject).tagList.SetTextExternal(((SourceElement)src).tagList.GetText());
					u.AddToAdjustList((SciObject)newObject);
				}
			}
			else if (newObject is SourceClassPart)
			{
				using (IFileUpdater u = file.GetUpdater())
				{
					((SourceClassPart)newObject).tagList.SetTextExternal(((SourceClassPart)src).tagList.GetText());
					u.AddToAdjustList((SciObject)newObject);
				}
			}

			return newObject;
		}

		protected virtual SourceObject doPasteObject(SourceObject obj)
		{
			SourceObject res = null;

			using (IFileUpdater u = file.GetUpdater())
			{
				// Element name collisions are resolved against this declaration before the paste
				// text is taken.
				if (obj is SourceElement)
				{
					((SourceElement)obj).resolveColision(this);
				}

				// The text is taken before CloneTo, so it comes from the source object, not from
				// the clone.
				string s = obj.GetTextToPaste(0);

				res = obj.CloneTo(file, this);

				// Members refresh their signature after being cloned into this file and owner.
				if (res is SourceMember)
				{
					((SourceMember)res).UpdateSig();
				}


				INode node = u.Get(this);
				// The text goes at the node's default paste position, with a trailing newline, and
				// the clone is then appended to childs.
				int pos = file.Helper.Write.GetDefaultPositionToPasteTo(node);
				u.Replace(pos, pos, s + "\n");

				childs.Add(res);
			}

			return res;
		}

		// visit
		protected internal override void Visit(SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
			// Only childs are visited; the extra objects list is not.
			foreach (SourceObject o in childs)
			{
				o.Visit(visitor, inDelarationsOnly);
			}
		}

		// ObjectAtPosition
		public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
		{
			foreach (SourceObject obj in childs)
			{
				SciTextPositions p = obj.GetPositions();
				// Both ends of the span are inclusive: with a child at 40..60, offsets 40, 50 and
				// 60 all descend into it.
				if (p.StartOffset <= offset && p.EndOffset >= offset)
				{
					// Children whose Kind is Namespace are skipped here, so an offset in them
					// falls through to the extra objects or to this declaration.
					if (!(obj is SciElement) || ((SciElement)obj).Kind != SciElementKind.Namespace)
					{
						return obj.ObjectAtPosition(level, offset);
					}
				}
			}

			foreach (SourceObjectBase obj in objects)
			{
				SciTextPositions p = obj.GetPositions();
				if (p.StartOffset <= offset && p.EndOffset >= offset)
				{
					return obj.ObjectAtPosition(level, offset);
				}
			}

			// With no match, reference calculation gets null and every other level gets this
			// declaration.
			if (level == SciObjectAtPositionLevel.CALCULATE_REFERENCE)
			{
				return null;
			}

			return this;
		}

		public SciNamespace GetNamespace()
		{
			// The cast throws if the project's result for this declaration is not a SciNamespace.
			return (SciNamespace)file.project.GetVE(this, true);
		}

#region SciNamespaceDeclaration

		SciNamespace SciNamespaceDeclaration.Namespace
		{
			get
			{
				return GetNamespace();
			}
		}

		IEnumerable SciNamespaceDeclaration.NamespaceDeclarationList
		{
			get
			{
				return NamespaceDeclarations();
			}
		}

		string SciNamespaceDeclaration.Name
		{
			get
			{
				return name;
			}
			set
			{
			}
		}
	
		IEnumerable SciNamespaceDeclaration.Classes
		{
			get
			{
				ArrayList list = new ArrayList();
				// Copies only the children that pass Filters.CLASS into a new list.
				childs.CopyTo(list, Filters.CLASS);
				return list;
			}
		}
	
		bool SciNamespaceDeclaration.CanSetName(String name)
		{
			return false;
		}

#endregion

#region SciScope Members

		IEnumerable SciScope.DeclaredElements
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach (SciObject o in childs)
				{
					if (o is SciElement)
					{
						list.Add(o);
					}
				}
				return list;
			}
		}

		bool SciScope.IsDeleted
		{
			get {return false;}
		}

		void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
		{
		}

		void SciScope.VisitExpressions(SciExpressionVisitor visitor)
		{
		}
	
		void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
		{
		}
	
		void SciScope.VisitStatements(SciStatementVisitor visitor)
		{
		}
	
		void SciScope.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			// Both overloads pass false for inDelarationsOnly; this one wraps the visitor in a
			// FilteredVisitor built with the referenced element.
			Visit(new FilteredVisitor(visitor, referencedElement), false);
		}
	
		void SciScope.VisitReferences(SciReferenceVisitor visitor)
		{
			Visit(visitor, false);
		}
#endregion
		
#region SciContainer Members
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}
	
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		IEnumerable SciContainer.Objects 
		{
			get
			{
				// Extra objects come first, then children, in a fresh list each call.
				ArrayList list = new ArrayList();
				list.AddRange(objects);
				foreach (object child in childs)
				{
					list.Add(child);
				}
				return list;
			}
		}

#endregion
		
#region com.elrevia.tg.sci.element.SciNamespaceDeclaration

		// CLI interface
		private SciNamespaceDeclaration AsSciNamespaceDeclaration
		{
			// Explicit interface members can be reached only through an interface-typed reference,
			// so these private properties return this as that type for the lower-case methods
			// below to forward through.
			get
			{
				return this;
			}
		}

		// CLI interface
		private SciContainer AsSciContainer
		{
			get
			{
				return this;
			}
		}

		// CLI interface
		private SciScope AsSciScope
		{
			get
			{
				return this;
			}
		}

		string com.elrevia.tg.sci.SciNamespaceDeclaration.getName() 
		{
			return AsSciNamespaceDeclaration.Name;
		}
	
		string com.elrevia.tg.sci.SciNamespaceDeclaration.getQualifiedName()
		{
			// The SciNamespace returned by GetNamespace is cast to SciElement to read its
			// qualified name.
			return ((SciElement)AsSciNamespaceDeclaration.Namespace).QualifiedName;
		}
	
		bool com.elrevia.tg.sci.SciNamespaceDeclaration.canSetName(string name)
		{
			return AsSciNamespaceDeclaration.CanSetName(name);
		}
	
		void com.elrevia.tg.sci.SciNamespaceDeclaration.setName(string name)
		{
			AsSciNamespaceDeclaration.Name = name;
		}
	
		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciNamespaceDeclaration.getNamespace()
		{
			return (com.elrevia.tg.sci.SciNamespace)AsSciNamespaceDeclaration.Namespace;
		}
	
		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciNamespaceDeclaration.classes()
		{
			// Wraps the Classes list of the other interface in an enumeration adapter.
			return new Elrevia.SCI.Impl.JSciEnum.SciClassEnumerationAdapter(((Elrevia.SCI.SciNamespaceDeclaration)this).Classes);
		}

#endregion

#region com.elrevia.tg.sci.SciScope

		bool com.elrevia.tg.sci.SciScope.isDeleted()
		{
			return AsSciScope.IsDeleted;
		}

		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			// The proxy wraps the lower-case visitor, and its ReferenceVisitor is what the
			// Sci-side visit receives.
			Elrevia.SCI.Impl.ReferenceVisitorProxy visitorProxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(visitorProxy.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			Elrevia.SCI.Impl.ReferenceVisitorProxy visitorProxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(visitorProxy.ReferenceVisitor);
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

#region com.elrevia.tg.sci.SciContainer

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			// Arguments and results are cast between the two interface families, which throws if
			// an object implements only one of them.
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

#endregion
	}
}
