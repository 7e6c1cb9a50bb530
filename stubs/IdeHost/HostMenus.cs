// Stands in for the native IDE core: its main menu and the project manager's context menu, as
// menu items the plug-ins add to and find by name.
using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    /// <summary>
    /// A menu item of the core's menus; Execute runs the handlers the plug-in hooked.
    /// </summary>
    public class HostMenuItem : IOTAMenuItem
    {
        internal ArrayList children = new ArrayList();
        internal HostMenuItem parent;

        public HostMenuItem(string name, string text)
        {
            Name = name;
            Text = text;
            Enabled = true;
            Visible = true;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool Enabled { get; set; }
        public bool Checked { get; set; }
        public bool Visible { get; set; }
        public int Shortcut { get; set; }
        public string Category { get; set; }
        public int HelpContext { get; set; }
        public IOTAMenuItem PreviousMenuItem { get { return Sibling(-1); } }
        public IOTAMenuItem NextMenuItem { get { return Sibling(1); } }
        public IOTAMenuItem ParentMenuItem { get { return parent; } }
        public int ChildCount { get { return children.Count; } }
        public IOTAMenuItem ChildMenuItem(int index) { return (IOTAMenuItem)children[index]; }

        public event EventHandler Executed;
        public event EventHandler Updated;

        /// <summary>The core updates an item before it shows its menu.</summary>
        public void Update()
        {
            if (Updated != null) Updated(this, EventArgs.Empty);
        }

        public void Execute()
        {
            if (Executed != null) Executed(this, EventArgs.Empty);
        }

        private IOTAMenuItem Sibling(int offset)
        {
            if (parent == null) return null;
            int index = parent.children.IndexOf(this) + offset;
            return index >= 0 && index < parent.children.Count ? (IOTAMenuItem)parent.children[index] : null;
        }

        internal HostMenuItem Find(string name)
        {
            if (Name == name) return this;
            foreach (HostMenuItem child in children)
            {
                HostMenuItem found = child.Find(name);
                if (found != null) return found;
            }
            return null;
        }
    }

    /// <summary>
    /// The core's main menu, with the items the plug-ins place theirs beside.
    /// </summary>
    public class MainMenu : IOTAMainMenuService
    {
        internal HostMenuItem root = new HostMenuItem("MainMenu", "");
        /// <summary>The items the plug-ins added, in order.</summary>
        public ArrayList Added = new ArrayList();

        public MainMenu()
        {
            Add(root, "FileMenu", "&File", "FileCloseAllItem", "Close All");
            Add(root, "SearchMenu", "&Search", "SearchGotoAddressItem", "Go to Address");
            Add(root, "ProjectMenu", "&Project", "ProjectCompileSeparator", "-");
            Add(root, "RefactorMenu", "&Refactor", "mnuRefactoring", "&Refactoring");
            Add(root, "ToolsMenu", "&Tools", "ToolsGalleryItem", "Repository");
        }

        private static void Add(HostMenuItem root, string name, string text, string childName, string childText)
        {
            HostMenuItem menu = new HostMenuItem(name, text) { parent = root };
            root.children.Add(menu);
            menu.children.Add(new HostMenuItem(childName, childText) { parent = menu });
        }

        public IOTAMenuItem GetFirstMenuItem() { return root.children.Count > 0 ? (IOTAMenuItem)root.children[0] : null; }

        public IOTAMenuItem GetMenuItem(string name) { return root.Find(name); }

        public bool RemoveMenuItem(string name)
        {
            HostMenuItem item = root.Find(name);
            if (item == null || item.parent == null) return false;
            item.parent.children.Remove(item);
            return true;
        }

        public IOTAMenuItem AddMenuItem(string referenceItemName, OTAMenuItemLocation newLocation, string newName, string newText)
        {
            HostMenuItem reference = root.Find(referenceItemName);
            if (reference == null) return null;
            HostMenuItem item = new HostMenuItem(newName, newText);
            if (newLocation == OTAMenuItemLocation.otamlChild)
            {
                item.parent = reference;
                reference.children.Add(item);
            }
            else
            {
                item.parent = reference.parent;
                int index = reference.parent.children.IndexOf(reference);
                reference.parent.children.Insert(newLocation == OTAMenuItemLocation.otamlAfter ? index + 1 : index, item);
            }
            Added.Add(item);
            return item;
        }

        /// <summary>
        /// The bitmap is dropped in this stub, while the IDE shows it as the new item's image.
        /// </summary>
        public IOTAMenuItem AddMenuItem(string referenceItemName, OTAMenuItemLocation newLocation, string newName, string newText, IntPtr bitmapHandle)
        {
            return AddMenuItem(referenceItemName, newLocation, newName, newText);
        }

        /// <summary>
        /// The bitmap and the hint text are both dropped in this stub, while the IDE shows them on
        /// the new item.
        /// </summary>
        public IOTAMenuItem AddMenuItem(string referenceItemName, OTAMenuItemLocation newLocation, string newName, string newText, IntPtr bitmapHandle, string hintText)
        {
            return AddMenuItem(referenceItemName, newLocation, newName, newText);
        }
    }

    /// <summary>
    /// The project manager's context menu: the notifiers that add items to a container's menu.
    /// </summary>
    public class ProjectManagerMenu : IOTAProjectManagerMenuServices
    {
        internal ArrayList notifiers = new ArrayList();

        public IOTAMenuItem CreateMenuItem(string Name, string Text) { return new HostMenuItem(Name, Text); }

        public IOTAMenuItem AddMenuItem(IOTAMenuItem ParentMenu, string Name, string Text)
        {
            HostMenuItem item = new HostMenuItem(Name, Text) { parent = (HostMenuItem)ParentMenu };
            ((HostMenuItem)ParentMenu).children.Add(item);
            return item;
        }

        public int AddMenuCreatorNotifier(IOTAProjectMenuCreatorNotifier Notifier) { return notifiers.Add(Notifier); }

        public void RemoveMenuCreatorNotifier(int Index) { notifiers[Index] = null; }

        /// <summary>The items the notifiers add to the context menu of a container.</summary>
        public ArrayList MenuFor(string ident)
        {
            ArrayList items = new ArrayList();
            foreach (IOTAProjectMenuCreatorNotifier notifier in notifiers)
                if (notifier != null && notifier.CanHandle(ident))
                    items.Add(notifier.AddMenu(ident));
            return items;
        }
    }
}
