// Stands in for the native IDE core: the component library's short-cut job (016). Each text is
// read as the menu designer reads a short-cut typed into an item (TextToShortCut) and written
// back as a menu shows it (ShortCutToText). No resource table ships for the Consts unit, so the
// key captions are their resource names (SmkcCtrl, SmkcTab ...); keys without a fixed name (';',
// '[' ...) are named by the keyboard (MapVirtualKey, GetKeyNameText: the Win32 device stand-in).
using System;
using Menus = Elrevia.Vcl.Menus;

namespace IdeHost
{
    public static class Jobs016Menus
    {
        /// <summary>text ...: each text's short-cut value and the text written back from it.</summary>
        public static int ShortCut(string[] args)
        {
            if (args.Length == 0) { Console.Error.WriteLine("usage: shortcut text ..."); return 2; }
            foreach (string Text in args)
            {
                ushort Value = (ushort)Menus.Unit.TextToShortCut(Text);
                Console.WriteLine("{0}: 0x{1:X4} -> \"{2}\"", Text, Value, Menus.Unit.ShortCutToText((Elrevia.Vcl.Classes.TShortCut)Value));
            }
            return 0;
        }
    }
}
