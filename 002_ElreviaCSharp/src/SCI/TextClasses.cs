using System.Collections;

using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	////////////////////////////////////////////////////////////////////////////////////
	
	/**
	 * A TextObject is a SciObject that provides only limited functionality and is
	 * mainly used as a return value for the Copy() method.
	 */
	internal partial class TextObject : SciObject
	{
		// instance variables - these store the data
		private string text;
		private string language;
		private SciProject project;
		private SourceUserData data;
		
		protected TextObject(TextObject obj)
		{
			// UserData is not copied, so a copy starts with its own fresh user data.
			text = obj.text;
			language = obj.language;
			project = obj.project;
		}
		
		protected TextObject(string language)
		{
			this.language = language;
		}
		
		protected TextObject(SciProject project)
		{
			this.project = project;
		}
	
		internal TextObject(string language, string text)
		{
			this.text = text;
			this.language = language;
		}
		
		internal TextObject(SciProject project, string text)
		{
			this.text = text;
			this.project = project;
		}

		/**
		 * Prevents code duplication.
		 */
		protected void SetText(string text)
		{
			this.text = text;
		}
		
		// called by Paste() to paste object in a different container
		public virtual SciObject Copy()
		{
			return new TextObject(this);
		}
		
		///////////////////////////////////////////////////
		////// SciObject interface
		
		public string Language
		{
			get
			{
				return language;
			}
		}
		
		public SciProject Project
		{
			get
			{
				return project;
			}
		}
		
		public SciProject SciProject
		{
			get
			{
				return project;
			}
		}

		public SciFile ContainingFile
		{
			get
			{
				SciScope container = ContainingScope;
				if (container == null)
				{
					return null;
				}
				return ((SciObject)container).ContainingFile;
			}
		}

		public SciScope ContainingScope
		{
			get
			{
				// Text objects are detached from any scope, so ContainingFile is always null as
				// well.
				return null;
			}
		}

		public SciTextPositions Positions
		{
			get
			{
				return NoDefTextPositions.Instance;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
		}

		public string GetText()
		{
			return text;
		}
		
		public bool ReadOnly
		{
			get
			{
				return true;
			}
		}
		
		public SciUserData UserData
		{
			get
			{
				if (data == null)
				{
					data = new SourceUserData();
				}
				return data;
			}
		}
		
		public SciObject Cut()
		{
			return null;
		}

		public bool CanCut()
		{
			return false;
		}
		
		public void Delete()
		{
		}

		public bool CanDelete()
		{
			return false;
		}

		public SciObject Replace(SciObject newObject)
		{
			return null;
		}

		public bool CanReplace(SciObject newObject)
		{
			return false;
		}

	} // of TextObject

	
	////////////////////////////////////////////////////////////////////////////////////
	
	/**
	 * A TextElement is a SciElement that provides only limited functionality and is
	 * mainly used as a return value for the Copy() method.
	 */
	internal partial class TextElement : TextObject, SciElement
	{
		/// <summary>An element made from text alone is in no file until it is pasted.</summary>
		public bool IsPersistent { get { return false; } }


		// instance variables - these store the data
		private SciElementKind kind;
		private string prefix;
		private string name;
		private string postfix;
		
		/**
		 * Creates a copied element
		 */
		protected TextElement(TextElement element) : base (element)
		{
			Init(element.kind, element.prefix, element.name, element.postfix);
		}

		/**
		 * Creates a copied element.		 
		 * This is a little bit trickier since what we think should be en element is
		 * really just a remnant of an element. So we rely on positions as produced by
		 * the parser.
		 *
		 * This method must also cope correctly with error nodes.
		 */
		internal TextElement( SourceElement element ) : base(element.project)
		{
			string text = element.Text;
			string name = null;
			string postfix = null;

			NamedNode nnode = element.Node as NamedNode;
			if ( nnode != null ) {
				Node nameNode = nnode.name;
				if ( nameNode != null ) {
					// Name positions are absolute, so they are rebased against the node's start to
					// index into the element's text.
					int startPos = nameNode.startLoc - nnode.startLoc;
					int endPos = nameNode.endLoc - nnode.startLoc;
					// The text is split into prefix, name and postfix; the substrings are taken
					// before text is shortened because they index the original text.
					postfix = text.Substring(endPos);
					name = text.Substring(startPos, endPos-startPos);
					text = text.Substring(0, startPos);
				}
			}

			// Without a name node, postfix stays null and the whole text becomes the prefix.
			Init(element.Kind, text, name, postfix);
			UpdateText();
		}

		internal TextElement( string language, SciElementKind kind, string prefix, string name, string postfix ) : base(language)
		{
			Init(kind, prefix, name, postfix);
			UpdateText();
		}
		
		private void Init(SciElementKind kind, string prefix, string name, string postfix)
		{
			this.kind = kind;
			this.prefix = prefix;
			this.name = name;
			this.postfix = postfix;
		}

		private void UpdateText()
		{
			// With a null postfix the name is left out of the text, so renaming is only possible
			// when a postfix exists (see CanSetName).
			SetText(postfix == null ? prefix : prefix + name + postfix);
		}
		
		// SciObject:
		
		public override SciObject Copy()
		{
			return new TextElement(this);
		}

		// SciElement:

		public string QualifiedName
		{
			get
			{
				SciElement scope = ContainingScope as SciElement;
				// ContainingScope is always null here, so this returns just the name.
				return (scope == null) ? name : scope.QualifiedName + '.' + name;
			}
		}

		public SciElementKind Kind
		{
			get
			{
				return kind;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				// Names that are rejected are ignored silently instead of throwing.
				if( CanSetName(value) ) {
					name = value;
					UpdateText();
				}
			}
		}
		
		public SciTagList TagList
		{
			get
			{
				return null;
			}
		}
		
		public SciProperties SciProperties
		{
			get
			{
				return null;
			}
		}

		public string DeclarationText
		{
			get
			{
				return null;	// same as in SourceElement
			}
		}

		public bool Deleted
		{
			get
			{
				return false;
			}
		}

		public long TimeStamp
		{
			get
			{
				return 0;
			}
		}

		public void VisitReferences(SciReferenceVisitor visitor)
		{
		}

		public void VisitReferences(SciReferenceVisitor visitor, SciElement element)
		{
		}

		public void VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
		}

		public bool CanSetName(string name)
		{
			if ( postfix == null ) {
				return false;	// ans: don't know how to insert name since there is no end syntax
			}
			if ( name == null ) {
				return false;
			}
			if ( name.Length == 0 ) {
				return false;	// name cannot be empty string or null
			}
			return true;
		}

		public bool CanMoveTo(SciContainer container, SciObject anchor, bool before)
		{
			return false;
		}

		public SciElement MoveTo(SciContainer container, SciObject anchor, bool before)
		{
			return null;
		}


	} // of TextElement


	////////////////////////////////////////////////////////////////////////////////////
	
	/**
	 * A TextClass is a SciClass that provides only limited functionality and is
	 * mainly used as a return value for the Copy() method.
	 */
	internal partial class TextClass : TextElement, SciClass
	{
		/// <summary>A C# class here is declared in one part.</summary>
		bool SciClass.IsSingleParted { get { return true; } }
		System.Collections.Generic.List<SciClassPart> SciClass.Parts { get { throw new System.NotSupportedException("Class is single parted"); } }

	
		// TextClass:
		
		protected TextClass(TextClass element) : base(element)
		{
		}

		internal TextClass(SourceClass element) : base(element)
		{
		}
		
		internal TextClass(string language, SciElementKind kind, string prefix, string name, string postfix) : base (language, kind, prefix, name, postfix)
		{
		}
		
		public override SciObject Copy()
		{
			return new TextClass(this);
		}

		// SciContainer:
		
		public System.Collections.IEnumerable Objects
		{
			get
			{
				return EmptyEnumerable.Instance;
			}
		}
		
		public SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		public bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		/**
		 * Not supported.
		 * @see <u>SciNamespace.DeclaredElements</u>
		 */
		public System.Collections.IEnumerable DeclaredElements
		{
			get
			{
				return EmptyEnumerable.Instance;
			}
		}
		
		// SciScope:

		public bool IsDeleted
		{
			get
			{
				// not implemented this version
				return false;
			}
		}

		public void VisitExpressions(SciExpressionVisitor visitor)
		{
		}

		public void VisitExpressions(SciExpressionVisitor visitor, int kind)
		{
		}

		public void VisitStatements(SciStatementVisitor visitor)
		{
		}

		public void VisitStatements(SciStatementVisitor visitor, int kind)
		{
		}

		// SciClass:
		
		public SciNamespace ContainingNamespace
		{
			get
			{
				// ContainingScope is null for text objects, so these searches find nothing and
				// return null.
				for (SciScope current = ContainingScope; current != null; current = ((SciObject)current).ContainingScope)
				{
					if (current is SciNamespace)
					{
						return (SciNamespace)current;
					}
				}
				return null;
			}
		}

		public SciClass ContainingClass
		{
			get
			{
				for (SciScope current = ContainingScope; current != null; current = ((SciObject)current).ContainingScope)
				{
					if (current is SciClass)
					{
						return (SciClass)current;
					}
				}
				return null;
			}
		}

		public System.Collections.IEnumerable Members
		{
			get
			{
				return EmptyEnumerable.Instance;
			}
		}

		public System.Collections.IEnumerable Fields
		{
			get
			{
				return EmptyEnumerable.Instance;
			}
		}

		public System.Collections.IEnumerable Methods
		{
			get
			{
				return EmptyEnumerable.Instance;
			}
		}

		public System.Collections.IEnumerable Classes
		{
			get
			{
				return EmptyEnumerable.Instance;
			}
		}

		public System.Collections.IEnumerable Inheritances
		{
			get
			{
				return EmptyEnumerable.Instance;
			}
		}

		public SciInheritanceList ImplementsList
		{
			get
			{
				// not returning a EmptyEnumerable since it is not of type SciInheritanceList
				return null;
			}
		}

		public SciInheritanceList ExtendsList
		{
			get
			{
				// not returning a EmptyEnumerable since it is not of type SciInheritanceList
				return null;
			}
		}
		
		public string Namespace
		{
			get
			{
				SciNamespace ns = ContainingNamespace;
				return (ns == null) ? null : ns.QualifiedName;
			}
		}

	} // of TextClass
	
} // of namespace Elrevia.CSharp.SCI
