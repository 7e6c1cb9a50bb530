/*
 * Presents model elements as list items for the advanced chooser dialog and gathers the user's
 * final picks. ElementListItem wraps one Element: its text is the entity's $name property, its
 * icon comes from resources, and it equals another item when both elements share a unique-name ID.
 * The dialog constructors seed the list from an optional collection through the base AddToListBox,
 * rebuild the model tree, refresh the buttons and then start with OK disabled. On OK, the base
 * handler runs first, then the element of each selected list item is copied into selectedElements,
 * which SelectedElements exposes as an enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.InternalAPI.UI.Choosers
{
   /// <summary>
   /// This is an element (model) picker, specialized to deal with the way we handle
   /// selection.
   /// </summary>
   public class AdvancedElementChooser : AdvancedChooserDialog
   {
      protected class ElementListItem : IAdvancedListBoxItem
      {
         private Element myModelElement;

         public ElementListItem(Element element)
         {
            myModelElement = element;
         }

         //======================
         // IAdvancedListBoxItem
         //======================

         public Element ModelElement
         {
            get { return myModelElement; }
         }


         /// <summary>
         /// For a Reference this resolves to the entity it points to; any other element gives null
         /// unless it is itself an Entity.
         /// </summary>
         public Entity ModelElementAsEntity
         {
            get
            {
               if (myModelElement is Reference)
                  return (myModelElement as Reference).getEntity();

               return myModelElement as Entity;
            }
         }

         public virtual String Text
         {
            get { return ModelElementAsEntity.getPropertyValue("$name"); }
         }

         public virtual Image Image
         {
            get
            {
               Bitmap image = ResourcesAccess.ResManager.GetImageResource("GreenSmall", myModelElement);
               if (image != null) 
               {
                  // Pure green pixels become transparent, so the icon blends with the list
                  // background.
                  image.MakeTransparent(Color.FromArgb(0, 255, 0));
                  // Only an imported element reached through a reference whose parent is a
                  // ReferenceCollection gets the shortcut overlay; a missing resource gives null,
                  // and the list box then draws the text alone.
                  if ((myModelElement is Reference) && ((myModelElement as Reference).getParentReference() is ReferenceCollection) && myModelElement.hasProperty("$imported")) 
                  {
                     image = ShortcutImageUtil.createShortcut(image);
                  }
               }
               return image;
            }
         }

         public override bool Equals(Object obj)
         {
            if (obj is ElementListItem)
            {
               // Identity is the unique-name ID, so two wrappers around separate objects for the
               // same element are equal; an item whose element is null equals nothing, not even
               // itself.
               return ((ModelElement != null)
                       && (((ElementListItem) obj).ModelElement != null)
                       && (((ElementListItem) obj).ModelElement.getUniqueName().getID()
                           == ModelElement.getUniqueName().getID()));
            }
            return false;
         }


         public override int GetHashCode()
         {
            if (ModelElement == null)
               return 0;

            // Returns the same ID that Equals compares, which keeps hashing consistent with
            // equality.
            return ModelElement.getUniqueName().getID();
         }

         public override String ToString()
         {
            // The list box measures ToString when sizing its horizontal scroll bar, so this must
            // match the drawn text.
            return Text;
         }
      }

      //============
      // Attributes
      //============
      
      private ArrayList selectedElements = new ArrayList();

      //=============
      // Constructor
      //=============

      public AdvancedElementChooser(String title,
                                    IElementCollection selectedElements,
                                    String helpKeyword,
                                    Element anchor)
         : base(anchor)
      {
         Text = title;
         HelpKeyword = helpKeyword;

         // Items are added before the tree rebuild and the button refresh, so both see the seeded
         // list.
         addInitiallySelectedElements(selectedElements);
         ModelTree.Rebuild();
         SetButtonStates();
         // Set after SetButtonStates, so OK starts disabled whatever that call decided.
         myButtonOK.Enabled = false;
      }


      public AdvancedElementChooser(String title,
                                    IElementCollection selectedElements,
                                    String helpKeyword)
         : this(title, selectedElements, helpKeyword, null)
      {
      }

      public AdvancedElementChooser(String title,
                                    IElementCollection selectedElements,
                                    String helpKeyword,
                                    Element element,
                                    ElementTreeView tree)
         : base(tree)
      {
         Text = title;
         HelpKeyword = helpKeyword;

         addInitiallySelectedElements(selectedElements);
         ModelTree.Rebuild();
         SetButtonStates();
         myButtonOK.Enabled = false;
      }

      public AdvancedElementChooser()
      {}

      public AdvancedElementChooser(ElementTreeView tree)
         : base(tree)
      {}

      //===========
      // Properties
      //===========

      public ElementEnumeration SelectedElements
      {
         get { return EnumerationConverter.CreateElementEnumeration(selectedElements); }
      }
      
      //===============
      // Help Functions
      //===============

      private void addInitiallySelectedElements(IElementCollection toSelect)
      {
         // A null collection leaves the list empty.
         if (toSelect == null)
            return;

         foreach (Element aSelect in toSelect)
         {
            AddToListBox(aSelect, true);
         }
      }

      protected override IAdvancedListBoxItem CreateListBoxItem(Element element)
      {
         // The base dialog calls this for each element it adds, so the list holds ElementListItem
         // objects.
         return new ElementListItem(element);
      }

      protected override void OnButtonOKClick(object sender, EventArgs e) 
      {
         // The base handler runs before collection; the list is appended to and not cleared, so it
         // accumulates over repeated clicks.
         base.OnButtonOKClick(sender, e);
         IEnumerator elemEnum = SelectedItems.GetEnumerator();
         while (elemEnum.MoveNext())
         {
            ElementListItem elem = elemEnum.Current as ElementListItem;
            // Entries of another type, or entries with no element, are skipped.
            if (elem != null && elem.ModelElement != null)
            {
               selectedElements.Add(elem.ModelElement);
            }
         }
      }
   }
}
