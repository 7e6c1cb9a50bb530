/*
 * Reuses the class child-node performer for interfaces, adding no members of its own.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Children {
  public class InterfaceChildNodesPerformer:ClassChildNodesPerformer {
  }
}
