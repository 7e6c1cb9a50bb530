using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.elrevia.cbuilder.build.explorer;
using System.Resources;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
	/// <summary>
	/// Settings page for choosing which compiler warnings are enabled.
	/// </summary>
	public class WarningSettingsPage : BaseSettingsPage, ToolOptionPage
	{
		/// <summary>
		/// Group name in the build settings file; selections saved under a previous name are not
		/// read back once this changes.
		/// </summary>
		private const string SELECTED_WARNINGS_GROUP = "SelectedWarnings";

		public WarningSettingsPage(ToolOptionsPageHost host, BaseSettingsPageInfo pageInfo) : base(host, pageInfo)
        {
        }

 		///<summary>
  		/// This method gets called when there are options selected in the TPE but none found in the buildsettings
  		/// file. This page does nothing in that case.
  		///</summary>  
		public override void pageOptionsNotFound(BuildTool tool)
		{
		}

		///<summary>
		/// Text of the selected warnings option in TPE
		///</summary>
		public override string getSelectRabiodButtonText()
		{
			return GlobalResources.GetString("strSelectedWarnings");
		}

		///<summary>
		/// Text of the button displayed in TPE to select options
		///</summary>
		public virtual string getSelectButtonText()
		{
			return GlobalResources.GetString("strSelectWarningsButton");
		}

		///<summary>
		/// Group used to save option in buildsettings file
		///</summary>
		public override string getGroupString()
		{
			return SELECTED_WARNINGS_GROUP;
		}

		///<summary>
		/// Title of selectors dialog
		///</summary>
		public virtual string getSelectDialogTitle()
		{
			// Same resource string as the option text, so the dialog title always matches the
			// option caption.
			return GlobalResources.GetString("strSelectedWarnings");
		}

        public override System.Drawing.Icon getIcon()
        {
            // This page has no icon.
            return null;
        }

	}

}
