using System.Collections;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
     * Represents a change delta for a diagram.
     *
     * @since 11.0
     */
	public interface IDiagramUpdateDelta
	{
	 	/**
  		* Returns the diagram
  		*
  		* @return diagram drawing
  		* @see Elrevia.Together.OpenAPI3.Rules.IParsingFinisher#setModifyRule(String)
  		* @see IInitialDrawingUpdater
  		*
        * @since 11.0
  		*/
		IDiagramDrawing DiagramDrawing { get; }

	 	/**
   		* Returns if the update is total one.
   		* In case of total update {@link #getDiagramDrawing()} returns <code>null</code>.
   		*
   		* @return <code>true</code> in case of total update
        *
        * @since 11.0
   		*/
		bool IsTotalUpdate{ get; }

	 	/**
   		* Returns the added diagram elements.
   		*
   		* @return the collection of added {@link IDiagramElement diagram elements}
        *
        * @since 11.0
   		*/
		ICollection AddedDiagramElements{ get; }

	 	/**
   		* Returns the changed diagram elements.
   		*
   		* @return the collection of changed {@link IDiagramElement diagram elements}
        *
        * @since 11.0
   		*/
		ICollection ChangedDiagramElements{ get; }
	}
}
