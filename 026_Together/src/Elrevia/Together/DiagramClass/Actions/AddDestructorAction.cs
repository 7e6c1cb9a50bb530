/*
 * Offers and creates a destructor element only when the selected subject has no live destructor
 * child. CanApply reads the subject through GetRealParent, which returns the subject itself, and
 * DoCustomCheck scans its children.
 */
namespace Elrevia.Together.DiagramClass.Actions
{
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.Utils;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Enums;

	public class AddDestructorAction : BaseCreateCodeElementAction
	{
		public AddDestructorAction(AbstractAction.ActionInitializer initializer)
			: base(initializer, "rc:Destructor")
		{
		}
		public AddDestructorAction(AbstractAction.ActionInitializer initializer, string regClass)
			: base(initializer, regClass)
		{
		}
		
		public override bool CanApply(IActionContext context)
		{
			bool bCanApply = false;
			if (base.CanApply(context))
			{
				Entity entity = GetRealParent(context);
		
				if( entity != null )
				{
					bCanApply = DoCustomCheck( entity );
				}
			}
			return bCanApply;
		}
		
		protected override Entity GetRealParent(IActionContext context)
		{
			// context holds the parent
			 return  base.GetRealSubject(context);
		}
		
		/// <summary>
		/// Not virtual, so subclasses cannot replace this check.
		/// </summary>
		protected bool DoCustomCheck( Entity objClass )
		{
			return ! haveDestructor( objClass );
		}

		/// <summary>
		/// Stops at the first child that is not deleted and whose registration class maps to
		/// metatype "mt:Destructor"; deleted destructors are skipped, so one can be added again
		/// after removal.
		/// </summary>
		private bool haveDestructor(Entity objClass)
		{
			bool ret = false;
			EntityEnumeration children = objClass.childEntities();
			while (children.hasMoreElements() )
			{
				Entity child = children.next();
				if ( ! child.isDeleted() )
				{
					MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(child.getPropertyValue("$registrationClass"));
					if ("mt:Destructor".Equals(metaInfo.TheMetaType))
					{
						ret = true;
						break;
					}
				}
			}
			return ret;
		}
		protected override void PrepareContext(IActionContext context)
		{   
		}
	}
}
