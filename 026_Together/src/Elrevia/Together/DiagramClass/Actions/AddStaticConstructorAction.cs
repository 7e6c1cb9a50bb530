/*
 * Creates a static constructor, reusing AddConstructorAction's CanApply and parent lookup. The
 * overridden DoCustomCheck blocks the action when the subject already has a static constructor,
 * and PrepareContext, which replaces the base version without calling it, marks the new element
 * "@Static" as "True" unless the parent's metatype is "mt:Module".
 */
namespace Elrevia.Together.DiagramClass.Actions
{
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.Utils;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Enums;

	public class AddStaticConstructorAction : AddConstructorAction
	{
		public AddStaticConstructorAction(AbstractAction.ActionInitializer initializer)
			: base(initializer)
		{
		}
		public AddStaticConstructorAction(AbstractAction.ActionInitializer initializer, string regClass)
			: base(initializer, regClass)
		{
		}		
		
		protected override bool DoCustomCheck(Entity clazz)
		{
			return ! haveStaticConstructor(clazz);
		}
		
		protected override void PrepareContext(IActionContext context)
		{
			Entity owner = GetRealParent(context);
			if (owner != null)
			{
				MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(owner.getPropertyValue("$registrationClass"));
				// check not for delphi code
				if ("mt:Module" != metaInfo.TheMetaType)
				{
					base.AddElementPropertyToContext( context, "@Static", 
						bool.TrueString);
				}
			}
		}

		private bool haveStaticConstructor(Entity objClass)
		{
			bool ret = false;
			EntityEnumeration children = objClass.childEntities();
			while (children.hasMoreElements() )
			{
				Entity child = children.next();
				if ( ! child.isDeleted() )
				{
					MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(child.getPropertyValue("$registrationClass"));
					MetaInfo parentMetaInfo = ModelAccess.getInstance().getMetaInfo(objClass.getPropertyValue("$registrationClass"));
					if ("mt:Constructor".Equals(metaInfo.TheMetaType))
					{
						if ("mt:Module"==parentMetaInfo.TheMetaType || 
							bool.TrueString.Equals(child.getPropertyValue("@Static")))
						{
							ret = true;
							break;
						}
					}
				}
			}
			return ret;
		}

	}
}
