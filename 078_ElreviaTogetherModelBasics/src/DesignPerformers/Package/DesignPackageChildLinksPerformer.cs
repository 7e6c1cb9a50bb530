/*
 * Reports a package's dependency links, taken from its default diagram, as child links; it reports
 * no child nodes. DetectDesignDependencies finds the first child diagram marked $defaultDiagram,
 * then collects matching dependency elements into the Hashset that GetChildLinks returns.
 */
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using static Elrevia.Together.DesignModel.DSModel.DSUtils;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelBasics.DesignPerformers.Package
{
  public class DesignPackageChildLinksPerformer : DMChildEntitiesPerformer
  {
    protected override ICollection GetChildLinks(Entity parent, bool onlyNew)
    {
      Hashset result = new Hashset();
      
      DetectDesignDependencies(parent, result, onlyNew);

      return result;
    }

    protected override ICollection GetChildNodes(Entity parent, bool onlyNew)
    {
      // A package has no child nodes from this performer, only links.
      return null; //nothing
    }

    protected void DetectDesignDependencies(Entity entity, Hashset undSet, bool onlyNew)
    {
      IDSPackage package = DMPerformerUtil.FindDSElement(entity) as IDSPackage;
      if (package == null)
      {
        return;
      }

      //1. find default diagram
      IDSDiagram defaultDiagram = null;
      foreach(IDSElement child in package.GetChildElements())
      {
        if (child is IDSDiagram)
        {
          // Any value of $defaultDiagram marks the diagram, and the first match wins.
          if (child.getProperty("$defaultDiagram") != null)
          {
            defaultDiagram = (IDSDiagram)child;
            break;
          }
        }
      }

      if (defaultDiagram == null)
      {
        // A package with no element or no default diagram yields an empty set.
        return;
      }

      //2. find dependency link in the default diagram
      foreach(IDSDiagramElement child in defaultDiagram.GetChildElements())
      {
        string metaclass = child.getProperty("$metaclass");
        switch (metaclass)
        {
          case "Dependency Link":
          case "Dependency20":
            // Participants are resolved first, so the source and destination read next are
            // current.
            ResolveLinkParticipants(child);
            string sourceUin = child.getSource();
            string desUin = child.getDestination();
            // A link counts when it starts at the package itself or at the diagram standing for
            // it.
            if (sourceUin == entity.getUniqueName().getUin() ||
                sourceUin == defaultDiagram.Uid)
            {
              // Both ends must be set, so dangling links are left out.
              if ((sourceUin != null) && (desUin != null))
              {
                undSet.Add(new DesignUniqueNameDescriptorAdapter(child));
              }
            }
            break;
        }
      }
    }
  }
}
