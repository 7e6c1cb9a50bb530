/*
 * A diagnostics tree node hands back its children as an untyped IList and exposes its associated
 * model Element.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.View;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Core.Diagnostics
{
	/// <summary>
	/// Summary description for DebugTreeNode.
	/// </summary>
	public interface DebugTreeNode
	{
		IList getChildren();
        Element getElement();
	}
}
