/*
 * Looks up a localized property value by module and property name, falling back to a default.
 */
using System;
using com.tormera.modules.nlayout.adjustment;

namespace com.tormera.modules.nlayout {

public interface ResourceManager {
	String getLocalizedPropertyValue(String moduleName,
                                    String proertyName,
                                    String defaultPropertyValue);
}

}
