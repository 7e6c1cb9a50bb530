/*
 * Holds the input for adding a subclass: the source class, its namespace name and the subclass
 * name, on top of the member list kept by the base. It is built either from selected members,
 * whose class becomes the source, or from a whole class, all of whose members go to the base. The
 * members constructor passes true to the base and the class constructor passes false.
 */
namespace com.elrevia.refactoring.plugins.movemem{
    using com.elrevia.refactoring.plugins.movemem;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.tg.sci;
    using com.elrevia.tg.sci.enums;
    
    using java.lang;
    using java.util;

    public class AddSubclassParameters : MoveMemParametersBase {
        private SciClass sourceClass;
        private string namespaceName;
        private string subclassName;
        
        public AddSubclassParameters(SciMember[] members)
            : base(members, true){
            // The first member's class is taken as the source, so the array must not be empty.
            this.sourceClass = members[0].getContainingClass();
            this.initNames();
        }
       
        public AddSubclassParameters(SciClass cls)
            : base(collectMembers(cls), false){
            this.sourceClass = cls;
            this.initNames();
        }
        
        private void initNames() {
            // The subclass name starts empty, and the namespace defaults to the source class's
            // namespace by qualified name.
            this.subclassName = "";
            this.namespaceName = this.sourceClass.getContainingNamespace().getQualifiedName();
        }
        
        public override string getPresentableSignature(MSInfo info) {
            return (SciTools.getPresentableSignature(info.getMember(this.sourceClass)));
        }

        public override com.elrevia.tg.sci.SciProject getProject() {
            return (this.sourceClass.getProject());
        }

        /// <summary>
        /// Gathers every member the class enumerates, in enumeration order, into an array for the
        /// base constructor.
        /// </summary>
        private static com.elrevia.tg.sci.SciMember[] collectMembers(SciClass c) {
            java.util.List li;
            SciMemberEnumeration en;
            
            li = new java.util.ArrayList();
            en = c.members();
            while (((Enumeration)en).hasMoreElements()) {
                li.add(en.nextSciMember());
            }
            return ((SciMember[])(li.toArray(new SciMember[li.size()])));
        }
        
        public virtual com.elrevia.tg.sci.SciClass getSourceClass() {
            return (this.sourceClass);
        }
        
        public virtual string getNamespace() {
            return (this.namespaceName);
        }
        
        public virtual string getSubclassName() {
            return (this.subclassName);
        }
        
        /// <summary>
        /// Abstract is offered for any source class that is not an interface.
        /// </summary>
        public override bool getShowAbstract() {
            return (!(SciTools.isInterface(this.sourceClass)));
        }
    }
}
