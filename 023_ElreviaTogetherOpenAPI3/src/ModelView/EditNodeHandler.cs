/*
 * Edit callback that receives the next handler, so handlers can wrap one another.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModelView;


namespace Elrevia.Together.OpenAPI3.ModelView
{
	public delegate void EditNodeHandler( EditNodeHandler innerHandler, params Object[] parameters );
}
