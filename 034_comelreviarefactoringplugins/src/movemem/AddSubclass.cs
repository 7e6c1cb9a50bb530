/*
 * Offers the add-subclass action for the current selection. getAction inspects the selected
 * objects and picks the action. A lone class gets an action that starts the worker on that class,
 * and members all of one class get one that starts it on those members. Anything else, including a
 * null or empty selection, gets a dummy action with the same menu text. Each action keeps its
 * owner and the selection, and when performed it builds a new worker and runs it through the
 * owner.
 */
namespace com.elrevia.refactoring.plugins.movemem {
    using com.elrevia.refactoring.api;
    using com.elrevia.refactoring.plugins.util;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.service;
    using com.elrevia.tg.sci;
    using java.lang;
    
    public class AddSubclass : com.elrevia.refactoring.plugins.@base.RefactoringBase {
        public override com.elrevia.refactoring.api.IAction getAction(RefactoringInvocationContext context) {
            SciObject[] objs;
            
            objs = com.elrevia.refactoring.plugins.util.RefactoringUtils.getSciObjectsFromContext(context);
            if (((objs != null) 
                        && (objs.Length > 0))) {
                // The single-class test comes before the member test, so one selected class never
                // reaches the members branch.
                if (((objs.Length == 1) 
                            && (objs[0] is SciClass))) {
                    return (new AddSubclass.ClassAction(this, this.getMenuText(), objs));
                }
                if (SciTools.areMembersOfOneClass(objs)) {
                    return (new AddSubclass.MembersAction(this, this.getMenuText(), objs));
                }
            }
            return (getDummyAction(this.getMenuText()));
        }

        private string getMenuText() {
            return (I18n.getInstance().loadString("Add.subclass.menuitem.text"));
        }
        
        public override string getWrongSelectionMessage() {
            return (I18n.getInstance().loadString("Add.subclass.selectionShould"));
        }
        

        public override string getId() {
            return ("AddSubclass");
        }

        public class ClassAction : com.elrevia.refactoring.@base.AbstractRefactoring.ActionBase {
            private AddSubclass owner;
            
            public readonly SciObject[] objects;
            
            public override void actionPerformed() {
                // The cast holds because getAction creates this action only for a one-element
                // selection whose element is a class.
                this.owner.run(new AddSubclassWorker(new AddSubclassParameters((SciClass)this.objects[0])));
            }
            
            public ClassAction(AddSubclass owner, string text, SciObject[] objects)
                : base(text) {
                this.owner = owner;
                this.objects = objects;
            }
        }

        public class MembersAction : com.elrevia.refactoring.@base.AbstractRefactoring.ActionBase {
            private AddSubclass owner;
            
            public readonly SciObject[] objects;
            
            public override void actionPerformed() {
                // Copies the selection into a member-typed array; getAction built this action only
                // after areMembersOfOneClass accepted the objects.
                SciMember[] members = new SciMember[this.objects.Length];
                Util.arrayCopy(this.objects, members);
                this.owner.run(new AddSubclassWorker(new AddSubclassParameters(members)));
            }
            
            public MembersAction(AddSubclass owner, string text, SciObject[] objects)
                : base(text) {
                this.owner = owner;
                this.objects = objects;
            }
        }
    }
} 
