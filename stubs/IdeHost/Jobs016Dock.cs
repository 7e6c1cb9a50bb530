// Stands in for the native IDE core: the component library's dock tab set job (016). A dock tab
// set is made on one side of a form, as an IDE window's auto-hide strip, and windows are docked
// into it: each gets a tab and a slide-out panel. Here the DockTabSet unit's start runs (on the
// Win32 device stand-in) and the tab set's constructor draws its tab images on bitmaps, then stops
// at the image list that keeps them: its handle is a common control's (comctl32, Win32).
using System;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.DockTabSet;
using Elrevia.Vcl.ExtCtrls;

namespace IdeHost
{
    public static class Jobs016Dock
    {
        /// <summary>
        /// left|right|top|bottom name ...: a dock tab set aligned to that side; one panel per name
        /// docked into it; its tabs, then the first one shown.
        /// </summary>
        public static int DockTabSet(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("usage: docktabset left|right|top|bottom name ..."); return 2; }
            TAlign Side = (TAlign)Enum.Parse(typeof(TAlign), "al" + args[0], true);
            TDockTabSet TabSet;
            try { TabSet = new TDockTabSet(null); }
            catch (Exception E) when (E is DllNotFoundException || E is EntryPointNotFoundException)
            {
                Console.WriteLine("the dock tab set: its tab images' image list stops at {0} (Win32)", Jobs016.Win32Stop(E));
                return 1;
            }
            TabSet.Align = Side;
            for (int I = 1; I < args.Length; I++)
            {
                TPanel Client = new TPanel(null);
                Client.Caption = args[I];
                Client.ManualDock(TabSet, null, TAlign.alClient);
            }
            Console.WriteLine("dock tab set ({0}): {1} tabs", args[0], TabSet.Tabs.Count);
            for (int I = 0; I < TabSet.Tabs.Count; I++)
                Console.WriteLine("  {0}: {1}", I, TabSet.Tabs.get_Strings(I));
            TabSet.TabIndex = 0;
            Console.WriteLine("shown: {0}", TabSet.Tabs.get_Strings(TabSet.TabIndex));
            return 0;
        }
    }
}
