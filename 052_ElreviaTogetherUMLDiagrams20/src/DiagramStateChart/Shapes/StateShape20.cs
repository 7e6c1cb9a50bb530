using System.Collections.Specialized;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.OpenAPI3.Resources;
using DR=Elrevia.Together.DrawingSurface;
using DS=Elrevia.Together.DrawingSurface.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// DiagramElement StateShape20, used to represent this type of Shape (State).
    /// </summary>
    public class StateShape20 : CompartmentContainerTopShape
    {
		private TextShape entryActLabel;
		private TextShape exitActLabel;
		private TextShape doActLabel;
		private LineSeparatorShape separator;
		private CompartmentShape transActContainer;
        private SliderStackContainerShape sliderContainer;
        private LayoutableShapeContainer entryExitContainer;
        private LayoutableShapeContainer transitionContainer;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reference">the Reference to the Element represented by the new StateShape20 instance</param>
        /// <param name="parent">the parent of the Diagram Element</param>
        public StateShape20(Reference reference, IDiagramElement parent)
            : base(reference, parent)
        {
            // The preferred size is 50 by 50 before any compartments or regions grow it.
            PreferredSize = new Size(50, 50);

            // Separators
            separator = new LineSeparatorShape();

            entryActLabel = new TextShape();
            entryActLabel.Style = StyleFactory.Instance.createInnerElementStyle();
            
            exitActLabel = new TextShape();
            exitActLabel.Style = StyleFactory.Instance.createInnerElementStyle();
            
            doActLabel = new TextShape();
            doActLabel.Style = StyleFactory.Instance.createInnerElementStyle();

            // The internal transitions compartment starts hidden and is marked auto-visible, so it
            // appears only when it has entries.
            transActContainer =
                new CompartmentShape(this, "InternalTransition20", true);
            transActContainer.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("StateShape20.InternalTransitions");
            transActContainer.Visible = false;
            transActContainer.AutoVisible = true;
            registerCompartment(transActContainer, "InternalTransition20");

            sliderContainer = new SliderStackContainerShape(true, true, true);
            // Slider events let splitter drags fix the sizes of the regions and give the slider
            // handles the resize handle type.
            sliderContainer.SliderCreated += new SliderCreated(SlpcontainerSliderCreated);
            sliderContainer.SplitedChanged += new ShapeBoxesChanged(SlpcontainerSplitedChanged);
            
            //register the containers as a DE container.
            registerDiagramElementContainer(sliderContainer.DefaultContainer);

            //the shape container for the entry/exit shapes
            entryExitContainer =
                new SimpleLayoutableShapeContainer(this, null, true, true, true, true);
            //allow pseudostates into this container
            addShapeContainer(entryExitContainer);
            registerDiagramElementContainer(entryExitContainer);

            //the shape container for the transition links
            transitionContainer =
                new SimpleLayoutableShapeContainer(this, null, false, true, false, true);
            //allow transition links in this container
            addShapeContainer(transitionContainer);
            registerDiagramElementContainer(transitionContainer);

            // This order sets the vertical stacking: stereotype, name, the entry, exit and do
            // lines, internal transitions, separator, then regions. The regions take the remaining
            // space.
            DefaultContainer.add(StereotypeShape);
            DefaultContainer.add(NameLabelShape);
            DefaultContainer.add(entryActLabel);
            DefaultContainer.add(exitActLabel);
            DefaultContainer.add(doActLabel);
            DefaultContainer.add(transActContainer);
            DefaultContainer.add(separator);
            DefaultContainer.add(sliderContainer, new StackLayout.Constraints(StackLayout.Constraints.USEEXTRASPACE));

            NameInplace = new StateShape20Inplace(this, NameLabelShape);
        }

        /// <summary>
        /// Method to create new figure of this type.
        /// </summary>
        /// <returns>RoundRectFigure figure newly created</returns>
        protected override AbstractFigure createFigure()
        {
            return new RoundRectFigure();
        }

        /// <summary>
        /// Get the offset of a child diagram element.
        /// </summary>
        /// <param name="child">the reference for the element that must be contained by this element</param>
        /// <returns>offset of the newly child</returns>
        public override Point getChildOffset(Reference child)
        {
            // Regions are offset from the slider container, while entry and exit points are offset
            // from the state itself. This matches the containers that addDiagramElement puts them
            // in.
            string metaclass = ((Element)child).getUniqueName().getMetaclass();
            if ("Region20".Equals(metaclass))
            {
                return sliderContainer.Location;
            }
            else if ("EcoRegion20".Equals(metaclass))
            {
                return sliderContainer.Location;
            }
            else if ("PseudoState20".Equals(metaclass))
            {
                // A pseudostate that is not an entry or exit point falls through to the base
                // offset, the same way addDiagramElement passes it on.
                string pseudoKind = ((PropertyMap)child.getEntity()).getPropertyValue("@$kind");
                if ("entryPoint".Equals(pseudoKind) || "exitPoint".Equals(pseudoKind))
                {
                    return Location;
                }
            }
            else if ("ConnectionPointReference".Equals(metaclass))
            {
                string kind = ((PropertyMap)child.getEntity()).getPropertyValue("@referenced_pseudostate_kind");
                if ("entryPoint".Equals(kind) || "exitPoint".Equals(kind))
                {
                    return Location;
                }
            }
            return base.getChildOffset(child);
        }

        /// <summary>
        /// Overwrite addDiagramElement to add diagram element to a container
        /// </summary>
        /// <param name="diagel">an element we want to add it to this container</param>
        /// <returns>true if the element has been successfully added</returns>
		public override bool addDiagramElement(IDiagramElement diagel)
		{
			// Every route that is handled says which container owns the element. Anything else
			// goes to the base class.
			bool result = false;
			string metaclass = diagel.getMetaclass();
			switch (metaclass)
			{
				case "Region20":
                case "EcoRegion20":
                    sliderContainer.DefaultContainer.add(diagel, 
                        new StackLayout.Constraints(StackLayout.Constraints.USEEXTRASPACE));
					result = true;
					break;
				case "PseudoState20":
                    // Only entry and exit pseudostates go into the border container. Other kinds
                    // return false here and are not passed to the base either.
                    string pseudoKind = ((PropertyMap)diagel.ElementEntity).getPropertyValue("@$kind");
                    if ("entryPoint".Equals(pseudoKind) 
                        || "exitPoint".Equals(pseudoKind))
                    {
                        entryExitContainer.add(diagel);
                        result = true;
                    }
					break;
                case "ConnectionPointReference":
                    // Connection point references are added whatever their kind, unlike
                    // getChildOffset, which only uses the state's location for entry and exit
                    // kinds.
                    entryExitContainer.add(diagel);
                    result = true;
                    break;
                case "TransitionLink20":
                    transitionContainer.add(diagel);
                    result = true;
                    break;
				default:
					result = base.addDiagramElement(diagel);
					break;
			}
			return result;
		}

        /// <summary>
        /// Overwrite removeDiagramElement to remove diagel from container
        /// </summary>
        /// <param name="diagel">an element we want to remove it from this container</param>
        /// <returns>true if the element has been successfully removed</returns>
		public override bool removeDiagramElement(IDiagramElement diagel)
		{
			bool result = false;
			string metaclass = diagel.getMetaclass();
			switch (metaclass)
			{
				case "Region20":
                case "EcoRegion20":
					// If the typed container does not hold the element, it falls back to the base
					// removal. So an element added through the base is still found.
					result = sliderContainer.DefaultContainer.remove(diagel);
					break;
				case "PseudoState20":
                    result = entryExitContainer.remove(diagel);
					break;
                case "ConnectionPointReference":
                    result = entryExitContainer.remove(diagel);
                    break;
                case "TransitionLink20":
                    result = transitionContainer.remove(diagel);
                    break;
				default:
					break;
			}
            if (!result)
            {
                result = base.removeDiagramElement(diagel);
            }
			return result;
		}
        /// <summary>
        /// Updates the shape using the shape model.
        /// </summary>
		protected override void doSpecificUpdate()
		{
            // An activity that is null or empty hides its label by setting the text to null. A
            // non-empty one is shown as "prefix/activity".
            string entryActivity = ((PropertyMap)ElementEntity).getPropertyValue("$entryActivity");
            string exitActivity = ((PropertyMap)ElementEntity).getPropertyValue("$exitActivity");
            string doActivity = ((PropertyMap)ElementEntity).getPropertyValue("$doActivity");

            entryActLabel.Text = (entryActivity != null && entryActivity.Length > 0) ? ResourcesAccess.ResManager.CallerResourceProvider().GetString("StateShape20.EntryActivity") + "/" + entryActivity : null;
            exitActLabel.Text = (exitActivity != null && exitActivity.Length > 0) ? ResourcesAccess.ResManager.CallerResourceProvider().GetString("StateShape20.ExitActivity") + "/" + exitActivity : null;
            doActLabel.Text = (doActivity != null && doActivity.Length > 0) ? ResourcesAccess.ResManager.CallerResourceProvider().GetString("StateShape20.DoActivity") + "/" + doActivity : null;
			
            //sort elements according to their position
            sliderContainer.DefaultContainer.sort(ShapeYXPositionComparer.Instance);
		}

        /// <summary>
        /// Overwrites the resolveNameLabelText; will remove the package name from Submachine if needed
        /// </summary>
        protected override string resolveNameLabelText()
        {
            System.Text.StringBuilder labelText = new System.Text.StringBuilder();
            string name;
            // A non-blank alias replaces the name on the label. The inplace editor writes back to
            // the same property.
            string alias = ((PropertyMap)ElementEntity).getPropertyValue("Alias");
            if (alias == null || alias.Trim().Length == 0)
            {
                name = ((PropertyMap)ElementEntity).getPropertyValue("$name");
            }
            else
            {
                name = alias;
            }

            labelText.Append(name);

            string submachine = ((PropertyMap)ElementEntity).getPropertyValue("$Submachine");
            if (submachine != null && submachine.Trim().Length != 0)
            {
                bool bShowPackageName =
                    ViewmapUtil.getPropertyAsBool(
                    Diagram.getOption("UML.ShowReferencedClassesWithFQN"));
                // Unless the fully qualified option is on, the submachine is cut after its last
                // dot. For example "p.q.M" becomes "M".
                int nIndex = submachine.LastIndexOf('.');
                if (!bShowPackageName && nIndex != -1)
                {
                    submachine = submachine.Substring(nIndex + 1);
                }

                // The label becomes "name:submachine". The inplace editor splits on that same
                // colon.
                labelText.Append(":");
                labelText.Append(submachine);
            }

            return labelText.ToString();
        }

        /// <summary>
        /// Returns Entry, Exit and Do activities and the State name
        /// </summary>
        /// <returns>StringCollection including the above mentioned strings</returns>
        public override StringCollection getLabelCollection()
        {
            // The activity texts are added even when they are null, so the collection can hold
            // null entries.
            StringCollection stringC = base.getLabelCollection();
            stringC.Add(entryActLabel.Text);
            stringC.Add(exitActLabel.Text);
            stringC.Add(doActLabel.Text);
            return stringC;
        }
        
        private void SlpcontainerSplitedChanged(INodeShape sliderA, INodeShape sliderB)
        {
            // Once a splitter moves, both neighbouring regions keep their size set by the user,
            // and the stack layout no longer resizes them.
            sliderA.UserSize = true;
            sliderB.UserSize = true;
        }

        private void SlpcontainerSliderCreated(SliderHandle handle)
        {
            handle.Type = "Resize_Element";
        }
    }

    /// <summary>
    /// Inplace edit for states. If the State is a SubMachine, the First Compartment must be separated from the name by ':'
    /// </summary>
    public class StateShape20Inplace : PropertyShapeInplace
    {
        public StateShape20Inplace (IDiagramElement diagel, TextShape shape)
            : base (diagel, shape, null)
        { }

        /// <summary>
        /// Called when the inplace edit ends. It sets the Name (or Alias) and Submachine
        /// properties from the resulted string.
        /// </summary>
        /// <param name="newValue">New node name</param>
        public override void OnEditFinished(string newValue)
        {
            // Nothing is written when the text is unchanged, unless the old text was empty or
            // null.
            string oldValue = Text;
            if (oldValue == null || oldValue.Length == 0 || !oldValue.Equals(newValue))
            {
                //parse the string
                string[] splitedNameString = newValue.Split(':');
                //the first part is the name of the element - assign it.
                string alias = ((PropertyMap)Reference.getEntity()).getPropertyValue("Alias");
                // The name is written to the alias when an alias exists, mirroring
                // resolveNameLabelText.
                if (alias == null || alias.Trim().Length == 0)
                {
                    InplaceUtils.setPropertyValue(Reference, "$name", splitedNameString[0]);
                }
                else
                {
                    InplaceUtils.setPropertyValue(Reference, "Alias", splitedNameString[0]);
                }

                //the second part is the Submachine name - if we have any
                string submachineName = splitedNameString.Length > 1 ? splitedNameString[1] : "";
                // A shortened submachine that matches the end of the stored one keeps the stored
                // qualified value.
                string oldSubmachine = ((PropertyMap)Reference.getEntity()).getPropertyValue("$Submachine");
                if (oldSubmachine != null && submachineName.Length > 0
                    && oldSubmachine.EndsWith("." + submachineName))
                {
                    submachineName = oldSubmachine;
                }

                InplaceUtils.setPropertyValue(Reference, "$Submachine",
                    submachineName);
            }
        }

        /// <summary>
        /// Determines the text shown when open an inplace edit.
        /// </summary>
        public override string Text
        {
            get
            {
                return ((TextShape)Shape).Text;
            }
        }
    }
}
