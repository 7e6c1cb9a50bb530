using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.ModelPerformers.CopyPaste {
  public class SciCopyCutPerformer : BasicCopyCutPerformer {

    /// <summary>
    /// Library elements and projects cannot be copied; everything else can. The metatype lookup
    /// does not change the result, but it throws if the node or its meta info is missing.
    /// </summary>
    protected override bool CanCopy(Element element) {
      bool canCopy = false;
      //Check if the element is in library.
      if (!LibraryUtils.IsLibraryElement(element)) {
        // Prevent copying projects with the exception Not expected element type.
        if (element.getUniqueName().getMetaclass()=="Project") return false;
        Entity node = ModelSearchHelper.GetEntity(element);
        MetaInfo info = ModelAccess.getInstance().getMetaInfo(node.getPropertyValue("$registrationClass"));
        string metatype = info.TheMetaType;
        canCopy = true;
      }
      return canCopy;
    }
    
    /// <summary>
    /// The copy always reports success and does no work of its own here.
    /// </summary>
    protected override bool Copy(Element element) {
      return true;
    }
    
    /// <summary>
    /// Determines whether element can be cut or not.
    /// </summary>
    /// <param name="element">Element to be checked.</param>
    /// <returns><b>True</b> if element can be cut, <b>false</b> otherwise</returns>
    protected override bool CanCut(Element element) {

      bool canCut = false;
      //Check if the element is in library.
      if (!LibraryUtils.IsLibraryElement(element)) {
        // Prevent copying projects with the exception Not expected element type.
        if (element.getUniqueName().getMetaclass() == "Project") return false;
        Entity node = ModelSearchHelper.GetEntity(element);
        MetaInfo info = ModelAccess.getInstance().getMetaInfo(node.getPropertyValue("$registrationClass"));
        string metatype = info.TheMetaType;
        // Namespaces and projects cannot be cut, even though namespaces can be copied.
        switch (metatype) {
          case "mt:Namespace":
          case "mt:Project":
            canCut = false;
            break;
          default:
            canCut = true;
            break;
        }
      }
      return canCut;
    }
    
    /// <summary>
    /// Cuts up an element.
    /// </summary>
    /// <param name="element">Element to be cut.</param>
    /// <returns><b>True</b> if element was cut successfully, <b>false</b> otherwise.</returns>
    protected override bool Cut(Element element) {
      return true;
    }
  }
}
