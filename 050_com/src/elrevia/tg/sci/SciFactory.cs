/*
 * Creates new model objects: files, classes of a given element kind, attributes, operations,
 * parameters, inheritances, throw specifiers, tags, imports, code blocks, namespaces, directives
 * of a given kind and transferables. A member definition is created for an existing member that is
 * passed in.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciFactory {
        SciFile newFile();
        SciClass newClass(int sciElementKind);
        SciAttribute newAttribute();
        SciOperation newOperation();
        SciParameter newParameter();
        SciInheritance newInheritance();
        SciThrowSpecifier newThrowSpecifier();
        SciTag newTag();
        SciMemberDefinition newMemberDefinition(SciMember sciMember);
        SciJavaImport newJavaImport();
        SciCodeBlock newCodeBlock();
        SciNamespace newNamespace();
        SciDirective newDirective(int kind);
        SciTransferable newTransferable();
    }
}
