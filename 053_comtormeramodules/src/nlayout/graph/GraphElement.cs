using System;
using System.Drawing;

namespace com.tormera.modules.nlayout.graph
{
	/// <summary>
	/// Base of every vertex, edge and graph in the layout model.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface GraphElement
	{
		/// <summary> Returns id of this element.</summary>
		com.tormera.modules.nlayout.identification.GraphElementId getId();

		/// <summary> 
		/// Data are passed through layout framework without any warrant.
		/// They are just copied from converted diagram elements into equivalent layout module ones.
		/// </summary>
		void setData(System.Object data);

		/// <summary> Returns auxiliary data of this element if any.</summary>
		System.Object getData();

		/// <summary>
		/// Fills the given rectangle to avoid allocation and returns it.
		/// </summary>
		java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage);

		void applyParallelTranslation(int shiftX, int shiftY);

		com.tormera.modules.nlayout.graph.GraphElement getCopy();

		/// <summary>
		/// Adjusts this one to the next one.
		/// Id will not be adjusted.
		/// </summary>
		void scan(com.tormera.modules.nlayout.graph.GraphElement elementToScan);

		/// <summary>
		/// Like scan but only for position and size.
		/// </summary>
		void scanCoordinates(com.tormera.modules.nlayout.graph.GraphElement elementToScan);

		com.tormera.modules.nlayout.graph.Vertex getParent();

		void setParent(com.tormera.modules.nlayout.graph.Vertex parent);

		/// <summary>
		/// The nearest graph above this element.
		/// </summary>
		com.tormera.modules.nlayout.graph.Graph getParentGraph();

		com.tormera.modules.nlayout.graph.GraphElement.Info getInfo();

		/// <summary>
		/// Identity data of an element apart from its geometry.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterface]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface Descriptor
		{
			/// <summary> Returns id of this element.</summary>
			com.tormera.modules.nlayout.identification.GraphElementId getId();

			/// <summary> Sets id for this element.</summary>
			void setId(com.tormera.modules.nlayout.identification.GraphElementId id);

			void readFrom(com.tormera.modules.nlayout.graph.GraphElement.Descriptor descriptor);
		}

		/// <summary>
		/// A stored copy that names its parent by id.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterface]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/GraphElement+Descriptor;")]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface Info : com.tormera.modules.nlayout.graph.GraphElement.Descriptor
		{
			com.tormera.modules.nlayout.identification.GraphElementId getParentId();

			void setParentId(com.tormera.modules.nlayout.identification.GraphElementId id);
		}
	}
}
