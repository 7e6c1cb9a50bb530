/*
 * Models Delphi class, interface and record declarations from the parsed syntax tree as code-model
 * objects, along with their fields and other members. For a declaration node, SourceClass walks
 * the children through GetChildrenFor and builds a list of nested classes, fields, properties,
 * methods and basic types with duplicates removed. Adopt stores that list, and the Members,
 * Fields, Methods and Classes views read it after RefreshSubObjects. The extends and implements
 * lists are built on first use from the ancestor node and are dropped on every Update. Editing
 * operations take the project's write lock and change source text through updaters; these cover
 * renaming, pasting, forward declarations, uses-clause updates and deleting inheritance lists.
 * SourceMember, SourceDefinition and SourceField model members, and SourceField is tied to the
 * name node of a single field or constant.
 */
using System;
using System.Collections;
using System.Text;
using Elrevia.Globalization;
using System.Windows.Forms;
using Elrevia.Studio;
using Elrevia.Studio.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;

using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
	#region Class

	/// <summary>
	/// Child objects are cached in subobjects and stay null until Adopt runs. The inheritance lists
	/// are rebuilt on demand after Update clears them, so they follow edits to the ancestor list.
	/// </summary>
	internal class SourceClass : SourceElementContainer,SciClass,SciScope 
	{
		/// <summary>
		/// Holds whatever the last Adopt call received, or Stubs.EmptyEnum if that call received
		/// null.
		/// </summary>
		System.Collections.IEnumerable subobjects;
		/// <summary>
		/// A null value in either inheritance list makes EnsureExtendsPresents rebuild both lists
		/// on the next access.
		/// </summary>
		protected SciInheritanceList ancestory;
		protected SciInheritanceList implements;
		/// <summary>
		/// Only SetPersistantState sets this during a rename. While it is null, IsIdentical reports
		/// no match.
		/// </summary>
		string uniqueName = null;

		internal SourceClass(SourceProject project, SciScope scope, NamedNode node, UnitNode unitNode) : base(project, scope, node)
		{
			this.unitNode = unitNode;
		}

		/// <summary>
		/// Nested SourceObjects are marked before the class itself. A class already marked returns
		/// at once, so repeated calls do no further work.
		/// </summary>
		internal override void MarkDeleted()
		{
			if(this.deleted)
				return;

			try
			{
				// Objects also yields the inheritance entries, so only children that are
				// SourceObjects are marked. Any exception thrown while enumerating is swallowed,
				// and the class is still flagged deleted afterwards.
				foreach (SciObject child in ((SciNamespace)this).Objects) 
				{
				    if (child is SourceObject)
					{
						((child as SourceObject)).MarkDeleted();
					}
				}
			}
			catch
			{

			}
			this.deleted = true;
		}
		/// <summary>
		/// A pending NewName takes precedence over the base name, so a class being renamed reports
		/// its new identity. With a scope, InternalNamePolicy qualifies the name by the enclosing
		/// object; without one, the bare name is returned.
		/// </summary>
		internal override string UniqueName
		{
			get
			{
				string uniqName;
				string name = this.NewName;
				if (name == null) {
					name = base.UniqueName;
				}

				if (scope != null) 
				{
					uniqName = InternalNamePolicy.GenerateUniqNameClass((SourceObject)scope, this, name);
				}
				else 
				{
					uniqName = name;
				}
				return uniqName;
			}
		}

		internal override SciElementKind Kind
		{
			get
			{
				// Any node kind other than Class or Interface falls back to EK_Class.
				switch(this.node.kind)
				{
					case Node.Kind.Class: return SciElementKind.EK_Class;
					case Node.Kind.Interface: return SciElementKind.EK_Interface;
					default:  return SciElementKind.EK_Class;
				}
			}
		}

		internal override Symbol GetSymbol()
		{
			return base.GetSymbol ();
		}

		/// <summary>
		/// Walks type sections, nested classes and records, class sections and lists recursively.
		/// For each method, constructor or destructor it deletes the implementation text. The
		/// classname argument grows as a dotted path, for example "TOuter" becomes "TOuter.TInner",
		/// but it is only passed down and takes no part in any deletion. Null nodes and other kinds
		/// are ignored.
		/// </summary>
		void ForwardUpdate(Node children, string classname, CodeUpdater updater)
		{
			if (children != null) {
				switch (children.kind) {
					case Node.Kind.TypeSection:
						foreach(Node section in ((SectionNode)children).a)
							ForwardUpdate(section, classname, updater);
						break;
					case Node.Kind.Class:
					case Node.Kind.Record:
					{
						string subclassname = classname + "." + Node.GetName(children);
						ForwardUpdate(( (AggregateNode)children).ml, subclassname, updater);
						break;
					}
					case Node.Kind.ClassSection:
						foreach(Node member in (ClassSectionNode)children)
							ForwardUpdate(member, classname, updater);
						break;
					case Node.Kind.Method:
					case Node.Kind.Ctor:
					case Node.Kind.Dtor:
					{
						MethodNode method = (MethodNode)children;
						// A declaration without an implementation node has no body text to remove.
						if(method.implNode == null)
							break;
						// The span runs from markLoc to endLoc. For example, markLoc 120 and
						// endLoc 180 delete 60 characters starting at offset 120.
						updater.Delete( method.implNode.markLoc, method.implNode.endLoc - method.implNode.markLoc );
						break;
					}
					case Node.Kind.List:
						foreach(Node subNode in children)
							ForwardUpdate(subNode, classname, updater);
						break;
				}
			}
		}

		/// <summary>
		/// For a namespace scope this returns that namespace's long name. For a nested class it
		/// returns the outer class's Namespace plus its name, which recurses through every outer
		/// class and gives something like "Unit1.TOuter". Any other scope yields an empty string.
		/// </summary>
		internal string LongNamespaceName
		{
			get
			{
				SourceNamespace ns = scope as SourceNamespace;
				if (ns != null)
					return ns.LongNamespaceName;
				SciClass    csc = scope as SourceClass;
				if (csc != null)
					return csc.Namespace + "." + csc.Name;
				return "";
			}
		}

		internal override System.Collections.IEnumerable GetChildren()
		{
			// Returns null until Adopt has run.
			return subobjects;		
		}

		/// <summary>
		/// Turns the names of one field or const declaration into SourceField objects, all sharing
		/// the declaration node p as their root. A Comma node is split into both operands, b before
		/// a, so with a = X and b = Y the field Y is added first. Unresolved is a bare name, while
		/// EQ and Assign hold the name on the left and the initializer on the right. All other
		/// kinds are skipped.
		/// </summary>
		void CollectClassMemberFrom(Node p, Node child, IList list, Hashtable unique)
		{
			switch (child.kind) {
				case Node.Kind.Comma:
					BinaryOp comma = (BinaryOp)child;
					CollectClassMemberFrom(p, comma.b, list, unique);
					CollectClassMemberFrom(p, comma.a, list, unique);
					break;
				case Node.Kind.Unresolved:
				case Node.Kind.EQ: 
				case Node.Kind.Assign: 
					Node nameNode = child; Node initValue = null;
					if (child.kind == Node.Kind.Assign || child.kind == Node.Kind.EQ)
					{
						BinaryOp init = (BinaryOp)child;
						nameNode = init.a;
						initValue = init.b;
					}
					SourceField field = new SourceField(project,this,p,nameNode,initValue,this);
					Add(list, field, unique);
					break;
			}

		}

		/// <summary>
		/// Null is ignored. Deduplication uses each object's UniqueName and the first object wins.
		/// With the case-insensitive table from GetChildrenFor, two unique names that differ only
		/// in letter case keep only the first.
		/// </summary>
		void Add(IList list, SourceObject p, Hashtable unique)
		{
			if (p == null)
				return;

			string uniqueName = p.UniqueName;
			if (!unique.Contains(uniqueName))
			{
				list.Add(p);
				unique[uniqueName] = uniqueName;
			}
		}

	


		/// <summary>
		/// Dispatches on node kind. Sections recurse, and fields and consts pass their FieldNode to
		/// the name-list overload as the shared root. Enum, Set, Array, ArrayRange, Guid and
		/// ClassHelper produce nothing, and any kind not listed is passed over silently.
		/// </summary>
		void CollectClassMemberFrom(Node child, IList list, Hashtable unique)
		{
			switch (child.kind) {
				case Node.Kind.TypeSection:
				{
					SectionNode type = (SectionNode)child;
					foreach(Node node in type.a)
						CollectClassMemberFrom(node, list, unique);
					break;
				}
				case Node.Kind.ClassSection:
				{
					foreach(Node node in (ClassSectionNode)child)
						CollectClassMemberFrom(node, list, unique);
					break;
				}
				case Node.Kind.Class:
				case Node.Kind.Interface:
				{
					// A class or interface node with no member list produces no nested class.
					if(((AggregateNode)child).ml == null)
						break;
					Add(list, new SourceClass(project,this,(NamedNode)child,unitNode), unique);
					break;
				}
				case Node.Kind.Const:
				case Node.Kind.Field:
				{
					FieldNode field = (FieldNode)child;					
					CollectClassMemberFrom(field, field.ma, list, unique);
					break;
				}
				case Node.Kind.Property:
				{
					Add(list, new SourceCompoundMember(project, this,(PropertyNode)child,this), unique);
					break;
				}
				case Node.Kind.Method:
				case Node.Kind.Ctor: 
				case Node.Kind.Dtor:
				{
					MethodNode method = (MethodNode)child;
					Add(list, new SourceMethod(project,this,method,this), unique);
					break;
				}
				case Node.Kind.BasicType:
				{
					Add(list, new SourceClassSpecial(project,this,(BasicTypeNode)child,unitNode), unique);
					break;
				}
				case Node.Kind.Enum:
				case Node.Kind.Set:
				case Node.Kind.Array:
				case Node.Kind.ArrayRange:
				case Node.Kind.Guid:
					break;
				case Node.Kind.Comma:
				{
					CommaNode comma = (CommaNode)child;
					// The comma node serves as both the shared root and the list to split.
					CollectClassMemberFrom(comma, comma, list, unique);
					break;
				}
				case Node.Kind.ClassHelper:
					break;
			}
		}

		/// <summary>
		/// Builds a new list from the direct children of the node on every call. The hash table
		/// compares keys case-insensitively, matching Pascal identifiers, so "Count" and "count"
		/// collapse into one entry. Data that is not a Node returns null.
		/// </summary>
		internal override System.Collections.IEnumerable GetChildrenFor(object data)
		{
			Node n = data as Node;
			if (n != null) {
				Hashtable unique = new Hashtable(CaseInsensitiveHashCodeProvider.Default,CaseInsensitiveComparer.Default);
	
				IList list = new ArrayList();
				foreach (Node child in n)
					CollectClassMemberFrom(child, list, unique);
				return list;
			}
			return null;
		}


		internal override void Update(object data, System.Collections.IList updates, bool recursive)
		{
			// The inheritance lists are cleared after the base update so the next access rebuilds
			// them from the current ancestor node.
			base.Update (data, updates, recursive);

			ancestory = null;
			implements = null;
		}

		internal override void Adopt(System.Collections.IEnumerable children)
		{
			// Null is stored as an empty enumerable so the member views never enumerate null.
			if (children != null)
				subobjects = children;
			else
				subobjects = Stubs.EmptyEnum;
		}
	
		#region SciClass Members

				/// <summary>
				/// Each member view refreshes the children and then wraps a view of one kind in
				/// FilterDeletedEnumerable.
				/// </summary>
				System.Collections.IEnumerable SciClass.Members
		{
			get 
			{
				RefreshSubObjects(); 
				return new FilterDeletedEnumerable(new MembersEnumerable(subobjects));
			}
		}

		System.Collections.IEnumerable SciClass.Fields
		{
			get
			{
				RefreshSubObjects();
				return new FilterDeletedEnumerable(new FieldEnumerable(subobjects));
			}
		}

		System.Collections.IEnumerable SciClass.Methods
		{
			get
			{
				RefreshSubObjects();
				return new FilterDeletedEnumerable(new MethodEnumerable(subobjects));
			}
		}

		System.Collections.IEnumerable SciClass.Classes
		{
			get
			{
				RefreshSubObjects();
				return new FilterDeletedEnumerable(new ClassEnumerable(subobjects));
			}
		}

		/// <summary>
		/// Ancestor entries come first, then implemented entries. EnsureExtendsPresents guarantees
		/// both lists are non-null.
		/// </summary>
		System.Collections.IEnumerable SciClass.Inheritances
		{
			get
			{
				EnsureExtendsPresents();
				return new ConcatenatedEnumerables(ancestory.Inheritences, implements.Inheritences);
			}
		}

		SciInheritanceList SciClass.ImplementsList
		{
			get
			{
				EnsureExtendsPresents();
				return implements;
			}
		}

		SciInheritanceList SciClass.ExtendsList
		{
			get
			{
				EnsureExtendsPresents();
				return ancestory;
			}
		}

		/// <summary>
		/// Climbs the scope chain through any enclosing classes until it reaches a namespace, and
		/// returns null if there is none. Every scope in the chain that is not a namespace is cast
		/// to SourceObject.
		/// </summary>
		SciNamespace SciClass.ContainingNamespace
		{
			get
			{
				SciScope scope = this.scope;
				while (scope != null && !(scope is SciNamespace))
					scope = ((SourceObject)scope).scope;
				return (scope as SciNamespace);
			}
		}

		string SciClass.Namespace
		{
			get
			{
				return LongNamespaceName;
			}
		}

		SciClass SciClass.ContainingClass
		{
			get
			{
				// Returns null for a top-level class.
				return (this.scope is SourceClass ? this.scope as SourceClass : null);
			}
		}

		// A Pascal class is declared in one piece.
		bool SciClass.IsSingleParted
		{
			get { return true; }
		}

		System.Collections.Generic.List<SciClassPart> SciClass.Parts
		{
			// Callers must check IsSingleParted, which is always true here, because this accessor
			// throws on every call.
			get { throw new NotSupportedException("Class is single parted"); }
		}
		#endregion
		#region Utility Func
		/// <summary>
		/// Searches Members linearly and returns the first member whose Signature is equal by
		/// ordinal comparison, or null. Members that keep SourceMember's signature report an empty
		/// string, so an empty argument matches the first of them.
		/// </summary>
		internal SciMember FindMemberBySignature(string signature)
		{
			foreach(SciMember member in ((SciClass)this).Members)
				if (member.Signature == signature)
					return member;
			return null;
		}
		/// <summary>
		/// Uses case-sensitive ==, unlike the case-insensitive deduplication in GetChildrenFor.
		/// </summary>
		SciClass FindNamedMemberClass(string name)
		{
			foreach (SciClass c in ((SciClass)this).Classes)
			{
				if (c.Name == name)
					return c;
			}
			return null;
		}

		#endregion

		#region SciElementContainer Members

/// <summary>
/// Yields ancestor entries, then implemented entries, then children. EnsureExtendsPresents must run
/// first because either list may be null after Update.
/// </summary>
public override System.Collections.IEnumerable Objects
		{
			get 
			{
				EnsureExtendsPresents();
				RefreshSubObjects();
                return new ConcatenatedEnumerables(ancestory.Inheritences, implements.Inheritences, subobjects);
			}
		}

		/// <summary>
		/// Only text elements can be pasted. EnableGettingCreatedElement must run before AddCodeTo
		/// so that GetCreatedElement can return the element the add produced. OnAfterAddCodeTo runs
		/// only when the add succeeds, and anchor and before are used only by CanPaste.
		/// </summary>
		public override SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			if (!CanPaste(obj, anchor, before))
				return null;

			TextElement textElement = obj as TextElement;
			if (textElement == null)
				return null;

			EnableGettingCreatedElement();
			bool added = textElement.AddCodeTo(this);
			if (!added)
				return null;

			SciElement created = GetCreatedElement();
			textElement.OnAfterAddCodeTo(this);
			return created;
		}

		/// <summary>
		/// Enums are never accepted. A class accepts every kind except destructors in Delphi .NET
		/// projects. An interface accepts only methods and properties. A record accepts fields
		/// only, or fields, methods and properties in a .NET project.
		/// </summary>
		public override bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			TextElement textElement = obj as TextElement;
			if (textElement == null)
				return false;

			if (textElement.Kind == SciElementKind.EK_Enum)
				return false;

			switch (Kind)
			{
				case SciElementKind.EK_Class:
					// Example: pasting a destructor into a class in a .NET project gives
					// IsDelphiDotNet true and kind EK_Destructor, so the result is false.
					return !project.GetDelphiProject().IsDelphiDotNet || textElement.Kind != SciElementKind.EK_Destructor;
				case SciElementKind.EK_Interface:
					return textElement.Kind == SciElementKind.EK_Method || textElement.Kind == SciElementKind.EK_Property;
				case SciElementKind.EK_Record:
					if (!project.GetDelphiProject().IsDelphiDotNet)
						return textElement.Kind == SciElementKind.EK_Field;
					return textElement.Kind == SciElementKind.EK_Field || textElement.Kind == SciElementKind.EK_Method || textElement.Kind == SciElementKind.EK_Property;
				case SciElementKind.EK_Enum:
					return false;
				default:
					return false;
			}
		}

		internal override SciObject GetTextObject()
		{
			return new TextClass(this);
		}

		#endregion

		#region Long class name

		/// <summary>
		/// Builds a dotted name from the outermost owner down to name. For owner TInner nested in
		/// TOuter and name "Foo", the result is "TOuter.TInner.Foo". A null name gives only the
		/// owner path and a null owner gives name alone. At least one of them must be non-null
		/// because ToString is called on the result.
		/// </summary>
		public static string getLongClassName(SciClass owner, string name)
		{
			return AppendName(name, AppendOwnerNames(owner, null)).ToString();
		}

		/// <summary>
		/// Recurses to the outermost class first so that names are appended from outer to inner.
		/// </summary>
		private static StringBuilder AppendOwnerNames(SciClass owner, StringBuilder builder)
		{
			if (owner == null)
				return builder;
			return AppendName(owner.Name, AppendOwnerNames(owner.ContainingClass, builder));
		}

		/// <summary>
		/// A null builder starts a new one with no leading dot, and a null name leaves the builder
		/// unchanged.
		/// </summary>
		private static StringBuilder AppendName(string name, StringBuilder builder)
		{
			if (name == null)
				return builder;
			if (builder == null)
				return new StringBuilder(name);
			builder.Append('.');
			builder.Append(name);
			return builder;
		}

		#endregion

		#region SciScope Members

		/// <summary>
		/// Yields only the children, while Objects also yields the inheritance entries.
		/// </summary>
		System.Collections.IEnumerable SciScope.DeclaredElements
		{
			get
			{
				RefreshSubObjects();
				return subobjects;
			}
		}

		bool SciScope.IsDeleted
		{
			get
			{
				return deleted;
			}
		}

		/// <summary>
		/// For a class scope, the visitor overloads that take no referenced element do nothing.
		/// </summary>
		void SciScope.VisitReferences(SciReferenceVisitor visitor)
		{
		}

		void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement)
		{
			VisitReferences(vistior, referencedElement);
		}

		void SciScope.VisitExpressions(SciExpressionVisitor visitor)
		{
		}

		void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
		{
		}

		void SciScope.VisitStatements(SciStatementVisitor visitor)
		{
		}

		void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
		{
		}

		/// <summary>
		/// Recurses into nested classes, then into members. Inheritance entries whose
		/// ReferencedElement is the same reference as the target are reported directly to the
		/// visitor.
		/// </summary>
		protected override void VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement)
		{
			foreach (SciClass nested in ((SciClass)this).Classes)
				((SciElement)nested).VisitReferences(vistior, referencedElement);

			foreach (SciMember member in ((SciClass)this).Members)
				((SciElement)member).VisitReferences(vistior, referencedElement);

			foreach (SciInheritance inheritance in ((SciClass)this).Inheritances)
			{
				if (inheritance != null && inheritance.ReferencedElement == referencedElement)
					vistior(inheritance);
			}
		}

		#endregion
	
		#region SciElement Members

		/// <summary>
		/// Only code-modification rights are checked here. setName later makes the name safe
		/// through ClassGetSafeNewName.
		/// </summary>
		bool Elrevia.SCI.SciElement.CanSetName(string value)
		{
			if(!IsCodeModifyRight())
				return false;

			return true;
		}

		#endregion

		#region Elements maintain

		/// <summary>
		/// Follows ContainingClass to the outermost class, and returns this class if it is
		/// top-level.
		/// </summary>
		private SciClass GetTopLevelParentClass()
		{
			SciClass topClass = this;
			while (topClass.ContainingClass != null)
				topClass = topClass.ContainingClass;
			return topClass;
		}

		/// <summary>
		/// Adds the namespace of the given class to this unit's uses clause. Nothing happens if
		/// unitNode.a's code already names it. If unitNode.b is relevant to this class's start
		/// location, the namespace goes into the implementation uses list unless unitNode.b already
		/// has it. Otherwise it goes into the interface uses list. Any exception is swallowed.
		/// </summary>
		private void OnClassAdded(SciClass sciClass)
		{
			try
			{
				string nspace = ((SciElement)sciClass.ContainingNamespace).QualifiedName;
				if(ASTUpdater.isExist(nspace,unitNode.a.Code))
					return;
            
				ArrayList   usesList = new ArrayList(1);
				usesList.Add(nspace);
				using(project.getWriteLock())
				{
					if(unitNode.b.IsRelevant(node.startLoc))
					{
						if(!ASTUpdater.isExist(nspace,unitNode.b.Code))
							NewUpdater(unitNode).UpdateUsesList(InsertLocation.ImplementationSection,usesList);
					}
					else
					{
						NewUpdater(unitNode).UpdateUsesList( InsertLocation.InterfaceSection, usesList); 
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// A class from another file only triggers the uses-clause update. When this class starts
		/// before the given one, the whole top-level declaration containing the given class is cut
		/// and reinserted with CRLF at the start of this class's top-level declaration. For
		/// example, a span of 500–650 deletes 150 characters, and the text is read before the
		/// delete. Any exception is swallowed.
		/// </summary>
		internal void OnClassRemove(SciClass sciClass)
		{
			try
			{
				if(sciClass == null)
					return;
				if(this.unitImpl != sciClass.ContainingFile)
				{
					OnClassAdded(sciClass);
					return;
				}
				SciClass   parent = GetTopLevelParentClass();
				SciClass   sciParent = ((SourceClass)sciClass).GetTopLevelParentClass();

				SciTextPositions parentPos = parent.Positions;
				SciTextPositions sciParentPos = sciParent.Positions;
				if(((SciObject)AsSciClass).Positions.StartOffset < sciClass.Positions.StartOffset)
				{
					CodeUpdater updater = this.unitImpl.GetUpdater();
					using(project.getWriteLock())
					{
						string text = this.unitImpl.GetTextStr(sciParentPos.StartOffset,sciParentPos.EndOffset);
						updater.Delete(sciParentPos.StartOffset,sciParentPos.EndOffset - sciParentPos.StartOffset);
						updater.Add(parentPos.StartOffset,text + "\r\n");
					}
				}
			}
			catch{}

		}

		/// <summary>
		/// A class in another file gets a uses-clause entry instead. When the class named in
		/// sci_class appears later in this file, a forward declaration is inserted into this
		/// class's outermost enclosing aggregate, but only if NeedForwardInsertion agrees.
		/// Exceptions are swallowed.
		/// </summary>
		private void OnFwdDeclNeeded(SciClass sci_class)
		{
			try
			{
				if(this.unitImpl != sci_class.ContainingFile)
				{
					OnClassAdded(sci_class);
					return;
				}

				if(((SciObject)this).Positions.StartOffset < sci_class.Positions.StartOffset)
				{
					ASTUpdater updater = NewUpdater(node);
					SourceClass opened_class = this.GetTopLevelParentClass() as SourceClass;
					// Returns when the top-level class is not a SourceClass, which includes null.
					if(!(opened_class is SourceClass))
						return;

					AggregateNode an = opened_class.Node as AggregateNode;
					if(an == null )
						return;
					if(updater.NeedForwardInsertion(an,sci_class.Name))
					{

						/*scan class type and find approperiate class type for fward declaration*/
						SciElementKind kind = sci_class.Kind;
						string decl;
						switch (kind)
						{
							case SciElementKind.EK_Class:
								decl = " = class;"; break;
							case SciElementKind.EK_Interface:
								decl = " = interface;"; break;
							case SciElementKind.EK_Record:
								decl = " = record;";	break;
							// Any other kind falls back to a class forward declaration.
							default:
								decl = " = class;"; break;
						}

						using(IDisposable scis = project.getWriteLock())
						{
							// For a class named Foo the inserted text is a line break, "Foo =
							// class;" and another line break; interfaces get "= interface;" and
							// records "= record;".
							string text = "\r\n" + sci_class.Name + decl +"\r\n";
							updater.InsertForwardDeclarations(an, text);
						}
					}
				}


			}
			catch {}
		}

		/// <summary>
		/// Removes one inheritance list from the text of the ancestor node an.a, and requires this
		/// node to be an AggregateNode. A list that matches neither cached list changes nothing.
		/// When the other list still has entries, only the part between them is deleted so the
		/// remaining list survives. Otherwise the whole node span is removed.
		/// </summary>
		internal virtual void DeletingInhList(SciInheritanceList sciList,CodeUpdater updater)
		{
			if(sciList == null || updater == null)
				return;

			using (project.getWriteLock())
			{
				AggregateNode an = (AggregateNode)this.node;
				if (this.ancestory == sciList)
				{
					if (this.implements != null)
					{
						IEnumerator e  = implements.Inheritences.GetEnumerator(); 
						if (e.MoveNext())
						{
							
							Node nodeStart = an.a;
							int end = ((SciInheritance)e.Current).Positions.StartOffset;
							// Example: with the node starting at 10 and the first implemented
							// entry at 18, 7 characters are deleted starting at 11. The character
							// at 10 and everything from 18 onward are kept.
							updater.Delete(nodeStart.startLoc + 1,end - (nodeStart.startLoc + 1)); 
							return;
						}
					}
					Node node = an.a; 
					updater.Delete(node.startLoc, node.endLoc - node.startLoc); 
				}
					
				else if (this.implements == sciList)
				{
					if (this.ancestory != null)
					{
						IEnumerator e  = this.ancestory.Inheritences.GetEnumerator(); 
						if (e.MoveNext())
						{
							Node endNode = an.a;
							int start = ((SciInheritance)e.Current).Positions.EndOffset;

							// Example: with the first ancestor entry ending at 16 and the node
							// ending at 30, 13 characters are deleted starting at 16, which keeps
							// the last character before endLoc.
							updater.Delete(start,endNode.endLoc - 1 - start); 
							return;
						}
					}
					Node node1 = an.a; 
					updater.Delete(node1.startLoc, node1.endLoc - node1.startLoc); 
				} 
			}
		}
		#endregion
		/// <summary>
		/// Rebuilds both lists whenever either one is null. For an interface, every entry extends
		/// and the implements list is empty. Otherwise the first entry becomes the base class only
		/// if its resolved type exists and is not an interface, and it is then removed from the
		/// implements candidates. Example: with "TBase, IFoo, IBar" and TBase resolved, the
		/// ancestor is TBase and the implements list is IFoo, IBar.
		/// </summary>
		private void EnsureExtendsPresents()
		{
			if ((this.ancestory == null) || (this.implements == null))
			{
				Node n = null;
				switch (this.Kind)
				{
					case SciElementKind.EK_Class:
						n = ((AggregateNode)this.node).a;
						break;

					case SciElementKind.EK_Interface:
						n = ((AggregateNode)this.node).a;
						break;

					case SciElementKind.EK_Record:
						n = ((AggregateNode) this.Data).a;
						break;
				}
				ArrayList decompose = NodeHelper.DecomposeAncestory(n);

				if (this.node.kind == Node.Kind.Interface)
				{
					this.ancestory = new SourceInheritanceList(this.project, this.scope, decompose, this);
					this.implements = new SourceInheritanceList(this.project, this.scope, (Node)null, this);
				}
				else
				{
					if (decompose.Count > 0)
					{
						n = (Node)decompose[0];
						SymType t = n.type;
						if ((t != null) && (t.Form != TypeForm.TF_INTERFACE))
						{
							decompose.RemoveAt(0);
						}
						else 
						{
							// With no resolved type or an interface type, there is no base class.
							// The ancestor list is built from null and every entry goes to
							// implements.
							n = null;
						}
					}
					this.ancestory = new SourceInheritanceList(this.project, this.scope, n, this);
					this.implements = new SourceInheritanceList(this.project, this.scope, decompose, this);
				}
			}
		}

		/// <summary>
		/// Replaces the part after the last dot. For example, "Unit1.TOld" with "TNew" gives
		/// "Unit1.TNew", and a name with no dot returns the new name alone.
		/// </summary>
		private string ExcludeNamespace(string uniqName, string newClassNameOnly)
		{
			int pos = uniqName.LastIndexOf('.');
			if (pos >= 0)
				return (uniqName.Substring(0, pos+1) + newClassNameOnly);
			else
				return newClassNameOnly;
		}

		/// <summary>
		/// Replaces the declaration's name node and refreshes the symbol. It then renames
		/// implementation name nodes in this class and its nested classes, along with forward
		/// declarations and attributes.
		/// </summary>
		private void SubRenameClassTo(string newName)
		{
			using (project.getWriteLock())
			{
				ReplaceNameNode((this.node as NamedNode).ma, newName);
				GetSymbol();
				using (project.getWriteLock())
				{
					RenameClassTo(this, newName);
					RenameForwards(this.node as AggregateNode, newName);
					RenameAttributes(this.node as AggregateNode, newName);
				}
			}
		}

		private SciClass AsSciClass
		{
			get
			{
				return this;
			}
		}
		
		protected override void SetPersistantState(string newUniqName)
		{
			base.SetPersistantState (newUniqName);
			uniqueName = newUniqName;
		}

		/// <summary>
		/// newObject is ignored, and only the recorded unique name is compared.
		/// </summary>
		protected override bool IsIdentical(SciObject newObject, string newUniqName)
		{
			if (uniqueName == null)
				return false;
			return uniqueName == newUniqName;
		}

		/// <summary>
		/// Does nothing unless the node is a NamedNode. The new name is made safe and qualified by
		/// the outer class's unique name, or by the namespace for a top-level class. It is recorded
		/// through SetPersistantState before the text edit so the renamed object can be matched
		/// again, and the state is reset afterwards.
		/// </summary>
		protected override void setName(string value)
		{
			NamedNode node = this.node as NamedNode;
			if (node == null)
				return;

			string newClassName = LanguageNamesPolicyDelphi.ClassGetSafeNewName(value);

			string uniqueName = "";
			string outerName;
			SciClass owner = AsSciClass.ContainingClass;
			if (owner != null)
				outerName = (owner as SourceObject).UniqueName;
			else
				outerName = AsSciClass.Namespace;
			uniqueName = InternalNamePolicy.GenerateUniqNameClass(outerName, newClassName);
			SetPersistantState(uniqueName);

			SubRenameClassTo(newClassName);
			
			ResetPersistantState();

		}

		/// <summary>
		/// For every method of the class whose node has an implementation, the implementation's
		/// name node is replaced with newName. The same newName is then applied recursively to
		/// nested classes, and every method entry must be a SourceMethod.
		/// </summary>
		void RenameClassTo(SciClass sciClass,string newName)
		{
			foreach(SourceMethod method in sciClass.Methods)
			{
				MethodNode rootNode = method.Node as MethodNode;
				if (rootNode != null)
				{
					MethodNode implNode = rootNode.implNode;
					if (implNode != null)
						ReplaceNameNode(implNode.ma,newName);
				}
			}

			foreach(SourceClass nested in sciClass.Classes)
				RenameClassTo(nested,newName);
		}
	}
	#endregion
	#region Class Member
	/// <summary>
	/// type is the owning class, used for ContainingClass and for the sibling-name checks.
	/// </summary>
	internal abstract class SourceMember : SourceElement,SciMember 
	{
		internal SourceClass type;

		internal SourceMember(SourceProject project, SciScope scope, Node node, SourceClass type) : base(project, scope, node)
		{
			this.type = type;
		}

		protected SciMember AsSciMember
		{
			get 
			{
				return this;
			}
		}

		/// <summary>
		/// Compares the name as given, case-sensitively, with every SciElement in the owner's
		/// Objects. That set includes inheritance entries and this member itself, so the current
		/// name counts as taken.
		/// </summary>
		protected bool HasSiblingMemberWithSameName(string name)
		{
			InternalNamePolicy.MakeSciMemberName(name);
			foreach (object o in type.Objects)
			{
				SciElement element = o as SciElement;
				if (element != null && element.Name == name)
					return true;
			}
			return false;
		}

		// SciElement members
		public override bool CanSetName(string value)
		{
			if (!base.CanSetName(value))
				return false;
			if (!LanguageNamesPolicyDelphi.IsValidMethodName(value))		
				return false;
			if (HasSiblingMemberWithSameName(value))
				return false;
			return true;
		}
		#region SciMember Members
		SciClass SciMember.ContainingClass
		{
			get
			{
				return type;
			}
		}

		string SciMember.Signature
		{
			get
			{
				// SourceField replaces this with its own name.
				return "";
			}
		}

		SciMemberDefinition SciMember.Definition
		{
			get
			{
				return null;
			}
		}


		#endregion
	}

	/// <summary>
	/// Takes its unique name from the member it defines, or null when there is none, and always
	/// reports an empty tag list.
	/// </summary>
	internal class SourceDefinition : SourceObject, SciMemberDefinition
	{
		SourceMember	member;

		internal SourceDefinition(SourceProject project, SciScope scope, Node node, SourceMember member) : base(project,scope,node)
		{
			this.member = member;
		}

		internal override string UniqueName
		{
			get
			{
				if (member != null)
					return member.UniqueName;
				else
					return null;

			}
		}

		#region SciMemberDefinition Members
		SciMember SciMemberDefinition.Member
		{
			get
			{
				return member;
			}
		}

		SciTagList SciMemberDefinition.TagList
		{
			get
			{
				return Stubs.EmptySciTagList;
			}
		}

		#endregion
	}

	/// <summary>
	/// Models one name in a field or const declaration. The name node must be an Unresolved node,
	/// because the constructor casts it.
	/// </summary>
	internal class SourceField : SourceMember, SciField
	{
		FieldNode		fieldNode;
		Unresolved		unresolved;
		Node			initValueNode;
		SourceClass		containingClass;

		internal SourceField(SourceProject project, SciScope scope, Node rootNode, Node nameNode, Node initialValue,SourceClass type) : base(project, scope, rootNode,type)
		{
			// Links the name node back to this field so that code holding the node can reach its
			// model object.
			nameNode.userData = this;
			fieldNode = rootNode as FieldNode; //ok for Const as well
			this.unresolved = (Unresolved)nameNode;
			this.initValueNode = initialValue;
			this.containingClass = type;
		}

		internal override string UniqueName
		{
			get
			{
				// Recomputed on every read from the owning class's unique name and the current
				// name.
				return InternalNamePolicy.GenerateUniqNameField(base.type.UniqueName,((SciElement)this).Name);
			}
		}

		/// <summary>
		/// Since the base check already applies the method-name rule, a new field name must satisfy
		/// both the method and field naming rules.
		/// </summary>
		public override bool CanSetName(string value)
		{
			if (!base.CanSetName(value))
				return false;
			if (!LanguageNamesPolicyDelphi.IsValidFieldName(value))
				return false;
			if (HasSiblingMemberWithSameName(value))
				return false;
			return true;
		}

		#region SciElement Members

		string SciElement.Name
		{
			get
			{
				return unresolved.name;
			}
			// Returns silently when CanSetName refuses or the owner is not a SourceClass.
			// Otherwise it follows the same record, rename and reset steps as SourceClass.setName.
			set
			{
				if (!((SciElement)this).CanSetName(value))
					return;

				SourceClass containingClass = ((SciMember)this).ContainingClass as SourceClass;
				if (containingClass == null)
					return;

				string newFieldName = LanguageNamesPolicyDelphi.FieldGetSafeNewName(value);

				string uniqName =InternalNamePolicy.GenerateUniqNameField(containingClass.UniqueName, newFieldName);
				SetPersistantState(uniqName);
				setName(newFieldName);
				ResetPersistantState();
			}
		}

		internal override SciElementKind Kind
		{
			get
			{
				return SciElementKind.EK_Field;
			}
		}
		internal override SciObject GetTextObject()
		{
			return new TextField(this);
		}

		#endregion
		internal override object Data 
		{ 
			get 
			{
				return this;
			}
			// value must be a SourceField. Its node references are copied so that this object
			// points at the other field's nodes while keeping its own identity.
			set 
			{
				SourceField s = (SourceField) value;
				fieldNode = s.fieldNode;
				unresolved  = s.unresolved;
				initValueNode = s.initValueNode;
				containingClass = s.containingClass;
			}
		}

		#region SciVariable Members
		SciType SciVariable.Type
		{
			get
			{
				// A new SourceType wrapping fieldNode.a is created on each read. The result is
				// null when the root is not a FieldNode.
				if (fieldNode != null)				
					return new SourceType(project, scope,this.fieldNode.a, this);	
				return null;
			}
			set
			{
				// Replaces the type node's text with value.GetText(), so value must not be null.
				if (fieldNode !=null)
					ReplaceNode(fieldNode.a, value.GetText());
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

		bool SciVariable.CanSetInitialValue(SciExpression value)
		{
			return false;
		}

		string SciMember.Signature
		{
			get
			{
				// A field's signature is simply its name.
				return ((SciElement)this).Name;
			}
		}

		/// <summary>
		/// Only the field's type is checked against the referenced element.
		/// </summary>
		protected override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			SciType type = ((SciVariable)this).Type; 
			if (type != null && type.ReferencedElement == referencedElement)
				visitor(type);
		}
	

		#endregion
	}

	#endregion
}
