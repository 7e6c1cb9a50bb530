/*
 * After a name changes on one side of an association class, copies the new name to the other side,
 * so the class and its link aspect carry the same name.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Properties
{
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Properties.PostAssociationClassNamePropertyPerformer) ENABLED START*/
	internal class PostAssociationClassNamePropertyPerformer : BasicPostPropertyPerformer
	{
		/// <summary>
		/// Guard flag. If setting the partner's name calls this hook again, the nested call finds
		/// the flag set and does nothing.
		/// </summary>
		private bool mySkipName;
		
		#region Overrides of RawPropertyModelPerformer
		protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
		{
			if (!mySkipName)
			{
				try
				{
					mySkipName = true;
					Entity entity = ModelSearchHelper.GetEntity(element);
					string metaCls = entity.getUniqueName().getMetaclass();
					AssociationClass acMember = ClassUtils.CollectAssociationClass(entity);
					// An entity whose metaclass is "AssociationClass" updates the LinkAspect. Any
					// other entity updates the Class.
					Entity member = metaCls == "AssociationClass" ? acMember.LinkAspect : acMember.Class;
					try
					{
						// A VetoException is swallowed, so the two names can then differ. The
						// finally block still clears the guard.
						member.setPropertyValue("$name", newValue);
					}
					catch (VetoException)
					{
					}
				}
				finally
				{
					mySkipName = false;
				}
			}
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
