using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create
{
	/// <summary>
	/// After a constraint is created: it takes the language a new constraint has ("ocl", as the
	/// edit constraints dialog gives it) unless its template set one, and gets the value
	/// specification child that holds its body (ConstraintData). Written from its callers (the
	/// class model provider, CreateConstraintAction, EditConstraintsAction).
	/// </summary>
	public class ConstraintPostCreatePerformer : BasicPostCreatePerformer
	{
		protected override void PostCreate(Entity parent, Entity child, Entity template)
		{
			if (child == null)
				return;
			try
			{
				string language = child.getPropertyValue(LANGUAGE);
				if (language == null || language.Length == 0)
					child.setPropertyValue(LANGUAGE, DEFAULT_LANGUAGE);
				if (ModelSearchHelper.FindFirstChildEntityByMetaclass(child, ValueSpecificationCreatePerformer.VALUE_SPECIFICATION) == null)
					child.createChildEntity(ValueSpecificationCreatePerformer.VALUE_SPECIFICATION, null);
			}
			catch (VetoException)
			{
			}
		}

		private const string LANGUAGE = "@language";
		private const string DEFAULT_LANGUAGE = "ocl";
	}
}
