/*
 * Reloads one or more projects by asking the model to update each project entity, after the user
 * confirms a non-undoable warning. IsApplicable excludes library elements and design projects.
 * PostApply collects the entities behind every selected subject and runs a private command over
 * them through the command processor. It then rebuilds every activated diagram.
 */
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.ModelView.Actions
{
    /// <summary>Class to Reload Project.</summary>
    internal class ReloadProjectAction : AbstractAction
    {
        /// <summary>
        /// Command keeps the collection it was given rather than a copy, and Execute iterates that
        /// same collection.
        /// </summary>
        private class Command : ICommand
        {
            private ICollection projects;
            /// <summary>Constructor.</summary>
            /// <param name="projects">Passed ICollection of Project.</param>
            public Command(ICollection projects)
            {
                this.projects = projects;
            }
            public void Execute()
            {
                // foreach casts each item to Entity. PostApply fills the collection with
                // ModelSearchHelper.GetEntity results.
                foreach (Entity entity in projects)
                {
                    ModelAccess.getInstance().updateEntity(entity);
                }
            }
        }

        /// <summary>Constructor.</summary>
        /// <param name="initializer">Passed ActionInitializer.</param>
        public ReloadProjectAction(AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {}

        /// <summary>Indicates that class can process several subjects.</summary>
        public override bool CanProcessSeveralSubjects
        {
            get
            {
                // Returning true lets several selected subjects reach the action. PostApply uses
                // context.GetSubjects for this reason, not just context.Subject.
                return true;
            }
        }

        /// <summary>Determines if Action can be applied for passed IActionContext.</summary>
        /// <param name="objContext">Passed IActionContext.</param>
        /// <returns>True if Project isn't Library and isn't DesignProject.</returns>
        public override bool IsApplicable(IActionContext objContext)
        {
            bool res = false;
            if(base.IsApplicable(objContext))
            {
                // Only context.Subject is checked here, for being a library element or a design
                // project.
                res = !LibraryUtils.IsLibraryElement(objContext.Subject) && !ProjectUtils.IsDesignProject(objContext.Subject);
            }
            return res;
        }

        /// <summary>Applies Action for passed IActionContext.</summary>
        /// <param name="context">Passed IActionContext.</param>
        /// <returns>True if Action applied for passed IActionContext.</returns>
        public override bool Apply(IActionContext context)
        {
            return true;
        }

        /// <summary>Post-Applies Action for passed IActionContext.</summary>
        /// <param name="context">Passed IActionContext.</param>
        public override void PostApply(IActionContext context)
        {
            string message = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Alert.NotUndoabeOperation.Text");
            string title = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Alert.NotUndoabeOperation.Caption");
            // Anything other than OK, such as Cancel, skips the reload entirely and leaves the
            // model untouched.
            DialogResult res = System.Windows.Forms.MessageBox.Show(message, title, MessageBoxButtons.OKCancel,
                                                                 MessageBoxIcon.Warning);
            if (res == DialogResult.OK)
            {
                Hashset subjects = new Hashset();
                IElementEnumerator enumerator = context.GetSubjects();
                while(enumerator.MoveNext())
                {
                    // This collects the entity behind each selected subject, not only the primary
                    // one.
                    subjects.Add(ModelSearchHelper.GetEntity(enumerator.CurrentElement));
                }
                // Execution goes through the command processor rather than calling Command.Execute
                // directly.
                CommandProcessorAccess.CommandProcessor.ExecuteCommand(new Command(subjects));
                // This loop runs after the command, so rebuilt diagrams are drawn from the updated
                // entities.
                foreach (IDiagram diagram in DiagramManagerAccess.Manager.ActivatedDiagrams)
                {
                    DiagramManagerAccess.Manager.rebuildDiagram(diagram);
                }
            }            
        }
    }
}
