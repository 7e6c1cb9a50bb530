/*
 * Extends the new-diagram action so that, after the base action creates a diagram from the
 * selected element, a hyperlink from that element to the new diagram is recorded through the
 * undoable command processor. PostApply resolves the source entity, lets the base run, reads the
 * created entity from the "$result" parameter, and executes the nested Command. Command.Execute
 * asks the hyperlink manager for a URL item for the destination and adds that item's URL to the
 * source.
 */
using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Undo;
using Elrevia.Together.InternalAPI.IDEInterop;

using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;

namespace Elrevia.Together.HyperLinks.Actions
{
	internal class AddHyperlinkToNewDiagramAction : AddNewDiagramAction
	{
		public AddHyperlinkToNewDiagramAction(ActionInitializer initializer) : base(initializer)
		{
		}

		public override  void PostApply(IActionContext context)
		{
			// Resolved before the base call, so the link source is the element the action was
			// invoked on.
			Entity sourceEntity = ModelSearchHelper.GetEntity(context.Subject);
			base.PostApply(context);
			Entity resultentity = context.GetParameter("$result") as Entity;
			// If the base left no Entity under "$result" (null or another type), no hyperlink is
			// added.
			if (resultentity != null)
				CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new Command(sourceEntity, resultentity, context.Diagram));
		}

		protected override bool NeedSetLocation(IActionContext context)
		{
			return false;
		}

		private class Command : IUndoableCommand
		{
			private Entity source;
			private Entity destination;
			private IUndoContext[] contexts;
			private string description;

			public Command(Entity source, Entity destination, ReferenceCollection diagram)
			{
				this.source = source;
				this.destination = destination;
				// Without a diagram the command still gets a non-null, empty undo context array.
				if (diagram != null)
					this.contexts = new IUndoContext[] { UndoContext.CreateContextForDiagram(diagram) };
				else
					contexts = new IUndoContext[0];
				this.description = ResourcesAccess.ResManager.CallerResourceProvider().GetString("action_description_hyperlink_edit");
			}

			#region IUndoableCommand Members

			public string Description
			{
				get
				{
					return description;
				}
			}

			public IUndoContext[] GetUndoContexts()
			{
				return contexts;
			}

			#endregion

			#region ICommand Members

			public void Execute()
			{
				// AddHyperlink takes a URL string, so the destination entity is first turned into
				// a URL item to obtain its Url.
				IUrlItem url = HyperlinkManagerAccess.HyperlinkManager.CreateUrlItem(destination);
				HyperlinkManagerAccess.HyperlinkManager.AddHyperlink(source, url.Url);
			}

			#endregion
		}
	}
}
