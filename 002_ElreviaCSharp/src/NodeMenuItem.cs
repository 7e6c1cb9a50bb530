/*
 * A menu item with a fixed name and caption and no children. It is always visible, enabled and
 * unchecked, has no image or shortcut, and ignores inserts and deletes. Invoking it calls the
 * virtual Click, which does nothing unless overridden. The structure context uses one with caption
 * "-" as a separator.
 */
namespace Elrevia.CSharp
{
  using System;

  using Elrevia.Studio.ToolsAPI;

  internal class NodeMenuItem : IOTAStructureNodeMenuItem
  {
    string name;
    string caption;

    public NodeMenuItem(string name, string caption)
    {
      this.name = name;
      this.caption = caption; 
    }

    void IOTAStructureNodeMenuItem.DeleteItem(int Index)
    {}

    string IOTAStructureNodeMenuItem.Caption { get { return caption;} }
    bool IOTAStructureNodeMenuItem.Checked { get { return false;} }
    int IOTAStructureNodeMenuItem.Count { get { return 0;} }
    bool IOTAStructureNodeMenuItem.Enabled { get { return true;} }
    int IOTAStructureNodeMenuItem.GroupIndex { get { return 0; } }
    int IOTAStructureNodeMenuItem.ImageIndex { get { return -1; } }
    IOTAStructureNodeMenuItem IOTAStructureNodeMenuItem.Get_Item(int index) { return null; }
    string IOTAStructureNodeMenuItem.Name { get { return name; } }
    bool IOTAStructureNodeMenuItem.RadioItem { get { return false; } }
    int IOTAStructureNodeMenuItem.ShortCut { get { return 0; } }
    bool IOTAStructureNodeMenuItem.Visible { get { return true; } }

    void IOTAStructureNodeMenuItem.InsertItem(int index, IOTAStructureNodeMenuItem item) 
    {}
  
    void IOTAStructureNodeMenuItem.Invoke()
    {
      Click();
    }

    internal virtual void Click() 
    {}
  }
}
