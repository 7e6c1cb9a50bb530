using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Actions.Standard
{
	/// <summary>
	/// Base implementation of all actions.
	/// </summary>
	internal abstract class BaseAction : AbstractAction
	{
		/// <summary>
		/// Defaults to single-subject actions unless the two-argument constructor says otherwise.
		/// </summary>
		private bool _multiSubjects = false;

		/// <param name="initializer"> 
		/// see <code>AbstractAction(ActionInitializer intializer)</code> 
		/// </param>
		public BaseAction( ActionInitializer initializer ) : base(initializer) {}

		/// <summary> 
		/// Constructor with additional paramter. 
		/// </summary>
		/// <param name="initializer"> see AbstractAction(ActionInitializer initializer) </param>
		/// <param name="blnMultiSubjects"> see boolean CanProcessSeveralSubjects </param>
		public BaseAction( AbstractAction.ActionInitializer initializer, bool blnMultiSubjects ) 
			: this(initializer)
		{
			this._multiSubjects = blnMultiSubjects;
		}

		/// <value> Returns true if action is capable to apply to several subjects at the same time. </value>
		public override bool CanProcessSeveralSubjects 
		{
			get 
			{ 
				return _multiSubjects; 
			}
		}

		/// <param name="element"> Model element. </param>
		/// <returns> Entity underlying specified model element</returns>
		protected Entity GetEntity( Element element )
		{
			// A Reference resolves to its entity. Any other element that is not an Entity gives
			// null.
			Entity entity = 
				element is Reference ? (element as Reference).getEntity() : element as Entity;

			return entity;
		}

		/// <param name="element"> Model element. </param>
		/// <returns> 
		/// ID of entity (see getUniqueName().getID() of Element class) underlying 
		/// specified model  element
		/// </returns>
		protected int GetEntityId( Element element )
		{
			// -1 is returned when the element has no underlying entity.
			int id = -1;
			
			Entity entity = this.GetEntity(element);
			if( null != entity )
			{
				id = entity.getUniqueName().getID();
			}
			
			return id;
		}
	} //End class
} //End namespace
