/*
 * After an entity is renamed, rebuilds the uin it had under the old name and passes both the
 * rebuilt and the current uin to DMPerformerUtil, which resets the dependency participants.
 * Elements that are not entities are ignored.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Properties
{
	using System;
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.ModelBasics.DesignPerformers;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using System.Text.RegularExpressions;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Properties.PostNamePropertyPerformer) ENABLED START*/
	/// <summary>
	/// This class is a Model Performer class (i.e. Property Performer) for changing names and resetting links
	/// </summary>
	public class PostNamePropertyPerformer : BasicPostPropertyPerformer
	{
		#region Properties

		protected override void PostSetValue(Elrevia.Together.OpenAPI3.Model.Elements.Element element, string propName, string newValue, string oldValue)
		{
			RenameTraceToQualifiedName(element as Entity, oldValue, newValue);
		}

		private void RenameTraceToQualifiedName(Entity dependencyLink, string oldValue, string newValue)
		{
			if (dependencyLink == null)
			{
				return;
			}

			// The old uin is rebuilt by text substitution on the current uin, not looked up.
			string uin = GetRenamedUin(dependencyLink, oldValue, newValue);
			
			DMPerformerUtil.ResetDependencyParticipants(dependencyLink, uin); 
			DMPerformerUtil.ResetDependencyLinkParticipantsTwo(dependencyLink.getUniqueName().getUin(), uin);
		}

		private string GetRenamedUin(Element element, string oldValue, string newValue)
		{
			string uin = element.getUniqueName().getUin();
			// Regex.Escape makes the new name literal. The greedy "pre" group requires at least
			// one character and takes as much as it can, so the last occurrence is replaced. For
			// example, with old "Old" and new "NewName", the uin "pkg.NewName" becomes "pkg.Old".
			string expression = @"^(?<pre>.+)" + Regex.Escape(newValue ?? string.Empty) + @"(?<post>.*)";      
			try
			{
				Regex regEx = new Regex(expression);
				Match match = regEx.Match(uin);
				if (match.Success)
				{
					// If there is no match, the current uin is returned unchanged. An exception is
					// ignored with the same result.
					uin = match.Result(@"${pre}") + oldValue + match.Result(@"${post}");
				}
			}
			catch(Exception)
			{
			}
			return uin;
		}

		#endregion
	}
	/*PROTECTED REGION END*/
}
