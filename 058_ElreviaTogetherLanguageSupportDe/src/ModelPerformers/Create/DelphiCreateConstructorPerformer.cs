/*
 * Adds a constructor to a class by asking the project's language helper to paste a new Constructor
 * member, returning its unique-name descriptor.
 */
namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Create
{
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.ModelPerformers.Create;
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.SCI;
	
	/// <summary>
	/// Creation constructor performer
	/// </summary>
	public class DelphiCreateConstructorPerformer : SciCreateNodePerformer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DelphiCreateConstructorPerformer()
		{}

		/// <see cref="SciCreateNodePerformer.CreateUNDescriptor" />
		override protected UniqueNameDescriptor CreateUNDescriptor (SciElement parentElement, Entity template)
		{
			UniqueNameDescriptor descriptor = null;
			// Parents that are not SciClass yield null, so constructors can be created only inside
			// classes.
			SciClass sciClass = parentElement as SciClass;
			if (sciClass != null)
			{
				SciLanguageHelper helper = sciClass.Project.GetLanguageHelper ();
				
				// No options table is passed, unlike property creation.
				SciElement sciElement = helper.PasteNewMember(SciElementKind.Constructor, sciClass, null);
				if (sciElement != null)
				{
					descriptor = SciUtils.CreateUNDescriptor(sciElement);
				}
			}
			
			return descriptor;
		}
	}
}
