/*
 * Callback signature that takes a TgEvent and returns an int.
 */
using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Studio.Together
{
	public delegate int TgEventListener(TgEvent objEvent);
}
