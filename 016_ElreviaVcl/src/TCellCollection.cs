/*
 * Holds the cell items of a grid panel and presents them as three columns (member, size type,
 * value) with localized headers and per-item text. GetAttrCount and GetAttr give the column
 * headers, and GetItemAttr sends columns 1 and 2 to helpers that read each item's SizeStyle and
 * Value. The typed indexer wraps the base GetItem and SetItem. When any item changes, Update tells
 * the owning TCustomGridPanel to recompute cell sizes and redraw. A nested metaclass keeps a
 * single instance and can build new collections.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.ExtCtrls
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ExtCtrls")]
    public class TCellCollection : TOwnedCollection
    {
        static TCellCollection()
        {
            // Runs the ExtCtrls unit type's class constructor first, so that unit's static setup
            // is done before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
        }
        public TCellCollection(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionItem.MetaTCollectionItem))]TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass) { }
        protected internal override int GetAttrCount()
        {
            int __result;
            // The count must match the indexes GetAttr handles, 0 to 2; GetItemAttr relies on the
            // same numbering.
            __result = 3;
            return __result;
        }
        protected internal override string GetAttr(int Index)
        {
            string __result;
            // An index outside 0..2 gives an empty header rather than an exception.
            switch (Index)
            {
                case 0:
                __result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:sCellMember");
                break;
                case 1:
                __result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:sCellSizeType");
                break;
                case 2:
                __result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:sCellValue");
                break;
                default:
                __result = "";
                break;
            }
            return __result;
        }
        private static string GetSizeStyleText([System.Runtime.InteropServices.In] TCellCollection Self, int Index)
        {
            string __result;
            string localized_name;
            TCellItem Item;
            Item = (Self[Index]);
            // Each known size style maps to its own localized label; any other value gives an
            // empty string.
            switch (Item.SizeStyle)
            {
                case TSizeStyle.ssAbsolute:
                localized_name = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:sCellAbsoluteSize");
                break;
                case TSizeStyle.ssPercent:
                localized_name = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:sCellPercentSize");
                break;
                case TSizeStyle.ssAuto:
                localized_name = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:sCellAutoSize");
                break;
                default:
                localized_name = "";
                break;
            }
            __result = localized_name;
            return __result;
        }
        protected internal override string GetItemAttr(int Index, int ItemIndex)
        {
            string __result;
            // Column 0 (member) falls to the default branch, so it has no per-item text here.
            switch (Index)
            {
                case 1:
                __result = GetSizeStyleText(this, ItemIndex);
                return __result;
                case 2:
                __result = GetSizeValueText(this, ItemIndex);
                return __result;
                default:
                return "";
            }
        }
        private static string GetSizeValueText([System.Runtime.InteropServices.In] TCellCollection Self, int Index)
        {
            string __result;
            TCellItem Item;
            string localized_name;
            long localized_name2;
            Item = (Self[Index]);
            // Absolute sizes are shown as whole numbers, e.g. Value 12.6 rounds to 13 and shows as
            // "13".
            if ((Item.SizeStyle) == (TSizeStyle.ssAbsolute))
            {
                localized_name2 = (Elrevia.Delphi.Units.System.Round(Item.Value));
                string valueText = System.Convert.ToString(localized_name2);
                localized_name = valueText;
            }
            else
            {
                if ((Item.SizeStyle) == (TSizeStyle.ssPercent))
                {
                    // Percent values get two decimals and a percent sign, e.g. 33.333 becomes
                    // "33.33%"; the 3 is only a minimum width.
                    localized_name = (Elrevia.Vcl.Units.SysUtils.Format("%3.2f%%", (new object[]{ Item.Value })));
                }
                else
                {
                    // Every style other than absolute or percent, auto included, shows the
                    // localized auto-size label.
                    localized_name = (Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:sCellAutoSize"));
                }
            }
            __result = localized_name;
            return __result;
        }
        protected internal TCellItem GetItem(int Index)
        {
            TCellItem __result;
            // The `as` cast gives null, not an exception, when the stored item is not a TCellItem.
            __result = ((object)base.GetItem(Index) as TCellItem);
            return __result;
        }
        protected internal void SetItem(int Index, TCellItem Value)
        {
            base.SetItem(Index, (TCollectionItem)(object)Value);
        }
        protected internal override void Update(TCollectionItem Item)
        {
            base.Update(Item);
            // Without an owner, only the base collection's update runs.
            if ((Owner()) != null)
            {
                {
                    TCustomGridPanel __with1 = Owner();
                    {
                        // The recalculation flag is set before Realign, so the layout pass that
                        // follows sees it.
                        __with1.FRecalcCellSizes = true;
                        ((TWinControl)(object)__with1).Invalidate();
                        __with1.Realign();
                    }
                }
            }
        }
        public TCustomGridPanel Owner()
        {
            TCustomGridPanel __result;
            System.MarshalByRefObject ResultObj;
            ResultObj = (GetOwner());
            // A direct cast: a null owner stays null, but an owner of any other type throws
            // InvalidCastException.
            __result = (TCustomGridPanel)(object)ResultObj;
            return __result;
        }
        /// <summary>
        /// The indexer is exposed under the name Items and is hidden from the property browser.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TCellItem this[int Index]
        {
            get
            {
                TCellItem __result;
                __result = (GetItem(Index));
                return __result;
            }
            set
            {
                SetItem(Index, (TCellItem)value);
            }
        }
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaClass : TOwnedCollection.MetaTOwnedCollection
        {
            public MetaClass()
            {
                // Records the concrete type this metaclass creates and links it to the
                // TOwnedCollection metaclass as its parent.
                FInstanceTypeHandle = (typeof(TCellCollection)).TypeHandle;
                FClassParent = TOwnedCollection.MetaTOwnedCollection.Instance;
            }
            static MetaClass()
            {
                // Stores the single metaclass instance in azi, then makes sure TCellCollection's
                // own static constructor has run.
                azi = new TCellCollection.MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(TCellCollection)).TypeHandle);
            }
            /// <summary>
            /// Factory that builds a new TCellCollection with the given owner and item class,
            /// returned as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionItem.MetaTCollectionItem))]TCollectionItem.MetaTCollectionItem ItemClass)
            {
                object __result;
                __result = (new TCellCollection(AOwner, ItemClass));
                return __result;
            }
        }
    }
}
