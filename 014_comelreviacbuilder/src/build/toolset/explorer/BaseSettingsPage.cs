using System;
using System.Drawing;
using System.Windows.Forms;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.ui;
using com.elrevia.cbuilder.build.toolset.ui;
using Elrevia.Studio.Interop;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
   /// <summary>
   /// BaseSettingsPage is the user-interface for a ToolOptionPageInfo.
   /// It displays a standard set of options and selectable options
   /// (together with a reset button) that modify the options being
   /// edited by the settings manager.
   /// <p>Because BaseSettingsPage implements ToolOptionPage the option
   /// explorer knows how to display and use it. The explorer will call
   /// initialize to initialize the page UI when it is made visible.</p>
   /// </summary>
   public abstract class BaseSettingsPage : UserControl, ToolOptionPage
   {
#region Data memebers

      /// <summary>
      /// The host container (the settings manager).
      /// </summary>
      public ToolOptionsPageHost host;

      /// <summary>
      /// Whether this page has been programmatically told it has options to display.
      /// This flag can be used, for example, to deactivate a tab.
      /// </summary>
      public bool found             = false;

      /// <summary>
      /// Selectable options to display in list.
      /// </summary>
      public Option[] selectOptions = null;

      /// <summary>
      /// Default settings for selectable options.
      /// </summary>
      public bool[] defaultSettings;

      /// <summary>
      /// Whether to display selectable options.
      /// </summary>
      public bool hasSelectOptions  = false;

      /// <summary>
      /// Standard options to display.
      /// </summary>
      public Option[] standardOptions;

      /// <summary>
      /// State of the selectable options for all other Pages.
      /// </summary>
      public bool selectedWasOn     = false;

      /// <summary>
      /// State of the selectable option for other pages when non-selecte options selected.
      /// </summary>
      public string selectedOptionKeys;

      /// <summary>
      /// Radio buttons used to set the radioSelectButton and the standardOptions.
      /// </summary>
      public System.Windows.Forms.RadioButton[] radioButtonList = null;

      /// <summary>
      /// The radio button used to set the selectableOptions.
      /// </summary>
      public System.Windows.Forms.RadioButton selectRadioButton = null;

      /// <summary>
      /// Radio panel.
      /// </summary>
      public GridBagLayoutPanel radioPanel = new GridBagLayoutPanel();

      /// <summary>
      /// Native IDE window.
      /// </summary>
      private Elrevia.Studio.Interop.InteropWindow interopWindow = null;

      /// <summary>
      /// Group box for options.
      /// </summary>
      public GridBagLayoutGroupBox groupBox;

      /// <summary>
      /// Select panel.
      /// </summary>
      public GridBagLayoutPanel selectPanel = null;

      /// <summary>
      /// Select all button.
      /// </summary>
      public System.Windows.Forms.Button selectButton = null;

      /// <summary>
      /// Deselect button.
      /// </summary>
      public System.Windows.Forms.Button deselectButton = null;

      /// <summary>
      /// Reset button.
      /// </summary>
      public System.Windows.Forms.Button resetButton = null;

      /// <summary>
      /// List box to display the selectable options.
      /// </summary>
      public CheckedListBox optionsListBox = null;

      /// <summary>
      /// Whether to disable notifications.
      /// </summary>
      public bool disableNotifications = false;
      public BaseSettingsPageInfo pageInfo;

      private readonly int dockPadding = 5;
      private readonly AnchorStyles anchorAll = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
#endregion

#region Contructors

      /// <summary>
      /// The title comes from pageInfo after InitializeComponent has created groupBox. The option
      /// controls are built later, in initialize.
      /// </summary>
      public BaseSettingsPage(ToolOptionsPageHost host, BaseSettingsPageInfo pageInfo)
      {
         this.pageInfo = pageInfo;
         this.host   = host;
         InitializeComponent();

         groupBox.Text = pageInfo.getTitle();
      }
#endregion Constructors

#region ToolOptionPage methods

      /// <summary>
      /// getSelectRabiodButtonText
      /// </summary>
      public abstract string getSelectRabiodButtonText();

      /// <summary>
      /// getGroupString
      /// </summary>
      public abstract string getGroupString();

      /// <summary>
      /// pageOptionsNotFound
      /// </summary>
      public abstract void pageOptionsNotFound(BuildTool tool);

      /// <summary>
      /// getIcon
      /// </summary>
      [System.Runtime.InteropServices.ComVisible(false)]
      public abstract Icon getIcon();

      /// <summary>
      /// Return the options pane host.
      /// </summary>
      /// <returns>The host.</returns>
      public ToolOptionsPageHost getHost()
      {
         return host;
      }

      /// <summary>
      /// Return the options page info.
      /// </summary>
      /// <returns>The page info.</returns>
      public ToolOptionPageInfo getInfo()
      {
         return pageInfo;
      }

      /// <summary>
      /// Return the native IDE window.
      /// </summary>
      /// <returns>The window.</returns>
      public InteropWindow getInteropWindow()
      {
         // The native window is created on first use and then reused.
         if (interopWindow == null && getPageComponent() != null) 
            interopWindow = new InteropWindow(getPageComponent());
         return interopWindow;
      }

      /// <summary>
      /// Return the preferred height.
      /// </summary>
      /// <returns>The preferred height of the group box.</returns>
      public int preferredHeight()
      {
         return groupBox.getPreferredSize().height ;
      }

      /// <summary>
      /// Return the preferred width.
      /// </summary>
      /// <returns>The preferred width of the group box.</returns>
      public int preferredWidth()
      {
         return groupBox.getPreferredSize().width ;
      }

      /// <summary>
      /// Return the UI.
      /// </summary>
      /// <returns>The UI.</returns>
      public System.Windows.Forms.Control getPageComponent()
      {
         return this;
      }

      /// <summary>
      /// Initialize the UI.
      /// </summary>
      public void initialize()
      {
         // Disable activation/deactivation listener during page modification/initialization.
         host.getSettingsManager().setUIInitializing(true);
         try{

         // Get options to handle.
         BuildTool tool   = host.getBuildTool();
         standardOptions  = getStandardOptions(tool);
         selectOptions    = getSelectOptions(tool);
         if (standardOptions != null) {
             // The page counts as having content when there are at least two standard choices, or
             // one standard choice plus more than one selectable option. A single standard option
             // alone gives nothing to choose between.
             if (standardOptions.Length > 1 || (standardOptions.Length == 1 && selectOptions.Length > 1)) {
                 found = true;
             }
         }
         // This decides whether the custom radio button, the list and its buttons are created at
         // all. Later code reads selectRadioButton and optionsListBox only when this is true.
         hasSelectOptions = selectOptions.Length > 0;
         // Layout stays suspended while controls are added. The finally resumes it even if
         // building fails part way.
         SuspendLayout();
         try {
         // Create radio buttons.
         radioButtonList  = new RadioButton[standardOptions.Length];
         int radioCounter = 0;
         for(int i = 0; i < standardOptions.Length; i++) {
            // Set up radio button.
            radioButtonList[i] = new RadioButton();
            RadioButton radioButton = radioButtonList[i];
            OptionInfo eoInfo = standardOptions[i].getOptionInfo();
            string enabledText = eoInfo.getEnabledText();
            // A missing enabled text adds nothing to the label. Otherwise the text is wrapped in
            // parentheses, for example "Name (text)".
            enabledText = (enabledText == null) ? "" : ("(" + enabledText + ")");
            radioButton.Text = eoInfo.getDisplayName() + " " + enabledText;
            // The tag holds the OptionInfo so that findControlWithInfo can find this radio button
            // by key.
            radioButton.Tag = eoInfo;
            radioButton.CheckedChanged += new System.EventHandler(radioChecked);
            // Add to panel.
            radioPanel.addToLayout(radioButton, new GridBagConstraints(0, radioCounter++, 1, 1, 0, 0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, Insets.NONE, 0, 0));
         }
         // If we have selectable options, display list bog and add some buttons.
         if (hasSelectOptions) {

            // Create the button.
            selectRadioButton   = new RadioButton();
            selectRadioButton.Text = getSelectRabiodButtonText();
            selectRadioButton.CheckedChanged += new System.EventHandler(radioChecked);
            // Add to panel.
            radioPanel.addToLayout(selectRadioButton, new GridBagConstraints(0, radioCounter++, 1, 1, 0, 0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, Insets.NONE, 0, 0));

            // Make a sub panel for the buttons.
            selectPanel = new GridBagLayoutPanel();

            // Create Select all button.
            selectButton        = new Button();
            selectButton.Text = GlobalResources.GetString("strSelectAll");
            selectButton.Click += new System.EventHandler(selectBtn_Click);
            // Create DeSelect all button.
            deselectButton      = new Button();
            deselectButton.Text = GlobalResources.GetString("strClearAll");
            deselectButton.Click += new System.EventHandler(deselectBtn_Click );

            // Crerate reset button.
            resetButton         = new Button();
            resetButton.Text = GlobalResources.GetString("strDefaults");
            resetButton.Click += new System.EventHandler(resetBtn_Click);
            // Add to sub panel.
            selectPanel.addToLayout(selectButton,    new GridBagConstraints(1, 0, 1, 1, 0, 0, GridBagConstraints.WEST, GridBagConstraints.NONE, new Insets(0,0,3,3), 0, 0));
            selectPanel.addToLayout(deselectButton,  new GridBagConstraints(2, 0, 1, 1, 0, 0, GridBagConstraints.WEST, GridBagConstraints.NONE, new Insets(0,3,3,3), 0, 0));
            selectPanel.addToLayout(resetButton,     new GridBagConstraints(3, 0, 1, 1, 0, 0, GridBagConstraints.WEST, GridBagConstraints.NONE, new Insets(0,3,3,0), 0, 0));

            // Set up list box.
            optionsListBox             = new CheckedListBox();
            optionsListBox.CheckOnClick  = true;
            optionsListBox.IntegralHeight = false;
            defaultSettings            = new bool[selectOptions.Length];
            for(int i = 0; i < selectOptions.Length; i++) {
               OptionInfo info = selectOptions[i].getOptionInfo();
               defaultSettings[i] = info.isEnabledByDefault();
               //If the value enabled then always inform that the value in enabled.
               //If value is disabled then if the value is not there(either set or enabled by default) than
               //only send the signal for disabling.
               bool value =  (selectOptions[i].isEnabled() || (!host.hasOption(info) && (info.isEnabledByDefault()))) 
                             ? true : false; 
               optionsListBox.Items.Add(selectOptions[i],value);
            }
            // IntegralHeight is off, so the list is exactly ten rows tall no matter how many
            // options it holds.
            optionsListBox.Height = optionsListBox.ItemHeight * 10;
            // The ItemCheck handler is attached only after the items are added, so filling the
            // list does not change options or fire notifications.
            optionsListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(optionsListBox_ItemChecked);

            // Add select panel.
            radioPanel.addToLayout(selectPanel, new GridBagConstraints(0, radioCounter++, 1, 1, 0, 0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, Insets.NONE, 0, 0));
         }

          // Finish packing.
          radioPanel.AutoScroll = false;
         // The radio panel goes in row 0 without stretching. The list goes in row 1 with weight 1
         // and BOTH fill, so it takes up the remaining space.
         groupBox.addToLayout(radioPanel, new GridBagConstraints(0, 0, 1, 1, 0, 0, GridBagConstraints.NORTHWEST, GridBagConstraints.NONE, Insets.NONE, 0, 0));
         if (hasSelectOptions) {
            groupBox.addToLayout(optionsListBox, new GridBagConstraints(0, 1, 1, 1, 1, 1, GridBagConstraints.NORTHWEST, GridBagConstraints.BOTH, Insets.NONE, 0, 0));
         }
         // Set initial modes.
         bool selectedOn = hasSelectOptions && host.isOptionGroupEnabled(getGroupString());
         if (selectedOn) {
            // If we are on, check select radio button.
            selectRadioButton.Checked = true;
            selectedWasOn = true;
         }
         else {
            // Otherwise check standard option radio button that is already on.
            bool found = false;
            for(int j = 0; j < standardOptions.Length; j++) {
               Option option = standardOptions[j];
               if (option.isEnabled()) {
                  radioButtonList[j].Checked = true;
                  found = true;
                  break;
               }
            }
            // else, check standard option radio button that has default on.
            if (!found) {
               // When no standard option is enabled, the first one enabled by default is checked
               // instead.
               for(int j = 0; j < standardOptions.Length; j++) {
                  Option option = standardOptions[j];
                  if (option.getOptionInfo().isEnabledByDefault()) {
                     radioButtonList[j].Checked = true;
                     found = true;
                     break;
                  }
               }
            }
            // else, check select radio button.
            if (!found && hasSelectOptions) {
               selectRadioButton.Checked = true;
               selectedWasOn = true;
            }
         }
         }finally {
            ResumeLayout();
            // This runs with save set to false, so the starting state updates the options but is
            // not written back as an enabled or disabled option group.
            updateRadios(false);
         };
         }finally{
            // Dissable activation/deactivation listener after page modification/initialization.
            host.getSettingsManager().setUIInitializing(false);
         }
      }

      /// <summary>
      /// Return the table of standard options to modify.
      /// </summary>
      /// <param name="tool">The build tool option model.</param>
      /// <returns>The list.</returns>
      private Option[] getStandardOptions(BuildTool tool)
      {
         java.util.List list = new java.util.ArrayList();
         OptParamInfo[] infos = pageInfo.getStandardOptionInfos();
         if (infos.Length > 0) {
            for(int i = 0; i < infos.Length; i++) {
               if (infos[i] is OptionInfo) {
                  OptionInfo info = (OptionInfo) infos[i];
                  Option option = host.getOption(info.getKey());
                  if (option != null) 
                     list.add(option);
               }
            }
         }
         // Keys that the host has no option for are left out, so the result can be shorter than
         // the page info array, and it can be empty.
         return (Option[])list.toArray(new Option[list.size()]);
      }

      /// <summary>
      /// Called when any radio button is checked.
      /// Set modes and update options.
      /// </summary>
      private void radioChecked(object sender, System.EventArgs e)
      {
         // Ignore if origin of event is un-checked by new radio check.
         if (!((RadioButton) sender).Checked) 
            return;
         // If select action, unset other radio button.
         if (sender == selectRadioButton) {
            // The radio buttons share one panel, but the standard options are cleared by hand here
            // so their options are turned off too.
            for(int i=0;i<radioButtonList.Length;i++){
                radioButtonList[i].Checked = false;
            }
         // We are unchecking selectableOptions button.Checked
         } else if (selectRadioButton != null) {
            selectRadioButton.Checked = false;
         }
         java.lang.System.@out.println(((RadioButton)sender).Text);
         // Saving is on here because this is a user action, so the group's enabled state is
         // stored.
         updateRadios(true);
      }

      /// <summary>
      /// Update the radio button selection.
      /// </summary>
      /// <param name="save">Whether to save the settings.</param>
      private void updateRadios(bool save)
      {
         // Get setting for select button.
         bool selectedOn = hasSelectOptions && selectRadioButton.Checked;
         // Update the standard options.
         for(int i=0;i<radioButtonList.Length;i++){
            // Make state of get option to state of radio button.
            standardOptions[i].setEnabled(radioButtonList[i].Checked) ;
         }
         // If we have selectable options, update them.
         if (hasSelectOptions) {
            selectButton.Enabled   = selectedOn;
            deselectButton.Enabled = selectedOn;
            resetButton.Enabled    = selectedOn;
            optionsListBox.Enabled = selectedOn;
            selectedWasOn            = selectedOn;
         }
         // Save option set that is on.
         if (save) {
            // The group is stored by the name from getGroupString, the same name initialize uses
            // to read it back.
            host.enableOptionGroup(getGroupString(), selectedOn);
         }
         // Send a change notification.
         host.fireToolOptionParamChanged(null);
      }

      /// <summary>
      /// Restore the selected options.
      /// </summary>
      /// <param name="selectedOptionKeys">Encoded keys and values.</param>
      private void restoreSelected(string selectedOptionKeys)
      {
         // Translate encoded string to map.
         java.util.Map map = new java.util.HashMap();
         // The expected format is "key:value;key:value;". Tokens are paired, a value of "1" means
         // enabled and any other value means disabled. A key with no value after it ends parsing.
         java.util.StringTokenizer st = new java.util.StringTokenizer(selectedOptionKeys, ":;");
         while(st.hasMoreTokens()) {
            string key = st.nextToken();
            if (st.hasMoreTokens()) {
               java.lang.Boolean value = ("1".Equals(st.nextToken())) ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
               map.put(key, value);
            }
            else break;
         }
         // Set values based on map.
         for(int i=0;i<selectOptions.Length;i++){
            string key = selectOptions[i].getOptionInfo().getKey();
            // Options missing from the encoded string keep their current state.
            if (map.containsKey(key)) {
               selectOptions[i].setEnabled(((java.lang.Boolean) map.get(key)).booleanValue());
            }
         }
      }

      /// <summary>
      /// Store the options and remove persisted values from the environment.  
      /// </summary>
      private void cacheAndRemoveSelected()
      {
         java.lang.StringBuffer buffer = new java.lang.StringBuffer();
         for(int i=0;i<selectOptions.Length;i++){
            OptionInfo info = selectOptions[i].getOptionInfo();
            string key = info.getKey();
            // Save key and value.
            if (host.isOptionOverriden(key)) {
               buffer.append(key);
               buffer.append(':');
               buffer.append((!host.isOptionEnabled(info))? '0' : '1');
               buffer.append(';');
            }
            selectedOptionKeys = buffer.ToString();

            // Remove persisted option.
            host.removeOptionOverride(key);
         }
      }

      /// <summary>
      /// Return the table of classified options to modify.
      /// </summary>
      /// <param name="tool">The build tool option model.</param>
      /// <param name="classification">Classification string go search for.</param>
      /// <returns>The list.</returns>
      private Option[] getClassifiedOptions(BuildTool tool, string classification)
      {
         java.util.List list = new java.util.ArrayList();
         if (classification != null) {
            OptParamInfo[] infos = tool.getInfoClassifiedAs(classification);
            if (infos.Length > 0) {
               for(int i = 0; i < infos.Length; i++) {
                  if (infos[i] is OptionInfo) {
                     OptionInfo info = (OptionInfo) infos[i];
                     Option option = host.getOption(info.getKey());
                     if (option != null) 
                        list.add(option);
                  }
               }
            }
         }
         return (Option[])list.toArray(new Option[list.size()]);
      }

      /// <summary>
      /// Return the option infos of the selectable and standard options.
      /// </summary>
      /// <returns>The list.</returns>
      private java.util.List getOptionInfoList()
      {
         java.util.List list = new java.util.ArrayList();
         // Selectable infos come first, then standard infos.
         if (hasSelectOptions) {
            for(int i = 0; i < selectOptions.Length; i++) {
               list.add(selectOptions[i].getOptionInfo());
            }
         }
         for(int i = 0; i < standardOptions.Length; i++) {
               list.add(standardOptions[i].getOptionInfo());
         }
         return list;
      }

      /// <summary>
      /// Return the table of selectable options to modify.
      /// </summary>
      /// <param name="tool">The build tool option model.</param>
      /// <returns>The list.</returns>
      private Option[] getSelectOptions(BuildTool tool)
      {
         java.util.List list = new java.util.ArrayList();
         OptParamInfo [] infos = pageInfo.getSelectOptionInfos();
         for(int i = 0; i < infos.Length; i++) {
            if (infos[i] is OptionInfo) {
               OptionInfo info = (OptionInfo) infos[i];
               // Selectable options are looked up within this page's option group, unlike the
               // standard options. Every result is added, without a null check.
               Option option = host.getOption(getGroupString(),info.getKey());
               list.add(option);
            }
         }
         return (Option[])list.toArray(new Option[list.size()]);
      }

      /// <summary>
      /// Save any settings.
      /// </summary>
      public void saveSettings()
      {
         // Update the persisted settings.
         Settings settings = host.getSettingsManager().getSettingsToPersist(host);
         ToolInfoManager.saveSettingsToNode(host.getNode(), settings, host);
         ToolInfoManager.saveMapToNode(host.getNode(), host.getCustomPersistenceKey(), host.getCustomPersistenceData());
      }
#endregion

#region Other action methods

      /// <summary>
      /// Search the control and its sub-controls for a control with the specified info.
      /// </summary>
      /// <param name="control">The parent control.</param>
      /// <param name="info">The info to search for.</param>
      /// <returns>The corresponding control or null.</returns>
      private System.Windows.Forms.Control findControlWithInfo(System.Windows.Forms.Control control, OptParamInfo info)
      {
         object tag = control.Tag;
         // A control matches by the key of the OptParamInfo in its Tag, not by reference. Child
         // controls are searched depth first and the first match is returned.
         if (tag is OptParamInfo && ((OptParamInfo) tag).getKey().Equals(info.getKey())) {
            return control;
         }
         else {
            System.Windows.Forms.Control.ControlCollection cc = control.Controls;
            for(int i=0;i<cc.Count;i++){
               System.Windows.Forms.Control child = findControlWithInfo(cc[i], info);
               if (child != null)
                  return child;
            }
         }
         return null;
      }

      /// <summary>
      /// Called to highlight the component associated with the info.
      /// </summary>
      /// <param name="info">The info.</param>
      public void highlightInfo(OptParamInfo info)
      {
         // See if the info is represented in a static option control.
         System.Windows.Forms.Control match = findControlWithInfo(this,info);
         if (match != null) {
            match.Focus();
         }
         else if (hasSelectOptions) {
            // If not, it must be a selectable option, so find it to highlight.
            System.Collections.IEnumerator it = optionsListBox.Items.GetEnumerator();
            while(it.MoveNext()) {
               Option option = (Option) it.Current;
               if (option.getOptionInfo().getKey().Equals(info.getKey())) {
                  optionsListBox.SelectedItem = it.Current;
                  optionsListBox.Focus();
                  break;
               }
            }
         }
      }
#endregion

#region Public static helper methods
      /// <summary>
      /// Append an option or parameter to the specified group box using the specified options page host.
      /// </summary>
      /// <param name="host">The options host.</param>
      /// <param name="groupBox">The group box to append to.</param>
      /// <param name="obj">The OptionInfo or ParameterInfo to deal with.</param>
      public static int setupOptionOrParam(ToolOptionsPageHost host, GridBagLayoutGroupBox groupBox, object obj, int pos)
      {
         if (obj is OptionInfo) {
            Option option = host.getOption(((OptionInfo) obj).getKey());
            bool needCheckbox = BOEUtil.displayOptionCheckbox((OptionInfo)obj);
            // Options that need no checkbox are shown as a plain label.
            System.Windows.Forms.Control panel = needCheckbox ? host.createOptionCheckbox(option) : host.createLabel((OptionInfo)obj) as System.Windows.Forms.Control;
            groupBox.addToLayout(panel, new GridBagConstraints(0, pos, 1, 1, 1, 0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, Insets.NONE, 0, 0));
            pos++;
            bool hasArg = option.getOptionInfo().getOptionArgInfo() != null;
            if (hasArg) {
               System.Windows.Forms.Control panel2 = host.createOptionArgumentUI((OptionInfo) obj);
               // The argument editor is indented 16 pixels under its option.
               groupBox.addToLayout(panel2, new GridBagConstraints(0, pos, 1, 1, 1, 0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, new Insets(0, 16, 0, 0), 0, 0));
               pos++;
            }
         }
         else if (obj is ParamInfo) {
            ParamInfo pi = (ParamInfo) obj;
            // A parameter label gets 6 pixels of top spacing unless it is in the first row.
            groupBox.addToLayout(host.createLabel(pi), new GridBagConstraints(0, pos, 1, 1, 1, 0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, new Insets(pos == 0 ? 0 : 6, 0, 0, 0), 0, 0));
            pos++;
            System.Windows.Forms.Control panel2 = host.createParamArgumentUI(pi);
            groupBox.addToLayout(panel2, new GridBagConstraints(0, pos, 1, 1, 1, 0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, new Insets(0, 0, 0, 0), 0, 0));
            pos++;
         }
         // Returns the next free row, so callers can chain calls. An option takes one row, or two
         // with an argument. A parameter always takes two.
         return pos;
      }
#endregion

#region List Box Event Handlers

      /// <summary>
      /// Called when a selectable option checked state is changed.
      /// </summary>
      private void optionsListBox_ItemChecked(object sender, System.Windows.Forms.ItemCheckEventArgs args)
      {
         object selectedValue = optionsListBox.Items[(int)args.Index];
         if (selectedValue is Option) {
            Option option = (Option) selectedValue;
            // Set its new state.
            option.setEnabled(((System.Windows.Forms.CheckState)args.NewValue).Equals(CheckState.Checked));
            // Send a change notification.
            if (!disableNotifications)
               host.fireToolOptionParamChanged(option.getOptionInfo().getKey());
         }
      }

      private void resetBtn_Click(object sender, System.EventArgs e)
      {
         disableNotifications = true; 
         int i=0;
         try {
            // Every item but the last is set while notifications are off, so a reset raises one
            // change notification (for the last item) rather than one per item. The index is
            // declared outside the loop so it still points at the last item once the loop ends.
            for(;i<optionsListBox.Items.Count-1;i++) {
               optionsListBox.SetItemChecked(i, defaultSettings[i]);
            }
         }finally{
             disableNotifications = false;
         }
         // Set outside the try, after notifications are back on, so this item's ItemCheck handler
         // fires the single change notification for the whole reset.
         optionsListBox.SetItemChecked(i, defaultSettings[i]);
      }

      private void selectBtn_Click(object sender, System.EventArgs e)
      {
         disableNotifications = true; int i=0;
         try {
            // Same pattern as reset: only the last item, checked after the finally, sends a change
            // notification.
            for(;i<optionsListBox.Items.Count-1;i++) {
               optionsListBox.SetItemChecked(i,true);
            }
         }finally{
             disableNotifications = false;
         }
         optionsListBox.SetItemChecked(i, true);
      }

      private void deselectBtn_Click(object sender, System.EventArgs e)
      {
         disableNotifications = true; int i=0;
         try {
            // Same pattern as reset: only the last item, cleared after the finally, sends a change
            // notification.
            for(;i<optionsListBox.Items.Count-1;i++) {
               optionsListBox.SetItemChecked(i, false);
            }
         }finally{
             disableNotifications = false;
         }
         optionsListBox.SetItemChecked(i, false);
      }


#endregion

#region InitializeComponent

      private void InitializeComponent()
      {
         groupBox = new GridBagLayoutGroupBox();
         SuspendLayout();
         groupBox.Dock = DockStyle.Fill;
         groupBox.Location = new System.Drawing.Point(0, 0);
         groupBox.Name = "groupBox";
         groupBox.TabIndex = 0;
         Controls.Add(groupBox);
         Name = "BaseSettingsPage";
         ResumeLayout(false);

      }
#endregion
   }
}
