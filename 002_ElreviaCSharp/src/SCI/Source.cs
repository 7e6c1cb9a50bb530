using System;
using System.IO;
using System.Collections;

using Elrevia.Studio;
using Elrevia.Studio.ToolsAPI;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	internal class Position
	{
		internal int Line;
		internal int Column;

		internal Position(int line, int column)
		{
			this.Line = line;
			this.Column = column;
		}
	}

	internal class NoDefTextPositions
	{
		/// <summary>
		/// Both offsets of the shared instance are -1 to mark an object with no node and therefore
		/// no place in the text.
		/// </summary>
		private const int NO_DEF_TEXT_POSITION = -1;
		private static SciTextPositions textPositions;

		static NoDefTextPositions()
		{
			textPositions = new SciTextPositions();
			textPositions.StartOffset = NO_DEF_TEXT_POSITION;
			textPositions.EndOffset = NO_DEF_TEXT_POSITION;
		}

		internal static SciTextPositions Instance
		{
			get
			{
				return textPositions;
			}
		}
	}

	internal class SourceUserData : Hashtable, SciUserData
	{
		public SourceUserData()
		{
		}
	}

	internal abstract partial class SourceObject : SciObject
	{
		private Node node;
		internal SourceProject project;
		internal SciScope scope;
		internal SourceUserData userData;

		protected bool deleted;

		internal abstract string UniqueName
		{
			get;
		}

		string oldUniqueName = null;

		internal SourceObject(SourceProject project, SciScope scope, Node node)
		{
			this.project = project;
			this.scope = scope;
			this.node = node;
		}

		internal virtual Node Node
		{
			get { return node; }
		}

		/// <summary>
		/// Makes the language project current before the offset lookups, which are static calls on
		/// Sources.
		/// </summary>
		internal static SourceFile GetFile(SourceProject project, Node node)
		{
			project.LangProject.MakeCurrent();
			if (node != null && Sources.OffsetValid(node.startLoc))
			{
				Location loc = Sources.OffsetToLocation(node.startLoc);
				return project.FileFor(loc.fileIndex);
			}

			// With no node or an invalid offset, a file with an empty name is returned instead of
			// null, so callers can still ask it for text or an updater.
			return new SourceFile(project, string.Empty);
		}

		internal static CodeUpdater GetUpdater(SourceProject project, Node node)
		{
			SourceFile updateFile;

			updateFile = GetFile(project, node);

			return GetUpdater(updateFile);
		}

		private static CodeUpdater GetUpdater(SourceFile updateFile)
		{
			if (updateFile != null)
				return updateFile.Updater;
			else
				return null;
		}

		// Given offsets are global offsets, not index-relative offsets.
		internal void DeleteText(SourceFile updateFile, int startLoc, int endLoc)
		{
			using (project.Changing())
			{
				CodeUpdater updater;
				if ((updater = GetUpdater(updateFile)) != null)
				{
					// Removes endLoc minus startLoc characters; for example startLoc 120 and
					// endLoc 150 deletes 30 characters starting at 120.
					updater.Delete(startLoc, endLoc - startLoc);
				}
			}
		}

		internal void DeleteNode(Node node)
		{
			if (node == null)
				return;
			SourceFile updateFile  = GetFile(project, node);
		    // Deletion starts at markLoc while replacement starts at startLoc, so a delete can
		    // take a different span than a replace.
		    DeleteText(updateFile, node.markLoc, node.endLoc);  
		}

		protected void ReplaceNode(Node node, string value)
		{
			if (node == null)
				return;
			using (project.Changing())
			{
				CodeUpdater updater;
				if ((updater = GetUpdater(project, node)) != null)
				{
					// The old span is removed before the new text is inserted at the same start
					// offset, so the insert does not shift the removed range.
					updater.Delete(node.startLoc, node.endLoc - node.startLoc);
					updater.Add(node.startLoc, value);
				}
			}
		}

		internal void MarkDeleted()
		{
			deleted = true;
		}

		internal virtual void Delete()	// user
		{
			// The deleted flag makes a second Delete a no-op, so the text is not removed twice.
			if (!deleted)
			{
				MarkDeleted();
				DeleteNode(node);
			}
		}

		internal bool Deleted
		{
			get { return deleted; }
		}

		internal virtual bool Modifiable
		{
			// Editing is refused when there is no node, the object is deleted, or the project is
			// out of date, since the offsets could then be wrong.
			get { return node != null && !deleted && !project.OutOfDate; }
		}

		internal string Text
		{
			get
			{
				SourceFile file = this.File;
				if (file != null)
					return file.TextFor(node);
				else
					return string.Empty;
			}
		}

		internal SourceFile File
		{
			get { return GetFile(project, node); }
		}

		// by derived types
		protected string OldUniqueName
		{
			get
			{
				// The first read stores the current unique name, which later reparses compare
				// against to detect renames.
				if (oldUniqueName == null)
					oldUniqueName = UniqueName;
				return oldUniqueName;
			}

			set { oldUniqueName = value; }
		}

		/// <summary>
		/// Allow asking the project to ensure the object has children.
		/// </summary>
		internal void EnsureChildren()
		{
			// Children are built and adopted only when none exist yet; existing children are left
			// alone.
			if (GetChildren() == null)
			{
				Adopt(GetChildrenFor(Data));
			}
		}
		/// <summary>
		/// returns an list of children, but we must never "Adopt" them here.
		/// </summary>
		/// <returns></returns>
		internal virtual IEnumerable GetChildren()	// by derived types
		{
			return null;
		}

		/// <summary>
		/// Data.set sets the current node used for document-derived data.
		/// </summary>
		internal virtual object Data
		{
			get { return node; }
			set
			{
				node = value as Node;
			}
		}

		/// <summary>
		/// returns an list of children. Only called internally.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		internal virtual IEnumerable GetChildrenFor(object data)	// by derived types
		{
			return null;
		}

		/// <summary>
		/// Adopt children into object, pruning away those no longer in tree.
		/// </summary>
		/// <param name="children"></param>
		/// <returns></returns>
		internal virtual void Adopt(IEnumerable children)	// by derived types
		{
		}

		//  Returns true if the SourceObject has been marked as an Arrival.
		//
		protected virtual bool IsArrival
		{
			get { return false; }
		}

		//  Resets the state of the element's Arrival flag.
		//
		protected virtual void ResetArrival()
		{
		}

		// Update this object and ideally moving as little state as possible.
		internal virtual void Update(object data, IList updates, bool recursive)
		{
			// children ...
			IEnumerable oldChildren = GetChildren(); 	// old children
			// Objects that never built their children skip child matching entirely and only take
			// the new data.
			if (oldChildren != null)
			{
				IEnumerable newChildren = GetChildrenFor(data); 	// new children
				if (newChildren != null)						// may have die'd
				{
					// Old and new children are matched by unique name; children whose name is null
					// are never matched, so each new one counts as an addition.
					Hashtable oldByUniqueName = new Hashtable(); // :: Cannot use ArrayList with SourceElements, since ArrayList.IndexOf calls Equals.

					// Initialize our hashtable with a list of the old objects.
					//
					foreach (SourceObject child in oldChildren)
					{
						string uniqueName = child.UniqueName;
						if (uniqueName != null)
							oldByUniqueName[uniqueName] = child;
					}

					Hashtable newByUniqueName = new Hashtable();

					// Initialize our hashtable with a list of the new objects.
					//
					foreach (SourceObject child in newChildren)
					{
						string uniqueName = child.UniqueName;
						if (uniqueName != null)
							newByUniqueName[uniqueName] = child;
					}

					// the following properly handles remove/delete and modify/update
					if (newByUniqueName.Count != 0 || oldByUniqueName.Count != 0)
					{
						ArrayList adoptedChildren = new ArrayList();

						// Check for items deleted in the new code and not yet marked as such.
						//
						if (updates != null)
						{
							// An old element with no new counterpart is reported deleted, unless
							// it is still flagged as an arrival.
							foreach (SourceObject oldChild in oldChildren)
							{
								SourceElement element = oldChild as SourceElement;
								if (element != null)
								{
									string uniqueName = oldChild.UniqueName;
									SourceObject newChild = null;
									if (uniqueName != null)
										newChild = newByUniqueName[uniqueName] as SourceObject;

									if ((newChild == null) && !oldChild.IsArrival)
									{
										FixElementDeleted(updates, element);
									}
								}
							}
						}


						// Iterate through each new object, searching for corresponding old objects.
						//
						foreach (SourceObject newChild in newChildren)
						{
							SourceObject oldChild = null;
							if (newChild.UniqueName != null)
								oldChild = oldByUniqueName[newChild.UniqueName] as SourceObject;
							SourceElement newElement = newChild as SourceElement;
							if (oldChild == null)
							{
								FixElementCreated(updates, newElement);

								// The new child's baseline name is set now so a later reparse does
								// not report it renamed.
								newChild.OldUniqueName = newChild.UniqueName;
								adoptedChildren.Add(newChild);
							}
							else
							{
								oldChild.ResetArrival();
								SourceElement oldElement = oldChild as SourceElement;
								string oldName = oldChild.OldUniqueName;

								// Check for old/new name differences. If the old/new names
								// differ, then we need to report the difference as a change
								// in the element.
								//
								if (oldChild.UniqueName != oldName)
								{
									FixElementChanged(updates, oldElement);
									oldChild.OldUniqueName = oldChild.UniqueName;
								}
								// :: When moving an element, the element doesn't produce a project delta. We don't know how
								// :: to produce a delta that exactly represents modifications, moves and deletions. Therefore,
								// :: we produce a change event for all elements that move -- whether or not they've been modified.
								else if (oldElement != null 
									&& oldElement.node != null
									&& newElement != null 
									&& newElement.node != null
									&& oldElement.node.GetCode() != newElement.node.GetCode())
								{
									FixElementChanged(updates, oldElement);
								}

								// The old object may need to move, so in case its node
								// changed, point it to the new node before adopting it.

								if (oldElement != null && newElement != null) oldElement.node = newElement.node;

								adoptedChildren.Add(oldChild);

								if (recursive)	// descend deep and update on old
									oldChild.Update(newChild.Data, updates, true);
							}
						}

						// descend deep, update the shallow and then adopt the children
						Adopt(adoptedChildren);
					}
				}
			}
			// The data is set only after the children have been matched, because GetChildren and
			// the name lookups above still read the old state.
			Data = data;	// awkward, but fixes nodes that assert on data
			// A reparse clears the deleted flag, so an object still in the tree becomes editable
			// again.
			deleted = false;	// deleted is reversed
		}

		internal static void FixElementChanged(IList updates, SourceElement changedElement)
		{
			if (null == updates || null == changedElement)
				return;

			string changedOldQualifiedName = changedElement.OldUniqueName; 

			updates.Add(new SourceElementChange(SciChangeKind.Changed, changedElement, changedOldQualifiedName));

			changedElement.ChangeTimeStamp(); 
		}

		internal static void FixElementDeleted(IList updates, SourceElement deletedElement)
		{
			if (null == updates || null == deletedElement)
				return;

			string deletedOldQualifiedName = deletedElement.OldUniqueName;

			updates.Add(new SourceElementChange(SciChangeKind.Deleted, deletedElement, deletedOldQualifiedName));

			deletedElement.ChangeTimeStamp(); 
		}

		internal static void FixElementCreated(IList updates, SourceElement createdElement)
		{
			if (null == updates || null == createdElement)
				return;

			// A created element has no earlier name, so its current unique name is recorded as the
			// old name.
			string createdOldQualifiedName = createdElement.UniqueName; 

			updates.Add(new SourceElementChange(SciChangeKind.Created, createdElement, createdOldQualifiedName));

			createdElement.ChangeTimeStamp(); 
		}

		public string Language
		{
			get { return "csharp"; }   
		}

		SciProject SciObject.Project
		{
			get { return project; }
		}

		internal SciProject SciProject
		{
			get { return project; }
		}

		SciFile SciObject.ContainingFile
		{
			get { return File; }
		}

		SciScope SciObject.ContainingScope
		{
			get { return scope; }
		}

		string SciObject.GetText()
		{
			return Text;
		}

		public bool ReadOnly
		{
			get { return !Modifiable; }
		}

		public virtual SciTextPositions Positions
		{
			get 
			{
				if (node == null)
					return NoDefTextPositions.Instance;

				SciTextPositions positions;

				// Offsets are global across files; subtracting the file's BaseLoc makes them
				// relative to that file.
				positions.StartOffset = node.startLoc - this.File.BaseLoc;
				positions.EndOffset = node.endLoc - this.File.BaseLoc;

				return positions;
			}
		}

		SciUserData SciObject.UserData
		{
			get
			{
				if (userData == null)
					userData = new SourceUserData();
				return userData;
			}
		}

		public virtual SciObject Copy()
		{
			return null;
		}

		/// <summary>
		/// With the base Copy returning null, a cut still deletes the text and then returns null.
		/// </summary>
		SciObject SciObject.Cut()
		{
			if (!CanCut())
				return null;
			SciObject copy = Copy();
			Delete();
			return copy;
		}

		public virtual bool CanCut()
		{
			return Modifiable;
		}

		void SciObject.Delete()
		{
			if (CanDelete())
				Delete();
		}

		public virtual bool CanDelete()
		{
			return Modifiable;
		}

		/// <summary>
		/// Only the text is swapped in; the object passed in is returned without being tied to this
		/// project's tree.
		/// </summary>
		SciObject SciObject.Replace(SciObject newObj)
		{
			if (((SciObject)this).CanReplace(newObj))
			{
				ReplaceNode(node, newObj.GetText());

				return newObj;
			}
			return null;
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			return Modifiable;
		}

		/// <summary>
		/// This public overload always returns false, while the interface version checks
		/// Modifiable; the result depends on which one the caller reaches.
		/// </summary>
		public bool CanReplace(SciObject newObj)
		{
			return false;
		}
	}
}
