/*
 * A name/value tag with string name and value. Each setter has a canSet query that takes the same
 * argument, and the value can also be read as a reference.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/SciObject;" })]
    [JavaInterface()]
    public interface SciTag : SciObject {
        String getName();

        void setName(String name);

        bool canSetName(String name);

        String getValue();

        void setValue(String value);

        bool canSetValue(String value);

        SciReference getValueAsReference();
    }
}
