/*
 * Shows at most one inplace editor per diagram and tracks it in _editorHashtable, keyed by the ID
 * of the diagram reference's unique name. The public ShowInplaceEditor overloads find the diagram
 * element and its shape inplace, reject elements in library-imported packages or filtered from
 * view, and ask the registry for an editor matching the inplace type. showInplaceEditor wraps the
 * editor in an ActiveInplaceEditor, replacing any editor already open on that diagram, and
 * displays it. When the editor finishes, loses focus or is canceled, the wrapper raises Disposed,
 * and removeInplace removes the table entry and tears the control down.
 */
using System;
using System.Drawing;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.InplaceEditor;
using Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using IDiagramView = Elrevia.Together.Diagram.Basics.Diagram.IDiagramView;

namespace Elrevia.Together.Diagram.Core
{
	public class InplaceEditorManager : IInplaceEditorManager
	{
		/// <summary>
		/// Binds one editor to the view and shape inplace it edits, places it on the view, and
		/// turns the editor's finish, focus-lost and cancel events into its own Disposed event.
		/// </summary>
		internal class ActiveInplaceEditor
		{
			private EventHandler _onEditorDisposed; 
			private IDiagramView _diagView;
			private IInplaceEditor _inplace;
			private IShapeInplace _shapeInplace;

			internal ActiveInplaceEditor(IDiagramView diagView, IInplaceEditor editor, IShapeInplace inplace)
			{
				_diagView = diagView;
				_inplace = editor;
				_shapeInplace = inplace;
			}

			/// <summary>
			/// Explicit accessors combine handlers into _onEditorDisposed, which myDisposer raises
			/// with null event arguments.
			/// </summary>
			internal event EventHandler Disposed
			{
				add
				{
					_onEditorDisposed = (EventHandler)System.Delegate.Combine(_onEditorDisposed, value);
				}
				remove
				{
					_onEditorDisposed = (EventHandler)System.Delegate.Remove(_onEditorDisposed, value);
				}
			}

            internal int ReferenceCollectionId
		    {
		        // Recomputed from the view on each read; it gives the same key that
		        // showInplaceEditor used to store this wrapper.
		        get { return _diagView.Diagram.DiagramReference.getUniqueName().getID(); }
		    }

			internal IInplaceEditor Editor
			{
				get { return _inplace; }
			}

			internal void showEditor()
			{
				// sets inplace editor font and bounds
				_inplace.setFont(ZoomHelper.scale(_shapeInplace.Font, _diagView.ZoomFactor));				
				Rectangle rect = _shapeInplace.Bounds;
				// Font and bounds are scaled by the view's zoom factor, and the rectangle is then
				// shifted by the graphics origin; for example, a scaled rectangle at (20, 40) with
				// origin (5, -30) is placed at (25, 10).
				rect = ZoomHelper.roundScale(rect, _diagView.ZoomFactor);
				Point drawingOrigin = _diagView.getGraphicsOrigin();
				rect.Offset(drawingOrigin.X, drawingOrigin.Y);
				_inplace.setBounds(rect);

				// sets inplace editor values
				_inplace.Value = _shapeInplace.Text;
				// sets tooltip value
				_inplace.ToolTip = _shapeInplace.ToolTip;

				// Handlers are attached only after bounds, value and tooltip are set; dispose
				// detaches the same three.
				_inplace.InplaceFinished += myFinisher;
				_inplace.InplaceFocusLost += myFocusLost;
				_inplace.InplaceCanceled += myCanceler;
				_diagView.showExternalControl(_inplace.getControl());
			}

			internal void dispose()
			{
				_inplace.InplaceFinished -= myFinisher;
				_inplace.InplaceFocusLost -= myFocusLost;
				_inplace.InplaceCanceled -= myCanceler;
				_diagView.disposeExternalControl(_inplace.getControl());
				_diagView.requestFocus();
			}

