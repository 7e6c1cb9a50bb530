/*
 * A named model element. It reports its qualified and simple names, tags, declaration text,
 * modifiers, kind and time stamp, accepts element and reference visitors, and says whether it is
 * deleted or persistent. Each setter is paired with a can-set check that takes the same arguments,
 * so a change can be tested before it is made.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
    public interface SciElement : SciObject {
        System.String getQualifiedName();
        System.String getName();
        void setName(System.String name);
        bool canSetName(System.String name);
        bool canChangeName();
        SciTagList getTagList();
        /// <summary>
        /// Properties are identified by int codes. Whether a property can be read or written is
        /// queried separately from its value, and setting it has its own check.
        /// </summary>
        bool hasProperty(int property);
        void setProperty(int property, bool value);
        bool canSetProperty(int property, bool value);
        bool isPropertyReadable(int property);
        bool isPropertyWritable(int property);
        System.String getDeclarationText();
        System.Object accept(visitor.SciElementVisitor visitor);
        void visitReferences(visitor.SciReferenceVisitor visitor);
        void visitReferences(visitor.SciReferenceVisitor visitor, SciElement referencedElement);
        void visitReferences(visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly);
        bool isDeleted();
        long getTimeStamp();
        int[] getModifiers(bool declaredOnly);
        int getKind();
        bool isPersistent();
    }
}
