/*
 * Declares the handler types for clicks on list view columns; both receive the sender and the
 * clicked TListColumn.
 */
namespace Elrevia.Vcl.ComCtrls {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Themes;
    using Elrevia.Vcl.GraphUtil;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.WinUtils;
    
    public delegate void TLVColumnClickEvent(object Sender, TListColumn Column);
    
    /// <summary>
    /// The right-click form also passes the click point as a TPoint.
    /// </summary>
    public delegate void TLVColumnRClickEvent(object Sender, TListColumn Column, TPoint Point);
}
