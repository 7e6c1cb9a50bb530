/*
 * A dialog built on the shared extract dialog that sets its name label from its own resources and
 * supplies its help topic key.
 */
using System.Windows.Forms;
using System.Resources;

using Elrevia.Together.Refactoring.Plugins.UI;

/// <summary>
/// Summary description for ExtractSuperclassDialog.
/// </summary>
internal class ExtractSuperclassDialog : ExtractDialogBase
{
	protected override void fillControls() 
	{
		base.fillControls();

		// Runs after the base class has filled the controls, so this label text replaces whatever
		// the base set.
		lblName.Text = getResources().GetString("lblName.Text");
	}

	private ResourceManager getResources()
	{
		// The resource manager is created on first use and reused after that.
		if (resources == null)
		{
			resources = new ResourceManager(typeof(ExtractSuperclassDialog));
		}
		return resources;
	}

	protected override string HelpTopicKey
	{
		get { return "Help.Topic.ExtractSuperclassDialog"; }
	}
	ResourceManager resources = null;
}
