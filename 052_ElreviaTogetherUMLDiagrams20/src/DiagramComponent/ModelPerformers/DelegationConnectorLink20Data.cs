/*
 * Registers link metadata that pairs the Connector20 name with the delegation connector
 * registration class; it adds no children or outgoing links.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class DelegationConnectorLink20Data : LinkMetaData
  {
    public DelegationConnectorLink20Data() :
      base("Connector20", "rc:delegationConnector20")
    {}
  }
}
