/*
 * A container of tags that can enumerate every tag or only those with a given name. It can look up
 * one tag or its value by name, set a value after a canSetTagValue check, and return the list as
 * text.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/SciContainer;" })]
    [JavaInterface()]
    public interface SciTagList : SciContainer {
        com.tormera.openapi.sci.@enum.SciTagEnumeration tags();

        com.tormera.openapi.sci.@enum.SciTagEnumeration tags(String name);
        
        SciTag getTag(String name);
        
        String getTagValue(String name);
        
        void setTagValue(String name, String value);
        
        bool canSetTagValue(String name, String value);

        String getText();
    }
}
