using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.InternalAPI.Util.Undo;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary> Represents shape which can be included in CompartmentTopShape. </summary>
	public class CompartmentShape : ExpandableShape
	{ 	
		private IDiagramElement mElement;
		private string mProperty;
		private string mName;
		/// <summary>
		/// True means the compartment is stored as hidden.
		/// </summary>
		private bool mStateChanged = false;//if compartment is hidden
		private bool mStateLoaded = false;//if state was loaded from model
		private bool mContentChanged = false; //if children were changed
		private bool mChildAdded = false;
		private bool mChildRemoved = false;

		/// <summary>Creates compartment for diagram element</summary>
		/// <param name="diagel">Diagram element whose model reference will be stored in model reference storage shape(MRStorage</param>
		/// <param name="name">name of compartment</param>
		public CompartmentShape(IDiagramElement diagel, string name)
			: this(diagel, name, true, true, false)
		{ }

		/// <summary>Creates compartment for diagram element
		/// </summary>
		/// <param name="diagel">Diagram element whose model reference will be stored in model reference storage shape(MRStorage</param>
		/// <param name="name">name of compartment</param>
		/// <param name="mbAsLine">true if compartment is presented as a single textular PaintShape</param>
		public CompartmentShape(IDiagramElement diagel, string name, bool mbAsLine)
			: this(diagel, name, true, mbAsLine, false)
		{}

		/// <summary>Creates compartment for diagram element
		/// </summary>
		/// <param name="diagel">Diagram element whose model reference will be stored in model reference storage shape(MRStorage</param>
		/// <param name="name">name of compartment</param>
		/// <param name="mbAsLine">true if compartment is presented as a single textular PaintShape</param>
		/// <param name="emptyLine">true if need add empty line if compartment hides</param>
		public CompartmentShape(IDiagramElement diagel, string name, bool mbAsLine, bool emptyLine)
			: this(diagel, name, true, mbAsLine, emptyLine)
		{}

		public CompartmentShape(IDiagramElement diagel, string name, bool pUseScroll, bool mbAsLine, bool emptyLine)
			: base(pUseScroll, mbAsLine, emptyLine)
		{
			this.mElement = diagel;
			this.mName = name;
			// The model property that holds the hidden flag for this compartment, for example
			// "hideAttributes" for a compartment named "Attributes".
			this.mProperty = string.Intern("hide" + Name);
			this.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
			//container shape listener
			this.ContentContainer.ContainerChanged +=new ContainerEventHandler(this.OnContainerChanged);
		}

		private void onRepaint(IShape shape) {
			this.dispose();
		}

		public override void dispose() {
			base.dispose ();
			this.mElement = null;
		}
	
		public override void expand() {
			base.expand();
			this.updatePropertyValue();
		}

		public override void collapse() {
			base.collapse();
			this.updatePropertyValue();
		}

		protected void OnContainerChanged(ContainerEventType type, IShapeContainer container, IShape shape) {
			switch (type) {
				case ContainerEventType.SHAPE_ADDED:
					{
						this.mChildAdded = true;
						if (shape is IDiagramElement) {
							((IDiagramElement)shape).ViewChanged += OnChildViewChanged;
						}
						break;
					}
				case ContainerEventType.SHAPE_REMOVED:
					{
						this.mChildRemoved = true;
						break;
					}
			}
		}

		protected override bool canBeExpanded() {
			// Expanding is blocked until ReloadState has read the saved state from the model.
			return this.mStateLoaded;
		}

		protected void OnChildViewChanged(IDiagramElement child) {
			this.mContentChanged = true;
		}

		private void updatePropertyValue() {
			// The value written is "hidden", that is, not expanded.
			bool visibility = !Expanded;
			// A command runs only when the hidden state actually changes, so repeated expand or
			// collapse calls add no undo entries.
			if (visibility != this.mStateChanged) {
				this.mStateChanged = visibility;

				ICommandProcessor cp = CommandProcessorAccess.CommandProcessor;

				try {
					cp.ExecuteUndoableCommand(new CompartmentStateSaveCommand(mElement.ElementReference, mProperty, visibility.ToString()));
				}
				catch (VetoException) {}
			}
		}


		/// <summary>Updates compartment visibility according to model state</summary>
		public void ReloadState() {
			//update hidden
			string propValue = mElement.ElementReference.getPropertyValue(this.mProperty);
			// A missing property means shown; any other value must parse as a boolean.
			this.mStateChanged = propValue != null && Convert.ToBoolean(propValue);
			AutoExpand = !mStateChanged;
			if (Expanded) {
				if (mStateChanged) {
					// The base methods are used so that reloading does not write the state back to
					// the model as a command.
					base.collapse();
				}
			}
			else if (AutoExpand && !ContentContainer.IsEmpty) {
				base.expand();
			}
			this.mStateLoaded = true;
		}
		/// <summary>Clears shape state</summary>
		public void clearContainerStates() {
			this.mContentChanged = false;
			this.mChildRemoved = false;
			this.mChildAdded = false;
		}

		/// <summary>Verifies if contained shapes were added</summary>
		public bool ChildAdded {
			get { return this.mChildAdded; }
		}
		/// <summary>Verifies if contained shapes were removed</summary>
		public bool ChildRemoved {
			get { return this.mChildRemoved; }
		}
		/// <summary>Verifies if contained shapes was changed</summary>
		public bool ChildChanged {
			get { return this.mContentChanged; }
		}

		/// <summary>Gets compartment name</summary>
		public string Name {
			get { return this.mName; }
		}

		private class CompartmentStateSaveCommand : IUndoableCommand, ICommand {
			private Reference mReference;
			private string mPropName;
			private string mPropValue;
			private string mDescription;
			private IUndoContext[] mContexts;

			public CompartmentStateSaveCommand(Reference reference, string propName, string propValue) {
				this.mReference = reference;
				this.mPropName = propName;
				this.mPropValue = propValue;
				this.mDescription = string.Empty;
				// Each command keeps the contexts of its own diagram.
				this.mContexts = new IUndoContext[] { UndoContext.CreateContextForDiagram(mReference.getReferenceCollection()) };
			}
			#region IUndoableCommand Members
			public string Description {
				get { return mDescription; }
			}

			public IUndoContext[] GetUndoContexts() {
				return this.mContexts;
			}

			#endregion

			#region ICommand Members
			public void Execute() {
				mReference.setPropertyValue(mPropName, mPropValue);
			}

			#endregion
		}
	}
}
