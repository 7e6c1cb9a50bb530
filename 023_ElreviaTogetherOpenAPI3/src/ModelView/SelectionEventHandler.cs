/*
 * Selection change callback that receives the changed element ids as a collection.
 */
using Elrevia.Together.OpenAPI3.Model.Enums;


namespace Elrevia.Together.OpenAPI3.ModelView
{
	public delegate void SelectionEventHandler( IIdCollection deltaElemIds );
}
