/*
 * Base panel for editing one option argument. construct puts either a drop-down list (when
 * getValueList returns values) or a text box in grid column 0. A browse or edit button can go in
 * column 1, and an inherit check box can be added. The last text pushed into the control is
 * remembered in lastAcceptedText. User edits are committed through setValue only when they differ
 * from it, on Enter, focus loss or a combo selection, and Escape restores it. Subclasses supply
 * the separator, value list, colours and the handling of a committed value through the abstract
 * methods.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using com.elrevia.cbuilder.build;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.ui;
using com.elrevia.cbuilder.paths;
using com.elrevia.cbuilder.env;

namespace com.elrevia.cbuilder.build.explorer {
//super public abstract
public abstract class ArgumentInfoPanel
//super:GridBagLayoutPanel
//impl:ExplorerArgumentUI,OptionParamUIListener
    : GridBagLayoutPanel, ExplorerArgumentUI, OptionParamUIListener
{
    /*protected*/public TextBox textField = null;
    /*protected*/public Label textLabel = null;
    /*protected*/public ComboBox comboBox = null;

    /// <summary>
    /// Text last pushed into the control by acceptText. It stays null until the first acceptText
    /// call, and textField_LostFocus uses a different commit rule while it is null.
    /// </summary>
    private String lastAcceptedText = null;

    private Button browseButton;

    // State information

    // List building
    private ListEditingIntf stringIntf;
    /*protected*/public CheckBox mergeCheckBox;
    /// <summary>
    /// Holds the inherit setting: getLastMergeSetting and setLastMergeSetting forward to it.
    /// </summary>
    private ExplorerArgumentUI explorerArgumentUI;
    /*public protected*/public ToolOptionsPageHost host;
       
    /*protected*/public static FolderBrowserDialog folderDlg = new FolderBrowserDialog();
    /*protected*/public static OpenFileDialog openDlg = new OpenFileDialog();


    /// <summary>
    /// textToList splits on this separator, and an empty result is treated there as a single space.
    /// </summary>
    public abstract String getSeparator();
    public abstract void handleMergeChanged();
    public abstract void setValue(String text);
    public abstract void setColors(Color fg, Color bg);
    /// <summary>
    /// A non-null result makes construct build a drop-down list of these strings instead of a text
    /// box. addComboBox calls it again to fill the items.
    /// </summary>
    public abstract String[] getValueList();
    public abstract bool isStringList();
    public abstract void update();
    /// <summary>
    /// When true, createMergeCheckBox creates the inherit check box without putting it in the
    /// layout.
    /// </summary>
    public abstract bool isLimitedToOne();
    public abstract String getTooltipText();
    public abstract void updateOptionUI();

    /// <summary>
    /// Only stores the host and the merge-setting delegate. No controls exist until construct and
    /// the add methods run, so before that setText, setValue and enableUI act on nothing.
    /// </summary>
    public ArgumentInfoPanel(ToolOptionsPageHost host, ExplorerArgumentUI explorerArgumentUI) 
    {
        this.host = host;
        this.explorerArgumentUI = explorerArgumentUI;
    } //method ArgumentInfoPanel
    
    /*protected*/public virtual void setText(String text)
    {
        // Only the first existing control, checked in the order text box, combo box, label,
        // receives the text.
        if (textField != null)
        {
            textField.Text = text;
        }
        else if (comboBox != null)
        {
            comboBox.SelectedItem = text;
        }       
        else if (textLabel != null)
        {
            // An empty value is shown as a single space, the same text addTextLabel starts the
            // label with.
            if ("".Equals(text)) 
            {
                text = " ";
            }
            textLabel.Text = text;
        }
    } //method setText

    /*protected*/public virtual void acceptText(String text)
    {
        // The control is updated first and the text is then recorded as the baseline that the
        // Escape, focus-loss and combo handlers compare against.
        setText(text);
        lastAcceptedText = text;
    } //method acceptText    

    /*protected*/public virtual void acceptList(String[] list, String sep, 
                           bool quote, bool quoteSpace, String[] quoteChars)
    {
        // An empty separator falls back to a single space, the same fallback textToList uses.
        if ("".Equals(sep)) sep = " ";
        String newStrVal = "";
        for (int i = 0; i < list.Length; i++) 
        {
            String val = list[i];
            // With quote set, each value goes through PathUtil.quoteFileName once for the space
            // character when quoteSpace is true, then once per entry of quoteChars. quoteChars
            // must therefore be non-null whenever quote is true.
            if (quote) 
            {
                if (quoteSpace) 
                {
                    val = PathUtil.quoteFileName(val, " ");
                }

                for (int j = 0; j < quoteChars.Length; j++)
                {
                    val = PathUtil.quoteFileName(val, quoteChars[j]);
                }
            }
            newStrVal = newStrVal + val;
            // The separator goes only between values: {"a","b","c"} with sep ";" and quote off
            // gives "a;b;c". An empty list gives an empty string.
            if (i < list.Length-1) 
            {
                newStrVal = newStrVal + sep;
            }
        }
        acceptText(newStrVal);
    } //method acceptList
    
    /*protected*/public virtual void construct()
    {
        // The presence of a value list decides the control type. Subclasses that return null get a
        // free-text box.
        if (getValueList() != null) 
        {
            addComboBox();
        }
        else 
        {
            addTextField();
        }
    } //method construct

    private void addComboBox()
    {
        comboBox = new ComboBox();

        // DropDownList keeps the user to the listed items, so a committed selection is one of
        // getValueList's strings, or empty when nothing is selected.
        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

        // Add the string representation of the selections.
        String[] values = getValueList();

        for (int i = 0; i < values.Length; i++) 
        {
            comboBox.Items.Add(values[i]);
        }

        // Column 0 with horizontal weight 1 gives the value control the spare width. The button
        // and check box keep weight 0 and their natural size on the right.
        addToLayout(comboBox, 
            new GridBagConstraints(
            0, 0, 1, 1, 1.0, 0.0,
            GridBagConstraints.CENTER, GridBagConstraints.HORIZONTAL,
            new Insets(0,0,0,0), 0, 0));

        // SelectionChangeCommitted is raised for user selections, not for SelectedItem assignments
        // in setText, so acceptText does not cause a commit.
        comboBox.SelectionChangeCommitted += new EventHandler(comboBox_valueChanged); 
    } //method addComboBox

    private void comboBox_valueChanged(Object sender, EventArgs e)
    {
        // Convert.ToString turns a null selection into an empty string, so the comparison below
        // never calls Equals on null.
        String selected = Convert.ToString(comboBox.SelectedItem);
        // Re-picking the value that was already accepted is ignored.
        if (!selected.Equals(lastAcceptedText)) 
        {
            setValue();
        }
    } //method comboBox_valueChanged

    /*protected*/public virtual void addTextLabel()
    {
        // Read-only alternative to the text box. construct never adds it, and setText writes to it
        // only when neither a text box nor a combo box exists.
        textLabel = new Label();
        textLabel.Text = " ";
        textLabel.BorderStyle = BorderStyle.FixedSingle;
       
        addToLayout(
                textLabel, 
                new GridBagConstraints(
                0, 0, 1, 1, 1.0, 0.0,
                GridBagConstraints.CENTER, GridBagConstraints.HORIZONTAL,
                new Insets(0,0,0,0), 0, 0));
    } //method addTextLabel

    public virtual void addTextField()
    {
        textField = new TextBox();

        addToLayout(
            textField, 
            new GridBagConstraints(
                0, 0, 1, 1, 1d, 0d,
                GridBagConstraints.CENTER, GridBagConstraints.HORIZONTAL,
                new Insets(0,0,0,0), 0, 0));
        // KeyDown acts on Escape and Enter, KeyPress swallows the matching characters, and
        // LostFocus commits edits that were left without pressing Enter.
        textField.KeyDown += new KeyEventHandler(textField_KeyDown);
        textField.KeyPress += new KeyPressEventHandler(textField_KeyPressed);
        textField.LostFocus += new EventHandler(textField_LostFocus);
    } //method addTextField

    public virtual void setColorsFor(Panel panel, bool selected, bool hasFocus)
    {
        hasFocus = hasFocus || selected;

        // Colours are taken from the given panel, passed to the subclass through setColors, then
        // applied to this panel itself.
        Color fg = panel.ForeColor;
        Color bg = panel.BackColor;
        setColors(fg, bg);

        this.BackColor = bg;
        this.ForeColor = fg;
    } //method setColorsFor

    /*protected*/public virtual void addMergeControl(bool value)
    {
        // Only the first call builds and lays out the check box. Later calls just update its
        // checked state.
        if (mergeCheckBox == null) 
        {
            mergeCheckBox = new CheckBox();
            mergeCheckBox.Text = GlobalResources.GetString("strInherit");
                // Checked is set before the handler is attached, so the initial value does not
                // call handleMergeChanged.
                mergeCheckBox.Checked = value;           
            mergeCheckBox.CheckedChanged += new EventHandler(mergeCheckBox_CheckedChanged);

            // The check box goes to column 2 when a list editor, and with it the browse button in
            // column 1, already exists. addStringListEditor has to run first or the two controls
            // share column 1.
            int x = stringIntf != null?2:1;

            addToLayout(
                mergeCheckBox, 
                new GridBagConstraints(
                    x, 0, 1, 1, 0.0, 0.0, 
                    GridBagConstraints.EAST, GridBagConstraints.NONE, 
                    new Insets(0,4,0,0), 0, 0));
        }
        else
        {
            // Changing Checked here raises CheckedChanged, and so calls handleMergeChanged, when
            // the value actually changes.
            mergeCheckBox.Checked = value;                    
        }
    } //method addMergeControl

    private void mergeCheckBox_CheckedChanged(Object sender, EventArgs args)
    {
        handleMergeChanged();
    } //mergeCheckBox_CheckedChanged

    /*protected*/public virtual void createMergeCheckBox(bool mergeEnable)
    {
        // Does nothing if a check box already exists, whichever path created it.
        if (mergeCheckBox == null) 
        {
            if (!isLimitedToOne()) 
            {
                addMergeControl(mergeEnable);
            }
            else
            {
                // For single-value arguments the check box is created and wired but not laid out,
                // and it starts unchecked whatever mergeEnable is. Because mergeCheckBox is now
                // non-null, a later addMergeControl only sets its Checked state and never adds it
                // to the panel.
                mergeCheckBox = new CheckBox();
                mergeCheckBox.Text = GlobalResources.GetString("strInherit");
                mergeCheckBox.CheckedChanged += new EventHandler(mergeCheckBox_CheckedChanged);
            }
        }
    } //method createMergeCheckBox
    
    /*protected*/public virtual void addStringListEditor(ListEditingIntf stringListIntf)
    {
        // We only support string list intfs for now.
        this.stringIntf = stringListIntf;        
        // The button is created at once in column 1. stringIntf must be non-null before it is
        // clicked, since showStringEditor dereferences it.
        createListBrowseButton();
    } //method addStringListEditor

    private void createListBrowseButton()
    {
        browseButton = new Button();

        // The label is Edit… for multi-value lists, and Browse… for single values or when no list
        // interface is set.
        if (stringIntf != null && !stringIntf.isLimitedToOne()) 
        {
            browseButton.Text = GlobalResources.GetString("strEditEllipsis");
        }
        else
        {
            browseButton.Text = GlobalResources.GetString("strBrowseEllipsis");
        }

        addToLayout(
            browseButton, 
            new GridBagConstraints(
            1, 0, 1, 1, 0.0, 0.0,
            GridBagConstraints.EAST, GridBagConstraints.NONE,
            new Insets(0,4,0,0), 0, 0));
        browseButton.Click += new EventHandler(browseButton_Click);
    } //method createListBrowseButton

    private void browseButton_Click(Object sender, EventArgs args)
    {
        this.showStringEditor();
    } //method browseButton_Click

    private void showStringEditor()
    {
        // If single item, use single selection browse for dir or file,
        // else use list pane editor.

        if (stringIntf.isLimitedToOne()) 
        {
            // Single-value case: the current first entry, with macros expanded, gives the file
            // dialog its start folder and file name.
            String[] path = stringIntf.getList();

            java.io.File basePath = null;
            if (path.Length > 0 && path[0] != null && !path[0].Equals(""))
                basePath = new java.io.File(
                        EnvironmentManager.expandMacro(path[0]));
            if (stringIntf.isDirectoryList())
            {
                // Directory browsing starts from the project path and replaces the value read
                // above with the chosen directory. A null result returns without changing the
                // list.
                basePath = PathUtil.browseForDirectory(host.getNode().getProject().getProjectPath(), 
                            host.getNode().getProject().getProjectPath(),
                            GlobalResources.GetString("strSelectDirectory"),
                            true);

                if (basePath == null) return;
            } 
            else {
                String[] result = PathUtil.browseForFiles(host.getNode().getProject().getProjectPath(), 
                        (basePath!=null? basePath.getParent() : null), 
                        (basePath!=null? basePath.getName() : null),
                        GlobalResources.GetString("strAllFilesFilter"), 0, false, 
                        true, false);
                // Only the first selected file is kept. No selection gives null, and the list is
                // left as it was.
                basePath = (result != null && result.Length > 0) ? new java.io.File(result[0]) : null;
            }

            if (basePath!=null) {
                // The whole list is replaced by a one-element list holding the chosen path.
                String[] list = new String[1]; 
                list[0] = basePath.ToString(); 
                stringIntf.setList(list);
            }
        } 
        else 
        {
            // Multi-value lists open the inherited list editor. The final flag is false only when
            // the host node is an option set whose parent is a project.
            InheritedListEditor.ShowInheritedListEditor(
                                stringIntf,
                                stringIntf.getDescription(),
                                stringIntf.getLongDescription(),
                                "",
                                host.getNode().getProject(),
                                !(host.getNode() is IOptionsetNode
                                   && host.getNode().getParent() is IProjectNode));
        }
    } //method showStringEditor

    private String[] getCleanList(System.Collections.ArrayList list)
    {
        String[] results = new String[list.Count];

        for (int i = 0; i < list.Count; i++) 
        {
            String trimmed = ((String)list[i]).Trim();
            results[i] = trimmed;
        }
        return results;
    } //method getCleanList

    private void textField_KeyDown(System.Object sender, KeyEventArgs args)
    {
        // Escape restores the last accepted text without committing it. Enter commits the current
        // text through setValue.
        if (args.KeyCode.Equals(Keys.Escape))
        {
            acceptText(lastAcceptedText);
            args.Handled = true;
        }
        else if (args.KeyCode.Equals(Keys.Enter))
        {
            setValue();
            args.Handled = true;
        }
    } //method textField_KeyDown

    private void textField_KeyPressed(System.Object sender, KeyPressEventArgs args)
    {
        // The Enter ('\r') and Escape (0x1b) characters are marked handled, so the text box does
        // not act on keys that KeyDown has already processed.
        if ((args.KeyChar=='\r')||(args.KeyChar==0x1b))
        {
            args.Handled = true;
        }
    } //method textField_KeyPressed

    private void textField_LostFocus(System.Object sender, EventArgs args)
    {
        try
        {
            // Before any text has been accepted, an empty box is not committed. After that, any
            // difference from the accepted text is committed.
            if (lastAcceptedText == null) 
            {
               System.String strFieldContents = textField.Text;
                if (strFieldContents.Equals(""))
                    return;
                // Force the value set back into the options.
                setValue();
            }
            else
            {
                String currentText = (textField).Text;
                if (!lastAcceptedText.Equals(currentText)) 
                {   
                    // Force the value set back into the options.
                    setValue();
                }  
            }
        }
        catch (System.Exception e)
        {
            // A failure while committing is shown in a message box instead of escaping the focus
            // event.
            MessageBox.Show(e.Message);
        }
    } //method textField_LostFocus

    public virtual bool getLastMergeSetting()
    {
        // The merge setting lives in the ExplorerArgumentUI given to the constructor, not in this
        // panel.
        return explorerArgumentUI.getLastMergeSetting();
    }

    public virtual void setLastMergeSetting(bool lastMergeSetting)
    {
        explorerArgumentUI.setLastMergeSetting(lastMergeSetting);
    }

    public virtual void setValue()
    {
        // Reads whichever input control exists. With only a label, nothing is committed.
        if (textField != null)
        {
            setValue(textField.Text);
        }
        else if (comboBox != null)
        {
            setValue(Convert.ToString(comboBox.SelectedItem));
        }
    } //method setValue   

    /*protected*/public virtual void enableUI(bool enable)
    {
        // Controls that were never created are skipped, and Enabled is assigned only when it
        // differs from the requested state.
        if ((textField != null) && (textField.Enabled != enable)) 
        {
             textField.Enabled = enable;
        }

        if ((comboBox != null) && (comboBox.Enabled != enable)) 
        {
             comboBox.Enabled = enable;
        }

        if ((textLabel != null) && (textLabel.Enabled != enable)) 
        {
             textLabel.Enabled = enable;
        }

        if ((mergeCheckBox != null) && (mergeCheckBox.Enabled != enable)) 
        {
             mergeCheckBox.Enabled = enable;
        }
        
        if ((browseButton != null) && (browseButton.Enabled != enable)) 
        {
             browseButton.Enabled = enable;
        }
    } //method enableUI

    /*protected*/public virtual String[] textToList(String text)
    {
        // Splits the text on the subclass separator, with an empty separator meaning a space. Null
        // and empty tokens are dropped, so the array has no blank entries and is empty for empty
        // input.
        String sep = getSeparator();
        if ("".Equals(sep)) sep = " ";
        
        ArrayList newList = new ArrayList();
        ExplorerUIIntf.LocalStrTokenizer strTokenizer = new ExplorerUIIntf.LocalStrTokenizer(text, sep);
        while (strTokenizer.hasMoreTokens())
        {
            String element = strTokenizer.nextToken();
            if ((element != null) && !"".Equals(element))
            {
                newList.Add(element);
            }
        }
        return (String[])newList.ToArray(typeof(String));
    } //method textToList
} //class ArgumentInfoPanel
} //package com.elrevia.cbuilder.build.explorer
