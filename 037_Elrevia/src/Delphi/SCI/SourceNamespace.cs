/*
 * Models a namespace in the project's SCI tree by wrapping a Space that holds child namespaces and
 * classes. GetChildrenFor builds the children: one SourceNamespace per sub-space, and a
 * SourceClassSpecial or SourceClass per class entry. Adopt stores them and keeps any namespaces
 * created in memory ("arrivals") ahead of the rebuilt list. Pasting a namespace only adds an
 * arrival. Pasting a class first makes sure a unit file exists, creating and parsing one if
 * needed, then inserts the declaration and implementation text. FindNamespace and FindClass walk
 * the tree recursively.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Elrevia.SCI;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Delphi;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// Summary description for SourceNamespace.
	/// </summary>
	internal class SourceNamespace : SourceElementContainer, SciNamespace, SciScope
	{
		Space space;
		SourceNamespace parentNamespace;
		/// <summary>
		/// Holds the enumerable set by Adopt, or an ArrayList once GetMembersList has copied it; it
		/// is null until children are adopted.
		/// </summary>
		internal IEnumerable children;
		/// <summary>
		/// True for namespaces created by AddNamespace rather than parsed from a Space; only these
		/// may be renamed.
		/// </summary>
		private bool arrival = false;
		/// <summary>
		/// Filled on the first read of QualifiedName and returned unchanged afterwards.
		/// </summary>
		private string qualifiedName = null;

		/// <summary>
		/// The base gets a null parent and node. The namespace's data lives in space, and node is
		/// set only when LoadNode parses a newly allocated unit.
		/// </summary>
		internal SourceNamespace(SourceProject project, SourceNamespace parentNamespace, Space space): base(project, null, null)
		{
			this.parentNamespace = parentNamespace;
			this.space = space;
		}

		/// <summary>
		/// Called by AddNamespace: it builds a new Space with the given name under the parent's
		/// project and flags the result as an arrival.
		/// </summary>
		private SourceNamespace(SourceNamespace parentNamespace, string name): 
			this(parentNamespace.project, parentNamespace, new Space(name))
		{			  
			this.arrival = true;
		}
		
		protected override bool IsArrival
		{
			get { return arrival; }
		}

		private SourceNamespace AddNamespace( string name )
		{
			SourceNamespace namespaz = new SourceNamespace(this, name);
			AddMenberToList( namespaz );
			return namespaz;
		}

		private ArrayList GetMembersList()
		{
			// Replaces any other enumerable with an ArrayList copy, so later adds and removes
			// change the stored children; children must already be set.
			if (!(children is ArrayList))
			{
				ArrayList list = new ArrayList();
				foreach (SourceObject temp in children)
				{
					list.Add(temp);
				}
				children = list;
			}
			return children as ArrayList;
		}

		private void AddMenberToList( SourceObject member )
		{
			GetMembersList().Add( member );
		}

		private void RemoveMenberFromList( SourceObject member )
		{
			ArrayList list = GetMembersList();			
			list.Remove( member );
		}

		protected override void  ResetArrival()
		{
			arrival = false;
		}

		/// <summary>
		/// Collects child namespaces still flagged as arrivals. It returns null rather than an
		/// empty list when there are none, which lets Adopt tell "nothing to keep" apart.
		/// </summary>
		private ArrayList GetArrivalList()
		{
			if (children == null) return null;
			ArrayList res = new ArrayList();
			foreach (SourceObject temp in children)
			{
				SourceNamespace nmspc = temp as SourceNamespace;
				if (nmspc != null && nmspc.arrival) res.Add( nmspc );
			}
			if (res.Count == 0) return null;
			return res;
		}

		/// <summary>
		/// The deleted flag makes repeat calls return at once. Each child SourceObject is marked in
		/// turn, and an exception while enumerating is swallowed, leaving this namespace marked.
		/// </summary>
		internal override void MarkDeleted()
		{
			if (deleted) return;
			deleted = true;
			try
			{
				foreach (SciObject temp in this.Objects)
				{
					if (temp is SourceObject) (temp as SourceObject).MarkDeleted();
				}
			}
			catch { }
		}

		/// <summary>
		/// Removal from the parent's member list happens once; after MarkDeleted sets the flag,
		/// later calls do nothing.
		/// </summary>
		internal override void Delete()
		{
			if (!deleted)
			{
				this.MarkDeleted();
				parentNamespace.RemoveMenberFromList( this );
			}
		}

		public override bool CanDelete()
		{
			// Deletable when no children were ever adopted or the member list is empty; the check
			// may convert children to an ArrayList.
			return (children == null || GetMembersList().Count == 0);
		}		

		internal override string UniqueName 
		{
			get { return (space == null ? null : space.name); }
		}

		internal override SciElementKind Kind 
		{
			get { return SciElementKind.seNamespace; }
		}

		internal override IEnumerable GetChildren()
		{
			return children;
		}

		internal override object Data
		{
			get { return space; }
			set
			{
				space = value as Space;
			}
		}

		internal override IEnumerable GetChildrenFor(object data)
		{
			Space space = data as Space;
			if (space!=null)
			{
				IList result = new ArrayList();
				if (space.namespaces!=null)
					foreach (Space temp in space.namespaces.Values)
						result.Add(new SourceNamespace(project, this, temp));
				if (space.classes!=null)
				{
					IDictionaryEnumerator enumerator = space.classes.GetEnumerator();
					while (enumerator.MoveNext())
					{
						// Each key of space.classes is a declaration node and each value is its
						// unit. A BasicTypeNode key marks the special pseudo-class; any other key
						// gives a normal class.
						if (enumerator.Key is BasicTypeNode)
							result.Add(new SourceClassSpecial(project, this, (NamedNode)enumerator.Key, (UnitNode)enumerator.Value));
						else
						    result.Add(new SourceClass(project, this, (NamedNode)enumerator.Key, (UnitNode)enumerator.Value));
					}
				}
				return result;
			}
			return null;
		}

		public SourceNamespace FindNamespace(string name)
		{
			// The comparison ignores case, so "Foo.Bar" matches a namespace qualified as
			// "foo.bar". The search goes depth-first through child namespaces.
			if (String.Compare(QualifiedName, name, true) == 0) 
				return this;
			CheckChildren();
			foreach (object temp in this.Objects)
			{
				SourceNamespace np = temp as SourceNamespace;
				if (np != null) 
				{
					SourceNamespace res = np.FindNamespace( name );
					if (res != null) return res;
				}
			}
			return null;
		}

		public SourceClass FindClass(string name)
		{
			CheckChildren();
			foreach (object temp in this.Objects)
			{
				SourceClass cls = temp as SourceClass;
				if (cls != null && String.Compare(cls.UniqueName, name, true) == 0) 
					return cls;
				SourceNamespace np = temp as SourceNamespace;
				// A case-sensitive prefix test: a name that starts with a child namespace's
				// qualified name plus a dot sends the search into that namespace, and its result
				// is returned as is. For example, FindClass("A.B.C") inside A descends into A.B.
				if (np != null && name.StartsWith(np.QualifiedName + '.' ))
					return np.FindClass( name );
			}
			return null;
		}

		internal override void Adopt(IEnumerable children)
		{
			// Arrivals are read from the current children before they are replaced, so namespaces
			// added in memory survive a rebuild and come first.
			ArrayList arrival = GetArrivalList();
			if (children == null && arrival == null) 
			{
				this.children = new EmptyEnumerable();
				return;
			}
			ArrayList list = new ArrayList();
			if (arrival != null) list.AddRange(arrival);
			if (children!=null)
			foreach (SourceObject temp in children)
			{
				list.Add( temp );
			}
			this.children = list;
		}

		internal string QualifiedName
		{
			get 
			{
				// A parent with an empty qualified name counts as no parent. For example, parent
				// "A.B" and UniqueName "C" give "A.B.C", while a child of an empty-named root gets
				// just "C".
				if (qualifiedName == null)
				{
					if (parentNamespace != null && parentNamespace.QualifiedName != "") qualifiedName = parentNamespace.QualifiedName + "." + this.UniqueName;
					else qualifiedName = this.UniqueName;
				}
				return qualifiedName;
			}
		}

		#region TokenElement 

		public override bool CanSetName( string newName )
		{
			// Only arrival namespaces can be renamed; names of parsed namespaces come from the
			// source.
			if (!IsArrival)
				return false;
			if (!LanguageNamesPolicyDelphi.IsValidNamespaceName( newName ))
				return false;
			// Check if given name is unique
			foreach (SciObject temp in parentNamespace.Objects)
			{
				SciElement el = temp as SciElement;
				// Uses Equals, so this uniqueness test is case-sensitive, unlike FindNamespace and
				// FindClass.
				if (el != null && newName.Equals( el.Name )) return false;
			}
			return true;
		}

		string SciElement.Name 
		{
			get { return space.name; }
			set
			{
				if (!CanSetName( value )) return;
				// Renames by changing the Space's name directly; no source text is edited.
				space.name = value;
			}
		}

		string SciElement.QualifiedName 
		{
			get { return QualifiedName; }
		}

		#endregion

		#region SciNamespace

		IEnumerable SciNamespace.Classes 
		{
			get 
			{
				CheckChildren();
				// Both lists are wrapped anew from children on every read, and deleted elements
				// are filtered out.
				return new FilterDeletedEnumerable(new ClassEnumerable(children));
			}
		}

		IEnumerable SciNamespace.Namespaces 
		{
			get 
			{
				CheckChildren();
				return new FilterDeletedEnumerable(new NamespaceEnumerable(children));
			}
		}

		SciNamespace SciNamespace.ParentNamespace()
		{
			return parentNamespace;
		}
		#endregion

		#region SciContainer

		public override IEnumerable Objects
		{
			get 
			{
				// Every read passes through CheckChildren first; the stored children enumerable
				// itself is returned.
				CheckChildren();
				return children;
			}
		}

		// adds new empty file to project and allocates file for it
		// returns new file source code path, or null if failed
		protected string AddNewFile(string unitName, string text)
		{
			string path = null;
			// The arrival-file scope is disposed when the using block ends, even if newDelphiFile
			// throws.
			using (project.OpenArrivalFile())
			{                
                path = IdeUtil.newDelphiFile(project, unitName, text);
			}

			return path;
		}

		private bool AllocateFile()
		{
			// A namespace without a UnitNode gets a new unit whose name and initial text come from
			// a FactoryUnit bound to this namespace. The file is then parsed into node so the
			// class can be inserted into it.
			if (!HasUnit())
			{
                FactoryUnit unit = new FactoryUnit();
                unit.SelectNamespace(this);
				// Generate unit name
				string fileName = AddNewFile(unit.QualifiedName, unit.GetText());
				if (fileName != null)
				{
					LoadNode(fileName);
					return true;
				}
				return false;
			}
			return true;
		}

		// Makes the name of the pasted element unique inside this container
		private SciElement FixupPastedObject(SciObject obj)
		{
			SciElement element = obj as SciElement;
			if (element == null) return null;
			string type = SourceUtil.GetSafeTypeName(element.Name, this);
			if (!element.CanSetName( type ))
				return null;
			element.Name = type;
			return element;
		}

        public override SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			if (!CanPaste(obj, anchor, before))
				return null;
            TextElement te = obj as TextElement;
            if (te == null) return null;
			// The incoming name is made unique first. For example, "TFoo" becomes "TFoo1" when a
			// child already uses "TFoo", and "TFoo1" becomes "TFoo2", because NextAutomaticName
			// appends or increments a trailing number.
			string type = SourceUtil.GetSafeTypeName(te.Name, this);
			if (!te.CanSetName( type )) return null;
            // Namespaces are added only in memory as arrivals; no file is allocated for them.
            if (te is TextNamespace)
            {
                return AddNamespace(type);
            }
			// Inserting class/type
			// allocate unit
            if (!AllocateFile()) return null;
            TextClass tc = te as TextClass;
            if (tc == null) return null;
			te.Name = type;
			// EnableGettingCreatedElement runs before the edits and GetCreatedElement after them;
			// the returned element comes from that pair, not from tc.
			EnableGettingCreatedElement();
			using (project.OpenArrivalFile())
			{
                ASTUpdater ast4this = GetFile().GetASTUpdater(base.node);                
                // The declaration goes into the interface section after a leading line break.
                // Implementation text is inserted only when CreateTypeImplementation returns
                // non-null.
                string typeText = "\r\n" + tc.GetText();
                ast4this.InsertTypeDeclaration(typeText, InsertLocation.InterfaceSection);
                typeText = tc.CreateTypeImplementation(type);
				if (typeText != null)
                    ast4this.InsertTypeImplementation(typeText);
			}
			return GetCreatedElement();
		}

		private void LoadNode(string fileName)
		{
			this.node = project.Project.ParserGoal(fileName);
		}

		private bool HasUnit()
		{
			// Unit always has namespace - we do not need to check
			// What we have to check is unit code presence
			return (this.node is UnitNode);
		}

        /// <summary>
        /// Query if given object(s) could be pasted into this container
        /// </summary>
        /// <param name="obj">object or ElementList for paste</param>
		/// <param name="anchor">where should be inserted</param>
		/// <param name="before">if true - insert befor anchor, else - after anchor</param>
		public override bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			// obj can be namespace or class
			if (obj is TextNamespace) return true;
			// Anchor and position are not consulted; only the kind of object decides.
			if (obj is TextClass) return  true;
			return false;
		}

		#endregion

		#region SciScope
		// declared elements
		IEnumerable SciScope.DeclaredElements 
		{
			// Returns null rather than an empty enumerable.
			get { return null; }
		}

		bool SciScope.IsDeleted
		{
			get { return deleted; }
		}

		/// <summary>
		/// This overload, both VisitExpressions and both VisitStatements are empty; only the
		/// referenced-element overload does work.
		/// </summary>
		void SciScope.VisitReferences( SciReferenceVisitor visitor )
		{
		}
		void SciScope.VisitReferences( SciReferenceVisitor vistior, SciElement referencedElement)
		{
			VisitReferences( vistior, referencedElement);
		}

		void SciScope.VisitExpressions( SciExpressionVisitor visitor )
		{
		}

		void SciScope.VisitExpressions( SciExpressionVisitor visitor, int expressionKind )
		{
		}

		void SciScope.VisitStatements( SciStatementVisitor visitor )
		{
		}

		void SciScope.VisitStatements( SciStatementVisitor visitor, int statementKind )
		{
		}

		#endregion
		/// <summary>
		/// Forwards the same visitor and target first to each non-deleted child namespace, then to
		/// each non-deleted child class.
		/// </summary>
		protected override void VisitReferences( SciReferenceVisitor vistior, SciElement referencedElement)
		{
			// namespaces
			foreach (SciNamespace nsp in ((SciNamespace)this).Namespaces)
				(nsp as SciElement).VisitReferences( vistior, referencedElement);
			// classes
			foreach (SciClass cls in (this as SciNamespace).Classes)
				(cls as SciElement).VisitReferences( vistior, referencedElement);
		}
	}
}
