/*
 * Resolves diagram types by name and creates layout managers from a type and a property manager.
 * It also builds algorithm and module-properties infos from an LService and exposes the algorithms
 * keeper and module properties manager.
 */
using System;

using com.tormera.modules.impl.nlayout;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.uml;

namespace com.tormera.modules.nlayout {
public interface LayoutFactory {
	DiagramType getDiagramType( String dtName );

	LayoutManager createLayoutManager( DiagramType type, PropertyManager propertyManager );

    AlgorithmInfo createAlgorithmInfo( LService service );

    ModulePropertiesInfo createModulePropertiesInfo( LService service );

    AlgorithmsKeeper getAlgorithmsKeeper();

    ModulePropertiesManager getModulePropertiesManager();
}

}
