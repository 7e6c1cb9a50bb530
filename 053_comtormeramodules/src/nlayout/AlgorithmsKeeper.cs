/*
 * Looks up algorithm infos: the best one for a diagram type, one by handle, or all handlers for a
 * type.
 */
using System;

namespace com.tormera.modules.nlayout {

public interface AlgorithmsKeeper {
	AlgorithmInfo getBestAlgorithmInfo( com.tormera.modules.nlayout.uml.DiagramType diagramType );
	AlgorithmInfo getAlgorithmInfo( String handle );
	java.util.List getAllAlgorithmHandlers( com.tormera.modules.nlayout.uml.DiagramType diagramType );
}

}
