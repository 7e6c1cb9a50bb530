using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Implicit diagram meta data for Class diagrams.
	/// </summary>
	public class DesignDiagramClassData : DiagramMetaData
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DesignDiagramClassData() : base( null, "mt:DesignClassDiagram", "Class Diagram", "rc:Design Class Diagram")
		{
		}
	}
}
