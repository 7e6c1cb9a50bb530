/*
 * Handles a name change by rebuilding the entity's unique name with the old name put back and
 * resetting dependency participants against it. PostSetValue passes the old and new values to
 * ResetAssociations, which builds the name through replaceLastAppeared and hands it to
 * DMPerformerUtil.ResetDependencyParticipants. Elements that are not entities are skipped.
 */
using System;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Utils.Lookup;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	public class PostNamePropertyPerformer : BasicPostPropertyPerformer
	{
		protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
		{
			this.ResetAssociations(element as Entity, oldValue, newValue);
		}

		void ResetAssociations(Entity entity, string oldName, string newName)  
		{
			if(entity == null)
			{
				return;
			}

			String entityPuin = this.replaceLastAppeared(entity, oldName, newName);
			DMPerformerUtil.ResetDependencyParticipants(entity, entityPuin);
		}


		/// <summary>
		/// Callers pass the old name as replacement and the new name as appeared, so the new name
		/// in the uin is swapped for the old one.
		/// </summary>
		String replaceLastAppeared(Element element, String replacement, String appeared)
		{
			String puin = element.getUniqueName().getUin();
			// Because pre is greedy and needs at least one character, the last occurrence after
			// position 0 is the one replaced. For example, with appeared N and replacement O, the
			// uin xNyN gives pre xNy and an empty post, and the result is xNyO.
			String pattern = "^(?<pre>.+)" + appeared + "(?<post>.*)";

			// Any regex failure is swallowed and the uin is returned unchanged, as it also is when
			// nothing matches.
			try
			{
				System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(pattern);
				System.Text.RegularExpressions.Match match = regEx.Match(puin);

				if(match.Success)
				{

					puin = match.Result("${pre}") + replacement + match.Result("${post}");

				}
			}
			catch(Exception)
			{
			}

			return puin;
		}
	}
}