			/// <summary>
			/// Raises Disposed first, which through removeInplace removes the entry and disposes
			/// the control. It then hands the editor's value to the shape and returns focus to the
			/// view.
			/// </summary>
			private void myFinisher(IInplaceEditor editor)
			{
                myDisposer();
                _shapeInplace.OnEditFinished(editor.Value);
                _diagView.requestFocus();
			}

			private void myFocusLost(IInplaceEditor editor)
			{
				// Hands over the value like myFinisher but does not request focus again
				// afterwards.
				myDisposer();
				_shapeInplace.OnEditFinished(editor.Value);
			}

			private void myCanceler(IInplaceEditor editor)
			{
				// Canceling tears the editor down without passing its value to the shape.
				myDisposer();
			}

			/// <summary>
			/// Will Notify all Subscribers on disposing an inplace editor.
			/// </summary>
			private void myDisposer()
			{
				if (_onEditorDisposed != null)
				{
					_onEditorDisposed(this, null);
				}
			}
		}

		
		#region UsercrC2Variables

        private DiagramManager _diagramManager;
        
		private System.Collections.Hashtable _editorHashtable = new System.Collections.Hashtable();

		#endregion UsercrC2Variables

		internal InplaceEditorManager(DiagramManager diagramManager)
		{
			_diagramManager = diagramManager;
		}

		#region UsercrC2Methods
		
		public bool ShowInplaceEditor(IDiagramView diagView, IDiagramElement diagElement, Point shapePoint)
		{        
			bool           ret      = false;
            
			// Library-imported or filtered elements never get an editor. A null element gets no
			// editor either.
			if(diagElement == null || !isEditable(diagElement))
			{
				return false;
			}
			// The point selects which inplace part of the element is edited; if there is none,
			// false is returned.
			IShapeInplace inplace = diagElement.getShapeInplace(shapePoint);
			
			if(inplace != null)
			{
				IInplaceEditor editor = _diagramManager._getRegistry().getInplaceEditor(inplace.Type);
				
				if(editor != null)
				{
                    showInplaceEditor(diagView, editor, inplace);
                    ret = true;
				}
			}
			
			return ret;
		}

		public bool ShowInplaceEditor(Reference reference)
		{
            return ShowInplaceEditor(reference, null);
		}
        
		public bool ShowInplaceEditor(Reference reference, ShapeInplaceAdapter shapeInplaceAdapter)
		{
			bool ret = false;	
			
		    ReferenceCollection refCol = reference.getReferenceCollection();
            // Only a diagram activated for the reference's collection is considered; otherwise
            // false is returned.
            IDiagramDrawing     diagDraw = _diagramManager.getActivatedDiagram(refCol);
			if (diagDraw == null)
			{
				return false;
			}
			
            IDiagramElement diagElement = diagDraw.getDiagramElement(reference.getUniqueName().getID());
			IDiagramView    diagView    = _diagramManager.getDiagramView(refCol);
			
			// isEditable accepts a null element, so the null checks below still matter.
			if (!isEditable(diagElement))
			{
				return false;
			}
							
			if (diagElement != null && diagView != null)
			{
				IShapeInplace inplace = diagElement.BaseShapeInplace;

				if (inplace != null)
				{
					IShapeInplace showInplace = inplace;

					// With an adapter, the adapter wraps the base inplace and supplies the editor
					// type, font, bounds and text.
					if (shapeInplaceAdapter != null)
					{
						shapeInplaceAdapter.ShapeInplace = inplace;
						showInplace = shapeInplaceAdapter;
					}

					IInplaceEditor editor = _diagramManager._getRegistry().getInplaceEditor(showInplace.Type);
				
					if (editor != null)
					{
						showInplaceEditor(diagView, editor, showInplace);
						ret = true;
					}
				}
			}
			
			return ret;
		}

        
		public void DisposeInplaceEditor(int refColId)
		{
			ActiveInplaceEditor actEditor = _editorHashtable[refColId] as ActiveInplaceEditor;
			if (actEditor != null)
			{
				// Removing the entry before dispose makes a repeated call for the same ID do
				// nothing.
				_editorHashtable.Remove(refColId);
				actEditor.dispose();
			}
		}
		

