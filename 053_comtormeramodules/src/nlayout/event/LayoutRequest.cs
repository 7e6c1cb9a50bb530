/*
 * Describes a layout request from the caller's side: the algorithm handler to run, print options,
 * a visible-area proportion, the elements to save, a root id and an InfoStore of created elements.
 */
using System;

namespace com.tormera.modules.nlayout.@event
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface LayoutRequest
	{
		com.tormera.modules.nlayout.@event.PrintOptions getPrintOptions();

		void   setPrintOptions(com.tormera.modules.nlayout.@event.PrintOptions printOptions);

		System.String getAlgorithmHandler();

		void   setAlgorithmHandler(System.String algorithmHandler);

		double getVisibleAreaProportion();

		void   setVisibleAreaProportion(double visibileAreaProportion);

		java.util.List      getElementsToSave();

		void   setElementsToSave(java.util.List elementsToSafe);

		void  setRootId(com.tormera.modules.nlayout.identification.GraphElementId rootId);

		com.tormera.modules.nlayout.identification.GraphElementId getRootId();

		com.tormera.modules.nlayout.graph.InfoStore getCreatedElements();

		void   setCreatedElements(com.tormera.modules.nlayout.graph.InfoStore createdElements);

		/// <summary>
		/// A convenience check over the created-elements store, next to getCreatedElements.
		/// </summary>
		bool thereAreNoCreatedElements();
	}
}
