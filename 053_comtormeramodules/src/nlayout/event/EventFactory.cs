/*
 * Creates the request, option, response and reshape-instruction objects of this package and of the
 * algorithm package, so code that builds them depends only on the interfaces.
 */
using System;

namespace com.tormera.modules.nlayout.@event
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface EventFactory
	{
		com.tormera.modules.nlayout.@event.LabelsResetedRequest createLabelsResetedRequest(com.tormera.modules.nlayout.identification.GraphElementId edgeId);

		com.tormera.modules.nlayout.@event.BodyPredictionRequest createBodyPredictionRequest(com.tormera.modules.nlayout.identification.GraphElementId edgeId);

		com.tormera.modules.nlayout.@event.PrintOptions createPrintOptions(java.awt.Dimension pageSize, java.awt.Dimension fieldSize);

		/// <summary>
		/// There are two overloads: one with no algorithm name, and one taking the name as a
		/// string, the same type as LayoutRequest's algorithm handler.
		/// </summary>
		com.tormera.modules.nlayout.@event.LayoutRequest createLayoutRequest();

		com.tormera.modules.nlayout.@event.LayoutRequest createLayoutRequest(System.String algorithmName);

		com.tormera.modules.nlayout.algorithm.ManagerResponse createManagerResponse();

		com.tormera.modules.nlayout.@event.ReshapeInstructions.Edge createEdgeReshapeInstructions();

		com.tormera.modules.nlayout.@event.ReshapeInstructions.Vertex createVertexReshapeInstructions();
	}
}
