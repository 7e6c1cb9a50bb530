using System.Collections;
using System.Drawing;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.Together.Diagram.Basics.Diagram.Comparers;
using Elrevia.Together.Diagram.Basics.Util;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary> Represents all diagram elements with compartments. </summary>
	public abstract class CompartmentContainerTopShape : NamedStereoTopShape, IDiagramElementContainerSet
	{
		public CompartmentContainerTopShape(Reference reference, IDiagramElement parent) :
			this(reference, parent, true)
		{}

		private Hashtable cnames = new System.Collections.Hashtable();

		/// <summary> Create new CompartmentContainerTopShape </summary>
		/// <param name="reference"> The corresponding model element. </param>
		/// <param name="parent"> The parent diagram element. </param>
		/// <param name="editorId"> Unique id which identifies the direct editing box. If null direct editing is disabled. </param>
		public CompartmentContainerTopShape(Reference reference, IDiagramElement parent, string editorId)
			: base(reference, parent, editorId)
		{}

		/// <summary> Create new CompartmentContainerTopShape </summary>
		/// <param name="reference">The corresponding model element.</param>
		/// <param name="parent">The parent diagram element.</param>
		/// <param name="defaultNameInplace">True - switch on inplace name editing support.</param>
		public CompartmentContainerTopShape(Reference reference, IDiagramElement parent, bool defaultNameInplace)
			: base(reference, parent, defaultNameInplace)
		{}

		/// <summary> Create new CompartmentContainerTopShape </summary>
		/// <param name="reference">The corresponding model element.</param>
		/// <param name="parent">The parent diagram element.</param>
		/// <param name="editorId">Unique id which identifies the direct editing box. If null direct editing is disabled.</param>
		/// <param name="defaultNameInplace">True - switch on inplace name editing support.</param>
		public CompartmentContainerTopShape(Reference reference, IDiagramElement parent, string editorId, bool defaultNameInplace)
			: base(reference, parent, editorId, defaultNameInplace)
		{}

		/// <summary>
		/// Implementation of Elrevia.Together.DrawingSurface.IShapeContainer
		/// </summary>
		/// <param name="child">Child model element.</param>
		public override Point getChildOffset(Reference child)
		{
			Point offset = Point.Empty;
			// When no compartment owns the child, the offset stays Point.Empty.
			CompartmentShape compartment = this.getCompartment(child);
			if (compartment != null)
				offset = compartment.ContentContainer.getBounds().Location;
			return offset;
		}
	
		/// <summary> Add diagram element to one of the compartments of this shape. </summary>
		/// <param name="diagElem"> The diagram element for adding. </param>
		public virtual bool addDiagramElement(IDiagramElement diagElem)
		{
			bool result = false;
			CompartmentShape shape = this.getCompartment(diagElem.ElementReference);
			if (shape != null)
			{
				shape.ContentContainer.add(diagElem);
				// An auto-visible compartment is shown as soon as it gets content.
				if (shape.AutoVisible)
					shape.Visible = true;
				result = true;
			}

			return result;
		}

		/// <summary> Remove diagram element from one of the compartments of this shape. </summary>
		/// <param name="diagElem"> The diagram element for removing. </param>
		public virtual bool removeDiagramElement(IDiagramElement diagElem)
		{
			bool result = false;
			CompartmentShape shape = null;
			// Any exception from the lookup is swallowed, so removal falls back to scanning every
			// compartment.
			try {
				shape = this.getCompartment(diagElem.ElementReference);
			} catch {}
			if(shape != null)
			{
				result = shape.ContentContainer.remove(diagElem);				
				// An auto-visible compartment hides again once its last child is removed.
				if (shape.AutoVisible && shape.ContentContainer.IsEmpty)
				{
					shape.Visible = false;
				}
			}
			else
			{
				// This scan stops at the first compartment holding the element and does not change
				// visibility.
				foreach (CompartmentShape shape2 in this.getCompartments())
				{
					if (shape2.ContentContainer.containsShape(diagElem))
					{
						result = shape2.ContentContainer.remove(diagElem);
						break;
					}
				}
			}			
			return result;
		}


		/// <summary> Defines the way of compartment shape ordering. </summary>
		public override void setContainerOrdered(IDiagramElement oneOfContainedElements, bool value)
		{
			CompartmentShape compartment = this.getCompartment(oneOfContainedElements.ElementReference);
			DesignPropUtil.SaveCompartmentOrdered(ElementReference, compartment.Name, value);
		}

		/// <summary> Gets compartment by model reference. </summary>
		/// <param name="reference"> The model element reference. </param>
		protected virtual CompartmentShape getCompartment(Reference reference)
		{			
			// Compartments are keyed by the entity's "$registrationClass" property value; a value
			// that no compartment was registered under gives null from the Hashtable, not an
			// exception.
			return this.cnames[ModelSearchHelper.GetEntity(reference).getPropertyValue("$registrationClass")] as CompartmentShape;
		}

		/// <summary> Registers compartment shape. </summary>		
		/// <param name="containerShape"> The compartment shape to register. </param>
		protected virtual void registerCompartment(CompartmentShape containerShape, string regId)
		{
			// Registering under an existing regId replaces the earlier entry in the table.
			cnames[regId] = containerShape;
			// The content container is also registered for layout, wrapped so that the outer
			// combined container does the layout.
			this.registerDiagramElementContainer(new CompartmentLayoutableContainer(containerShape.ContentContainer));
		}

		/// <summary> Gets a collection of compartment shapes. </summary>
		protected virtual ICollection getCompartments() {
			return cnames.Values;
		}

		/// <summary> Gets hashtable, that stores registered compartments. </summary>
		protected Hashtable CompartmentTable
		{
			get { return cnames; }
		}
	
		/// <summary>
		/// Implementation of Elrevia.Together.DrawingSurface.Shapes.Shape
		/// </summary>
		public override void updateView() {
			// Compartment state and sorting are refreshed before the base view update uses them.
			this.updateCompartmentStates();
			base.updateView();
		}


		/// <summary> Updates state, size and location of compartments. </summary>
		protected virtual void updateCompartmentStates() {
			foreach (CompartmentShape shape in this.getCompartments()) {
				this.processCompartment(shape);
			}
		}

		/// <summary> Updates state, size and location of a compartment shape. </summary>
		/// <param name="shape"> The compartment shape. </param>
		protected virtual void processCompartment(CompartmentShape shape) {			
			shape.ReloadState();

			//sorting
			bool ordered = false;

			// A missing option or a failed cast leaves ordered false, so name sorting is used.
			try{
				ordered = DesignPropUtil.LoadCompartmentOrdered(ElementReference, shape.Name) 
					&& (bool)Diagram.getOption("Diagram.ManualSort");
			}
			catch(System.Exception){}

			// Manual ordering applies only when it is saved for this compartment and the
			// ManualSort diagram option is on.
			System.Collections.IComparer comparer = ordered?
				this.getOrderingComparer(shape) :
				this.getCompartmentComparer(shape);
			if (comparer != null) {
				shape.ContentContainer.sort(comparer);
			}
			//state of compartments
			shape.clearContainerStates();
			//save indexes of compartments
			if(ordered)
				DesignPropUtil.SaveReferencesOrderNumber(shape.ContentContainer.Shapes);
		}

		/// <summary> Gets comparer for the compartment. </summary>
		/// <param name="shape"> The compartment. </param>
		protected virtual System.Collections.IComparer getCompartmentComparer(CompartmentShape shape) {
			return NameComparer.Instance;
		}

		/// <summary> Gets comparer for sorting by name and visibility. </summary>
		protected System.Collections.IComparer getNameVisibilityComparer() {
			// This is a shared instance; setOptions changes it for every caller.
			NameVisibilityComparer visibilityComparer = NameVisibilityComparer.Instance;
			bool alphabetically = true;
			bool byVisibility = true;

			// Both options default to true. If the first read throws, the second is never read.
			try{
				alphabetically = (bool)Diagram.getOption("Diagram.AlphabeticallySort");
				byVisibility = (bool)Diagram.getOption("Diagram.SortByVisibility");
			}
			catch(System.Exception){}

			visibilityComparer.setOptions(alphabetically, byVisibility);
			return visibilityComparer;
		}

		/// <summary> Gets comparer which sorts shapes in the compartment according to ordering configuration value. </summary>
		/// <param name="shape"> The compartment. </param>
		protected System.Collections.IComparer getOrderingComparer(CompartmentShape shape)
		{
			// This is a shared instance. Its fallback comparer is replaced on every call, and that
			// fallback orders elements that have no order number.
			OrderingNumberComparer comparer = OrderingNumberComparer.Instance;
			comparer.setComparerForNotOrderedElements(this.getCompartmentComparer(shape));
			return comparer;
		}

		public override bool Selected {
			get { return base.Selected; }
			// Selection is pushed to the compartments before this shape's own state is set.
			set {//propagate to all compartments
				foreach (CompartmentShape shape in getCompartments()) {
					shape.Selected = value;
				}
				base.Selected = value;
			}
		}

		public class CompartmentLayoutableContainer : LayoutableDiagramElementContainer {
			public CompartmentLayoutableContainer(ILayoutableShapeContainer container) : base(container) {}
			/// <summary>
			/// Left empty on purpose, so that bringing an element to the front does not reorder
			/// this container.
			/// </summary>
			public override void moveElementToFront(IDiagramElement diagel) {
				// because  "compartment" container is inside "combined" container
				// which layouts its own children, so we don't need to layout this container
			}
		}

	}
}
