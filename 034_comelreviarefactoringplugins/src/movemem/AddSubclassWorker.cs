/*
 * Runs the add-subclass refactoring from AddSubclassParameters. Its checks are the base checks,
 * and init and prepare do nothing. It gives no preview root, and refactoring only checks
 * timestamps and makes no edit. The description names the source class taken from the parameters.
 */
namespace com.elrevia.refactoring.plugins.movemem {
    using com.elrevia.refactoring.plugins.@base;
    using com.elrevia.refactoring.plugins.util;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.plugins.util.preview;
    using com.elrevia.refactoring.service;
    using com.elrevia.tg.sci;
    using com.elrevia.tg.sci.enums;
    using java.lang;
    
    public class AddSubclassWorker : RefactoringWorkerBase {
        public AddSubclassWorker(AddSubclassParameters parameters) : base(parameters) {
        }
        
        public override void init() {
        }
        
        public override void prepare() {
        }
        
        public override PreviewInfoNode createPreviewRoot() {
            return (null);
        }
        
        public override void _refactor() {
            this.checkTimestamps();
        }
        
        public override bool _canRefactor() {
            return (this.checkParameters());
        }
        
        public override bool checkParameters() {
            return (base.checkParameters());
        }
        
        public override string getName() {
            return (I18n.getInstance().loadString("Add.subclass.worker.name"));
        }
        
        public override string getDescription() {
            return (I18n.getInstance().loadString("Add.subclass.worker.description",
                    this.getAddSubclassParameters().getSourceClass().getName()));
        }
        
        /// <summary>
        /// The cast holds because the only constructor accepts AddSubclassParameters.
        /// </summary>
        private com.elrevia.refactoring.plugins.movemem.AddSubclassParameters getAddSubclassParameters() {
            return ((AddSubclassParameters)this.getParameters());
        }
    }
} 
