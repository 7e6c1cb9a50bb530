/*
 * Provides three actions whose Apply does nothing but return true, so the real work happens in
 * PostApply. The first asks the user to confirm an operation that cannot be undone. On OK it
 * resolves every selected subject to its model entity, updates those entities through one command,
 * and then rebuilds each open diagram. The other two bring an element into view on a diagram:
 * either the subject itself or the destination of the link resolved from the subject. The link
 * action looks the link up again in each check rather than keeping any state.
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
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

internal class NonUndoableUpdateAction : AbstractAction
{
	public NonUndoableUpdateAction(AbstractAction.ActionInitializer initializer) : base(initializer) { }
	/// <summary>
	/// Allows the update to run on a multi-selection; PostApply walks every subject returned by
	/// GetSubjects.
	/// </summary>
	public override bool CanProcessSeveralSubjects { get { return true; } }
	public override bool Apply(IActionContext context) { return true; }
	public override void PostApply(IActionContext context)
	{
		string question = ResManager.CoreResourceProvider().GetString("Alert.NotUndoabeOperation.Text");
		string title = ResManager.CoreResourceProvider().GetString("Alert.NotUndoabeOperation.Caption");
        // Cancel, or closing the dialog, skips both the entity update and the diagram rebuild.
        if (MessageBox.Show(question, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
        {
            Hashset projCol = new Hashset();
            IElementEnumerator en = context.GetSubjects();
            while (en.MoveNext())
            {
                // Each subject is mapped to its model entity, so the command updates entities
                // rather than diagram elements.
                projCol.Add(ModelSearchHelper.GetEntity(en.CurrentElement));
            }
            (CommandProcessorAccess.CommandProcessor).ExecuteCommand(new UpdateEntitiesCommand(projCol));
            // Every open diagram is rebuilt, not only those that display the subjects.
            IIdEnumerator openedDias = (DiagramManagerAccess.Manager).getOpenDiagrams();
            while (openedDias.MoveNext())
            {
                (DiagramManagerAccess.Manager).rebuildDiagram(openedDias.CurrentId);
            }
        }
	}
    private class UpdateEntitiesCommand : ICommand
    {
        /// <summary>
        /// Keeps the reference passed to the constructor, so Execute sees whatever the collection
        /// holds when it runs.
        /// </summary>
        private ICollection projects;
        public UpdateEntitiesCommand(ICollection projects)
        {
            this.projects = projects;
        }
        public void Execute()
        {
            foreach (Entity curProject in projects)
            {
                ModelAccess.getInstance().updateEntity(curProject);
            }
        }
    }
}

internal class ShowElementAction : AbstractAction
{
	public ShowElementAction(AbstractAction.ActionInitializer initializer) : base(initializer) { }
	public override bool Apply(IActionContext context) { return true; }
	public override void PostApply(IActionContext context)
	{
		Element subject = context.Subject;
		if(subject != null)
		{
			DiagramManagerAccess.Manager.showElementOnDiagram(subject);
		}
	}
}

internal class ShowLinkDestinationAction : AbstractAction
{
	public ShowLinkDestinationAction(AbstractAction.ActionInitializer initializer) : base(initializer) { }
	public override bool IsApplicable(IActionContext context)
	{
		Link link = (Link)ModelSearchHelper.GetEntity(context.Subject);
		return link != null;
	}
	/// <summary>
	/// IsApplicable needs only a link, but this check also requires a destination, so a link
	/// without one stays applicable but cannot be applied.
	/// </summary>
	public override bool CanApply(IActionContext context)
	{
		Link select = (Link)ModelSearchHelper.GetEntity(context.Subject);
		return select != null && select.Destination != null;
	}
	public override bool Apply(IActionContext context)
	{
		return true;
	}
	public override void PostApply(IActionContext context)
	{
		// Resolves the link again and repeats the null checks, because PostApply runs as a
		// separate call from CanApply.
		Link select = (Link)ModelSearchHelper.GetEntity(context.Subject);
		if(select != null)
		{
			Element dest = select.Destination;
			if(dest != null)
			{
				DiagramManagerAccess.Manager.showElementOnDiagram(dest);
			}
		}
	}
}
