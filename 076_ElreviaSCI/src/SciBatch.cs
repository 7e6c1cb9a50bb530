/*
 * A parameterless void callback type, which is the argument type of SciModel.Execute.
 */
namespace Elrevia.SCI
{
	public delegate void SciBatch();
}
