// Stands in for the native IDE core: the component library's list action job (016). A static list
// action is made as a form's designer makes it, its items given, sorted and picked (a linked list
// view or combo box, which would show them, is a Win32 window, not made here). The ListActns
// unit's start runs first (the Graphics unit's on the Win32 device stand-in).
using System;
using Elrevia.Vcl.ListActns;

namespace IdeHost
{
    public static class Jobs016Lists
    {
        /// <summary>
        /// [case] caption[:image] ...: a static list action with one item per argument, sorted by
        /// caption (with case when the first argument is "case"); each item, then the first item
        /// picked.
        /// </summary>
        public static int ListAction(string[] args)
        {
            bool CaseSensitive = args.Length > 0 && args[0] == "case";
            int First = CaseSensitive ? 1 : 0;
            if (args.Length <= First) { Console.Error.WriteLine("usage: listaction [case] caption[:image] ..."); return 2; }
            TStaticListAction Action = new TStaticListAction(null);
            for (int I = First; I < args.Length; I++)
            {
                string[] Parts = args[I].Split(':');
                TListControlItem Item = Action.Items.Add();
                Item.Caption = Parts[0];
                if (Parts.Length > 1) Item.ImageIndex = int.Parse(Parts[1]);
            }
            Action.Items.CaseSensitive = CaseSensitive;
            Action.Items.SortType = TListItemsSortType.stText;
            Console.WriteLine("list action: {0} items, sorted by caption{1}", Action.Count, CaseSensitive ? " with case" : "");
            for (int I = 0; I < Action.Count; I++)
                Console.WriteLine("  {0}: {1} (image {2})", I, Action[I], Action.Items[I].ImageIndex);
            Action.ItemIndex = 0;
            Console.WriteLine("picked: {0}", Action.ItemIndex < 0 ? "none" : Action[Action.ItemIndex]);
            return 0;
        }
    }
}
