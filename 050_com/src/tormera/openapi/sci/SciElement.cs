/*
 * Defines the common contract for named program elements: naming with canSetName and canChangeName
 * pre-checks, integer-keyed boolean properties with readability and writability queries,
 * declaration text, visitor dispatch, and reference walks that can be narrowed to one referenced
 * element or to declarations only. getQualifiedName, getName and hasProperty feed SciUtil's
 * lookups and key building.
 */
namespace com.tormera.openapi.sci
{
    public interface SciElement : SciObject {
        System.String getQualifiedName();
        System.String getName();
        void setName(System.String name);
        bool canSetName(System.String name);
        bool canChangeName();
        SciTagList getTagList();
        bool hasProperty(int property);
        void setProperty(int property, bool value);
        bool canSetProperty(int property, bool value);
        bool isPropertyReadable(int property);
        bool isPropertyWritable(int property);
        System.String getDeclarationText();
        System.Object accept(com.tormera.openapi.sci.visitor.SciElementVisitor visitor);
        void visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor);
        void visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, SciElement referencedElement);
        void visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly);
        bool isDeleted();
        long getTimeStamp();
        System.Int32[] getModifiers(bool declaredOnly);
        int getKind();
    }
}
