/*
 * Refactoring dialog whose OK button reads "Test" and which gets its parameters from the
 * TestWorker returned by _1().
 */
using com.elrevia.refactoring.plugins.test;
using System.Windows.Forms;
internal class TestDialog : RefactoringDialog
{
	private CheckBox optionCheckBox;
	protected override string getOkButtonText()
	{
		return "Test";
	}
	private TestParameters GetTestParameters()
	{
		return ((TestWorker)base._1()).getTestParameters();
	}
	protected override string HelpTopicKey
	{
		get
		{
			return "";
		}
	}
}
