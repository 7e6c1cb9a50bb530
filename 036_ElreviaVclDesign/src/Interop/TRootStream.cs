/*
 * Exposes a root's form file as a stream adapter that also carries a modification time through
 * IDatedStream. The constructor opens the file from the root and copies the root's time once;
 * after that the stored time changes only through SetModifyTime.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.IStreams;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.Design.Interop
{
    internal partial class TRootStream : TStreamAdapter, IDatedStream
    {
        internal int FModifyTime;
        protected internal int GetModifyTime()
        {
            return FModifyTime;
        }

		int IDatedStream.GetModifyTime()
		{
		    return GetModifyTime();
		}

		protected internal void SetModifyTime(int Time)
		{
		    FModifyTime = Time;
		}

		void IDatedStream.SetModifyTime(int Time)
		{
		    SetModifyTime(Time);
		}

        public TRootStream([In]IRoot ARoot)
            : base(ARoot.FormFileOpen(), TStreamOwnership.soOwned)
        {
            FModifyTime = ARoot.ModifyTime;
        }
    }
}
