/*
 * Shows a model tree in a dialog and turns the tree's selection into a list of chosen elements.
 * Every path that accepts elements passes them through the virtual CanSelectElement, which
 * subclasses narrow. A selection change enables OK only when the selection is non-empty and every
 * element passes. OK collects the passing elements, and a double-click on a passing element adds
 * it and closes with OK. The tree must be assigned before InitializeComponent, which lays out and
 * wires the existing tree instead of creating it; results are read afterwards through
 * SelectedElements or SelectedElement.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Threading;

using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.ModelView;


namespace Elrevia.Together.InternalAPI.UI.Choosers
{
   /// <summary>
   /// Summary description for ElementChooser.
   /// </summary>
   public class ElementChooser : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Button myButtonOk;
      private System.Windows.Forms.Button myButtonCancel;
      private System.Windows.Forms.Button myButtonHelp;

      private ElementTreeView myModelTree;

      /// <summary>
      /// Filled by the OK handler or by a double-click, and read by the two result properties.
      /// </summary>
      private ArrayList selectedElements = new ArrayList();
      private String helpKeyword;
      private System.ComponentModel.Container components = null;

      //=============
      // Constructor
      //=============

      public ElementChooser()
         : this(new ModelTreeView(true, null))
      {
      }

      public ElementChooser(Element anchor)
         : this(new ModelTreeView(true, anchor))
      {
      }

      public ElementChooser(ElementTreeView treeView)
      {
         // Makes the resource lookups in InitializeComponent follow the thread's regional culture.
         Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

         // A null tree falls back to a default ModelTreeView.
         if (treeView == null)
         {
            myModelTree = new ModelTreeView();
         }
         else
         {
            myModelTree = treeView;
         }

         InitializeComponent();
         // Subscribed after InitializeComponent, which itself subscribes SelectionChanged on the
         // same tree.
         myModelTree.ElementDoubleClicked +=
            new ElementDoubleClickHandler(onElementDoubleClicked);

         ModelTree.Rebuild();
      }

      public ElementChooser(String sTitle, String helpKeyword, Element anchor)
          : this(anchor)
      {
         Text = sTitle;
         HelpKeyword = helpKeyword;
      }

      public ElementChooser(String sTitle, String helpKeyword)
          : this(sTitle, helpKeyword, null)
      { }

      //===========
      // Properties
      //===========

      public IElementCollection SelectedElements
      {
         get { return new ElementCollection(selectedElements); }
      }

      public Element SelectedElement
      {
         get
         {
            // The first collected element, or null when nothing was collected, as after Cancel.
            if(selectedElements.Count > 0)
               return selectedElements[0] as Element;
            return null;
         }
      }

      //===============
      // Public methods
      //===============

      /// <summary>
      /// Select element in the ElementChooser.
      /// </summary>
      /// <param name="elementId">Element's unique identity to be selected.</param>
      public void SetSelection(int elementId)
      {
         ModelTree.Selection.SetSelection(elementId);
      }

      /// <summary>
      /// Select elements in the ElementChooser.
      /// </summary>
      /// <param name="toSelect">Unique identities of selected elements.</param>
      public void SetSelection(IIdCollection toSelect)
      {
         // Clearing first makes this replace the selection instead of extending it.
         ModelTree.Selection.ClearSelection();
         ModelTree.Selection.AddSelection(toSelect);
      }

      protected String HelpKeyword
      {
         set { helpKeyword = value; }
         get { return helpKeyword; }
      }

      //==========================
      // Overrides Form base class
      //==========================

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

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ElementChooser));
         this.myButtonOk = new System.Windows.Forms.Button();
         this.myButtonCancel = new System.Windows.Forms.Button();
         this.myButtonHelp = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // myModelTree
         // 
         this.myModelTree.AccessibleDescription = resources.GetString("myModelTree.AccessibleDescription");
         this.myModelTree.AccessibleName = resources.GetString("myModelTree.AccessibleName");
         this.myModelTree.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myModelTree.Anchor")));
         this.myModelTree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myModelTree.BackgroundImage")));
         this.myModelTree.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myModelTree.Dock")));
         this.myModelTree.Enabled = ((bool)(resources.GetObject("myModelTree.Enabled")));
         this.myModelTree.Font = ((System.Drawing.Font)(resources.GetObject("myModelTree.Font")));
         this.myModelTree.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myModelTree.ImeMode")));
         this.myModelTree.Location = ((System.Drawing.Point)(resources.GetObject("myModelTree.Location")));
         this.myModelTree.Name = "myModelTree";
         this.myModelTree.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myModelTree.RightToLeft")));
         this.myModelTree.Size = ((System.Drawing.Size)(resources.GetObject("myModelTree.Size")));
         this.myModelTree.TabIndex = ((int)(resources.GetObject("myModelTree.TabIndex")));
         this.myModelTree.Text = resources.GetString("myModelTree.Text");
         this.myModelTree.Visible = ((bool)(resources.GetObject("myModelTree.Visible")));
         this.myModelTree.SelectionChanged += new Elrevia.Together.OpenAPI3.ModelView.SelectionEventHandler(this.onSelectionChanged);
         // 
         // myButtonOk
         // 
         this.myButtonOk.AccessibleDescription = resources.GetString("myButtonOk.AccessibleDescription");
         this.myButtonOk.AccessibleName = resources.GetString("myButtonOk.AccessibleName");
         this.myButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myButtonOk.Anchor")));
         this.myButtonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myButtonOk.BackgroundImage")));
         this.myButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.myButtonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myButtonOk.Dock")));
         this.myButtonOk.Enabled = false;
         this.myButtonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myButtonOk.FlatStyle")));
         this.myButtonOk.Font = ((System.Drawing.Font)(resources.GetObject("myButtonOk.Font")));
         this.myButtonOk.Image = ((System.Drawing.Image)(resources.GetObject("myButtonOk.Image")));
         this.myButtonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonOk.ImageAlign")));
         this.myButtonOk.ImageIndex = ((int)(resources.GetObject("myButtonOk.ImageIndex")));
         this.myButtonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myButtonOk.ImeMode")));
         this.myButtonOk.Location = ((System.Drawing.Point)(resources.GetObject("myButtonOk.Location")));
         this.myButtonOk.Name = "myButtonOk";
         this.myButtonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myButtonOk.RightToLeft")));
         this.myButtonOk.Size = ((System.Drawing.Size)(resources.GetObject("myButtonOk.Size")));
         this.myButtonOk.TabIndex = ((int)(resources.GetObject("myButtonOk.TabIndex")));
         this.myButtonOk.Text = resources.GetString("myButtonOk.Text");
         this.myButtonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonOk.TextAlign")));
         this.myButtonOk.Visible = ((bool)(resources.GetObject("myButtonOk.Visible")));
         this.myButtonOk.Click += new System.EventHandler(this.onButtonOKClick);
         // 
         // myButtonCancel
         // 
         this.myButtonCancel.AccessibleDescription = resources.GetString("myButtonCancel.AccessibleDescription");
         this.myButtonCancel.AccessibleName = resources.GetString("myButtonCancel.AccessibleName");
         this.myButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myButtonCancel.Anchor")));
         this.myButtonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myButtonCancel.BackgroundImage")));
         this.myButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.myButtonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myButtonCancel.Dock")));
         this.myButtonCancel.Enabled = ((bool)(resources.GetObject("myButtonCancel.Enabled")));
         this.myButtonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myButtonCancel.FlatStyle")));
         this.myButtonCancel.Font = ((System.Drawing.Font)(resources.GetObject("myButtonCancel.Font")));
         this.myButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("myButtonCancel.Image")));
         this.myButtonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonCancel.ImageAlign")));
         this.myButtonCancel.ImageIndex = ((int)(resources.GetObject("myButtonCancel.ImageIndex")));
         this.myButtonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myButtonCancel.ImeMode")));
         this.myButtonCancel.Location = ((System.Drawing.Point)(resources.GetObject("myButtonCancel.Location")));
         this.myButtonCancel.Name = "myButtonCancel";
         this.myButtonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myButtonCancel.RightToLeft")));
         this.myButtonCancel.Size = ((System.Drawing.Size)(resources.GetObject("myButtonCancel.Size")));
         this.myButtonCancel.TabIndex = ((int)(resources.GetObject("myButtonCancel.TabIndex")));
         this.myButtonCancel.Text = resources.GetString("myButtonCancel.Text");
         this.myButtonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonCancel.TextAlign")));
         this.myButtonCancel.Visible = ((bool)(resources.GetObject("myButtonCancel.Visible")));
         // 
         // myButtonHelp
         // 
         this.myButtonHelp.AccessibleDescription = resources.GetString("myButtonHelp.AccessibleDescription");
         this.myButtonHelp.AccessibleName = resources.GetString("myButtonHelp.AccessibleName");
         this.myButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myButtonHelp.Anchor")));
         this.myButtonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myButtonHelp.BackgroundImage")));
         this.myButtonHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myButtonHelp.Dock")));
         this.myButtonHelp.Enabled = ((bool)(resources.GetObject("myButtonHelp.Enabled")));
         this.myButtonHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myButtonHelp.FlatStyle")));
         this.myButtonHelp.Font = ((System.Drawing.Font)(resources.GetObject("myButtonHelp.Font")));
         this.myButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("myButtonHelp.Image")));
         this.myButtonHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonHelp.ImageAlign")));
         this.myButtonHelp.ImageIndex = ((int)(resources.GetObject("myButtonHelp.ImageIndex")));
         this.myButtonHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myButtonHelp.ImeMode")));
         this.myButtonHelp.Location = ((System.Drawing.Point)(resources.GetObject("myButtonHelp.Location")));
         this.myButtonHelp.Name = "myButtonHelp";
         this.myButtonHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myButtonHelp.RightToLeft")));
         this.myButtonHelp.Size = ((System.Drawing.Size)(resources.GetObject("myButtonHelp.Size")));
         this.myButtonHelp.TabIndex = ((int)(resources.GetObject("myButtonHelp.TabIndex")));
         this.myButtonHelp.Text = resources.GetString("myButtonHelp.Text");
         this.myButtonHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myButtonHelp.TextAlign")));
         this.myButtonHelp.Visible = ((bool)(resources.GetObject("myButtonHelp.Visible")));
         this.myButtonHelp.Click += new System.EventHandler(this.onButtonHelpClick);
         // 
         // ElementChooser
         // 
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
         this.AcceptButton = this.myButtonOk;
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.CancelButton = this.myButtonCancel;
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.Controls.Add(this.myButtonHelp);
         this.Controls.Add(this.myButtonCancel);
         this.Controls.Add(this.myButtonOk);
         this.Controls.Add(this.myModelTree);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximizeBox = false;
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimizeBox = false;
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "ClassChooser";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.ShowInTaskbar = false;
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.ResumeLayout(false);

      }
      #endregion

      //=======================
      // Own protected methods
      //=======================

      protected IModelElementTree ModelTree
      {
         get
         {
            return myModelTree;
         }
      }

      private bool hasValidSelection()
      {
         bool result = false;
         // Starts false, so an empty selection keeps OK disabled.
         IIdEnumerator idEnum = 
            ModelTree.Selection.SelectedElementIds.IdEnumerator;

         while (idEnum.MoveNext())
         {
            result = true;
            Element elem = 
               ModelAccess.getInstance().findElement(idEnum.CurrentId);

            // A single refused element makes the whole selection invalid.
            if (!CanSelectElement(elem))
            {
               result = false;
               break;
            }
         }
         return result;
      }

      /// <summary>
      /// The base rule accepts any non-null element; overrides tighten it.
      /// </summary>
      protected virtual bool CanSelectElement(Element element)
      {
         return (element != null);
      }
      
      private void OnHelpClick()
      {
          IIdeService ideService = ServiceProvider.Instance.GetService(
                                             typeof(IIdeService)) as IIdeService;          
          // Opens the help topic for the keyword the constructor stored.
          ideService.ShowHelpTopicFromKeyword(helpKeyword);
      }
      
      protected override void OnHelpRequested(HelpEventArgs hevent)
      {
         OnHelpClick();
         // Marks the F1 request as handled, so it is not processed further.
         hevent.Handled = true;           
      }
      
      private void onButtonHelpClick(object sender, EventArgs e) 
      {
         OnHelpClick();
      }
      
      private void onButtonOKClick(object sender, EventArgs e)
      {
         // The OK button carries DialogResult.OK, so the form closes after this handler has
         // collected; each element is filtered again here.
         IIdEnumerator idEnum = ModelTree.Selection.SelectedElementIds.IdEnumerator;
         while (idEnum.MoveNext())
         {
            Element toAdd = 
               ModelAccess.getInstance().findElement(idEnum.CurrentId);

            if (CanSelectElement(toAdd))
            {
               selectedElements.Add(toAdd);
            }
         }
      }

      private void onElementDoubleClicked(int eid)
      {
         Element toAdd = ModelAccess.getInstance().findElement(eid);

         if (CanSelectElement(toAdd))
         {
            selectedElements.Add(toAdd);
            // Closing here bypasses the OK handler, so only the double-clicked element is added.
            DialogResult = DialogResult.OK;
            Close();
         }
      }

      private void onSelectionChanged(IIdCollection selected)
      {
         // Re-evaluated on every selection change.
         myButtonOk.Enabled = hasValidSelection();
      }
   }
}
