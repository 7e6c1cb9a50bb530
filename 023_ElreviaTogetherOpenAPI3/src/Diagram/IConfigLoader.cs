/*
 * Loads diagram settings from an IConfigLevel or an option enumerator, each overload returning an
 * int.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IConfigLoader
	{
		IDiagramService DiagramService 
		{
			set;
		}

		int load(IConfigLevel cfgLevel);

		int load(IEnumerator cfgOptionEnum);
	}
}
