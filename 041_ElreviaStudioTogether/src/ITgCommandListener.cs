/*
 * Callback signature that takes a TgCommand and returns an int.
 */
using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Studio.Together
{
	public delegate int TgCommandListener(TgCommand objCommand);
}
