/*
 * Keeps a WinForms ModelTree in step with the model. A full rebuild lists the model's non-deleted
 * top-level entities, gives each a placeholder child, then restores the previous selection by
 * path. UpdateNode later replaces a node's placeholder with its real children. UpdateTree applies
 * a ModelDelta piece by piece, removing deleted IDs, adding new ones and refreshing changed ones,
 * unless the delta asks for a full rebuild. Steps that touch nodes go through Control.Invoke when
 * the caller is off the tree's thread, and the private delegates mirror the overloads invoked that
 * way.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.Core.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.ModelView
{
	// ################################################
	/// <summary>
	/// Summary description for ModelTreeUpdater.
	/// </summary>
	internal class ModelTreeUpdater : IModelViewUpdater
	{

		//#################################################
		private ModelTree modelTree;
		/// <summary>
		/// When UpdateNode adds a child equal to this element, selection is fired on that child and
		/// the field is reset to null, so it takes effect at most once.
		/// </summary>
		private Element toBeExpanded = null;

		//#################################################
		public ModelTreeUpdater (ModelTree modelTree)
		{
			// Only the tree is stored; Model is read through it on every access.
			this.modelTree = modelTree;
		}

		#region interface IModelViewUpdater
		//#################################################
		//#################################################
		public ModelTree ModelTree
		{
			get
			{
				return modelTree;
			}
		}

		//#################################################
		//#################################################
		public Model Model
		{
		get
		{
			// May be null; DoTotalUpdate checks for that before doing anything.
			return modelTree.Model;
		}
		}

		//#################################################
		//#################################################
		public void UpdateNode (ElementTreeNode node, bool bExpand)
		{
			//#################################################
			if (node == null)
			{
				return;
			}

			//#################################################
			Element element = this.Model.findElement (node.ElementId);
			//#################################################
			if (element == null)
			{
				// An element that is no longer in the model leaves the node as it is and skips
				// expansion.
				return;
			}
			//#################################################

			//#################################################
			CompositeEnumerator enumerator = new CompositeEnumerator ();
			// Null when the element's kind of content is filtered out (see GetNodeContent); in
			// that case the node keeps its current children, including any placeholder.
			Enumeration children = GetNodeContent (element);
			//#################################################
			if (children != null)
			{
				// The model Enumeration is adapted to System.Collections.IEnumerator so that the
				// private UpdateNode overload, and Invoke's object array, can take it.
				enumerator.AddEnumerator (new IEnumeratorAdapter (children));

				//#################################################
				if ( modelTree.InvokeRequired )
				{
					// attempt to update outside the model tree 
					// event dispatching thread (are there other threads?)
					modelTree.Invoke (new UpdateNodeDelegate (this.UpdateNode), new object[] { node, enumerator });

				}
				else
				{
					// The second argument is an enumerator, so this call resolves to the private
					// overload that rebuilds the node's children, not back to this method.
					this.UpdateNode 
						(node, enumerator);
				}
			}
			//#################################################
			if (bExpand)
			{
				// Expansion is requested even when no children were found.
				node.Expand ();
			}
		}

		//#################################################
		//#################################################
		public void TotalUpdate ()
		{
			//#################################################
			if ( modelTree.InvokeRequired )
			{
				// attempt to update outside the model tree 
				// event dispatching thread (are there other threads?)
				modelTree.Invoke(new TotalUpdateDelegate (this.DoTotalUpdate));
			}
			else
			{
				// Control.Invoke is synchronous, so in either branch the rebuild has finished when
				// TotalUpdate returns.
				this.DoTotalUpdate();
			}
		}

		//#################################################
		//#################################################
		public void UpdateTree (ModelDelta delta)
		{
			//#################################################
			if (delta.isTotalUpdateRequired ())
			{
				// A delta flagged for total update is not applied piece by piece; the whole tree
				// is rebuilt instead.
				this.TotalUpdate ();
				return;
			}
		
			//#################################################
			modelTree.BeginUpdate ();
			{
				//#################################################
				this.updateDeletedElements (delta.getDeletedElements ());
				// Deletions run before additions. An ID that is both removed and re-added
				// therefore loses its old node first, and AddNodeChunk's already-present check
				// does not skip it. Changed elements are refreshed last.
				this.updateNewElements (delta.getNewElements ());
				this.updateChangedElements (delta.getChangedElements ());
			}
			// BeginUpdate and EndUpdate bracket all three passes, so the tree suppresses redrawing
			// until they are done.
			modelTree.EndUpdate ();
		}
		#endregion interface IModelViewUpdater

		//#################################################
		//#################################################
		private void DoTotalUpdate ()
		{
			//#################################################
			if (Model == null)
			{
				// Without a model, the tree is left as it was rather than cleared.
				return;
			}
			//#################################################

			//#################################################
			string path = null;
			//#################################################
			bool exp = false;
			//#################################################
			TreeNode selected = modelTree.SelectedNode;
			//#################################################
			if (selected != null)
			{
				//#################################################
				path = selected.FullPath;
				//#################################################
				exp = selected.IsExpanded;
			}

			//#################################################
			this.modelTree.BeginUpdate ();
			{
				//#################################################
				this.modelTree.Nodes.Clear ();
				//#################################################

				//#################################################
				EntityEnumeration all = ((Container) this.Model).childEntities ();
				// Only the model's direct child entities become top-level nodes; deeper levels are
				// added later through UpdateNode.
				while (all.hasMoreElements ())
				{
					//#################################################
					Entity entity = all.next ();
					//#################################################
					if (entity.isDeleted ())
					{
						// Entities marked deleted get no node.
						continue;
					}

					//#################################################
					if (!this.modelTree.AreLibrariesImported() && entity.getPropertyValue (Constants.libraryImport) != null)
					{
						//#################################################
						continue;
					}

					//#################################################
					ElementTreeNode entityNode = modelTree.CreateTreeNode (entity);
					//#################################################
					this.modelTree.AddTreeNode (this.modelTree.Nodes, entityNode);

					// Every top-level node gets one placeholder child with localized loading text,
					// whether or not the entity has children, so each shows an expand glyph.
					// UpdateNode clears the placeholder when the real children are loaded.
					string tempText = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModelTreeUpdater_loading3");
					entityNode.Nodes.Add (new TreeNode(tempText));
				}
			}

			//#################################################
			if (path != null)
			{
				// The selected node's full path and expanded state were taken before Nodes.Clear
				// discarded the old nodes, so selection is restored by path rather than by node
				// object. This runs before EndUpdate.
				modelTree.FireSelection (path, exp);
			}				

			//#################################################
			this.modelTree.EndUpdate ();
		}

		//#################################################
		//#################################################
		private void AddNodeChunk (Element element, bool selectIt)
		{
			//#################################################
			bool bSel = false;
			//#################################################
			if (element == null)
			{
				return;
			}

			//#################################################
			ElementTreeNode findNode = modelTree.FindNode (element.getUniqueName ().getID ());
			//#################################################
			if (findNode != null)
			{
				// An element already in the tree is not added again, so repeated IDs in a delta
				// produce one node.
				return;
			}

			//#################################################
			int parentId = this.GetParentId (element);
			// GetParentId gives -1 when the element has no parent.
			ElementTreeNode parent = modelTree.FindNode (parentId);
			if (parent == null)
			{
				// If the parent has no node in the tree, nothing is added.
				return;
			}
			//#################################################

			//#################################################
			if (IsInfrastructure (parent.ModelElement))
			{
				// Children of infrastructure parents are never shown, which matches
				// GetNodeContent's rule.
				return;
			}

			//#################################################
			int eType = element.getElementType ();
			//#################################################
			if ((parent.ModelElement.getElementType () == UniqueName.METACLASS_DIAGRAM) &&
				(eType == UniqueName.METACLASS_ENTITY))
			{
				// Entities are not placed directly under a diagram; diagram content in the tree is
				// made of references.
				return;
			}

			// shortcuts not display in diagram
			if ((parent.ModelElement.getElementType () == UniqueName.METACLASS_DIAGRAM) &&
				!this.modelTree.AreShortcutsShown ())
			{
				// With shortcuts hidden, nothing is added below any diagram, just as
				// GetNodeContent returns no content for diagrams in that case.
				return;
			}

			//#################################################
			if (this.modelTree.MaintainSelection ())
			{
				//#################################################
				if (selectIt && parent.Equals (this.modelTree.SelectedNode))
				{
					//#################################################
					bSel = true;
				}
			}

			//#################################################
			ElementTreeNode child = modelTree.CreateTreeNode (element);

			// The node is built on the calling thread but inserted on the tree's thread; Invoke
			// waits for the insertion to finish.
			if ( modelTree.InvokeRequired )
			{
				// attempt to update outside the model tree 
				// event dispatching thread (are there other threads?)
				modelTree.Invoke (new AddTreeNodeDelegate (this.AddNodeChunk), new object[] { parent, child });				
			}
			else
			{
				// Resolves to the overload that takes two ElementTreeNode values, which does the
				// insertion.
				this.AddNodeChunk 
					(parent, child);
			}

			//#################################################
			if (bSel)
			{
				// Selection moves to the new element only when three conditions hold: selection is
				// maintained, the delta held exactly one structural element, and the parent was
				// the selected node. For example, adding one class to the selected package selects
				// the class, while adding two classes at once selects neither.
				modelTree.FireSelection (parent, element, true);
			}
		}
		//#################################################
		//#################################################
		private void AddNodeChunk (ElementTreeNode parent, ElementTreeNode child)
		{
			// Inserts without the duplicate, parent or filter checks made by the element overload.
			this.modelTree.AddTreeNode (parent.Nodes, child);

			Enumeration children = this.GetNodeContent (child.ModelElement);
			// A placeholder is added only when GetNodeContent finds at least one child, so leaf
			// nodes show no expand glyph, unlike top-level nodes from a full rebuild.
			if (children != null && children.getCount () > 0)
			{
				string tempStr = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModelTreeUpdater_loading2");
				child.Nodes.Add (new TreeNode(tempStr));
			}
		}
		//#################################################
		//#################################################
		private void UpdateNode (ElementTreeNode parentNode, System.Collections.IEnumerator children)
		{
			// Runs on the tree's thread. It replaces all of parentNode's children, placeholder
			// included, with nodes for the non-deleted elements in children.
			bool bSel = false;
			//#################################################
			this.modelTree.BeginUpdate ();
			{
				//#################################################
				parentNode.Nodes.Clear ();
				//#################################################

				//#################################################
				children.Reset ();
				//#################################################
				while (children.MoveNext ())
				{
					//#################################################
					Element child = children.Current as Element;
					//#################################################
					if (child.isDeleted ())
					{
						// Deleted elements are left out of the refreshed children.
						continue;
					}

					//#################################################
					ElementTreeNode childNode = modelTree.CreateTreeNode (child);

					// Each child goes through the two-node AddNodeChunk, so it gets its own
					// placeholder when it has content.
					this.AddNodeChunk(parentNode, childNode);
					//#################################################
					if (this.toBeExpanded != null && this.toBeExpanded.Equals (child))
					{
						//#################################################
						bSel = true;
					}
				}
			}
			this.modelTree.EndUpdate ();

			// Marked explored only after the children are in place.
			parentNode.Explored = true;

			if (bSel)
			{
				modelTree.FireSelection (parentNode, this.toBeExpanded, true);
				// Cleared after firing, so the pending selection is used up once.
				this.toBeExpanded = null;
			}
		}

		//#################################################
		//#################################################
		private void DeleteNodeChunk (int findId, bool selectIt)
		{
			//#################################################
			ElementTreeNode node = modelTree.FindNode (findId);
			if (node == null)
			{
				// An ID with no node needs no removal.
				return;
			}

			//#################################################
			if (this.modelTree.MaintainSelection ())
			{
				//#################################################
				if (selectIt && node.Equals (modelTree.SelectedNode))
				{
					//#################################################
					ElementTreeNode parent = node.Parent as ElementTreeNode;
					//#################################################
					if (parent != null)
					{
						//#################################################
						modelTree.SelectedNode = parent;
					}
				}
			}

			// Before this removal, selection was moved to the parent. That happens only when
			// selection is maintained, the delta held a single structural element, and this node
			// was selected. A top-level node has no ElementTreeNode parent, so its selection is
			// not moved.
			if (modelTree.InvokeRequired)
			{
				// attempt to update outside the model tree 
				// event dispatching thread (are there other threads?)
				modelTree.Invoke (new DeleteNodeDelegate (this.DeleteNodeChunk), new object[] { node });
			}
			else
			{
				// Resolves to the single-argument overload, which removes the node from the tree.
				this.DeleteNodeChunk
					(node);
			}

		}
		//#################################################
		//#################################################
		private void DeleteNodeChunk (ElementTreeNode node)
		{
			//#################################################
			this.modelTree.RemoveTreeNode (node);
		}

		//#################################################
		//#################################################
		private void UpdateNodeProperties (ElementTreeNode elementNodeNode)
		{
			//#################################################
			elementNodeNode.SetTreeNodeProperties ();
		}

		//#################################################
		//#################################################
		public Enumeration GetNodeContent (Element element)
		{
			//#################################################
			Enumeration childEntities = null;
			//#################################################
			int eType = element.getElementType ();
			//#################################################
			if (UniqueName.METACLASS_DIAGRAM == eType)
			{
				//#################################################
				ReferenceCollection diagram = (element as ReferenceCollection);

				//#################################################
				if (this.modelTree.AreShortcutsShown ())
				{
					// Diagram content is listed only when shortcuts are shown; otherwise the null
					// result leaves the diagram without children.
					childEntities = this.GetDiagramContent (diagram);
				}
			}
			else if (UniqueName.METACLASS_REFERENCE == eType)
			{
				//#################################################
				if (this.modelTree.AreShortcutsShown () && this.modelTree.AreReferencesShown ())
				{
					//#################################################
					Reference reference = (element as Reference);
					//#################################################
					Entity childEntity = reference.getEntity ();
					//#################################################
					if (!IsInfrastructure (childEntity))
					{
						// A reference's children are its own references. They are listed only when
						// shortcuts and references are both shown and the reference's target
						// entity is not infrastructure.
						childEntities = reference.references ();
					}
				}
			}
			else
			{
				//#################################################
				Entity entity = (element as Entity);
				//#################################################
				if (!IsInfrastructure (entity))
				{
					// Any other element is treated as an entity and lists its child entities,
					// unless it is infrastructure.
					childEntities = entity.children ();
				}
			}

			//#################################################
			return childEntities;
		}

		//#################################################
		//#################################################
		private Enumeration GetDiagramContent (ReferenceCollection diagram)
		{
			//#################################################
			Enumeration resultList;
			// The diagram's references are copied in order into a list, then wrapped by
			// EnumerationConverter as a reference Enumeration that callers can count with getCount
			// and enumerate.
			System.Collections.ArrayList references = new System.Collections.ArrayList ();

			// get RefrenceCollection with shortcuts
			ReferenceEnumeration shortcutElements = diagram.references();
			while (shortcutElements.hasMoreElements ())
			{
				Reference element = shortcutElements.next ();
				references.Add (element);
			}
			//#################################################

			resultList = EnumerationConverter.CreateReferenceEnumeration (references);
			return resultList;
		}

		//#################################################
		//#################################################
		private void updateDeletedElements (IdEnumeration deletedElements)
		{
			//#################################################
			if (deletedElements == null)
			{
				return;
			}

			//#################################################
			bool bSelectIt = (this.CountStructuralElementsInArray (deletedElements) == 1);
			// CountStructuralElementsInArray reads the enumeration to its end, so it is rewound
			// before the deletion pass.
			deletedElements.Reset ();

			//#################################################
			while (deletedElements.hasMoreElements ())
			{
				//#################################################
				int id = deletedElements.next ();
				//#################################################
				this.DeleteNodeChunk (id, bSelectIt);
			}
		}

		//#################################################
		//#################################################
		private void updateNewElements (IdEnumeration newElements)
		{
			//#################################################
			if (newElements == null)
			{
				return;
			}

			//#################################################
			bool bSelectIt = (this.CountStructuralElementsInArray (newElements) == 1);
			// Rewound for the same reason as in the deletion pass. bSelectIt is true only when
			// exactly one of the IDs is an entity or a diagram. For example, one new class plus
			// two new references counts 1, while two new classes count 2 and nothing gets
			// selected.
			newElements.Reset ();

			//#################################################
			while (newElements.hasMoreElements ())
			{
				//#################################################
				int id = newElements.next ();
				//#################################################
				Element newElement = Model.findElement (id);
				//#################################################
				if (newElement == null)
				{
					// IDs the model cannot resolve are skipped.
					continue;
				}
				//#################################################
				this.AddNodeChunk (newElement, bSelectIt);
			}
		}

		//#################################################
		//#################################################
		private void updateChangedElements (IdEnumeration changedElements)
		{
			//#################################################
			if (changedElements == null)
			{
				return;
			}

			//#################################################
			while (changedElements.hasMoreElements ())
			{
				//#################################################
				int id = changedElements.next ();

				//#################################################
				ElementTreeNode node = modelTree.FindNode (id);
				//#################################################
				if (node != null)
				{
					//#################################################
					if (modelTree.InvokeRequired)
					{
						// attempt to update outside the model tree 
						// event dispatching thread (are there other threads?)
						modelTree.Invoke (new UpdateNodePropertiesDelegate (this.UpdateNodeProperties), new object[] { node });
					}
					else
					{
						// Only nodes already in the tree are refreshed; their label and icon are
						// recomputed from the element.
						this.UpdateNodeProperties
							(node);
					}
				}
			}
		}
		//#################################################
		//#################################################
		private int CountStructuralElementsInArray (IdEnumeration array)
		{
			//#################################################
			int result = 0;

			//#################################################
			array.Reset ();
			//#################################################
			while (array.hasMoreElements ())
			{
				//#################################################
				int id = array.next ();
			
				// IDs that do not resolve are not counted, and among the rest only entities and
				// diagrams count, not references.
				Element element = Model.findElement (id);
				//#################################################
				if (element != null)
				{

					//#################################################
					int eType = element.getElementType ();
					//#################################################
					if (UniqueName.METACLASS_ENTITY == eType || UniqueName.METACLASS_DIAGRAM == eType)
					{
						//#################################################
						result++;
					}
				}
			}

			// The enumeration is left at its end, so callers must Reset it before reading it
			// again.
			return result;
		}

		//#################################################
		//#################################################
		private int GetParentId (Element element)
		{
			//#################################################
			Element parent = ModelViewUtil.GetParent (element);
			//#################################################
			if (parent != null)
			{
				//#################################################
				return parent.getUniqueName ().getID ();
			}
			//#################################################
			return -1;
		}

		//#################################################
		//#################################################
		private bool IsShortcut (Element element)
		{
			//#################################################
			bool result = false;

			//#################################################
			Reference reference = (element as Reference);
			//#################################################
			if (reference != null)
			{
				//#################################################
				result = Boolean.TrueString.Equals (reference.getPropertyValue (Constants.shortcutReference));
			}

			// True only for a Reference whose Shortcut property is exactly "True"; any other
			// element gives false.
			return result;
		}

		//#################################################
		//#################################################
		private bool IsInfrastructure (Element element)
		{
			//#################################################
			bool result = false;
			//#################################################
			Entity entity = null;

			// check for nulls - possible during deletions
			if (element == null)
			{
				return false;
			}

			int eType = element.getElementType ();

			if (eType == UniqueName.METACLASS_REFERENCE)
			{
				// A reference is judged by the entity it points to.
				entity = ((Reference)element).getEntity ();
			}
			else
			{
				// Elements that are neither references nor entities give null here and so are
				// never infrastructure.
				entity = element as Entity;
			}

			if (entity != null)
			{
				// Infrastructure means the entity has at least one participant; for example, a
				// participant count of 2 gives true, and that entity's children are hidden from
				// the tree.
				result = (entity.getParticipantCount () > 0);
			}

			return result;
		}

		//#################################################
		//#################################################
		private delegate void TotalUpdateDelegate ();
		/// <summary>
		/// Each delegate matches one private overload, so Control.Invoke can call it with an object
		/// array whose items follow the parameter order.
		/// </summary>
		private delegate void AddTreeNodeDelegate (ElementTreeNode parentNode, ElementTreeNode child);
		private delegate void DeleteNodeDelegate (ElementTreeNode node);
		private delegate void UpdateNodeDelegate (ElementTreeNode parentNode, System.Collections.IEnumerator children);
		private delegate void UpdateNodePropertiesDelegate (ElementTreeNode elementNodeNode);
	}
}
