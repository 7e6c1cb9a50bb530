/*
 * Opens source files in the IDE for diagram elements through the IIdeService from the service
 * provider. GotoDeclarationAction opens the source of the selected subject.
 * GotoDeclarationActionMulti does the same, and as a dynamic action it also returns one sub-action
 * per part of a class that is split over several parts. Each sub-action is captioned with its
 * file's name and opens that part's file. Both refuse subjects that LibraryUtils reports as
 * library elements.
 */
using Elrevia.SCI;
using Elrevia.Together.InternalAPI;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.DiagramClass.Actions
{
    /// <summary>
    /// Opens the source declaration of the selected element.
    /// </summary>
    internal class GotoDeclarationAction : BaseDiagramAction
    {
        public GotoDeclarationAction(AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {
        }

        #region IAction implementation
        /// <summary>
        /// Applicable for any subject that LibraryUtils does not report as a library element.
        /// </summary>
        public override bool CanApply(IActionContext context)
        {
            return !LibraryUtils.IsLibraryElement(context.Subject);
        }
        
        /// <summary>
        /// The file is opened in PostApply; a null subject does nothing. The IDE service is looked
        /// up again on each call.
        /// </summary>
        public override void PostApply(IActionContext context)
        {
            Element subject = context.Subject;
            if (subject != null)
            {
                var ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
                ideService.OpenSourceFileFor(subject);
            }
        }
        #endregion
    }

    /// <summary>
    /// Besides opening the subject's own source like GotoDeclarationAction, it supplies per-part
    /// sub-actions through IDynamicAction.Actions.
    /// </summary>
    internal class GotoDeclarationActionMulti : BaseDiagramAction, IDynamicAction
    {
        /// <summary>
        /// Sub-action bound to one class part. CanApply and Apply always return true, so its only
        /// effect is opening _src in PostApply.
        /// </summary>
        internal class GotoDeclarationDynamicAction : BaseDiagramAction
        {
            /// <summary>
            /// The class part whose file this sub-action opens; it is set once in the constructor.
            /// </summary>
            private SciClassPart _src;

            internal GotoDeclarationDynamicAction(AbstractAction.ActionInitializer initializer, SciClassPart sourcePart)
                : base(initializer)
            {
                _src = sourcePart;
            }

            #region IAction implementation
            public override bool CanApply(IActionContext objContext)
            {
                return true;
            }
            
            public override bool Apply(IActionContext context)
            {
                return true;
            }
            
            public override void PostApply(IActionContext objContext)
            {
                var ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
                ideService.OpenSourceFile(_src);
            }
            #endregion
        }

        /// <summary>
        /// Static counter shared by all instances. Each sub-action takes the current value for its
        /// descriptor and id, then the counter is increased. This keeps ids such as
        /// $goto_declaration1 and $goto_declaration2 distinct across calls.
        /// </summary>
        private static int _count = 1;
        
        public GotoDeclarationActionMulti(AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {
        }

        #region IAction implementation

        public override bool CanApply(IActionContext context)
        {
            return !LibraryUtils.IsLibraryElement(context.Subject);
        }
        
        public override void PostApply(IActionContext context)
        {
            Element subject = context.Subject;
            if (subject != null)
            {
                var ideService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
                ideService.OpenSourceFileFor(subject);
            }
        }
        #endregion

        #region IDynamicAction implementation

        /// <summary>
        /// A Reference subject is first resolved to its entity so that the SCI lookup sees the
        /// class itself. The array is empty when the SCI element is not a SciClass or the class is
        /// single-parted. A class split over two files yields two sub-actions, in the order of
        /// Parts.
        /// </summary>
        public IAction[] Actions(IActionContext context)
        {
            var elements= new System.Collections.ArrayList();

                var element = context.Subject;
                var subjectElement = element is Reference reference ? reference.getEntity() : element;
                var classSCI = SciHelperAccess.SciHelper.FindSciElement(subjectElement) as SciClass; 
                
                if (classSCI != null && !classSCI.IsSingleParted) 
                {
                    foreach (SciClassPart part in classSCI.Parts) 
                    {
                        elements.Add(CreateGotoDeclAction(part));
                    }
                }

            return ((IAction[])elements.ToArray(typeof(IAction)));
        }

        private IAction CreateGotoDeclAction(SciClassPart part)
        {
            // The caption is the name of the file that contains the part, so the menu lists one
            // entry per file.
            var uiDescriptor = new ActionUIDescriptor("$go_to_declaration", _count);
            uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, part.ContainingFile.Name, null);
            // The post-increment gives the id the same number as the descriptor before the counter
            // moves on.
            var initializer = new AbstractAction.ActionInitializer("$goto_declaration" + (_count++), uiDescriptor);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            // Copies this action's subject metaclasses so that each sub-action is offered for the
            // same kinds of subjects.
            var enums = GetSubjectMetaclasses();
            while (enums.MoveNext())
            {
                initializer.Subjects.Add(enums.Current);
            }
            return new GotoDeclarationDynamicAction(initializer, part);
        }
        #endregion
    }
}
