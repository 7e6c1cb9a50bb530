/*
 * Models a graph edge between two graph elements, not only vertices, with a body, labels and a
 * Descriptor/Info pair for edge state. Descriptor holds attach permissions, constraint flags and a
 * default-body flag. Info adds start and end ids, the body as a list and the label descriptors,
 * and moves data to and from a live edge through readFromEdge and writeToEdge. Constraints
 * supplies the bit flags.
 */
namespace com.tormera.modules.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/GraphElement;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface Edge : com.tormera.modules.nlayout.graph.GraphElement
	{
		/// <summary>
		/// Both ends are typed as GraphElement, so an end may be something other than a vertex;
		/// startIsVertex and endIsVertex tell which.
		/// </summary>
		com.tormera.modules.nlayout.graph.GraphElement getStart();

		com.tormera.modules.nlayout.graph.GraphElement getEnd();

		/// <summary>
		/// Takes the id of one end and returns a GraphElement; like startsWith and endsWith, it
		/// tests ends by id rather than by object.
		/// </summary>
		com.tormera.modules.nlayout.graph.GraphElement getAnotherEndPoint(com.tormera.modules.nlayout.identification.GraphElementId antiGuideVertexId);

		bool startsWith(com.tormera.modules.nlayout.identification.GraphElementId id);

		bool endsWith(com.tormera.modules.nlayout.identification.GraphElementId id);

		bool startIsVertex();

		bool endIsVertex();

		bool isLoop();

		bool isSemi();

		com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody getBody();

		void calculateDefaultBody();

		/// <summary>
		/// updateEnds, updateStart and updateEnd each return a bool, the same type that
		/// GraphUtil.callAppropriateUpdate returns for a chosen end.
		/// </summary>
		bool updateEnds();

		bool updateStart();

		bool updateEnd();

		bool validate();

		bool reduceBody();

		java.util.List getLabels();

		java.util.List getLabelsCopy();

		/// <summary>
		/// setLabels takes a list of label objects, while readLabels takes label descriptors, the
		/// kind that LabelsResetedRequest collects.
		/// </summary>
		void setLabels(java.util.List labels);

		void readLabels(java.util.List labelDescriptors);

		void positionLabels();

		com.tormera.modules.nlayout.graph.Edge.Descriptor getDescriptor();

		[com.ms.vjsharp.cor.JavaFlags(1545)]
		[com.ms.vjsharp.cor.JavaInterface]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/GraphElement+Descriptor;")]
		public interface Descriptor : com.tormera.modules.nlayout.graph.GraphElement.Descriptor
		{
			com.tormera.modules.nlayout.graph.edge.BoxAttachPermission getStartAttachPermission();

			void setStartAttachPermission(com.tormera.modules.nlayout.graph.edge.BoxAttachPermission permission);

			com.tormera.modules.nlayout.graph.edge.BoxAttachPermission getEndAttachPermission();

			void setEndAttachPermission(com.tormera.modules.nlayout.graph.edge.BoxAttachPermission permission);

			com.tormera.modules.nlayout.graph.Edge.Constraints getConstraints();

			void setConstraints(com.tormera.modules.nlayout.graph.Edge.Constraints constraints);

			void readFrom(com.tormera.modules.nlayout.graph.Edge.Descriptor descriptor);

			/// <summary>
			/// This flag sits next to calculateDefaultBody on Edge and travels with the descriptor
			/// rather than with the body.
			/// </summary>
			bool isDefaultBody();

			void setIsDefaultBody(bool isDefault);
		}

		[com.ms.vjsharp.cor.JavaInterface]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/util/ConstraintSet;")]
		public interface Constraints : com.tormera.modules.nlayout.util.ConstraintSet
		{
			/// <summary>
			/// Each flag is a distinct bit from 1 to 128, so several fit in one int: HIERARCHICAL |
			/// DIRECTED | USER_EDITED is 1 + 16 + 128 = 145.
			/// </summary>
			public const int HIERARCHICAL = 1;

			public const int RIGID = 2;

			public const int START_IS_RIGIDLY_BINDED = 4;

			public const int END_IS_RIGIDLY_BINDED = 8;

			public const int DIRECTED = 16;

			public const int DIRECTION = 32;

			/// <summary>
			/// These are booleans, unlike the int flags around them, so they are not OR-ed into the
			/// flag word.
			/// </summary>
			public const bool BACK_DIRECTION = false;

			public const bool RIGHT_DIRECTION = true;

			public const int LINEAR_REPRESENTATION = 64;

			public const int USER_EDITED = 128;
		}

		/// <summary>
		/// Info inherits both Edge.Descriptor and GraphElement.Info, so it carries the parent id as
		/// well as the edge descriptor fields.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		[com.ms.vjsharp.cor.JavaInterface]
		[com.ms.vjsharp.cor.JavaInterfaces("2;com/tormera/modules/nlayout/graph/Edge+Descriptor;com/tormera/modules/nlayout/graph/GraphElement+Info;")]
		public interface Info : com.tormera.modules.nlayout.graph.Edge.Descriptor, com.tormera.modules.nlayout.graph.GraphElement.Info
		{
			com.tormera.modules.nlayout.identification.GraphElementId getStartElementId();

			void setStartElementId(com.tormera.modules.nlayout.identification.GraphElementId startElementId);

			com.tormera.modules.nlayout.identification.GraphElementId getEndElementId();

			void setEndElementId(com.tormera.modules.nlayout.identification.GraphElementId endElementId);

			/// <summary>
			/// Unlike Edge.getBody, which returns a SimpleEdgeBody, the body here is a plain
			/// java.util.List.
			/// </summary>
			java.util.List getBody();

			void setBody(java.util.List body);

			java.util.List getLabelDescriptors();

			void setLabelDescriptors(java.util.List labelDescriptors);

			/// <summary>
			/// readFromEdge and writeToEdge copy state between this record and a live Edge, in
			/// opposite directions.
			/// </summary>
			void readFromEdge(com.tormera.modules.nlayout.graph.Edge edge);

			void writeToEdge(com.tormera.modules.nlayout.graph.Edge edge);
		}
	}
}
