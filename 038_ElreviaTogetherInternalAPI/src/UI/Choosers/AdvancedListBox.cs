/*
 * Owner-draws a sorted list of IAdvancedListBoxItem entries, painting each item's icon in an
 * 18-pixel column and then its text. Items are meant to go through AddItem, RemoveItem and
 * ClearItems. After each change, these re-measure every item's ToString text and show a horizontal
 * scroll bar only when the widest entry plus the icon column is wider than the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.InternalAPI.UI.Choosers
{
	/// <summary>
	/// Summary description for AdvancedListBox.
	/// </summary>
	public class AdvancedListBox : ListBox
	{
      //=============
      // Constructor
      //=============
      
      public AdvancedListBox(): base() 
      {
         // Sorting compares display strings, so ToString decides the row order.
         Sorted = true;
                     
         // With listingHeight 16, each row is 18 pixels: a 16-pixel icon with one pixel of margin
         // above and below.
         ItemHeight   = listingHeight + 2;
         DrawMode     = DrawMode.OwnerDrawFixed;
         DrawItem    += new DrawItemEventHandler(onDrawItem);
      }
      
      //================
      // Event Handlers
      //================
      
      private void  onDrawItem(object sender, DrawItemEventArgs e) 
      {
         e.DrawBackground();

         // A negative index comes with an empty list, so only the background is painted.
         if (e.Index < 0) 
            return;  // Nothing to draw
         
         // Get the text color for highlighting
         Brush textColor = null;
         if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
         {
            textColor = SystemBrushes.HighlightText;
         } else 
         {
            textColor = new SolidBrush(e.ForeColor);  
         }
         
         // Draw the image
         Image image = ((IAdvancedListBoxItem)Items[e.Index]).Image;
         if (image != null) 
         {
             // Example: for row 0, imageTop is Top + (18 - 16) / 2 + 1 = Top + 2, and the image is
             // drawn at Top + 1; later rows are drawn at Top. The left edge is Left + (18 - 16) /
             // 2 = Left + 1.
             int i = (e.Index != 0)? 0 : +1;
             int imageTop = e.Bounds.Top + (ItemHeight - listingHeight) / 2 + i;
             int imageLeft = e.Bounds.Left + (listingOffset - listingHeight) / 2; 
             e.Graphics.DrawImage(image, imageLeft, imageTop - 1);
         }
         
         // Draw the text
         int j = (e.Index == 0) ? 2 : 1;
         // Text starts after the 18-pixel icon column, two pixels down on the first row and one on
         // the rest, matching the image shift.
         int textLeft = e.Bounds.Left + listingOffset;
         int textTop = e.Bounds.Top + j; 
         e.Graphics.DrawString(((IAdvancedListBoxItem) Items[e.Index]).Text, 
                              e.Font, 
                              textColor, 
                              textLeft, 
                              textTop, 
                              StringFormat.GenericDefault);

         e.DrawFocusRectangle();
      }
  
      //===================
      // Additional Methods
      //===================

      public void AddItem(IAdvancedListBoxItem item) 
      {
         Items.Add(item);
         adjustHorizontalBar();
      }


      public void RemoveItem(IAdvancedListBoxItem item) 
      {
         Items.Remove(item);
         adjustHorizontalBar();
      }


      public void ClearItems() 
      {
         Items.Clear();
         adjustHorizontalBar();
      }


      //===============
      // Help Functions
      //===============

      private void adjustHorizontalBar() 
      {
         Graphics g = CreateGraphics();
         int      max = 0;
         for (int i=0; i<Items.Count; i++) 
         {
            // Widths come from ToString rather than the Text property, so items should return the
            // same string from both.
            int w = (int)g.MeasureString(Items[i].ToString(), Font).Width;
            if (w > max) 
               max = w;
         }
         max += listingOffset;

         // Example: a widest text of 200 pixels gives max 218; a control 150 pixels wide then
         // scrolls across 218 pixels.
         if (Width < max) 
         {
            HorizontalScrollbar = true;
            HorizontalExtent    = max;
         } else 
         {
            HorizontalScrollbar = false;
         }

      }

      //============
      // Attributes
      //============

      private static int smallIconSize = SystemInformation.SmallIconSize.Width + 1;
      private static int listingHeight = 16;
      /// <summary>
      /// Icon column width: 1 + 16 + 1 = 18.
      /// </summary>
      private static int listingOffset = 1 + listingHeight + 1; // 1px margin + listingHeight + 1px margin
	}
}
