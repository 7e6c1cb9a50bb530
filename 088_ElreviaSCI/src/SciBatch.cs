/*
 * Callback with no parameters and no result; SciModel.Execute takes one as its argument.
 */
namespace Elrevia.SCI {
	public delegate void SciBatch();
}
