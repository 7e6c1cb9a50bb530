/*
 * A single-method visitor whose visitFile takes a SciPackage and returns an Object.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.visitor {
    [JavaInterface()]
    public interface SciPackageVisitor {
        Object visitFile(SciPackage sciPackage);
    }
}
