/*
 * Carries the inputs of one layout run to an Algorithm: the graph, a PropertyManager for tuning
 * values, print options, the diagram type and a visible-area proportion.
 */
namespace com.tormera.modules.nlayout.algorithm
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ManagerRequest
	{
		void   setPropertyManager(com.tormera.modules.nlayout.adjustment.PropertyManager propertyManager);

		com.tormera.modules.nlayout.adjustment.PropertyManager getPropertyManager();

		void   setGraph(com.tormera.modules.nlayout.graph.Graph graph);

		com.tormera.modules.nlayout.graph.Graph getGraph();

		void   setPrintOptions(com.tormera.modules.nlayout.@event.PrintOptions printOptions);

		com.tormera.modules.nlayout.@event.PrintOptions getPrintOptions();

		com.tormera.modules.nlayout.uml.DiagramType getDiagramType();

		void   setDiagramType(com.tormera.modules.nlayout.uml.DiagramType diagramType);

		/// <summary>
		/// This double ratio is also carried by LayoutRequest and is the kind of value
		/// GraphUtil.packBoxes takes as areaProportion.
		/// </summary>
		double getVisibleAreaProportion();

		void   setVisibleAreaProportion(double visibleAreaProportion);
	}
}
