/*
 * An element visitor with one Object-returning method for each element interface, from classes and
 * attributes to inheritances, throw specifiers and initializers. Because this is a C# interface
 * without default bodies, every implementing class must add any method added here.
 */
using com.ms.vjsharp.cor;
using System;
namespace com.tormera.openapi.sci.visitor {
    [JavaInterface()]
    public interface SciElementVisitor {
        Object visitClass(SciClass sciClass);

        Object visitAttribute(SciAttribute sciAttribute);

        Object visitOperation(SciOperation sciOperation);

        Object visitVariable(SciVariable sciVariable);

        Object visitFunction(SciFunction sciFunction);

        Object visitParameter(SciParameter sciParameter);

        Object visitInheritance(SciInheritance sciInheritance);

        Object visitThrowSpecifier(SciThrowSpecifier sciThrowSpecifier);

        Object visitInitializer(SciInitializer sciInitializer);
    }
}
