/*
 * Deletes the selected model elements and asks for confirmation per element while the
 * General.DeleteConfirmation setting is on. GetUIDescriptor, IsApplicable and CanApply decide
 * whether the action is offered, whether it takes the Del key and whether it can run. Apply first
 * collects the distinct selected elements, then shows DeleteConfirmationDlg where needed, then
 * deletes everything accepted through processDelete, and keeps one parent element in
 * linkedElement. PostApply selects that parent afterwards, so it relies on Apply having run first
 * on the same instance. DeleteConfirmationDlg is the Windows Forms dialog whose answer, delete-all
 * choice and checkbox state Apply reads back.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  /// <summary>
  /// 
  /// </summary>
  internal class DeleteAction : BaseDiagramAction
  {
    /// <summary>
    /// 
    /// </summary>
    public DeleteAction(ActionInitializer initializer)
      : base(initializer, true)
    {
    }

    #region IAction
    /// <summary>
    /// Gives this action the Del shortcut only when neither $delete_link_point nor
    /// $delete_from_view is both applicable and runnable in the same context. For example, a link
    /// with subselected points passes the link-point check, so the shortcut here becomes None.
    /// </summary>
    public override IActionUIDescriptor GetUIDescriptor(IActionContext context)
    {
      ActionUIDescriptor uiDescriptor = base.GetUIDescriptor(context) as ActionUIDescriptor;
      if (uiDescriptor != null)
      {
        IAction linkPointAction = ActionsAccess.ActionRegistry.GetAction("$delete_link_point");
        int shortcutCode = (linkPointAction.IsApplicable(context) && linkPointAction.CanApply(context)) ? (int)Shortcut.None : (int)Shortcut.Del;
        // The delete-from-view check runs only when the link-point check has not already set the
        // shortcut to None.
        if (shortcutCode != (int)Shortcut.None)
        {
          IAction action = ActionsAccess.ActionRegistry.GetAction("$delete_from_view");
          shortcutCode = (action.IsApplicable(context) && action.CanApply(context)) ? (int)Shortcut.None : (int)Shortcut.Del;
        }

        uiDescriptor.SetShortcutCode(shortcutCode);
      }
      return uiDescriptor;
    }

    public override bool IsApplicable(IActionContext context)
    {
      bool isApplicable = false;

      // Everything the base accepts is applicable, except a ReferenceCollection subject whose
      // registration class has the Category_Diagram meta category; that exclusion is skipped in
      // the model view context menu.
      if (base.IsApplicable(context))
      {
        isApplicable = true;
        // The diagram check does not apply to the Browser UseArea.
        if (context.UseArea != ActionUseArea.InModelViewContextMenu)
        {
          MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(context.SubjectRegistrationClass);
          // FIX Ref #2751188 - Remove Delete action from Diagrams Mezzanine Roles
          if (metaInfo.TheMetaCategory == "Category_Diagram" && context.Subject is ReferenceCollection)
          {
            isApplicable = false;
          }
        }
      }

      return isApplicable;
    }

    /// <summary>
    /// Needs at least one subject. A subject carrying referenced_property makes the answer false at
    /// once. Otherwise the answer is canDelete of each subject's entity, so the loop ends at the
    /// first entity that refuses. A VetoException from canDelete keeps the previous answer, and
    /// subjects without an entity are skipped.
    /// </summary>
    public override bool CanApply(IActionContext context)
    {
      bool canApply = false;
      if (0 < context.SubjectCount)
      {
        canApply = true;
        IElementEnumerator selected = context.GetSubjects();
        while (selected.MoveNext() && canApply != false)
        {
          if (false != selected.CurrentElement.hasProperty("referenced_property"))
          {
            canApply = false;

            break;
          }

          Element entity = GetEntity(selected.CurrentElement);
          if (entity != null)
          {
            try
            {
              canApply = entity.canDelete();
            }
            catch (VetoException)
            {
            }
          }
        }
      }

      return canApply;
    }

    /// <summary>
    /// Deletion happens only after the whole selection has been through the confirmation loop. A
    /// Cancel stops further prompting, but elements confirmed before it are still in list and are
    /// still deleted.
    /// </summary>
    public override bool Apply(IActionContext context)
    {
      bool result = false;
      this.linkedElement = null;

      Elrevia.Together.OpenAPI3.Config.IDesignerConfig ideConfig = 
                    Elrevia.Together.OpenAPI3.Config.TogetherConfigManagerAccess.Instance.GetDefaultConfig();
      // Read once. The dialog may rewrite its Value and save the config during this run.
      IDesignerConfigItem configItem = ideConfig.Items["General.DeleteConfirmation"];
      bool cancel = false;
      bool deleteAll = false;
      ArrayList list = new ArrayList();
      // Holds entities already grouped with a selected association-class element. A later selected
      // element whose entity is in this set is skipped and never reaches selectedSet.
      Hashset deletionSet = new Hashset();
      Hashset selectedSet = new Hashset();
      IElementEnumerator selected = context.GetSubjects();

      while (selected.MoveNext() && !cancel)
      {
        Element srcElement = selected.CurrentElement;
        Entity deletingElem = GetEntity(srcElement);
        // Elements for which GetEntity yields null are dropped here.
        if (deletingElem != null && !deletionSet.Contains(deletingElem))
        {

          // A link aspect pulls in the association class named by its @associationAsClass property
          // and that class's first connector aspect child.
          if (deletingElem.getMetaInfo().TheMetaclass == "AssociationClassLinkAspect")
          {
            Entity delElem = ModelAccess.getInstance().findElement(deletingElem.getPropertyValue("@associationAsClass")) as Entity;
            if (delElem != null)
            {
              deletionSet.Add(delElem);
              Entity connector = ModelSearchHelper.FindFirstChildEntityByMetaclass(delElem, METACLASS_ASSOCIATION_CLASS_CONNECTOR);
              deletionSet.Add(connector);
            }
            deletionSet.Add(deletingElem);
          }
          else if (deletingElem.getMetaInfo().TheMetaclass == "AssociationClass")
          {
            deletionSet.Add(deletingElem);
            Entity connector = ModelSearchHelper.FindFirstChildEntityByMetaclass(deletingElem, METACLASS_ASSOCIATION_CLASS_CONNECTOR);
            if (null != connector)
            {
              // An association class pulls in its connector's destination and the connector
              // itself.
              deletionSet.Add(connector.Destination as Entity);
              deletionSet.Add(connector);
            }
          }
          else if (deletingElem.getMetaInfo().TheMetaclass == METACLASS_ASSOCIATION_CLASS_CONNECTOR)
          {
            // A connector aspect pulls in its source and destination ends.
            deletionSet.Add(deletingElem);
            deletionSet.Add(deletingElem.Source);
            deletionSet.Add(deletingElem.Destination);
          }

          selectedSet.Add(srcElement);
        }
      }
      // With more than one distinct element, the dialog adds All and Cancel buttons.
      bool multiMode = selectedSet.Count > 1;

      IEnumerator selectedSetEnum = selectedSet.GetEnumerator();
      while (selectedSetEnum.MoveNext() && !cancel)
      {
        Element srcElement = (Element)selectedSetEnum.Current;
        Element element = GetEntity((Element)selectedSetEnum.Current);
        // Entities that are already marked deleted are skipped.
        if (element != null && !element.isDeleted())
        {
          // The dialog appears only when the setting exists and is true, the element is a kind
          // accepted by IsConfirmationDialog, and All has not been pressed. Any other element
          // takes the else branch and is added without asking.
          if (configItem != null && (bool)configItem.Value
              && IsConfirmationDialog(element) && !deleteAll)
          {
            if (IsDeleteRequired(element))
            {
              DeleteConfirmationDlg dlg = new DeleteConfirmationDlg(element, multiMode);
              dlg.ShowDialog();
              DialogResult dr0 = dlg.DialogResult;
              // Cancel ends the loop, while No adds nothing and moves on to the next element.
              if (dr0 == DialogResult.Cancel)
              {
                cancel = true;
              }
              else if (dr0 == DialogResult.Yes)
              {
                // Yes and All both add the element; All also sends every later element down the
                // no-dialog branch. The checkbox answer is written to the setting and saved at
                // once.
                deleteAll = dlg.DeleteAll;
                list.Add(element);
                // SkipDialog is true when the checkbox was left unchecked, so checking it turns
                // the setting off for later runs.
                configItem.Value = dlg.SkipDialog;
                ideConfig.Save();
              }
            }
          }
          else
          {
            if (IsDeleteRequired(element))
            {
              // Only elements deleted without a dialog set linkedElement. It becomes an entity's
              // parent, or a reference's parent reference, and each such element overwrites the
              // one before.
              if (srcElement is Entity)
              {
                linkedElement = srcElement.getParent();
              }
              else
              {
                linkedElement = ((Reference)srcElement).getParentReference();
              }
              list.Add(element);
            }
          }
        }
      }

      if (0 < list.Count)
      {
        // The diagram selection is cleared before anything is deleted.
        ReferenceCollection diagram = context.Diagram;
        if (diagram != null)
        {
          IDiagramDrawing diagramDrawing = DiagramDrawingManagerAccess.Manager.getDiagram(diagram);
          if (diagramDrawing != null)
          {
            diagramDrawing.DiagramSelection.clearSelection();
          }
        }

        processDelete(list);
        // When several elements were deleted, no parent is selected afterwards.
        if (1 < list.Count)
        {
          linkedElement = null;
        }
      }
      // result stays false whatever was deleted.
      return result;
    }

    /// <summary>
    /// Selects linkedElement by its ID in the diagram when the action ran from the diagram context
    /// menu, or in the model view tree when it ran from the model view context menu. Other use
    /// areas select nothing.
    /// </summary>
    public override void PostApply(IActionContext context)
    {
      ReferenceCollection diagram = context.Diagram;
      if (linkedElement != null)
      {
        if (context.UseArea == ActionUseArea.InDiagramContextMenu)
        {
          IDiagramDrawing diagramDrawing = DiagramDrawingManagerAccess.Manager.getDiagram(diagram);

          diagramDrawing.DiagramSelection.setSelection(linkedElement.getUniqueName().getID());
        }
        else if (context.UseArea == ActionUseArea.InModelViewContextMenu)
        {
          ModelViewAccess.GetInstance().ModelViewTree.Selection.SetSelection(linkedElement.getUniqueName().getID());
        }
      }
    }
    #endregion

    #region private methods

    /// <summary>
    /// Deletes the elements in list order. A VetoException on one element is swallowed, so the
    /// remaining elements are still deleted.
    /// </summary>
    private void processDelete(IList deleteSet)
    {
      IEnumerator enumerator = deleteSet.GetEnumerator();
      while (enumerator.MoveNext())
      {
        try
        {
          Element elem = enumerator.Current as Element;
          elem.delete();
        }
        catch (VetoException)
        {
        }
      }
    }

    /// <summary>
    /// Returns true for every element, so both branches of Apply go ahead.
    /// </summary>
    private bool IsDeleteRequired(Element element)
    {
      bool result = true;
      return result;
    }

    /// <summary>
    /// True for any ReferenceCollection and for elements whose unique-name metaclass is one of the
    /// eight listed constants. All other elements are deleted without a dialog.
    /// </summary>
    private bool IsConfirmationDialog(Element element)
    {
      bool result = false;
      if (element is ReferenceCollection)
      {
        result = true;
      }
      else
      {
        switch (element.getUniqueName().getMetaclass())
        {
          case METACLASS_CLASS:
          case METACLASS_INTERFACE:
          case METACLASS_PACKAGE:
          case METACLASS_CLASS20:
          case METACLASS_INTERFACE20:
          case METACLASS_ASSOCIATION_CLASS:
          case METACLASS_ASSOCIATION_CLASS_REFLECTIVE_ASPECT:
          case METACLASS_ASSOCIATION_CLASS_CONNECTOR:
            {
              result = true;
            }
            break;
          default:
            break;
        }

      }
      return result;
    }
    #endregion

    #region Fields

    /// <summary>
    /// Metaclass names matched in Apply and IsConfirmationDialog.
    /// </summary>
    private const string METACLASS_CLASS = "Class";
    private const string METACLASS_INTERFACE = "Interface";
    private const string METACLASS_PACKAGE = "Package";
    private const string METACLASS_CLASS20 = "Class20";
    private const string METACLASS_INTERFACE20 = "Interface20";
    private const string METACLASS_ASSOCIATION_CLASS = "AssociationClass";
    private const string METACLASS_ASSOCIATION_CLASS_REFLECTIVE_ASPECT = "AssociationClassLinkAspect";
    private const string METACLASS_ASSOCIATION_CLASS_CONNECTOR = "AssociationClassConnectorAspect";

    /// <summary>
    /// The element to select after deletion. Apply resets it at its start and PostApply reads it.
    /// </summary>
    private Element linkedElement = null;
    #endregion
  }

  /// <summary>
  /// Modal confirmation for one element, which shows the element's $name inside localized text. In
  /// multi mode it also has All and Cancel buttons, and it widens itself when the text does not
  /// fit.
  /// </summary>
  internal class DeleteConfirmationDlg : Form
  {
    #region Construction/initialization
    /// <summary>
    /// InitGuiStrings must follow InitializeComponent because it moves and relabels the controls
    /// created there.
    /// </summary>
    public DeleteConfirmationDlg(Element element, bool multiMode)
    {
      this.element = element;
      Elrevia.Together.InternalAPI.IDEInterop.IdeService.Instance.InitLocale();
      InitializeComponent();
      InitGuiStrings(multiMode);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// This method is called from the constructor to initialize components.
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteConfirmationDlg));
      this.label = new System.Windows.Forms.Label();
      this.skipNextDlg = new System.Windows.Forms.CheckBox();
      this.yesButton = new System.Windows.Forms.Button();
      this.noButton = new System.Windows.Forms.Button();
      this.infoImage = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.infoImage)).BeginInit();
      this.SuspendLayout();
      // 
      // label
      // 
      resources.ApplyResources(this.label, "label");
      this.label.Name = "label";
      // 
      // skipNextDlg
      // 
      resources.ApplyResources(this.skipNextDlg, "checkBox1");
      this.skipNextDlg.Name = "checkBox1";
      // 
      // yesButton
      // 
      this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
      resources.ApplyResources(this.yesButton, "yesButton");
      this.yesButton.Name = "yesButton";
      this.yesButton.Click += new System.EventHandler(this.yesButton_Clicked);
      // 
      // noButton
      // 
      this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
      resources.ApplyResources(this.noButton, "noButton");
      this.noButton.Name = "noButton";
      // 
      // pictureBox1
      // 
      resources.ApplyResources(this.infoImage, "pictureBox1");
      this.infoImage.Name = "pictureBox1";
      this.infoImage.TabStop = false;
      // 
      // DeleteConfirmationDlg
      // 
      this.AcceptButton = this.yesButton;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.noButton;
      this.Controls.Add(this.infoImage);
      this.Controls.Add(this.noButton);
      this.Controls.Add(this.yesButton);
      this.Controls.Add(this.skipNextDlg);
      this.Controls.Add(this.label);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DeleteConfirmationDlg";
      ((System.ComponentModel.ISupportInitialize)(this.infoImage)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #region internal methods
    /// <summary>
    /// True when the skip checkbox was unchecked at the moment Yes or All was pressed. It stays
    /// false if neither was pressed.
    /// </summary>
    internal bool SkipDialog
    {
      get
      {
        return checked3;
      }
    }
    #endregion

    #region private methods

    /// <summary>
    /// Records the checkbox state; the button's DialogResult.Yes then closes the form.
    /// </summary>
    private void yesButton_Clicked(object sender, System.EventArgs e)
    {
      this.checked3 = !skipNextDlg.Checked;
    }

    private void InitGuiStrings(bool multiMode)
    {
      // Multi mode adds All at x=168 and Cancel at x=248, each 72 by 24 pixels, and moves Yes and
      // No to x=8 and x=88, so the left edges are 80 pixels apart.
      if (multiMode)
      {
        allButton = new System.Windows.Forms.Button();
        cancelButton = new System.Windows.Forms.Button();
       
        allButton.Size = new System.Drawing.Size(72, 24);
        allButton.Location = new System.Drawing.Point(168, 64);
        allButton.Name = "allButton";
        allButton.TabIndex = 5;
        allButton.Text = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("DeleteConfirmationDlg.All");
        allButton.Click += new System.EventHandler(this.allButton_Clicked);

        // Besides closing the window, this is the only way to get DialogResult.Cancel. Esc gives
        // No, because noButton is the CancelButton.
        cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancelButton.Size = new System.Drawing.Size(72, 24);
        cancelButton.Location = new System.Drawing.Point(248, 64);
        cancelButton.Name = "cancelButton";
        cancelButton.TabIndex = 6;
        cancelButton.Text = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("DeleteConfirmationDlg.Cancel");

        this.Controls.AddRange( new System.Windows.Forms.Control[] { allButton, cancelButton } );
        yesButton.Left = 8;
        noButton.Left = 88; 
      }

      Elrevia.Together.OpenAPI3.Resources.IResProvider rp = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider();
      infoImage.Image = rp.GetBitmap("icon_exclamation");
      this.Text = rp.GetString("delete_dlg_confirmation");
      this.skipNextDlg.Text = rp.GetString("delete_skip_dialog");

      string name = element.getPropertyValue("$name");
      string labelText = 
        rp.GetString("delete_dlg_text1") +
        name +
        rp.GetString("delete_dlg_text2");

      // The label text is measured in pixels. If it is wider than the label, the form grows by the
      // difference and every button shifts by half of it. For example, 320-pixel text in a
      // 250-pixel label widens the form by 70 and moves each button 35 to the right.
      System.Drawing.Graphics graph = System.Drawing.Graphics.FromHwnd(this.Handle);
      graph.PageUnit = System.Drawing.GraphicsUnit.Pixel;
      System.Drawing.Size size = graph.MeasureString(labelText, label.Font).ToSize();
      int delta_width = size.Width - label.Width; 
      if (delta_width > 0)
      {
        this.Width += delta_width;
        this.yesButton.Left += delta_width/2;
        this.noButton.Left += delta_width/2;
        if (multiMode)
        {
          this.allButton.Left += delta_width/2;
          this.cancelButton.Left += delta_width/2;
        }
      }
      label.Text = labelText;
    }

    /// <summary>
    /// Answers Yes for this element and every later one in the run, then closes the dialog itself.
    /// </summary>
    private void allButton_Clicked(object sender, System.EventArgs e)
    {
      this.deleteAll = true;
      this.DialogResult = DialogResult.Yes;
      this.checked3 = !skipNextDlg.Checked;
      this.Close();
    }
    #endregion

    #region public methods
    /// <summary>
    /// Read by Apply after a Yes answer.
    /// </summary>
    public bool DeleteAll
    {
      get
      {
        return deleteAll;
      }
    }
    #endregion

    #region fields
    private System.Windows.Forms.Label label;
    private System.Windows.Forms.CheckBox skipNextDlg;
    private System.Windows.Forms.Button yesButton;
    private System.Windows.Forms.Button noButton;
    private System.Windows.Forms.Button allButton;
    private System.Windows.Forms.Button cancelButton;
    private bool checked3 = false;
    private System.Windows.Forms.PictureBox infoImage;
    private System.ComponentModel.Container components;
    private Element element;
    private bool deleteAll = false;
    #endregion
  }
}
