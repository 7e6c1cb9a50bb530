/*
 * Supplies the children of an enum. Each field among the class members becomes a node descriptor
 * with metaclass rc:EnumValue, named after the field. The enum's links come only from design
 * dependencies.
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
  public class EnumChildEntitiesPerformer:SciChildEntitiesPerformer {
    #region SciNode implementation
    
    protected override ICollection GetChildNodes(Entity parent, bool onlyNew) {
      Hashset undSet=new Hashset();
      try {
        SciClass sciClass=SciUtils.FindCodeElement(parent) as SciClass;
        // Returns null when the parent does not resolve to a class. Fields are listed without the
        // onlyNew skip check, and members that are not fields are ignored.
        if (sciClass==null) {
          return null;
        }
        IEnumerator i=sciClass.Members.GetEnumerator();
        SciField field;
        String metaclass;
        while(i.MoveNext()) {
          field=i.Current as SciField;
          if (field!=null) {
            metaclass="rc:EnumValue";
            undSet.Add(SciUinDescriptorAdapter.CreateNodeUNDescriptor(metaclass, field.Name, field));
          }
        }
      }
      catch (Exception e) {
        GlobalLog.Instance.TraceException("ModelPerformers", this, e);
      }
      return undSet;
    }
    #endregion

    protected override ICollection GetChildLinks(Entity parent, bool onlyNew) {
      Hashset links=new Hashset();
      LinksFan linksFan=new LinksFan();
      DetectDesignDependencies(parent, links, linksFan, onlyNew);
      return links;
    }
    
    protected override void bindModelElement(Entity entity) {
      SciUtils.BindNodeWithModel(entity);
    }
  }
}
