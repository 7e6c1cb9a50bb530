/*
 * Creates an ActivityPartition and, after the base action has set the reference's usual
 * properties, writes a "$orientation" property taken from the constructor.
 */
using System;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.Diagram.Basics.Actions;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Actions
{
	/// <summary>
	/// Creates ActivityPartition
	/// </summary>
	internal class CreateActivityPartitionAction : BaseCreateNodeAction
	{
		private String _orientation = "horizontal";
		
		public CreateActivityPartitionAction(ActionInitializer initializer, string metaclassToCreate, String orientation)
			: base(initializer, metaclassToCreate)
		{
			// Replaces the "horizontal" default with the value the caller passed, unchanged.
			_orientation = orientation;
		}

		protected override void SetPropertiesForCreatedReference(Reference createdRef, IActionContext context)
		{
			base.SetPropertiesForCreatedReference(createdRef, context);

			((PropertyMap)createdRef).setPropertyValue("$orientation", _orientation);
		}
	}
}
