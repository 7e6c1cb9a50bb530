/*
 * Describes one layout algorithm: its quality and applicability for each diagram type, its name,
 * handler and description, and an Algorithm instance. BAD_QUALITY is the lowest sbyte value.
 */
using System;
using com.tormera.modules.nlayout.algorithm;

namespace com.tormera.modules.nlayout {

public interface AlgorithmInfo {
public const sbyte BAD_QUALITY = -128;

    sbyte getQuality(com.tormera.modules.nlayout.uml.DiagramType diagramType);
	bool isApplicable( com.tormera.modules.nlayout.uml.DiagramType diagramType );

	String getName();

	/**
     * @return A layouter class itself, not a concrete instance.
     */
	String getHandler();

	String getDescription();

	Algorithm getInstance();
}

}