		/// <summary>
		/// Disposes all open inplace editors of all diagrams.
		/// </summary>
		public void DisposeAllInplaceEditors()
		{
			// Keys are copied first because DisposeInplaceEditor removes entries, and a Hashtable
			// must not change while its Keys are being enumerated.
			System.Collections.ArrayList t_list = new System.Collections.ArrayList(_editorHashtable.Keys);
			System.Collections.IEnumerator enumerator = t_list.GetEnumerator();
			while (enumerator.MoveNext())
			{
				this.DisposeInplaceEditor((int)enumerator.Current);
			}
		}
		

		/// <summary>
		/// Checks whether aDiagramView has an inplace editor active.
		/// </summary>
		/// <param name="diagView"></param>
		/// <returns>true if an inplace editor is active</returns>
		public bool IsInplaceEditorShown(IDiagramView diagView)
		{
            return _editorHashtable.Contains(diagView.Diagram.DiagramReference.getUniqueName().getID());
		}
		
		/// <summary>
		/// Gets the inplace editor of the diagram.
		/// </summary>
		/// <param name="refColId"></param>
		public IInplaceEditor GetInplaceEditor(int refColId) 
		{
			    IInplaceEditor ret = null;

			    ActiveInplaceEditor actEditor = _editorHashtable[refColId] as ActiveInplaceEditor;

			    if (actEditor != null)
			    {
				    ret = actEditor.Editor;
			    }

			    return ret;
		}
		#endregion UsercrC2Methods

		#region UsercrC3Methods

		/// <summary>
		/// Checks whether a diagram element is editable as inplace.
		/// </summary>
		/// <param name="diagElement"></param>
		/// <returns>true if editable</returns>
		private bool isEditable(IDiagramElement diagElement) 
		{
			if (diagElement != null)
			{
				// An element whose enclosing package has a "$libraryImport" property, or that the
				// diagram's visibility filter hides, is not editable; a null element counts as
				// editable.
				Entity libPack = ModelSearchHelper.FindParentByMetaclass(diagElement.ElementEntity, "Package");
				if (libPack != null && libPack.getPropertyValue("$libraryImport") != null) 
				{
					return false;
				}
				if (diagElement.Diagram.DiagramVisibility.IsElementFiltered(diagElement))
				{
					return false;
				}
			}
			return true;
		}

		private void showInplaceEditor(IDiagramView diagView, IInplaceEditor editor, IShapeInplace inplace)
		{
			ActiveInplaceEditor activeInplaceEditor = new ActiveInplaceEditor(diagView, editor, inplace);
	
			int refColId = diagView.Diagram.DiagramReference.getUniqueName().getID();
			// One editor per diagram: an open one is disposed before the new wrapper takes its
			// key.
			if (_editorHashtable.Contains(refColId))
			{
				DisposeInplaceEditor(refColId);
			}
			this._editorHashtable[refColId] = activeInplaceEditor;

			// Subscribed before showing, so any finish, focus loss or cancel raised afterwards
			// removes the entry.
			activeInplaceEditor.Disposed += new EventHandler(removeInplace);		
			activeInplaceEditor.showEditor();
		}

		/// <summary>
		/// method to remove disposed inplace editor in hashtable of all open indicated diagrams
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void removeInplace(object sender, System.EventArgs e)
		{
			// The sender is an ActiveInplaceEditor here, because this handler is attached only in
			// showInplaceEditor.
			ActiveInplaceEditor inplace = sender as ActiveInplaceEditor;
            DisposeInplaceEditor(inplace.ReferenceCollectionId);
		}

		#endregion UsercrC3Methods
	}
}
