/*
 * Describes a service: its class plus raw and localised string properties looked up by name.
 */
using System;
using Class = java.lang.Class;

namespace com.tormera.modules.nlayout
{
    public interface LService {
        Class getServiceClass();
        String getPropertyValue(String name);
        String getLocalisedPropertyValue(String name);
    }
}
