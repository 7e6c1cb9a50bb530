/*
 * A reference visitor that can also be asked whether to enter a member definition. The older
 * shouldEnter(SciObject) is marked Obsolete, so each call to it draws a compiler warning.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.visitor {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/visitor/SciReferenceVisitor;" })]
    [JavaInterface()]
    public interface SciControlledReferenceVisitor : SciReferenceVisitor {
        [Obsolete()]
        bool shouldEnter(SciObject @object);

        bool shouldEnterMemberDefinition(SciMemberDefinition definition);
    }
}
