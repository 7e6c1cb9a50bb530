/*
 * Pairs VCL class names with small classes derived from TAliasTypeBase, and each of those classes
 * reports which runtime Type stands behind it. Every GetOriginalType here only returns a typeof
 * expression. So the classes hold no fields, share no state, need no call order, and return the
 * same Type on every call. All but one return the nested OriginalType of the class whose name
 * lacks the Class suffix; ECommonCalExceptClass returns a separate top-level type. Some classes
 * also carry a TClassRef attribute naming that class, so the link can be read through reflection
 * without creating an instance.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;

    /// <summary>
    /// Has no TClassRef attribute, so code that looks for that attribute finds nothing on this
    /// class, and the mapping is reachable only through GetOriginalType.
    /// </summary>
    public class TControlClass : TAliasTypeBase
    {
        /// <summary>
        /// The typeof is resolved when the code compiles, so renaming or removing TControl's nested
        /// OriginalType breaks the build here rather than failing at run time.
        /// </summary>
        public Type GetOriginalType()
        {
            return typeof(TControl.OriginalType);
        }
    }

    public class TCommonDialogClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TCommonDialog.OriginalType);
        }
    }

    /// <summary>
    /// The attribute names TControlActionLink itself, while GetOriginalType below returns its
    /// nested OriginalType, so the two routes lead to different types of the same pair.
    /// </summary>
    [TClassRef(typeof(TControlActionLink))]
    public class TControlActionLinkClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TControlActionLink.OriginalType);
        }
    }

    public class TCustomFormClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TCustomForm.OriginalType);
        }
    }

    public class TCustomFrameClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TCustomFrame.OriginalType);
        }
    }

    public class THintWindowClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(THintWindow.OriginalType);
        }
    }

    public class TWinControlClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TWinControl.OriginalType);
        }
    }

    /// <summary>
    /// As with the other attributed aliases, the attribute argument and the typeof in the method
    /// must name the same class; changing only one leaves the attribute and GetOriginalType
    /// describing different classes.
    /// </summary>
    [TClassRef(typeof(TCustomComboBoxStrings))]
    public class TCustomComboBoxStringsClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TCustomComboBoxStrings.OriginalType);
        }
    }

    public class TGraphicClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TGraphic.OriginalType);
        }
    }

    [TClassRef(typeof(TActionLink))]
    public class TActionLinkClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TActionLink.OriginalType);
        }
    }

    public class TButtonCategoriesClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TButtonCategories.OriginalType);
        }
    }

    [TClassRef(typeof(TButtonCategory))]
    public class TButtonCategoryClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TButtonCategory.OriginalType);
        }
    }

    [TClassRef(typeof(TBaseButtonItem))]
    public class TBaseButtonItemClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TBaseButtonItem.OriginalType);
        }
    }

    [TClassRef(typeof(TButtonItem))]
    public class TButtonItemClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TButtonItem.OriginalType);
        }
    }

    [TClassRef(typeof(TButtonItemActionLink))]
    public class TButtonItemActionLinkClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TButtonItemActionLink.OriginalType);
        }
    }

    /// <summary>
    /// Unlike TGrpButtonItemClass below, this collection alias carries no TClassRef attribute, so
    /// only its GetOriginalType links it to TGrpButtonItems.
    /// </summary>
    public class TGrpButtonItemsClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TGrpButtonItems.OriginalType);
        }
    }

    [TClassRef(typeof(TGrpButtonItem))]
    public class TGrpButtonItemClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TGrpButtonItem.OriginalType);
        }
    }

    [TClassRef(typeof(THeaderSection))]
    public class THeaderSectionClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(THeaderSection.OriginalType);
        }
    }

    [TClassRef(typeof(TCaptionedDockTree))]
    public class TCaptionedDockTreeClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TCaptionedDockTree.OriginalType);
        }
    }

    [TClassRef(typeof(TDockCaptionDrawer))]
    public class TDockCaptionDrawerClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TDockCaptionDrawer.OriginalType);
        }
    }

    [TClassRef(typeof(TConversion))]
    public class TConversionClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TConversion.OriginalType);
        }
    }

    [TClassRef(typeof(TDockTree))]
    public class TDockTreeClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TDockTree.OriginalType);
        }
    }

    public class TListItemClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TListItem.OriginalType);
        }
    }

    public class TComboExItemsClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TComboExItems.OriginalType);
        }
    }
    
    [TClassRef(typeof(TComboExItem))]
    public class TComboExItemClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TComboExItem.OriginalType);
        }
    }

    [TClassRef(typeof(TDragObject))]
    public class TDragObjectClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TDragObject.OriginalType);
        }
    }

    /// <summary>
    /// Here the attribute names Exception, supplied by whichever imported namespace defines it,
    /// rather than a class that shares this alias's name.
    /// </summary>
    [TClassRef(typeof(Exception))]
    public class ECommonCalExceptClass : TAliasTypeBase
    {
        /// <summary>
        /// Returns the top-level ECommonCalExceptOriginalType rather than a nested OriginalType
        /// member, making this the only mapping that breaks the Name.OriginalType pattern used
        /// everywhere else.
        /// </summary>
        public Type GetOriginalType()
        {
            return typeof(ECommonCalExceptOriginalType);
        }
    }

    /// <summary>
    /// TCustomFormClass and TFormClass map to two distinct nested types, so code comparing the
    /// returned Type objects sees them as different.
    /// </summary>
    public class TFormClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TForm.OriginalType);
        }
    }

    [TClassRef(typeof(TToolButtonActionLink))]
    public class TToolButtonActionLinkClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TToolButtonActionLink.OriginalType);
        }
    }

    [TClassRef(typeof(TContainedAction))]
    public class TContainedActionClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TContainedAction.OriginalType);
        }
    }

    [TClassRef(typeof(TMenuActionLink))]
    public class TMenuActionLinkClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TMenuActionLink.OriginalType);
        }
    }

    [TClassRef(typeof(TWinControlActionLink))]
    public class TWinControlActionLinkClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TWinControlActionLink.OriginalType);
        }
    }

    [TClassRef(typeof(TStatusPanel))]
    public class TStatusPanelClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TStatusPanel.OriginalType);
        }
    }

    [TClassRef(typeof(TThemeServices))]
    public class TThemeServicesClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TThemeServices.OriginalType);
        }
    }

    /// <summary>
    /// A new alias follows the same shape as this last one: derive from TAliasTypeBase, return
    /// typeof of the target's nested OriginalType, and add TClassRef where an attribute link to the
    /// class is wanted.
    /// </summary>
    public class TTreeNodeClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TTreeNode.OriginalType);
        }
    }
}
