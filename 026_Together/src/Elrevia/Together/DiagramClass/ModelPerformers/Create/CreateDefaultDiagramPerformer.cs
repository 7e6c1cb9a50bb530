/*
 * Customizes how a parent's default diagram is created and named.
 */
using Elrevia.Together.DesignModel.UMLExtensions;
using Elrevia.Together.Model.Exceptions;
using Elrevia.Together.Model.UMLExtensions;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DiagramClass.ModelPerformers;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.Sizes;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Create {

  public class CreateDefaultDiagramPerformer : CreateRefCollectionPerformer {

    /// <summary>
    /// Names the new diagram after the parent's $name value. The parent must be a PropertyMap, or
    /// the cast throws.
    /// </summary>
    override protected string generateDiagramName (Entity parent, string metaclass, Entity template) {
      return ((PropertyMap)parent).getPropertyValue ("$name");
    }

    /// <summary>
    /// Once the design-side diagram exists, this links its name descriptor to the parent's unique
    /// ID and sets $defaultDiagram to True on it.
    /// </summary>
    override protected void AfterCreateDSDiagram (Entity parent, IDSDiagram dsDiagram, DesignUniqueNameDescriptorAdapter descriptor) {
      descriptor.setAutoSourceId (((Element)parent).getUniqueName ().getID ());
      dsDiagram.setProperty ("$defaultDiagram", bool.TrueString);
    }
  }
}
