/*
 * Builds the dependency links that leave a delegate. Design dependencies come from the base
 * class's DetectDesignDependencies. When the project option SourceCode.AutoDependency is on,
 * DetectDependenciesInDelegate also adds automatic dependencies from the delegate to its return
 * type and to each parameter type. A LinksFan shared across these steps records each source-target
 * pair already linked. Each automatic link's descriptor is registered in AutodependencyCache along
 * with the element it came from.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.ModelPerformers.Children {
  public class DelegateChildLinksPerformer:  SciChildEntitiesPerformer {
    protected override ICollection GetChildLinks(Entity parent, bool onlyNew) {
      Hashset undSet = new Hashset();
      LinksFan links = new LinksFan();
      DetectDesignDependencies(parent, undSet, links, onlyNew);
      Entity project=ModelSearchHelper.FindParentByMetaclass(parent, "Project");
      // The option is read per project, using the $name of the nearest Project ancestor of the
      // delegate entity.
      if (GetOptionValue(project.getPropertyValue("$name"), "SourceCode.AutoDependency")) {
        SciDelegate sciDel=SciHelperAccess.SciHelper.FindSciElement(parent) as SciDelegate;
        if(sciDel!=null) DetectDependenciesInDelegate(sciDel, links, undSet);
      }
      return undSet;
    }
    
    protected override void bindModelElement(Entity entity) {
      SciUtils.BindNodeWithModel(entity);
    }
    protected void DetectDependenciesInDelegate(SciDelegate deputat, LinksFan links, Hashset undSet) {
      SciType returnType=deputat.ReturnType;
      if (returnType!=null) {
        SciElement participant1=deputat, participant2=returnType.ReferencedElement;
        Entity participant1Node=SciHelperAccess.SciHelper.FindModelNode(participant1) as Entity;
        Entity participant2Node=SciHelperAccess.SciHelper.FindModelNode(participant2) as Entity;
        // Both ends need a model node. If either lookup finds none, that return or parameter type
        // gets no link.
        if (participant1Node!=null && participant2Node!=null) {
          // For example, a delegate that returns Order and also takes an Order parameter gets one
          // link to Order. When the parameter is checked, the pair is already connected and is
          // skipped.
          if (!links.isConnected(participant1Node.getUniqueName().getUin(), participant2Node.getUniqueName().getUin())) {
            links.addLink(participant1Node.getUniqueName().getUin(), participant2Node.getUniqueName().getUin());
            UniqueNameDescriptor dependencyUND=SciUinDescriptorAdapter.CreateAutodependencyUNDescriptor();
            // For a return-type link, the delegate itself is stored as the origin. For a parameter
            // link, the parameter is stored instead.
            AutodependencyCache.putAutodependency(dependencyUND.getUin(), deputat, deputat, returnType.ReferencedElement);
            undSet.Add(dependencyUND);
          }
        }
      }
      IEnumerator parameters = deputat.ParameterList.Parameters.GetEnumerator();
      while (parameters.MoveNext()) {
        SciParameter par = parameters.Current as SciParameter;
        SciType type = par.Type;
        if (type != null) {
          SciElement participant1 = deputat, participant2 = type.ReferencedElement;
          Entity participant1Node = SciHelperAccess.SciHelper.FindModelNode(participant1) as Entity;
          Entity participant2Node = SciHelperAccess.SciHelper.FindModelNode(participant2) as Entity;
          if (participant1Node!=null && participant2Node!=null) {
            if (!links.isConnected(participant1Node.getUniqueName().getUin(), participant2Node.getUniqueName().getUin())) {
              links.addLink(participant1Node.getUniqueName().getUin(), participant2Node.getUniqueName().getUin());
              UniqueNameDescriptor dependencyUND=SciUinDescriptorAdapter.CreateAutodependencyUNDescriptor();
              AutodependencyCache.putAutodependency(dependencyUND.getUin(), par, deputat, type.ReferencedElement);
              undSet.Add(dependencyUND);
            }
          }
        }
      }
    }
  }
}
