using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Delphi;
using Elrevia.Delphi.SCI;
using Elrevia.Delphi;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// A base class for symbol browser tree nodes (and also still usefull kind of abstract sci object
	/// </summary>
	internal abstract class SourceObject : Elrevia.SCI.SciObject
	{
		internal SourceProject	project;
		internal SciScope		parent;
		/// <summary>
		/// cattr and patr are set together by SetPersistantState: cattr makes NodeIdenticalTest
		/// report a change, and patr keeps the object from being deleted in Update.
		/// </summary>
		private bool cattr = false, patr = false;
		private string tempUniq = null;
		internal abstract string UniqueName {get;}
		protected Node node;
		internal SourceUserData userData;
		protected bool deleted;
			
		internal SourceObject(SourceProject project, SciScope scope, Node node)
		{
			this.project = project;
			this.parent = scope;
			this.node = node;
		}

		/// <summary>
		/// Gets or sets the node
		/// </summary>
		virtual public Node Node
		{
			get{return node;}
			set{node = value;}
		}

		/// <summary>
		/// Checks whether the word is a keyword other than string
		/// </summary>
		/// <param name="word"></param>
		/// <returns></returns>
		protected bool IsNonTypeKeyword(string word)
		{
			// "string" is a keyword but can also be a type name, so it is not counted as a
			// non-type keyword here.
			return Scanner.IsKeyword(word) && string.Compare(word, "string", true) != 0;
		}

		protected bool IsKeyword(string word)
		{
			return Scanner.IsKeyword(word);
		}

		/// <summary>
		/// Gets the file containing the node
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		internal SourceFile FileFrom(Node node)
		{
			if (node != null)
				return project.FileFromMarker(node.fileMarker, node.startLoc);
			// A null node gives a file with an empty name, not null, so callers still get a file
			// object.
			return new SourceFile(project, "");
		}

		/// <summary>
		/// Gets the name of the file containing this object
		/// </summary>
		internal string FileName
		{
			get 
			{
				if (this.FileObject == null)
					return string.Empty;
				return this.FileObject.Filename;
			}
		}

		/// <summary>
		/// Returns the temporary unique name, if some name is set, otherwise unique name; sets or resets the temporary unique name.
		/// </summary>
		internal string TempUniqueName
		{
			// Keeps the name an object had when last reported, so a rename can be sent with its
			// old name.
			get {return tempUniq == null ? UniqueName : tempUniq;}
			set {tempUniq = value;}
		}

		/// <summary>
		/// Gets compiled node for this object instance, if the object derives some compiled node already made by IDE.
		/// </summary>
		/// <returns></returns>
		private CompiledNode GetCompiledNode()
		{
			SourceObject cur = this;
			while (cur != null)
			{
				SourceElement el = cur as SourceElement;
				if (el != null && el.typeDecl != null)
					return el.typeDecl;
				cur = (SourceObject)cur.parent;
			}
			return null;
		}

		/// <summary>
		/// Creates ast updater for the node in context of this object and compiled node context
		/// </summary>
		/// <param name="node">the node to create AST updater for</param>
		/// <returns>updater</returns>
		internal ASTUpdater GetASTUpdater(Node node)
		{
			SourceFile file = FileFrom(node);
			if (file != null)
				return file.GetUpdaterFromCache(GetCompiledNode());
			return null;
		}

		internal virtual string TextFor(Node n)
		{
			// The file is looked up from this object's node, not from n, and n is then read as
			// text from that file.
			SourceFile f = FileFrom(node);
			if (f != null)
				return f.TextFor(n);
			return null;
		}

		/// <summary>
		/// Might be overriden, but versatile enough. Deletes the stored node.
		/// </summary>
		protected void DeleteNode()
		{
			if (node != null)
			{
				ASTUpdater updater = GetASTUpdater(node);
				if (updater != null)
					updater.DeleteNode(node);
			}
		}

		/// <summary>
		/// Replaces the text of the node.
		/// </summary>
		/// <param name="node">node to replace</param>
		/// <param name="value">new text</param>
		protected void ReplaceNode(Node node, string value)
		{
			if (node == null)
				return;
			ASTUpdater updater;
			// The IDE is held across the lookup and the edit, so the updater stays valid while it
			// changes the tree.
			using (project.requestIDE())
			{
				updater = GetASTUpdater(node);
				if (updater != null)
					updater.ReplaceNode(node, value);
			}
		}

		/// <summary>
		/// Marks this symbol deleted, making it not to accessible
		/// </summary>
		internal virtual void MarkDeleted()
		{
			if (deleted)
				return;
			deleted = true;
		}

		/// <summary>
		/// Deletes th underlying AST node, may be overriden
		/// </summary>
		internal virtual void Delete()
		{
			if (!deleted)
			{
				// Marked deleted before the node is removed, so any callback during deletion sees
				// the object as gone.
				MarkDeleted();
				using (project.requestIDE())
				{
					DeleteNode();
				}
			}
		}

		internal bool IsDeleted
		{
			get {return deleted;}
		}

		/// <summary>
		/// Can be used to determine "editability" of the object
		/// Cannot return true, when does not the node or the ast. not return true when deleted
		/// </summary>
		internal bool Editable
		{
			get {return (node != null && !deleted && !project.IsDeleted());}
		}

		internal virtual SourceTextKind TextKind 
		{
			get{return SourceTextKind.Unknown;}
		}

		internal virtual string Text
		{
			get
			{
				SourceFile f = this.FileObject;
				if (f != null)
					return f.TextFor(node);
				return "";
			}
		}

		internal virtual SciObject GetTextObject()
		{
			return new SourceText(TextKind, Text);
		}

		internal SourceFile FileObject
		{
			get
			{
				return FileFrom(node);
			}
		}

		/// <summary>
		/// Ensures the children of this object are created.
		/// </summary>
		internal void EnsureSymbols()
		{
			// Children are built only once; null from GetChildren means none have been made yet.
			if (GetChildren() == null)
				Adopt(GetChildrenFor(Data));
		}

		internal virtual System.Collections.IEnumerable GetChildren()
		{
			return null;
		}

		internal virtual object Data
		{
			get{return node;}
			set
			{node = value as Node;}
		}

		internal virtual System.Collections.IEnumerable GetChildrenFor(object data)
		{
			return null;
		}

		internal virtual void Adopt(System.Collections.IEnumerable children)
		{}

		protected virtual bool IsArrival
		{
			get{return false;}
		}

		protected virtual void ResetArrival()
		{}//in practice, we do not really need Arrival here, as arrivals are somehow matched, so far, it is usefull for types

		/// <summary>
		/// Method may return SciAttributeSection for object, for documentation purpose, declared before Node.startLoc, or after Node.startLoc
		/// </summary>
		/// <param name="before"></param>
		/// <returns></returns>
		public SciAttributeSection GetAttributeSection(bool before)
		{
			return new SourceAttributeSection(this);
		}

		/// <summary>
		/// Returns true when a change should be reported: the object was flagged by
		/// SetPersistantState, or its node's code no longer matches node2.
		/// </summary>
		private static bool NodeIdenticalTest(SourceObject topObject, Node node2)
		{
			bool res = topObject.cattr || topObject.node != null && 
				(!(topObject.node.GetCode() == node2.GetCode()));
			return res;
		}

		/// <summary>
		/// This sets this object possible new states after change of source or AST.
		/// </summary>
		/// <param name="newUniqName"></param>
		protected virtual void SetPersistantState(string newUniqName)
		{
			patr = cattr = true;
		}

		/// <summary>
		/// Resets the persistent state.
		/// </summary>
		protected virtual void ResetPersistantState()
		{
			patr = cattr = false;
		}

		/// <summary>
		/// To be overridden, returns wether some newly collected node is idetical with may be actuall projected and expanded (in the TV) counterpart
		/// </summary>
		/// <param name="newObject"></param>
		/// <param name="newUniqName"></param>
		/// <returns></returns>
		protected virtual bool IsIdentical(SciObject newObject, string newUniqName)
		{
			return false;
		}

		/// <summary>
		/// Finds among the old children the one identical with the new symbol.
		/// </summary>
		/// <param name="oldChildren"></param>
		/// <param name="newSymbol"></param>
		/// <returns></returns>
		private SourceObject IdenticalObject(IEnumerable oldChildren, SourceObject newSymbol)
		{
			foreach (SourceObject child in oldChildren)
			{
				if (child.IsIdentical(newSymbol, newSymbol.UniqueName))
					return child;
			}
			return null;
		}

		/// <summary>
		/// Mark objects deleted if there is absolutely not a match, and may have possibly change
		/// </summary>
		/// <param name="updates"></param>
		internal virtual void Update(object data, IList updates, bool recursive)
		{
			IEnumerable oldChildren = GetChildren();
			if (oldChildren != null)
			{
				IEnumerable newChildren = GetChildrenFor(data);
				if (newChildren != null)
				{
					Hashtable oldTable = new Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default); 
					string oldUniqueName;
					foreach (SourceObject old in oldChildren)
					{
						oldUniqueName = old.UniqueName;
						if (oldUniqueName != null) //attr sections should have null unique name
							oldTable[oldUniqueName] = old;
					}
					// search arrivals and deletions
					Hashtable newUniqueNames = new Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default); 
					foreach (SourceObject newNext in newChildren)
					{
						oldUniqueName = newNext.UniqueName;
						if (oldUniqueName != null)
							newUniqueNames[oldUniqueName] = newNext;
					}
					// When both sides have no named children the tree stays as it is, and only
					// Data is refreshed.
					if (newUniqueNames.Count != 0 || oldTable.Count != 0) //skip process when no children..this is a trunk symbol (hully symbol context provider level) update (fake update for file deps in Update due to Scanner absence)
					{
						IList newChildLst = new ArrayList();
						string newUniqueName;
						SourceObject foundMatch;
						if (updates != null)
						{
							foreach (SourceObject old in oldChildren)
							{
								newUniqueName = old.UniqueName;
								// Objects flagged by SetPersistantState are never deleted here,
								// even when their name has gone.
								if (!old.patr)
								{
									if (newUniqueName == null || newUniqueNames[newUniqueName] == null)
									{
										// New arrivals are kept, since they may not have reached
										// the new parse yet.
										if (!old.IsArrival)
										{
											old.MarkDeleted();
											updates.Add(new SourceElementChange(SciChangeKind.Delete, old, old.TempUniqueName));
										}
									}
								}
							}
						}
						foreach (SourceObject newChild in newChildren)
						{
							// Unnamed children, such as attribute sections, are always added as
							// new.
							if (newChild.UniqueName == null)
								foundMatch = null;
							else 
							{
								foundMatch = IdenticalObject(oldChildren, newChild);
								if (foundMatch == null)
									foundMatch = oldTable[newChild.UniqueName] as SourceObject;
							}
							if (foundMatch == null)
							{
								if (updates != null)
								{
									updates.Add(new SourceElementChange(SciChangeKind.Insert, newChild, newChild.UniqueName));
								}
								newChild.TempUniqueName = newChild.UniqueName;
								newChildLst.Add(newChild);
							}
							else
							{
								foundMatch.ResetArrival();
								SourceElement oldElement = foundMatch as SourceElement;
								SourceElement newElement = newChild as SourceElement;
								string oldUniqueName2 = foundMatch.TempUniqueName;
								// The name differs from the last reported one, so a rename is
								// reported with the old name.
								if (foundMatch.UniqueName != oldUniqueName2)
								{
									if (updates != null)
										updates.Add(new SourceElementChange(SciChangeKind.Change, newChild, oldUniqueName2));
									foundMatch.TempUniqueName = foundMatch.UniqueName;
								}
								else if (oldElement != null && oldElement.node != null)
								{
									if (newElement != null && newElement.node != null)
									{
										if (updates != null && NodeIdenticalTest(oldElement, newElement.node))
										{
											updates.Add(new SourceElementChange(SciChangeKind.Change, oldElement, newChild.TempUniqueName));
										}
									}
								}
								// changes node offsets
								if (oldElement != null && newElement != null)
								{
									// A matched old object takes the new node and typeDecl, so
									// offsets follow the edited text while the object keeps its
									// identity.
									oldElement.Node = newElement.Node;
									oldElement.typeDecl = newElement.typeDecl;
								}
								newChildLst.Add(foundMatch);
								if (recursive)
									foundMatch.Update(newChild.Data, updates, true);
							}
						}
						Adopt(newChildLst);
					}
				}
			}
			Data = data;
			// A re-parsed object counts as live again, even if it was marked deleted before.
			deleted = false;
		}

		#region Elrevia.SCI.SciObject
		/// <summary>
		/// For serving SCI language of the scobject
		/// </summary>
		public string Language
		{
			get
			{
				return "delphi";
			}
		}

		Elrevia.SCI.SciProject Elrevia.SCI.SciObject.Project
		{
			get
			{
				return project;
			}
		}

		internal Elrevia.SCI.SciProject SciProject
		{
			get
			{
				return project;
			}
		}

		Elrevia.SCI.SciFile Elrevia.SCI.SciObject.ContainingFile
		{
			get
			{
				return this.FileObject;
			}
		}

		Elrevia.SCI.SciScope Elrevia.SCI.SciObject.ContainingScope
		{
			get
			{
				return parent;
			}
		}

		string Elrevia.SCI.SciObject.GetText()
		{
			return Text;
		}

		bool Elrevia.SCI.SciObject.ReadOnly
		{
			get
			{
				return !Editable;
			}
		}

		Elrevia.SCI.SciTextPositions Elrevia.SCI.SciObject.Positions
		{
			get
			{
				SciTextPositions res;
				if (node != null)
				{
					// Node offsets are used; without a node both positions are -1.
					res.StartOffset = node.startLoc;
					res.EndOffset = node.endLoc;
				}
				else
				{
					res.StartOffset = -1;
					res.EndOffset = -1;
				}
				return res;
			}
		}

		Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData
		{
			get
			{
				if (userData == null)
					userData = new SourceUserData();
				return userData;
			}
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Copy()
		{
			if (Editable)
				return GetTextObject();
			return null;
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Cut()
		{
			if (Editable)
			{
				// The text is taken before Delete, which removes the node it comes from.
				SciObject to = GetTextObject();
				Delete();
				return to;
			}
			return null;
		}

		bool Elrevia.SCI.SciObject.CanCut()
		{
			return Editable;
		}

		void Elrevia.SCI.SciObject.Delete()
		{
			if (CanDelete())
				Delete();
		}

		public virtual bool CanDelete()
		{
			return Editable;
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Replace(Elrevia.SCI.SciObject newObj)
		{
			if (CanReplace(newObj))
			{
				ReplaceNode(node, newObj.GetText());
				return newObj;
			}
			return null;
		}

		/// <summary>
		/// The explicit interface version checks only Editable, while the public CanReplace also
		/// needs a matching, known text kind.
		/// </summary>
		bool Elrevia.SCI.SciObject.CanReplace(Elrevia.SCI.SciObject newObj)
		{
			return Editable;
		}

		public bool CanReplace(SciObject newObj)
		{
			if (Editable)
			{
				SourceObject source = newObj as SourceObject;
				return source != null && source.TextKind == TextKind && TextKind != SourceTextKind.Unknown;
			}
			return false;
		}
		#endregion Elrevia.SCI.SciObject
	}
}
