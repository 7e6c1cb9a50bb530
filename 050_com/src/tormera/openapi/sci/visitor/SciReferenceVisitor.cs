/*
 * A single-method visitor that takes a SciReference and returns an Object.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.visitor {
    [JavaInterface()]
    public interface SciReferenceVisitor {
        Object visitReference(SciReference sciReference);
    }
}
