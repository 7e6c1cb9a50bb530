/*
 * Edits a tree-node collection on a working TreeView inside the form. New, NewSub, Delete, Load
 * and drag-and-drop reshape that working tree. The four edit fields mirror the selected node's
 * text and image indexes and are written back to the node when a field is left or before the
 * selection moves. Items receives the working tree only when Apply is clicked. The form's bounds
 * are kept in Unit's static fields between openings.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignConst;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Consts;
using Elrevia.Delphi.System;
namespace Elrevia.Vcl.Design.NodeEdit
{
  public class TTreeViewItems : TForm
  {
    public TTreeViewItems(Component AOwner) : base(AOwner)
    {
    }

    [Browsable(false)]
    public TTreeNodes Items
    {
      get { return FItems; }
    }

    public TGroupBox GroupBox1;
    public TGroupBox PropGroupBox;
    public TButton New;
    public TButton Delete;
    public TLabel Label1;
    public TLabel Label2;
    public TLabel Label3;
    public TTreeView TreeView;
    public TButton NewSub;
    public TEdit Text;
    public TEdit Image;
    public TEdit StateImage;
    public TButton Button4;
    public TButton Cancel;
    public TButton Apply;
    public TButton Help;
    public TEdit SelectedIndex;
    public TLabel Label4;
    public TButton Load;
    public TOpenDialog OpenDialog1;
    /// <summary>
    /// The edited collection; ApplyClick copies the working tree into it, and SetupImages reads its
    /// owner for the image lists.
    /// </summary>
    internal TTreeNodes FItems;
    /// <summary>
    /// True only while TreeViewDragDrop moves a node, so TreeViewChanging does not flush the edit
    /// fields during the move.
    /// </summary>
    internal bool FDropping;

    /// <summary>
    /// With no selection, Node is null when passed to Add. The new node gets empty text and is
    /// selected, and focus goes to the text field so the user can type its label straight away.
    /// </summary>
    public void NewClick(object Sender)
    {
      TTreeNode Node = TreeView.Selected;
      Node = TreeView.Items.Add(Node, "");
      Node.MakeVisible();
      TreeView.Selected = Node;
      SetNodeInfo(Node);
      Text.SetFocus();
      Apply.Enabled = true;
    }

    public void NewSubClick(object Sender)
    {
      TTreeNode Node = TreeView.Selected;
      if (Node != null)
      {
        // A sub-item needs a parent, so nothing is added without a selection. Focus still moves to
        // the text field and Apply is still enabled.
        Node = TreeView.Items.AddChild(Node, "");
        Node.MakeVisible();
        TreeView.Selected = Node;
      }
      Text.SetFocus();
      Apply.Enabled = true;
    }

    public void DeleteClick(object Sender)
    {
      TreeView.Selected.Free();
      // Once the last node is deleted the fields are cleared. Otherwise they show whatever node
      // the tree selected after the deletion.
      if (TreeView.Items.Count == 0)
        SetNodeInfo(null);
      else if (TreeView.Selected != null)
        SetNodeInfo(TreeView.Selected);
      SetStates();
      Apply.Enabled = true;
    }

    /// <summary>
    /// Only the text field is pushed to the node on every change, so the tree label follows typing.
    /// The number fields wait for their exit handlers.
    /// </summary>
    public void ValueChange(object Sender)
    {
      Apply.Enabled = true;
      if (object.Equals(Sender, Text))
        TextExit(Sender);
    }

    public void TextExit(object Sender)
    {
      TTreeNode Node = TreeView.Selected;
      if (Node != null)
        Node.Text = Text.Text;
    }

    public void ImageExit(object Sender)
    {
      // These checks are skipped when Cancel is the active control, so abandoning the dialog does
      // not trip on text that is not a number.
      if (!object.Equals(ActiveControl, Cancel))
      {
        try
        {
          TTreeNode Node = TreeView.Selected;
          if (Node != null)
            Node.ImageIndex = Elrevia.Vcl.Units.SysUtils.StrToInt(Image.Text);
        }
        catch
        {
          // If StrToInt fails on the field's text, the field is handed to SelectEditText and the
          // exception is rethrown, so the error still surfaces.
          Unit.SelectEditText(Image);
          throw;
        }
      }
    }

    public void StateImageExit(object Sender)
    {
      if (!object.Equals(ActiveControl, Cancel))
      {
        try
        {
          TTreeNode Node = TreeView.Selected;
          if (Node != null)
            Node.StateIndex = Elrevia.Vcl.Units.SysUtils.StrToInt(StateImage.Text);
        }
        catch
        {
          Unit.SelectEditText(StateImage);
          throw;
        }
      }
    }

    public void ApplyClick(object Sender)
    {
      // Pending field edits are written into the selected node first, so they are part of the
      // copy.
      FlushChanges();
      // Until this point every change lives only in the dialog's TreeView.
      Items.Assign(TreeView.Items);
      Apply.Enabled = false;
    }

    public void TreeViewChange(object Sender, TTreeNode Node)
    {
      // SetStates always clears Apply, but selecting a node is not an edit, so the Apply state
      // from before the call is restored afterwards.
      bool TempEnabled = Apply.Enabled;
      SetStates();
      SetNodeInfo(Node);
      Apply.Enabled = TempEnabled;
    }

    public void TreeViewChanging(object Sender, TTreeNode Node, ref bool AllowChange)
    {
      // Writes the fields into the node that is losing the selection, before SetNodeInfo reloads
      // them for the new one.
      if (!FDropping)
        FlushChanges();
    }

    public void SelectedIndexExit(object Sender)
    {
      if (!object.Equals(ActiveControl, Cancel))
      {
        try
        {
          TTreeNode Node = TreeView.Selected;
          if (Node != null)
            Node.SelectedIndex = Elrevia.Vcl.Units.SysUtils.StrToInt(SelectedIndex.Text);
        }
        catch
        {
          Unit.SelectEditText(SelectedIndex);
          throw;
        }
      }
    }

    public void LoadClick(object Sender)
    {
      OpenDialog1.Title = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SOpenFileTitle");
      if (OpenDialog1.Execute())
      {
        TreeView.LoadFromFile(OpenDialog1.FileName);
        SetStates();
        Apply.Enabled = true;
      }
    }

    public void TreeViewDragOver(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept)
    {
      Accept = true;
    }

    public void TreeViewDragDrop(object Sender, object Source, int X, int Y)
    {
      if (TreeView.Selected != null)
      {
        // A negative GetKeyState result means Shift is held down, which makes the dragged node a
        // child of the target.
        bool AddChild = Elrevia.Vcl.Windows.Unit.GetKeyState(Elrevia.Vcl.Windows.Unit.VK_SHIFT) < 0;
        TNodeAttachMode AttachMode;
        if (AddChild)
          AttachMode = TNodeAttachMode.naAddChild;
        else
          AttachMode = TNodeAttachMode.naInsert;
        TTreeNode Node = TreeView.GetNodeAt(X, Y);
        if (Node == null)
        {
          // Selected is non-null here, so the tree has at least one node and Count - 1 is a valid
          // index.
          Node = TreeView.Items[TreeView.Items.Count - 1];
          // Walks back from the last node to the last visible one, so a drop on empty space lands
          // after what the user can see rather than inside a collapsed branch.
          while (Node != null && !Node.IsVisible)
            Node = Node.GetPrev();
          // Without Shift, a drop on empty space appends at the level of that visible node instead
          // of inserting next to it.
          if (!AddChild)
            AttachMode = TNodeAttachMode.naAdd;
        }
        if (Node != null)
        {
          TTreeNode Selected = TreeView.Selected;
          try
          {
            // The flag is reset in finally, so a failing MoveTo cannot leave the selection-change
            // flush switched off.
            FDropping = true;
            Selected.MoveTo(Node, AttachMode);
            Selected.Selected = true;
            Apply.Enabled = true;
          }
          finally
          {
            FDropping = false;
          }
        }
      }
    }

    public void TreeViewEdited(object Sender, TTreeNode Node, ref string S)
    {
      // The in-place edit's new label goes through the text field and TextExit, so the field and
      // the node agree.
      Text.Text = S;
      TextExit(null);
    }

    public void HelpClick(object Sender)
    {
      Elrevia.Vcl.Forms.Unit.Application.HelpCommand(1, (int)HelpContext);
    }

    public void FormCreate(object Sender)
    {
      // A saved value of zero means none was saved, and the designed size is kept.
      if (Unit.SavedWidth != 0) Width = Unit.SavedWidth;
      if (Unit.SavedHeight != 0) Height = Unit.SavedHeight;
      // Without a saved position the form is centred. For example, on a screen 1920 wide a form
      // 600 wide gets Left (1920 - 600) / 2 = 660.
      if (Unit.SavedLeft != 0)
        Left = Unit.SavedLeft;
      else
        Left = (Elrevia.Vcl.Forms.Unit.Screen.Width - Width) / 2;
      if (Unit.SavedTop != 0)
        Top = Unit.SavedTop;
      else
        Top = (Elrevia.Vcl.Forms.Unit.Screen.Height - Height) / 2;
    }

    public void FormDestroy(object Sender)
    {
      // Bounds are stored when the form is destroyed and read back by the next FormCreate.
      Unit.SavedWidth = Width;
      Unit.SavedHeight = Height;
      Unit.SavedLeft = Left;
      Unit.SavedTop = Top;
    }

    internal void FlushChanges()
    {
      // Each exit handler writes one field into the selected node. A non-numeric index field
      // throws from here, which stops Apply or the selection change that called it.
      TextExit(null);
      ImageExit(null);
      SelectedIndexExit(null);
      StateImageExit(null);
    }

    internal void SetNodeInfo(TTreeNode Node)
    {
      // A null node blanks all four fields. This is used when the tree becomes empty.
      if (Node != null)
      {
        Text.Text = Node.Text;
        Image.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(Node.ImageIndex);
        SelectedIndex.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(Node.SelectedIndex);
        StateImage.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(Node.StateIndex);
      }
      else
      {
        Text.Text = "";
        Image.Text = "";
        SelectedIndex.Text = "";
        StateImage.Text = "";
      }
    }

    internal void SetStates()
    {
      // Delete and the property fields are enabled only while the tree has nodes. NewSub is
      // enabled only while a node is selected.
      Delete.Enabled = TreeView.Items.Count > 0;
      PropGroupBox.Enabled = Delete.Enabled;
      Apply.Enabled = false;
      NewSub.Enabled = TreeView.Selected != null;
    }

    /// <summary>
    /// The working tree shows the edited tree view's images and state images, so the index fields
    /// show what they pick.
    /// </summary>
    internal void SetupImages()
    {
      TTreeView Source = FItems.Owner as TTreeView;
      if (Source != null)
      {
        TreeView.Images = Source.Images;
        TreeView.StateImages = Source.StateImages;
      }
    }
  }

  /// <summary>The unit's saved dialog bounds (zero: none saved); the rest of the unit class stands
  /// in NodeEdit.cs.</summary>
  public partial class Unit
  {
    internal static int SavedWidth, SavedHeight, SavedLeft, SavedTop;
  }
}
