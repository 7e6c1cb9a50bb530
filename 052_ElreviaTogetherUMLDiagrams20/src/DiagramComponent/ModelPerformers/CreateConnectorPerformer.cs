/*
 * Creates a connector link and, before commit, binds it, writes the constructor's kind to "@kind"
 * on its design element, then applies the template's properties.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.DesignModel.DSModel;


namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  public class CreateConnectorPerformer : DMCreateLinkPerformer
  {
    private string _kind = null;

    public CreateConnectorPerformer(string kind) : base()
    {
      _kind = kind;
    }

    protected override void BeforeCommit(Entity newEntity, Entity template)
    {
      bindModelElement(newEntity);
      // A null kind skips the stamping, and so does a missing design element, with no error in
      // either case.
      if (_kind != null)
      {
        IDSElement element = DMPerformerUtil.FindDSElement(newEntity);
        if (element != null)
        {
          element.setProperty("@kind", _kind);
        }
      }
      setPropertiesFromTemplate(newEntity, template);
    }
  }
}
