using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.ModelPerformers.Children {
  public class NamespaceChildEntitiesPerformer:BasicNamespaceChildEntitiesPerformer {
    
    #region NamespaceChildEntitiesPerformer implementation
    
    protected override SciNamespace GetSciNamespace(Entity parent) {
      return SciUtils.FindCodeElement(parent) as SciNamespace;
    }
    
    /// <summary>
    /// Only links taken from the package's default diagram are returned; no links come from code
    /// here.
    /// </summary>
    protected override ICollection GetChildLinks(Entity parent, bool onlyNew) {
      Hashset undescriptors = new Hashset();
      LinksFan links = new LinksFan();
      DetectDesignDependencies(parent, undescriptors, links, onlyNew);
      return undescriptors;
    }
    
    /// <summary>
    /// Look through all diagram elements. If element is dependency (BaseDiagramNode) between Packages (child of parent)
    /// then add it into undescriptors ( override because there is base method for entities)
    /// </summary>
    /// <param name="entity">Entity that is parrent for required child entity</param>
    /// <param name="undSet">Hashset that will be fill out with valued needed.</param>
    /// <param name="links">LinksFan for avoiding duplicating links.</param>
    protected override void DetectDesignDependencies(Entity entity, Hashset undSet, LinksFan links, bool onlyNew) {
      IDSDiagram defaultDiagram = GetDiagramPerformer(entity);
      if (defaultDiagram == null) return;
      // A "Dependency Link" is accepted if it has both ends and leaves this diagram or a package;
      // one leaving a class belongs to that class (SciChildEntitiesPerformer).
      foreach (IDSDiagramElement diaEl in defaultDiagram.GetChildElements()) {
        String metaclass = diaEl.getProperty("$metaclass");
        if ("Dependency Link".Equals(metaclass)) {
          // Participants are resolved before getSource and getDestination are read.
          this.ResolveLinkParticipants(diaEl);
          string source = diaEl.getSource();
          string dest = diaEl.getDestination();
          if (source != null && dest != null && (source == defaultDiagram.Uid || DesignModelAccess.Model.FindByUid(source) is IDSPackage)) {
            undSet.Add(new DesignUniqueNameDescriptorAdapter(diaEl));
          }
        }
      }
    }
    
    /// <summary>
    /// Returns the first child of the design package that has "$defaultDiagram" set, or null when
    /// the entity has no design package or no such child.
    /// </summary>
    private  IDSDiagram GetDiagramPerformer(Entity entity) {
      IDSDiagram diagram = null;
      // The return value is not used here; only the call itself is made.
      DMPerformerUtil.GetProjectPackagePath(entity);
      IDSModel desModel = DesignModelAccess.Model;
      IDSPackage parentPackage = desModel.FindByUid(entity.getUniqueName().getUin()) as IDSPackage;
      if (parentPackage != null) {
        foreach(IDSElement designElem in parentPackage.GetChildElements()) {
          if (designElem.getProperty("$defaultDiagram") != null) {
            diagram = (IDSDiagram) designElem;
            break;
          }
        }
      }
      return diagram;
    }
    #endregion
  }
}
