using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.StdActns
{
	public partial class TSearchAction
	{
		/// <summary>The edit the search runs in, taken when the action executes.</summary>
		internal TCustomEdit FControl;
	}
}
