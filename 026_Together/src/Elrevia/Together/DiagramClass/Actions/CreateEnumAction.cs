using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// an action for creating enumerations in class diagrams
	/// </summary>
	public class CreateEnumAction : BaseCreateCodeElementAction
	{
		private readonly string _childTypeToAdd;

		public CreateEnumAction(AbstractAction.ActionInitializer initializer, string regClass, string childReg)
            : base(initializer, regClass)
		{
			// Registration class of the child that is added to a VB.NET enumeration on creation.
			this._childTypeToAdd = childReg;
		}

		#region IAction implementation
		public override bool Apply(IActionContext context)
		{
			bool result = base.Apply(context);
			try
			{
				if (CreatedEntity != null)
				{
					// Only VB.NET enumerations get an initial child; other languages keep an empty
					// enumeration.
					if (CreatedEntity.getPropertyValue("$language") == "vbnet")
					{
                        CreatedEntity.createChildEntity(_childTypeToAdd, null);
					}
				}
			}
			catch (VetoException)
			{
				// keep the enumeration and ignore the exception caused by adding a child to it
			}
			return result;
		}
		#endregion
	}
}
