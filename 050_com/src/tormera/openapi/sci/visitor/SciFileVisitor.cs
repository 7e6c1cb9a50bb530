/*
 * A single-method visitor that takes a SciFile and returns an Object.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.visitor {
    [JavaInterface()]
    public interface SciFileVisitor {
        Object visitFile(SciFile sciFile);
    }
}
