/*
 * Extends java.util.Enumeration with nextString, a counterpart to nextElement that returns a
 * String.
 */
using com.ms.vjsharp.cor;
using java.util;
using System;

namespace com.tormera.openapi.util.@enum {
    [JavaInterfaces(new string[] { "1;java/util/Enumeration;" })]
    [JavaInterface()]
    public interface StringEnumeration : java.util.Enumeration {
        String nextString();
    }
}
