/*
 * Draws an interface node in one of two forms, chosen by the element's "$circleView" property. The
 * rectangle form holds an extends list, an interface mark, the stereotype, the name and a
 * container with attribute and operation compartments. The circle form is a fixed 30x30 figure
 * with all of those hidden. The constructor saves the rectangle figure and builds the circle
 * figure, then calls SetShowCircle, which swaps the figure, toggles visibility and resizing, and
 * saves or restores the rectangle size. doSpecificUpdate re-reads the property on each update and
 * switches form only when it changes; it also refreshes the extends text.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;

using R=Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using D=Elrevia.Together.DrawingSurface;
using DS=Elrevia.Together.DrawingSurface.Shapes;
using DSN=Elrevia.Together.DrawingSurface.Shapes.Node;
using DSF=Elrevia.Together.DrawingSurface.Shapes.Figure;
using P = Elrevia.Together.Diagram.Basics.Diagram.Shapes.PropertySatelliteShape;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes	{

	public class InterfaceShape : WithInheritanceTopShape {
		
		public InterfaceShape(Reference reference, IDiagramElement parent) : this(reference, parent, false){

		}

		/// <summary>
		/// With onlyCircle true, no rectangular parts are built, so interfaceMark, extendsBox and
		/// myPrevRectFig stay null, and later code checks for that.
		/// </summary>
		protected InterfaceShape(Reference reference, IDiagramElement parent, bool onlyCircle) 
		: base(reference, parent, "$property.common.class_stereotype_editor", false) {
			// When the constructor ends in rectangle form, SetShowCircle assigns this empty size
			// to Size.
			myRectSize = Size.Empty;
			myCircleSize = new Size(30, 30);
			
			if (!onlyCircle) {
				// Saves the figure the base created before the circle exists, so rectangle form
				// can restore it later.
				myPrevRectFig = GeomFigure;
				createRectangularShape();
			}
			createCircleShape();
			NameInplace = new NameShapeInplace(this, NameLabelShape);
			// Called last so every part it toggles already exists.
			SetShowCircle(IsCircle);
		}
		
		private DSN.ContainerNodeShape myCompContrainerShape;
        private DSF.AbstractFigure myCircleFigure;
        private DSF.AbstractFigure myPrevRectFig;

        protected DSN.TextShape interfaceMark;
        protected DSN.MultiTextShape extendsBox;
  
        /// <summary>
        /// Starts false; doSpecificUpdate compares the property against this to detect a change of
        /// form.
        /// </summary>
        private bool showCircle = false;
        
        /// <summary>
        /// Stores the rectangle size while in circle form, so leaving the circle restores it.
        /// </summary>
        private Size myRectSize;
		private Size myCircleSize;
         
		/// <summary>
		/// Disposes both stored figures after the base cleanup; only the rectangle one can be null.
		/// </summary>
		public override void dispose() {
			base.dispose();
            if (myPrevRectFig != null)
                myPrevRectFig.dispose();         
            myCircleFigure.dispose();
		}

        protected virtual bool IsCircle {
            get {
                // Reads "$circleView" from the element reference's property map and converts it to
                // a bool.
                return ViewmapUtil.getPropertyAsBool(((PropertyMap)ElementReference).getPropertyValue("$circleView"));
            }
        }

        protected virtual void createCircleShape() {
            myCircleFigure = new DSF.CircleFigure(false);
		}
        
		protected virtual void createRectangularShape() {
			NameLabelShape.Style = new IfaceNameLabelStyle();
			
			extendsBox = new DSN.MultiTextShape();
			extendsBox.UsePreferredHeightAsMinimum = true;
			extendsBox.Alignment = DSN.TextShape.RIGHT_ALIGNMENT;
			extendsBox.UseWholeWidth = true;

			interfaceMark = new DSN.TextShape();
			interfaceMark.UsePreferredHeightAsMinimum = true;
			interfaceMark.Alignment = DSN.TextShape.CENTER_ALIGNMENT;
			interfaceMark.Style = new Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes.SpecificMarkStyle();
			interfaceMark.Text = "<<" + R.ResManager.CallerResourceProvider().GetString("ClassShape.InterfaceMark") + ">>";

			CompartmentShape operationShape = new CompartmentShape(this, "Operation");
			operationShape.LabelShape.Text = R.ResManager.CallerResourceProvider().GetString("ClassShape.Operations");
			CompartmentShape attributeShape = new CompartmentShape(this, "Attribute");
			attributeShape.LabelShape.Text = R.ResManager.CallerResourceProvider().GetString("ClassShape.Attributes");
		  
			CompartmentsShape.DefaultContainer.add(attributeShape);
			CompartmentsShape.DefaultContainer.add(operationShape);

			DefaultContainer.add(extendsBox);
			DefaultContainer.add(interfaceMark);
			DefaultContainer.add(StereotypeShape);
			DefaultContainer.add(NameLabelShape);
			DefaultContainer.add(CompartmentsShape);
			
			registerCompartment(operationShape, "rc:design:Operation");
			registerCompartment(operationShape, "rc:design:Constructor");
			registerCompartment(attributeShape, "rc:design:Attribute");
		}
		
		/// <summary>
		/// In circle form the name label is hidden, so editing is sent to the element that shows
		/// the "$name" property; with no such element there is no editor.
		/// </summary>
		public override IShapeInplace BaseShapeInplace {
			get {
				if (showCircle){
					IDiagramElement el = DEUtil.GetReferencedPropertyElement(this,"$name");
					if (el != null){
						return el.BaseShapeInplace;
					} else 
						return null;
				} else 
					return NameInplace;
			}
		}

		/// <summary>
		/// No in-place editor is offered at any point while the circle is shown.
		/// </summary>
		public override IShapeInplace getShapeInplace(System.Drawing.Point p) {
			if (!showCircle)
				return base.getShapeInplace(p);
			return null;
		}

		/// <summary>
		/// Each added member is made italic and fixed in the "InterfaceMember" state before the
		/// base adds it.
		/// </summary>
		public override bool addDiagramElement(IDiagramElement diagElem) {
			((D.IShape)diagElem).Style.FontStyleItalic = true;
			((D.IShape)diagElem).Style.fixState("InterfaceMember");
			return base.addDiagramElement(diagElem);
		}
		
		/// <summary>
		/// In circle form the requested size is ignored and 30x30 is returned.
		/// </summary>
		public override Size getPreferredSize(Size size){
            if(!showCircle)
                return base.getPreferredSize(size);
            return myCircleSize;
		}
		
		private void SetShowCircle(bool showCircle) {
            // Swaps in the circle figure or the saved rectangle figure before the flag changes.
            GeomFigure = showCircle ? myCircleFigure : myPrevRectFig;
            this.showCircle = showCircle;
            
 			NameLabelShape.Visible = !this.showCircle;
			if (interfaceMark != null)
				interfaceMark.Visible = !this.showCircle;
			if (extendsBox != null)
				extendsBox.Visible = !this.showCircle;
			StereotypeShape.Visible = !this.showCircle;
            if (CompartmentsShape != null) {
			    CompartmentsShape.Visible = !this.showCircle;
            }
			// The circle cannot be resized; the rectangle can.
			Resizable = !this.showCircle;

            // Example: a 120x80 rectangle turned into a circle stores 120x80 here; turning it back
            // sets Size to 120x80 again.
            if (this.showCircle) {
				myRectSize = Size;
			} else {
				Size = myRectSize;
			}
            
            // Reports the change so the shape is redrawn in its new form.
            this.changed(D.EventCategory.SELF);
		}

		protected override void doSpecificUpdate() {
			
			// The diagram option "UML.ShowReferencedClassNames" decides whether the extends list
			// is shown; when it is off, the text is cleared to an empty string.
			bool viewExtends = ViewmapUtil.getPropertyAsBool(Diagram.getOption("UML.ShowReferencedClassNames"));
			if (extendsBox != null)
				extendsBox.Text = viewExtends ? getExtendsList() : "";

			bool showCircle = IsCircle;
			// Switches only on a real change, so the saved rectangle size is not overwritten by
			// repeated updates.
			if (this.showCircle != showCircle) {
				SetShowCircle(showCircle);
			}
		}
		
		/// <summary>
		/// Both compartments are always ordered by name and visibility.
		/// </summary>
		protected override IComparer getCompartmentComparer(CompartmentShape shape) {
			return getNameVisibilityComparer();
		}
        
		protected override string resolveNameLabelText() {
			return InplaceUtils.getAliasOrFQNameText(this);
		}

        public override StringCollection getLabelCollection()
        {
            // Adds the extends text to the base labels when the rectangle parts exist.
            StringCollection strings = base.getLabelCollection();
            if (extendsBox != null)
                strings.Add(extendsBox.Text);
            return strings;
        }
        /// <summary>
        /// Created on first access so that SetShowCircle and createRectangularShape share one
        /// container with the inner-node style.
        /// </summary>
        protected virtual DSN.ContainerNodeShape CompartmentsShape {
            get {
                if (myCompContrainerShape == null) {
                    myCompContrainerShape = new DSN.ContainerNodeShape();
                    myCompContrainerShape.Style = DS.StyleFactory.Instance.createInnerNodeStyle();
                }
                return myCompContrainerShape;
            }
        }
	}
}
