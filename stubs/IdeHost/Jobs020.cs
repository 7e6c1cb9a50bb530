// Stands in for the native IDE core: the jobs of the extra controls' FileCtrl unit (020). The
// file controls and the select-directory dialog call the unit's functions as the IDE's dialogs
// do: whether a folder is there, making a folder and those above it, and a long path shortened
// to a width measured in a font (on the screen device's canvas, the device stand-in here), and
// the unit's select-directory dialog, which stops at its window.
using System;
using Elrevia.Vcl.FileCtrl;

namespace IdeHost
{
    public static class Jobs020
    {
        /// <summary>folder [width]: the FileCtrl functions on paths made under the folder.</summary>
        public static int FileCtrl(string[] args)
        {
            if (args.Length < 1 || args.Length > 2) { Console.Error.WriteLine("usage: filectrl folder [width]"); return 2; }
            int Width = args.Length == 2 ? int.Parse(args[1]) : 120;
            string Deep = System.IO.Path.Combine(args[0], "one", "two", "three");
            Console.WriteLine("DirectoryExists({0}) = {1}", Deep, Unit.DirectoryExists(Deep));
            Console.WriteLine("ForceDirectories({0}) = {1}", Deep, Unit.ForceDirectories(Deep));
            Console.WriteLine("DirectoryExists({0}) = {1}", Deep, Unit.DirectoryExists(Deep));
            var Bitmap = new Elrevia.Vcl.Graphics.TBitmap();
            var Canvas = Bitmap.Canvas;
            string Long = @"c:\Program Files\Elrevia\Studio\Projects\Samples\Components\readme.txt";
            Console.WriteLine("font {0} {1}pt: {2} is {3} wide", Canvas.Font.Name, Canvas.Font.Size, Long, Canvas.TextWidth(Long));
            string Short = Unit.MinimizeName(Long, Canvas, Width);
            Console.WriteLine("MinimizeName(.., {0}) = {1} ({2} wide)", Width, Short, Canvas.TextWidth(Short));
            // The file controls as a form designer links them: a directory list box that shows
            // its folder's tree and tells a file list box, whose items are its list window's.
            try
            {
                var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
                var Files = new TFileListBox(Form);
                Files.Parent = Form;
                var Dirs = new TDirectoryListBox(Form);
                Dirs.Parent = Form;
                Dirs.FileList = Files;
                Dirs.Directory = Deep;
                Console.WriteLine("directory list box on {0}, file list box on {1}", Dirs.Directory, Files.Directory);
            }
            catch (Exception E)
            {
                Console.WriteLine("file controls stop: {0}: {1}", E.GetType().Name, E.Message);
            }
            // The unit's own select-directory dialog, as a file control's browse button opens it:
            // a modal form, whose window is Win32.
            string Dir = Deep;
            try
            {
                Console.WriteLine("SelectDirectory = {0}, {1}", Unit.SelectDirectory(ref Dir, TSelectDirOpts.sdAllowCreate | TSelectDirOpts.sdPrompt, 0), Dir);
            }
            catch (Exception E)
            {
                Console.WriteLine("SelectDirectory stops: {0}: {1}", E.GetType().Name, E.Message);
            }
            return 0;
        }

        /// <summary>file: a media player on a form, as a form designer drops it, opened on the file
        /// and played; the device's commands are MCI calls (winmm, Win32).</summary>
        public static int MediaPlayer(string[] args)
        {
            if (args.Length != 1) { Console.Error.WriteLine("usage: mediaplayer file"); return 2; }
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            var Player = new Elrevia.Vcl.MPlayer.TMediaPlayer(Form);
            Player.FileName = args[0];
            Console.WriteLine("media player {0} x {1}, buttons {2}, device {3}, file {4}", Player.Width, Player.Height, Player.VisibleButtons, Player.DeviceType, Player.FileName);
            try
            {
                Player.Play();
            }
            catch (Elrevia.Vcl.MPlayer.EMCIDeviceError E)
            {
                Console.WriteLine("Play before Open: {0}", E.Message);
            }
            try
            {
                Player.Open();
                Console.WriteLine("opened: capabilities {0}", Player.Capabilities);
                Player.Play();
                Console.WriteLine("playing: error {0}", Player.Error);
            }
            catch (Exception E)
            {
                Console.WriteLine("Open stops: {0}: {1}", E.GetType().Name, E.Message);
            }
            return 0;
        }

        /// <summary>[service topic item]: a DDE server conversation and item on one form, and a
        /// client conversation and item on another linked to them, as a form designer sets them up;
        /// the client opens its link and reads the item. The DdeMan unit's start makes the DDE
        /// manager, whose DDEML calls are Win32.</summary>
        public static int Dde(string[] args)
        {
            string Service = args.Length > 0 ? args[0] : "IdeHost", Topic = args.Length > 1 ? args[1] : "DdeServerConv1", Item = args.Length > 2 ? args[2] : "DdeServerItem1";
            try
            {
                var ServerForm = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
                var Server = new Elrevia.Vcl.DdeMan.TDdeServerConv(ServerForm);
                Elrevia.Vcl.Classes.TComponentHelper.set_Name(Server, Topic);
                var ServerItem = new Elrevia.Vcl.DdeMan.TDdeServerItem(ServerForm);
                ServerItem.ServerConv = Server;
                ServerItem.Text = "served text";
                var ClientForm = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
                var Client = new Elrevia.Vcl.DdeMan.TDdeClientConv(ClientForm);
                Client.ConnectMode = Elrevia.Vcl.DdeMan.TDataMode.ddeManual;
                Console.WriteLine("SetLink({0}, {1}) = {2}", Service, Topic, Client.SetLink(Service, Topic));
                var ClientItem = new Elrevia.Vcl.DdeMan.TDdeClientItem(ClientForm);
                ClientItem.DdeConv = Client;
                ClientItem.DdeItem = Item;
                Console.WriteLine("OpenLink = {0}, {1} = {2}", Client.OpenLink(), Item, ClientItem.Text);
            }
            catch (Exception E)
            {
                while (E.InnerException != null) E = E.InnerException;
                Console.WriteLine("DDE stops: {0}: {1}", E.GetType().Name, E.Message);
            }
            return 0;
        }
    }
}
