using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
/// <summary>
/// This class is a base class for interface create link performers.
/// </summary>
public abstract class InterfaceCreateLinkPerformer : BasicCreateLinkPerformer
{
  /// <summary>
  /// Subclasses change the interface's source and return the descriptor for the new link, or null
  /// when nothing was created.
  /// </summary>
  protected abstract UniqueNameDescriptor CreateUNDescriptor(SciClass parentInterface);

  /// <summary>
  /// Creates UniqueNameDescriptor with incomplete link information.
  /// </summary>
  /// <param name="sMetaclass">The link metaclass.</param>
  /// <param name="sName">The link name.</param>
  /// <param name="client">Client object SCI.</param>
  /// <param name="supplier">Supplier object SCI.</param>
  /// <returns>Unique name descriptor with desired parameters.</returns>
  protected virtual UniqueNameDescriptor CreateLinkUNDescriptor(string sMetaclass,
    string sName, SciElement client, SciElement supplier)
  {
    return base.CreateLinkUNDescriptor(sMetaclass, sName, CMUtil.FindModelElement(client),
      CMUtil.FindModelElement(supplier));
  }

  /// <summary>
  /// Creates all necessery structures during create link action.
  /// </summary>
  protected override void DoCreate()
  {
    SciClass parentInterface = SciHelperAccess.SciHelper.FindSciElement(this.Parent) as SciClass;
    if (parentInterface == null)
      return;

    UniqueNameDescriptor uinDescriptor = CreateUNDescriptor(parentInterface);

    // A null descriptor means the source was not changed, so no descriptor is set.
    if (uinDescriptor != null)
      SetDescriptor(uinDescriptor);
  }

  /// <summary>
  /// Checks if it is possible to create link performer.
  /// </summary>
  /// <returns>True if this is possible.</returns>
  protected override bool DoCanCreate()
  {
    if (!base.DoCanCreate())
      return false;

    // The reference check runs only after both ends are chosen, so a half-drawn link still passes.
    if ((this.Client != null) && (this.Supplier != null))
    {
      if (!CMUtil.canBeReference(this.Client, this.Supplier))
      {
        return false;
      }
    }

    return true;       // createing is ok
  }  
}
}
