/*
 * Provides static helpers for a menu designer whose top-level site designer lays items out
 * horizontally, with nested dropdown designers under each item. Hit testing moves each item's
 * bounds into its designer's coordinates and searches the menu tree depth first. FindItem maps
 * arrow directions onto that tree, wrapping within a level and crossing between the site level and
 * the dropdowns. A single designer is held in the shared CurrentDesigner field, which
 * SetMenuDesigner sets, GetMenuDesigner returns and IsHandleInSystem searches from. Further
 * helpers locate '&' mnemonics in captions, read system metrics, filter identifiers and test drag
 * thresholds.
 */
namespace Elrevia.Vcl.Design.VCLMenuDesigner
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.DesignInterfaces;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Windows;
    
    public class Unit
    {
        /// <summary>
        /// These colors are mutable statics, so assigning one changes it for every reader in the
        /// process.
        /// </summary>
        public static Elrevia.Vcl.Graphics.TColor BackgroundColor = Elrevia.Vcl.Graphics.Unit.clMenu;
        public static Elrevia.Vcl.Graphics.TColor TextColor = Elrevia.Vcl.Graphics.Unit.clMenuText;
        public static Elrevia.Vcl.Graphics.TColor SelectedBackgroundColor = Elrevia.Vcl.Graphics.Unit.clMenuHighlight;
        public static Elrevia.Vcl.Graphics.TColor SelectedTextColor = Elrevia.Vcl.Graphics.Unit.clHighlightText;
        public static Elrevia.Vcl.Graphics.TColor BorderColor = Elrevia.Vcl.Graphics.Unit.clBtnFace;
        public static Elrevia.Vcl.Graphics.TColor SiteBackgroundColor = Elrevia.Vcl.Graphics.Unit.clMenuBar;
        public static Elrevia.Vcl.Graphics.TColor EmptyTextColor = Elrevia.Vcl.Graphics.Unit.clGray;
        public static Elrevia.Vcl.Graphics.TColor DraggingBackgroundColor = Elrevia.Vcl.Graphics.Unit.clInactiveBorder;
        public static Elrevia.Vcl.Graphics.TColor DraggingTextColor = Elrevia.Vcl.Graphics.Unit.clInactiveCaptionText;
        public const byte DefaultWidth = 20;
        public const byte DefaultHeight = 18;
        public const byte LeftBorder = 17;
        public const byte TopBorder = 3;
        public const byte BottomBorder = 0;
        public const byte RightBorder = 0;
        public const byte SiteLeftBorder = 6;
        public const byte SiteTopBorder = 3;
        public const byte SiteBottomBorder = 0;
        public const byte SiteRightBorder = 6;
        /// <summary>
        /// Pixels the mouse must move from the press point before a drag starts. See IsPointBeyondThreshold.
        /// </summary>
        public const byte DragDropThreshold = 3;
        /// <summary>
        /// The one designer shared process-wide; it is null until SetMenuDesigner assigns one, and
        /// ClearMenuDesigner resets it.
        /// </summary>
        internal static ISiteDesigner CurrentDesigner = null;
        
        static Unit()
        {
            // The type initializer leaves the shared designer null before any member runs.
            ClearMenuDesigner();
        }
        
        public static int GetWindowsCaptionHeight()
        {
            return Elrevia.Vcl.Windows.Unit.GetSystemMetrics(4);
        }
        
        public static int GetWindowsMenuHeight()
        {
            // The raw metric is reduced by one pixel.
            return Elrevia.Vcl.Windows.Unit.GetSystemMetrics(15) - 1;
        }
        
        public static int GetWindowsBorderWidth()
        {
            // The width is the sum of two metrics, and the height below follows the same pattern
            // with the matching pair.
            return (Elrevia.Vcl.Windows.Unit.GetSystemMetrics(7) + Elrevia.Vcl.Windows.Unit.GetSystemMetrics(5));
        }
        
        public static int GetWindowsBorderHeight()
        {
            return (Elrevia.Vcl.Windows.Unit.GetSystemMetrics(8) + Elrevia.Vcl.Windows.Unit.GetSystemMetrics(6));
        }
        
        /// <summary>
        /// Returns the 1-based position of the first '&amp;', or 0 when there is none or the text
        /// is null or empty; "&amp;File" gives 1 and "Sa&amp;ve" gives 3. A doubled "&amp;&amp;" is
        /// reported at its first '&amp;'.
        /// </summary>
        internal static int FindMnemonicIndex(string text)
        {
            int result = 0;
            int length = ((text != null) ? text.Length : 0);
            for (int i = 1; i <= length; i++)
            {
                if (text[i - 1] == '&')
                {
                    result = i;
                    break;
                }
            }
            return result;
        }
        
        internal static string RemoveMnemonic(string text, char mnemonic)
        {
            string result = text;
            int index = FindMnemonicIndex(text);
            // index is 1-based, so text[index - 1] is the '&' itself. The text changes only when
            // mnemonic equals that character; for example ("Sa&ve", '&') gives "Save", and text
            // without '&' is returned as it came in.
            if (index != 0 && text[index - 1] == mnemonic)
            {
                string before = text.Substring(0, index - 1);
                string after = text.Substring(index);
                result = string.Concat(before, after);
            }
            return result;
        }
        
        /// <summary>
        /// All three outputs are zeroed first, so callers get 0, 0, 0 when there is no usable
        /// mnemonic.
        /// </summary>
        internal static void MeasureMnemonic(Elrevia.Vcl.Graphics.TCanvas canvas, string caption, ref int underlineLeft, ref int underlineTop, ref int underlineWidth)
        {
            underlineLeft = 0;
            underlineTop = 0;
            underlineWidth = 0;
            int index = FindMnemonicIndex(caption);
            // index < caption.Length rejects a trailing '&', which has no character to underline.
            // A null caption never reaches the indexing because FindMnemonicIndex returns 0 for
            // it.
            if (index != 0 && index < caption.Length && caption[index - 1] == '&')
            {
                string before = caption.Substring(0, index - 1);
                string after = caption.Substring(index);
                // For "Sa&ve" the underline starts at the width of "Sa", spans the width of "v",
                // and sits one pixel above the full caption height; that height is measured on the
                // caption with its '&' still in it.
                underlineLeft = canvas.TextWidth(before);
                underlineWidth = canvas.TextWidth(after[0].ToString());
                underlineTop = canvas.TextHeight(caption) - 1;
            }
        }
        
        internal static bool IsPointInSize(ISize size, [System.Runtime.InteropServices.In] Elrevia.Vcl.Types.TPoint point)
        {
            bool result;
            // Both edges are inclusive. With Left 10 and Width 20, X = 30 is inside and X = 31 is
            // outside.
            if (point.X < size.Left || point.X > size.Left + size.Width || point.Y < size.Top || point.Y > size.Top + size.Height)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }
        
        /// <summary>
        /// Walks up through Parent.Designer until a designer supports ISiteDesigner, and returns
        /// null when the chain ends first. A null Parent.Designer ends the search through the null
        /// check on the recursive call.
        /// </summary>
        internal static ISiteDesigner FindSiteDesigner(IMenuDesigner designer)
        {
            ISiteDesigner result = null;
            if (designer != null)
            {
                object supported;
                bool isSite = Elrevia.Vcl.Units.SysUtils.Supports(designer, typeof(ISiteDesigner).TypeHandle, out supported);
                ISiteDesigner siteDesigner = supported as ISiteDesigner;
                if (isSite)
                {
                    result = siteDesigner;
                }
                else if (designer.Parent != null)
                {
                    result = FindSiteDesigner(designer.Parent.Designer);
                }
            }
            return result;
        }
        
        internal static IDesignerItem FindItemAtPoint(IDesignerItemList items, Elrevia.Vcl.Types.TPoint point)
        {
            IDesignerItem result = null;
            // One TSize is reused for every item, and Assign overwrites it on each pass.
            ISize size = new TSize();
            int last = items.Count() - 1;
            for (int i = 0; i <= last; i++)
            {
                IDesignerItem item = items[i];
                if (item == null)
                {
                    // Both checks run before the item and its designer are dereferenced below.
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas", 1163);
                }
                if (item.Designer == null)
                {
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas", 1164);
                }
                size.Assign(item);
                // In a dropdown the hit box takes the designer's full width, so clicking anywhere
                // on the row hits the item. At the site level each item keeps its own width.
                if (!Elrevia.Vcl.Units.SysUtils.Supports(item.Designer, typeof(ISiteDesigner).TypeHandle))
                {
                    size.Width = item.Designer.Width;
                }
                // Item bounds are relative to their designer, so the designer's offset is added to
                // compare against a point in the parent's coordinates.
                size.Top = item.Designer.Top + size.Top;
                size.Left = item.Designer.Left + size.Left;
                // The first match in list order wins, so overlapping boxes resolve to the earlier
                // item.
                if (IsPointInSize(size, point))
                {
                    result = item;
                    break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Searches depth first. A designer's own items are tested before any submenu, and a null
        /// or invisible designer is skipped together with everything below it.
        /// </summary>
        internal static IDesignerItem FindItemInMenu(IMenuDesigner designer, Elrevia.Vcl.Types.TPoint point)
        {
            IDesignerItem result = null;
            if (designer != null && designer.Visible)
            {
                IDesignerItem found = FindItemAtPoint(designer.Items, point);
                if (found != null)
                {
                    result = found;
                }
                else
                {
                    int last = designer.Items.Count() - 1;
                    for (int i = 0; i <= last; i++)
                    {
                        found = FindItemInMenu(designer.Items[i].SubMenuDesigner, point);
                        if (found != null)
                        {
                            result = found;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        
        public static IDesignerItem FindItem(IDesignerItem Item, TItemDirection Direction)
        {
            int index;
            IDesignerItemList list;
            if (Item == null)
            {
                return null;
            }
            // Site-level items move left and right among themselves, while up and down enter or
            // leave their dropdown. Items in a dropdown move up and down and wrap unless the
            // dropdown hangs from the site level, where moving past either end returns to the
            // owning site item.
            switch (Direction)
            {
                case TItemDirection.idUp:
                    list = Item.Designer.Items;
                    index = list.IndexOf(Item);
                    if (index == -1)
                    {
                        return null;
                    }
                    // Up from a site item enters its dropdown at the bottom, returning its last
                    // item.
                    if (Elrevia.Vcl.Units.SysUtils.Supports(Item.Designer, typeof(ISiteDesigner).TypeHandle))
                    {
                        if (Item.SubMenuDesigner == null)
                        {
                            return null;
                        }
                        return Item.SubMenuDesigner.Items[Item.SubMenuDesigner.Items.Count() - 1];
                    }
                    // At the top of a dropdown under the site level, Up goes back to the site
                    // item; in a deeper dropdown it wraps to the last item.
                    if (index == 0)
                    {
                        if (Item.Designer.Parent != null && Elrevia.Vcl.Units.SysUtils.Supports(Item.Designer.Parent.Designer, typeof(ISiteDesigner).TypeHandle))
                        {
                            return Item.Designer.Parent;
                        }
                        return list[list.Count() - 1];
                    }
                    return list[index - 1];
                case TItemDirection.idDown:
                    // Down from a site item opens its dropdown at the first item, or gives null
                    // when there is no dropdown or it is empty.
                    if (Elrevia.Vcl.Units.SysUtils.Supports(Item.Designer, typeof(ISiteDesigner).TypeHandle))
                    {
                        if (Item.SubMenuDesigner == null)
                        {
                            return null;
                        }
                        list = Item.SubMenuDesigner.Items;
                        if (list.Count() <= 0)
                        {
                            return null;
                        }
                        return list[0];
                    }
                    list = Item.Designer.Items;
                    index = list.IndexOf(Item);
                    if (index == -1)
                    {
                        return null;
                    }
                    // Mirrors the Up case: the last item of a first-level dropdown returns to its
                    // site item, and a deeper one wraps to the first item.
                    if (index == list.Count() - 1)
                    {
                        if (Item.Designer.Parent != null && Elrevia.Vcl.Units.SysUtils.Supports(Item.Designer.Parent.Designer, typeof(ISiteDesigner).TypeHandle))
                        {
                            return Item.Designer.Parent;
                        }
                        return list[0];
                    }
                    return list[index + 1];
                case TItemDirection.idLeft:
                    // At the site level Left moves to the previous item and wraps from the first
                    // to the last.
                    if (Elrevia.Vcl.Units.SysUtils.Supports(Item.Designer, typeof(ISiteDesigner).TypeHandle))
                    {
                        list = Item.Designer.Items;
                        index = list.IndexOf(Item);
                        if (index == -1)
                        {
                            return null;
                        }
                        if (index == 0)
                        {
                            return list[list.Count() - 1];
                        }
                        return list[index - 1];
                    }
                    if (Item.Designer.Parent == null)
                    {
                        return null;
                    }
                    // In a first-level dropdown, Left moves sideways to the site item left of the
                    // owner, wrapping. From a deeper dropdown it closes one level and returns the
                    // owning item.
                    if (Elrevia.Vcl.Units.SysUtils.Supports(Item.Designer.Parent.Designer, typeof(ISiteDesigner).TypeHandle))
                    {
                        list = Item.Designer.Parent.Designer.Items;
                        index = list.IndexOf(Item.Designer.Parent);
                        if (index == 0)
                        {
                            return list[list.Count() - 1];
                        }
                        return list[index - 1];
                    }
                    return Item.Designer.Parent;
                case TItemDirection.idRight:
                    if (Elrevia.Vcl.Units.SysUtils.Supports(Item.Designer, typeof(ISiteDesigner).TypeHandle))
                    {
                        list = Item.Designer.Items;
                        index = list.IndexOf(Item);
                        if (index == -1)
                        {
                            return null;
                        }
                        if (index == list.Count() - 1)
                        {
                            return list[0];
                        }
                        return list[index + 1];
                    }
                    // Right opens an item's submenu at its first entry.
                    if (Item.SubMenuDesigner != null)
                    {
                        return Item.SubMenuDesigner.Items[0];
                    }
                    // With no submenu, the loop climbs owning items until it reaches the site
                    // level, then returns the next site item. Unlike the wrap at the site level,
                    // this path gives null after the last site item.
                    IDesignerItem current = Item;
                    IMenuDesigner designer = current.Designer;
                    while (!Elrevia.Vcl.Units.SysUtils.Supports(designer, typeof(ISiteDesigner).TypeHandle))
                    {
                        current = designer.Parent;
                        designer = current.Designer;
                    }
                    index = designer.Items.IndexOf(current);
                    if (index == -1 || index >= designer.Items.Count() - 1)
                    {
                        return null;
                    }
                    return designer.Items[index + 1];
                case TItemDirection.idFirst:
                    // First and Last stay within the item's own designer and give null when it has
                    // no items.
                    list = Item.Designer.Items;
                    if (list.Count() <= 0)
                    {
                        return null;
                    }
                    return list[0];
                case TItemDirection.idLast:
                    list = Item.Designer.Items;
                    if (list.Count() > 0)
                    {
                        return list[list.Count() - 1];
                    }
                    return null;
            }
            // A direction not handled above yields null.
            return null;
        }
        
        /// <summary>
        /// Keeps only ASCII digits and letters, so "&amp;Save As..." becomes "SaveAs". Underscores
        /// and non-ASCII letters are dropped, and the result can start with a digit or be empty.
        /// </summary>
        public static string ValidIdentifier(string Name)
        {
            string result = string.Empty;
            int length = ((Name != null) ? Name.Length : 0);
            for (int i = 1; i <= length; i++)
            {
                char ch = Name[i - 1];
                if (ch >= '0' && (ch <= '9' || ch >= 'A' && (ch <= 'Z' || ch >= 'a' && ch <= 'z')))
                {
                    result += ch.ToString();
                }
            }
            return result;
        }
        
        /// <summary>
        /// Returns the first item whose state has the isDragging flag, or null for a null list or
        /// when no item is dragging.
        /// </summary>
        public static IDesignerItem FindDragItem(IDesignerItemList Items)
        {
            IDesignerItem result = null;
            if (Items != null)
            {
                int last = Items.Count() - 1;
                for (int i = 0; i <= last; i++)
                {
                    if ((Items[i].State & TDesignerState.isDragging) != 0)
                    {
                        result = Items[i];
                        break;
                    }
                }
            }
            return result;
        }
        
        public static ISiteDesigner GetMenuDesigner()
        {
            return CurrentDesigner;
        }
        
        public static void SetMenuDesigner(ISiteDesigner Value)
        {
            // Assigning the same reference again leaves the field untouched.
            if (Value != CurrentDesigner)
            {
                CurrentDesigner = null;
                CurrentDesigner = Value;
            }
        }
        
        /// <summary>
        /// Each designer that supports IWindowsSurface writes a trace line to its manager before
        /// comparing its handle. On a match only the current call returns, so sibling branches are
        /// still visited, but Found stays true because nothing resets it.
        /// </summary>
        internal static void SearchHandleInMenus([System.Runtime.InteropServices.In] ref HandleSearch search, IMenuDesigner designer)
        {
            if (designer != null)
            {
                object supported;
                bool isSurface = Elrevia.Vcl.Units.SysUtils.Supports(designer, typeof(Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface).TypeHandle, out supported);
                Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface surface = supported as Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface;
                if (isSurface)
                {
                    designer.Manager.Write(string.Concat(
                                    "Compare ",
                                    Elrevia.Vcl.Units.SysUtils.IntToStr(search.Handle),
                                    " to ",
                                    Elrevia.Vcl.Units.SysUtils.IntToStr(surface.Handle)));
                    if (search.Handle == surface.Handle)
                    {
                        search.Found = true;
                        return;
                    }
                }
                int last = designer.Items.Count() - 1;
                for (int i = 0; i <= last; i++)
                {
                    SearchHandleInMenus(ref search, designer.Items[i].SubMenuDesigner);
                }
            }
        }
        
        public static bool IsHandleInSystem(int Handle)
        {
            HandleSearch search = default(HandleSearch);
            search.Handle = Handle;
            search.Found = false;
            // With no current designer the null passes through the cast, nothing is searched, and
            // the result is false.
            SearchHandleInMenus(ref search, (IMenuDesigner)GetMenuDesigner());
            return search.Found;
        }
        
        /// <summary>
        /// Climbs the parent chain like FindSiteDesigner, but it checks that Parent.Designer is
        /// non-null before recursing.
        /// </summary>
        public static ISiteDesigner GetSiteDesigner(IMenuDesigner Designer)
        {
            ISiteDesigner result = null;
            if (Designer != null)
            {
                object supported;
                bool isSite = Elrevia.Vcl.Units.SysUtils.Supports(Designer, typeof(ISiteDesigner).TypeHandle, out supported);
                result = supported as ISiteDesigner;
                if (!isSite && Designer.Parent != null && Designer.Parent.Designer != null)
                {
                    result = GetSiteDesigner(Designer.Parent.Designer);
                }
            }
            return result;
        }
        
        public static bool IsPrintable(char Key)
        {
            bool result;
            result = true;
            // Only these six codes count as not printable; every other character, including other
            // control codes, gives true.
            switch ((int)Key)
            {
                case 7: 
                case 8: 
                case 9: 
                case 10: 
                case 13: 
                case 27: 
                    result = false;
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// True when the point lies outside the open square of
        /// half-size threshold around the origin. With threshold 3 and an origin at (10,10), the
        /// point (12,12) gives false and (13,10) gives true.
        /// </summary>
        internal static bool IsPointBeyondThreshold(Elrevia.Vcl.Types.TPoint origin, Elrevia.Vcl.Types.TPoint point, int threshold)
        {
            bool result;
            // The comparisons are strict, so reaching the threshold distance on either axis alone
            // counts as beyond.
            if (origin.X - threshold < point.X && point.X < origin.X + threshold && origin.Y - threshold < point.Y && point.Y < origin.Y + threshold)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }
        
        public static void ClearMenuDesigner()
        {
            CurrentDesigner = null;
        }
    }
}
