/*
 * Registers the Delphi plugin with the shared model instance through Init, and holds Delphi's
 * spelling of the null keyword.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Statements;

namespace Elrevia.SCI.Impl.Delphi
{

	public class Delphi
	{
		public static void Init()
		{
			SciModelImpl.Instance.AddPlugin(new DelphiPlugin());
		}
	}

	/// <summary>
	/// Utility Class for Delphi
	/// </summary>
	internal class DelphiStuff
	{
		internal const string KW_NULL = "nil";

	}
}
