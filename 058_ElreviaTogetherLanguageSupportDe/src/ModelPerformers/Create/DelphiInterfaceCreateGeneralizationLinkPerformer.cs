/*
 * Decides whether an interface may get more than one generalization from the destination's
 * project: true when its language helper is not a SciDelphiHelper, otherwise whatever
 * IsDelphiDotNet reports for that project.
 */
namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Create
{
	using Elrevia.SCI;
	
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.Together.ModelPerformers.Create;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	
	public class DelphiInterfaceCreateGeneralizationLinkPerformer : InterfaceCreateGeneralizationLinkPerformer
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DelphiInterfaceCreateGeneralizationLinkPerformer()
		{}
		
		/// <see cref="InterfaceCreateGeneralizationLinkPerformer.IsMultipleInheritenceAllowed(SciClass,SciClass)" />
		override protected bool IsMultipleInheritenceAllowed(SciClass srcClass, SciClass destClass)
		{
			// Only the destination class's project is consulted.
			SciDelphiHelper helper = destClass.Project.GetLanguageHelper() as SciDelphiHelper;
			if (helper == null)
			{
				return true;
			}
			return helper.IsDelphiDotNet(destClass.Project);
		}
	}
}
