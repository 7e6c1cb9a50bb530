/*
 * Callback type that returns an object for an action and an ActionUIResource key.
 */
using Elrevia.Together.OpenAPI3.Actions;

namespace Elrevia.Together.OpenAPI3.Actions
{
	public delegate object OnGetUIResourceHandler(IAction objSender, ActionUIResource enKey);	
}
