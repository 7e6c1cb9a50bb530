/*
 * A container of throw specifiers. They can be enumerated, or read and replaced as one text, with
 * canSetText to test a new text first.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/SciContainer;" })]
    [JavaInterface()]
    public interface SciThrowList : SciContainer {
        com.tormera.openapi.sci.@enum.SciThrowSpecifierEnumeration throwSpecifiers();

        String getText();

        void setText(String text);

        bool canSetText(String text);
    }
}
