/*
 * Lists the accessors of a compound code member as child nodes. The parent entity is resolved to
 * its code element, and each accessor not skipped for the onlyNew pass becomes a unique-name
 * descriptor. The resulting entities are bound to source code.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.ModelPerformers.Children {
  public class ChildAccessorsPerformer:SciChildEntitiesPerformer {
    #region SciChildEntitiesPerformer implementation
    
    protected override ICollection GetChildNodes(Entity parent, bool onlyNew) {
      Hashset undSet=new Hashset();
      try {
        SciCompoundMember sciCM=SciUtils.FindCodeElement(parent) as SciCompoundMember;
        // Returns null, not an empty set, when the parent is not a compound member. An exception
        // during the scan is logged, and the accessors gathered before it are still returned.
        if (sciCM==null) {
          return null;
        }
        IEnumerator i=sciCM.Accessors.GetEnumerator();
        SciAccessor acc;
        while(i.MoveNext()) {
          acc=i.Current as SciAccessor;
          if (isSkipRequiredForNode(acc, onlyNew)) continue;
          undSet.Add(SciUtils.CreateUNDescriptor(acc));
        }
      }
      catch (Exception e) {
        GlobalLog.Instance.TraceException("ModelPerformers", this, e);
      }
      return undSet;
    }

    protected override void bindModelElement(Entity entity) {
      SciUtils.BindNodeWithModel(entity);
    }
    #endregion
  }
}
