/*
 * A modal dialog that builds one action context, lists the create-element actions that apply to it
 * and collects a name for the new element. The constructor fills the list. Each change of
 * selection asks the chosen action CanApply to enable OK. btnOK_Click writes the name into the
 * context's template and publishes the action and the context through the Action and ActionContext
 * properties, which stay null if the dialog is cancelled.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Actions.Standard
{
    /// <summary>
    /// The add new item dialog of AddNewItemAction: lists the registered create actions that
    /// apply to the selected element (in the diagram's context when the command came from a
    /// diagram, else in the model view's), with a name for the new element. OK hands back the
    /// chosen action and its context, the name set in the context's template.
    /// </summary>
    internal class AddNewItemDlg : Form
    {
        private ListView lvItems;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        private IActionContext TheActionContext;
        private IAction TheAction;
        private IActionContext TheActionResult;

        public AddNewItemDlg(ReferenceCollection parentList, bool addInDiagram)
        {
            InitializeComponent();
            // The selection is the parent of the new element.
            TheActionContext = ActionsAccess.ContextCreator.CreateContext(addInDiagram ? ActionUseArea.InDiagramContextMenu : ActionUseArea.InModelViewContextMenu);
            // Without a parent list the context carries no "$diagram" parameter.
            if (parentList != null)
                ActionsAccess.ContextCreator.AddContextParameter(TheActionContext, "$diagram", parentList);
            // The registry returns the actions for this context, and each is filtered again: only
            // ICreateElementAction actions whose IsApplicable returns true are listed, labelled
            // with their UI descriptor's Label text.
            IActionSet actions = ActionsAccess.ActionRegistry.GetActions(TheActionContext);
            for (int i = 0; i < actions.Count; i++)
            {
                IAction action = actions[i];
                if (action is ICreateElementAction && action.IsApplicable(TheActionContext))
                {
                    ListViewItem item = new ListViewItem(action.GetUIDescriptor(TheActionContext).GetUIResourceText(ActionUIResource.Label));
                    // The action is stored in the item's Tag, where SelectedAction reads it back.
                    item.Tag = action;
                    lvItems.Items.Add(item);
                }
            }
            // OK stays disabled until a selected action passes CanApply.
            btnOK.Enabled = false;
        }

        public IAction Action
        {
            get { return TheAction; }
        }

        public IActionContext ActionContext
        {
            get { return TheActionResult; }
        }

        /// <summary>
        /// Lays out the list, name box and buttons by hand. Cancel closes the form through its
        /// DialogResult and the form's CancelButton, while OK goes through btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            lvItems = new ListView();
            txtName = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lvItems.Name = "lvItems";
            lvItems.View = View.List;
            lvItems.MultiSelect = false;
            lvItems.HideSelection = false;
            lvItems.SetBounds(8, 8, 376, 200);
            lvItems.SelectedIndexChanged += new EventHandler(lvItems_SelectedIndexChanged);
            txtName.Name = "txtName";
            txtName.SetBounds(8, 216, 376, 20);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.SetBounds(224, 244, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(309, 244, 75, 23);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(392, 275);
            Controls.AddRange(new Control[] { lvItems, txtName, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddNewItemDlg";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add New Item";
            ResumeLayout(false);
        }

        private IAction SelectedAction
        {
            // MultiSelect is off, so only the first selected item matters; no selection gives
            // null.
            get { return lvItems.SelectedItems.Count > 0 ? lvItems.SelectedItems[0].Tag as IAction : null; }
        }

        private void lvItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            IAction action = SelectedAction;
            // Only the action is checked here; the name is checked later, in btnOK_Click.
            btnOK.Enabled = action != null && action.CanApply(TheActionContext);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            // A blank or all-space name leaves the dialog open without any message.
            if (SelectedAction == null || name.Length == 0)
                return;
            TheAction = SelectedAction;
            // The result is the dialog's own context, not a copy, so the template added below ends
            // up in the same context the list was built from.
            TheActionResult = TheActionContext;
            // The new element's name goes into the template the create action makes it from.
            Entity template = TheActionResult.Template;
            if (template == null)
            {
                // A template is created only when the context has none, and it is then added under
                // "$template" so that the Template getter finds it.
                template = ModelAccess.getInstance().createEntityTemplate();
                ActionsAccess.ContextCreator.AddContextParameter(TheActionResult, "$template", template);
            }
            Hashtable properties = template.getObjectPropertyValue("ElementProperties") as Hashtable;
            // A missing or non-Hashtable "ElementProperties" value is replaced by a new table
            // stored on the template.
            if (properties == null)
            {
                properties = new Hashtable();
                template.setObjectPropertyValue("ElementProperties", properties);
            }
            properties["$name"] = name;
            // OK is set only here, after the action, the context and the name are all in place.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
