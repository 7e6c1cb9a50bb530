/*
 * Builds the class-diagram node for a class. The viewmap creates a full ClassShape for a top-level
 * class and an InnerClassShape for a nested one, and passes child adds and removes to the
 * ClassShape. WithInheritanceTopShape turns the element's "$Extends", "$Implements" and
 * "$attributesection" properties into newline-separated text, shortening or hiding referenced
 * names by namespace. ClassShape holds extends and implements boxes, the stereotype and name
 * labels, and four compartments, and maps member element types to those compartments. On each
 * update it refreshes the abstract styling and sets the two boxes' text according to the diagram
 * option "UML.ShowReferencedClassNames".
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes {

   internal class ClassViewmap : MutableNodeViewmap {
      public ClassViewmap(){}

      /// <summary>
      /// The parent must be a ClassShape, because the cast throws for any other shape; the
      /// ClassShape's result is returned unchanged, here and in removeChildElement.
      /// </summary>
      public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
      {
         return ((ClassShape)parent).addDiagramElement(child);
      }

      public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
      {
         return ((ClassShape)parent).removeDiagramElement(child);
      }

      /// <summary>
      /// Top shapes get the full compartment layout, while inner shapes get a single styled row
      /// from InnerClassShape.
      /// </summary>
      protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
      {
         return new ClassShape(reference, parent);
      }

      protected override IDiagramElement createInnerShape(Reference reference, IDiagramElement parent)
      {
         return new InnerClassShape(reference, parent);
      }
   }

public class WithInheritanceTopShape : CompartmentContainerTopShape {
      private static readonly string CLASSIFIER_EXPRESSION = "(?<class>[\\.\\w]+)(\\s?)(<(?<gens>[^\\>]+)>)?,?";
      private static readonly System.Text.RegularExpressions.Regex CLASSIFIER_PATTERN=
         new System.Text.RegularExpressions.Regex(CLASSIFIER_EXPRESSION,System.Text.RegularExpressions.RegexOptions.Compiled);
 	  public WithInheritanceTopShape(Reference reference, IDiagramElement parent, string editorId)
	      :base(reference, parent, editorId) {}

 	  public WithInheritanceTopShape(Reference reference, IDiagramElement parent,
 	     string editorId, bool defaultNameInplace)
	      :base(reference, parent, editorId, defaultNameInplace) { }

      /// <summary>
      /// Walks every "$Extends" entry, resolves its "$ExtendsText" through resolvePropertiesText,
      /// and appends each non-empty result, adding a newline whenever more entries follow. Entries
      /// without subproperties are skipped, as are entries whose text resolves to empty, such as a
      /// base in the element's own namespace.
      /// </summary>
      protected virtual string getExtendsList() {
         System.Text.StringBuilder extendList = new System.Text.StringBuilder();
         PropertyEnumeration properties = ((PropertyMap)(ElementEntity)).properties("$Extends");
         while (properties.hasMoreElements())
         {
            PropertyMap propertyMap = properties.next().getSubproperties();
            if (propertyMap != null) {
               string extendsValue = resolvePropertiesText(propertyMap.getPropertyValue("$ExtendsText"));
               if (extendsValue != string.Empty) {
                  extendList.Append(extendsValue);
                  if (properties.hasMoreElements())
                     extendList.Append("\n");
               }
            }
         }
         return extendList.ToString();
      }


      /// <summary>
      /// Does the same walk as getExtendsList over the "$Implements" entries, reading each entry's
      /// "$ExtendsText" subproperty; an entry without subproperties counts as empty and is skipped.
      /// </summary>
      protected virtual string getImplementsList() {
         System.Text.StringBuilder implementList = new System.Text.StringBuilder();
         PropertyEnumeration properties = ((PropertyMap)(ElementEntity)).properties("$Implements");
         while (properties.hasMoreElements()) {
            PropertyMap propertyMap = properties.next().getSubproperties();
            string implementValue = string.Empty;
			if(propertyMap != null) {
            	implementValue = resolvePropertiesText(propertyMap.getPropertyValue("$ExtendsText"));
            }

            if (implementValue != string.Empty) {
               implementList.Append(implementValue);
               if (properties.hasMoreElements())
                  implementList.Append("\n");
            }
         }
         return implementList.ToString();
      }

	  /// <summary>
	  /// Returns the display text for a referenced type name, or an empty string for null input.
	  /// The namespace part is everything before the last dot that comes before any '&lt;', so dots
	  /// inside generic arguments are ignored. A reference in the element's own "$Namespace" yields
	  /// empty text. Otherwise the diagram option "UML.ShowReferencedClassesWithFQN" picks either
	  /// the trimmed full text or the part after the last dot.
	  /// </summary>
	  private string resolvePropertiesText(string resolveProperties) {
		string result="";
		if (resolveProperties != null) {
			string currentNamespace = ((PropertyMap)(ElementEntity)).getPropertyValue("$Namespace");
			if (currentNamespace == null)
				currentNamespace = "";
			string referencedNamespace = "";
			int genericStart = resolveProperties.IndexOf('<');
			if (genericStart == -1)
				genericStart = resolveProperties.Length;
			// For "a.b.C<x.Y>" with current namespace "c", genericStart is 5 and the last dot in
			// "a.b.C" is at 3, so the namespace is "a.b". The result is "a.b.C<x.Y>" with the
			// option on and "C<x.Y>" with it off.
			int lastDot = resolveProperties.Substring(0, genericStart).LastIndexOf('.');
			if (lastDot != -1)
				referencedNamespace = resolveProperties.Substring(0, lastDot);
			// A name with no dot has namespace "". It yields empty text for an element with no
			// namespace, and for other elements it yields empty text unless the full-name option
			// is on.
			if (!referencedNamespace.Equals(currentNamespace)) {
				bool showFullyQualified = ViewmapUtil.getPropertyAsBool(Diagram.getOption("UML.ShowReferencedClassesWithFQN"));
				if (showFullyQualified)
					result = resolveProperties.Trim();
				else if (lastDot != -1)
					result = resolveProperties.Substring(lastDot + 1);
			}
		}
		return result;
	  }
      /// <summary>
      /// Joins the string values of the "$attributesection" properties with newlines, skipping null
      /// properties and empty values.
      /// </summary>
      protected virtual string getMetaAttributeList() {
         System.Text.StringBuilder metaAttributeList = new System.Text.StringBuilder();
         PropertyEnumeration properties = ((PropertyMap)(ElementEntity)).properties("$attributesection");
         while (properties.hasMoreElements()) {
            Property property = properties.next();
            if (property != null) {
               string propertyValue = property.getValue();
               if (propertyValue != string.Empty) {
                  metaAttributeList.Append(propertyValue);
                  if (properties.hasMoreElements())
                     metaAttributeList.Append("\n");
               }
            }
         }
         return metaAttributeList.ToString();
      }

   }

   public class ClassShape : WithInheritanceTopShape {
      /// <summary>
      /// These are right-aligned boxes for the extends and implements lists. They stay null if an
      /// overriding init method does not call the base one, since only those methods can assign
      /// these private fields.
      /// </summary>
      private MultiTextShape implementsBox;
      private MultiTextShape extendsBox;

      public ClassShape(Reference reference, IDiagramElement parent)
         :base(reference, parent, "$property.common.class_stereotype_editor") {
      	    constructShape();
      }

      /// <summary>
      /// Runs from the constructor, so the boxes and compartments exist before any update. The
      /// extends and implements boxes are added before the stereotype and name labels. Operations
      /// and constructors share one compartment, and so do classes and association classes.
      /// </summary>
      protected virtual void constructShape()
      {
         initExtendsBox();
         initImplementsBox();
         DefaultContainer.add(this.StereotypeShape);
         DefaultContainer.add(this.NameLabelShape);

         CompartmentShape attShape = new CompartmentShape(this, "Attribute");
         attShape.LabelShape.Text = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Attributes");
         DefaultContainer.add(attShape);

         CompartmentShape operationShape = new CompartmentShape(this, "Operation");
         operationShape.LabelShape.Text = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Operations");
         DefaultContainer.add(operationShape);

         CompartmentShape classShape = new CompartmentShape(this, "Class");
         classShape.LabelShape.Text = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Classes");
         DefaultContainer.add(classShape);

         CompartmentShape interfaceShape = new CompartmentShape(this, "Interface");
         interfaceShape.LabelShape.Text = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Interfaces");
         DefaultContainer.add(interfaceShape);

         registerCompartment(attShape, "rc:design:Attribute");
         registerCompartment(operationShape, "rc:design:Operation");
         registerCompartment(operationShape, "rc:design:Constructor");
         registerCompartment(classShape, "rc:design:Class");
         registerCompartment(classShape, "rc:design:AssociationClass");
         registerCompartment(interfaceShape, "rc:design:Interface");
      }

      /// <summary>Getting the abstractState from the model and set up proper
      /// drawing of the class name shape.
      /// </summary>
      protected override void doSpecificUpdate() {
         // Read again on every update, so turning abstract off clears both the italics and the
         // ABSTRACT state.
         bool isAbstract = ViewmapUtil.convertFromString(((PropertyMap)(ElementEntity)).getPropertyValue("$abstract"));

         NameLabelShape.Style.FontStyleItalic = isAbstract;
         if (isAbstract)
            NameLabelShape.Style.fixState(StyleStates.ABSTRACT);
         else
            NameLabelShape.Style.cancelState(StyleStates.ABSTRACT);

         // With this option off, both boxes are emptied. With it on, they show the lists, whose
         // names "UML.ShowReferencedClassesWithFQN" can shorten further.
         bool showRefClassFQ = ViewmapUtil.getPropertyAsBool(Diagram.getOption("UML.ShowReferencedClassNames"));
         if(extendsBox != null) {
            extendsBox.Text = showRefClassFQ ? getExtendsList() : string.Empty;
         }
         if(implementsBox != null) {
            implementsBox.Text = showRefClassFQ ? getImplementsList() : string.Empty;
         }

	  }

      protected override string resolveNameLabelText() {
          return InplaceUtils.getAliasOrFQNameText((IDiagramElement)this);
      }

      ///<remarks>
      /// this overwriting is necessary to have the right compartment
      /// sorting by visibility and then name for execution of layouting filling operation
      ///</remarks>
   	   protected override IComparer getCompartmentComparer(CompartmentShape shape) {
	      // Every compartment gets the same name-and-visibility comparer; the shape argument is
	      // ignored.
	      return getNameVisibilityComparer();
	   }

	   public override StringCollection getLabelCollection() {
          // The extends and implements texts are appended after the base labels, including empty
          // text when the option hides them.
          StringCollection labels = base.getLabelCollection();
          if(extendsBox != null) {
              labels.Add(extendsBox.Text);
          }
          if(implementsBox != null) {
              labels.Add(implementsBox.Text);
          }
          return labels;
      }

	  protected virtual void initImplementsBox() {
         implementsBox = new MultiTextShape();
         // Both boxes keep at least their preferred height and span the whole width.
         implementsBox.UsePreferredHeightAsMinimum = true;
         implementsBox.Alignment = TextShape.RIGHT_ALIGNMENT;
         implementsBox.UseWholeWidth = true;
         // Unlike the extends box, this box also gets an ImplLabelStyle.
         implementsBox.Style = new ImplLabelStyle();
         DefaultContainer.add(implementsBox);
	  }

      protected virtual void initExtendsBox() {
         extendsBox = new MultiTextShape();
         extendsBox.UsePreferredHeightAsMinimum = true;
         extendsBox.Alignment = TextShape.RIGHT_ALIGNMENT;
         extendsBox.UseWholeWidth = true;
         DefaultContainer.add(extendsBox);
	  }

   }
}
