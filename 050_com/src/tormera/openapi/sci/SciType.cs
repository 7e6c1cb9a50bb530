/*
 * A type reference readable as canonical text and replaceable by text after a canSetText check. It
 * can be tested for void, array and null types.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/SciReference;" })]
    [JavaInterface()]
    public interface SciType : SciReference {
        String getCanonicalText();

        void setText(String text);

        bool canSetText(String text);

        bool isVoid();

        bool isArray();

        bool isNull();
    }
}
