/*
 * Holds the state objects used as callbacks while walking menu item trees. TMenuFinder searches an
 * item and its descendants for a command ID, submenu handle or shortcut and records the match in
 * FoundItem. TOleMenuPopulator appends items whose group index is listed in Groups to SharedMenu
 * and counts them per group in Widths. TAccelTableBuilder walks the items of selected groups twice
 * through Unit.IterateMenus, first from a zero count and then into an array of that size, and
 * builds a Windows accelerator table from the result. Each class's Delphi-style object members
 * forward to TObjectHelper.
 */
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using TClass = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl.Menus
{
    internal partial class TMenuFinder
    {
        /// <summary>
        /// Value is the key to search for, and Kind says which item property it is compared with;
        /// set both before calling Find.
        /// </summary>
        public int Value;
        public TFindItemKind Kind;

        /// <summary>
        /// Depth-first search: the item itself is tested before its children, and the first match
        /// stops the search and is stored in FoundItem. For example, with Kind fkCommand and Value
        /// 12, the first child whose Command is 12 is found and its later siblings are not visited.
        /// </summary>
        public bool Find(TMenuItem Item)
        {
            int I;
            bool Result = false;
            // fkHandle needs a non-null acy, so items without one never match by handle.
            // fkShortCut compares Value with ShortCut cast to ushort.
            if ((Kind == TFindItemKind.fkCommand && Value == Item.Command) || (Kind == TFindItemKind.fkHandle && Item.acy != null && Value == (int)Item.acy.Value) || (Kind == TFindItemKind.fkShortCut && Value == (ushort)Item.ShortCut))
            {
                FoundItem = Item;
                Result = true;
            }
            else
                for (I = 0; I < Item.GetCount(); I++)
                    if (Find(Item[I]))
                    {
                        Result = true;
                        break;
                    }
            return Result;
        }

        /// <summary>
        /// The object-model members below only forward to TObjectHelper; the static ones take
        /// MetaClass in place of an instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public static global::System.String ClassName(TMenuFinder.MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TMenuFinder.MetaClass Self, [In()] global::System.String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TMenuFinder.MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static global::System.Type ClassInfo(TMenuFinder.MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TMenuFinder.MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TMenuFinder.MetaClass Self, [In()] global::System.String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static global::System.String MethodName(TMenuFinder.MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In()] global::System.String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TMenuFinder()
        {
            // Runs the Menus unit's class constructor before TMenuFinder is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
        }

        public TMenuFinder()
        {
        }
    }

    internal partial class TOleMenuPopulator
    {
        /// <summary>
        /// SharedMenu is the menu handle that items are appended to. Widths is indexed by group
        /// index, not by position in Groups, so it needs more entries than the largest group index
        /// that matches.
        /// </summary>
        public uint SharedMenu;
        public int[] Groups;
        public int[] Widths;
        public bool MenuRightToLeft;

        /// <summary>
        /// Appends the item once for every entry in Groups equal to its GroupIndex, so a value
        /// listed twice appends and counts the item twice. With null or empty Groups nothing
        /// happens. Returns false on every path.
        /// </summary>
        public bool AddOle2(TMenuItem Item)
        {
            int I;
            for (I = 0; I < ((Groups != null) ? Groups.Length : 0); I++)
                if ((Item.GroupIndex == Groups[I]))
                {
                    // The count goes to the slot named by the group index itself; for example,
                    // GroupIndex 2 increments Widths[2].
                    Widths[(int)Item.GroupIndex]++;
                    Item.AppendTo(SharedMenu, MenuRightToLeft);
                }
            return false;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public static global::System.String ClassName(TOleMenuPopulator.MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TOleMenuPopulator.MetaClass Self, [In()] global::System.String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TOleMenuPopulator.MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static global::System.Type ClassInfo(TOleMenuPopulator.MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TOleMenuPopulator.MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TOleMenuPopulator.MetaClass Self, [In()] global::System.String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static global::System.String MethodName(TOleMenuPopulator.MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In()] global::System.String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TOleMenuPopulator()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
        }

        public TOleMenuPopulator()
        {
        }
    }
    
    internal partial class TAccelTableBuilder
    {
        /// <summary>
        /// Groups selects which items contribute. NumAccels and AccelIndex are shared with
        /// ProcessAccels across both walks, AccelList is sized between the walks, and AccelHandle
        /// receives the built table, or 0 when there were no accelerators.
        /// </summary>
        public int[] Groups;
        public int NumAccels;
        public tagACCEL[] AccelList;
        public int AccelIndex;
        public uint AccelHandle;

        /// <summary>
        /// Calls ProcessAccels at most once per item, on the first matching group, so a group
        /// listed twice does not process the item twice. Returns false on every path.
        /// </summary>
        public bool ProcessAccelItems(TMenuItem Item)
        {
            int I;
            for (I = 0; I < ((Groups != null) ? Groups.Length : 0); I++)
                if ((Item.GroupIndex == Groups[I]))
                {
                    this.ProcessAccels(Item);
                    break;
                }
            return false;
        }

        /// <summary>
        /// Walks the same items twice: the first walk starts with NumAccels 0 and AccelIndex -1,
        /// and the second with AccelIndex 0 after AccelList has been sized to NumAccels, so both
        /// walks must see the same items. For example, if the first walk leaves NumAccels at 3,
        /// AccelList gets 3 entries and the table is created from 3.
        /// </summary>
        public void CalcAccel(TMenuItem Items)
        {
            this.NumAccels = 0;
            this.AccelIndex = -1;
            Unit.IterateMenus(new TIterator(this.ProcessAccelItems), Items.ads, Items);
            // Reset to 0 so that items with no accelerators end with no table handle.
            this.AccelHandle = 0;
            if ((this.NumAccels!=0))
            { Array.Resize(ref this.AccelList, System.Math.Max(this.NumAccels, 0));
                this.AccelIndex = 0;
                Unit.IterateMenus(new TIterator(this.ProcessAccelItems), Items.ads, Items);
                this.AccelHandle = Windows.Unit.CreateAcceleratorTable(this.AccelList, this.NumAccels);
            }
            return;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public static global::System.String ClassName(TAccelTableBuilder.MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TAccelTableBuilder.MetaClass Self, [In()] global::System.String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TAccelTableBuilder.MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static global::System.Type ClassInfo(TAccelTableBuilder.MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TAccelTableBuilder.MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TAccelTableBuilder.MetaClass Self, [In()] global::System.String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static global::System.String MethodName(TAccelTableBuilder.MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In()] global::System.String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TAccelTableBuilder()
        {
            // Runs the Menus unit's class constructor before TAccelTableBuilder is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
        }

        public TAccelTableBuilder()
        {
        }
    }
}
