/*
 * Declares UniqueTypeMarker, a subclass of TUniqueTypeModifier that adds no members of its own.
 */
namespace Elrevia.Vcl.Design
{
    using System.Drawing.Design;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design.ColnEdit;
    using Elrevia.Vcl.Design.Extctrls;
    using Elrevia.Vcl.Design.GraphEdit;
    using Elrevia.Vcl.Design.ImgEdit;
    using Elrevia.Vcl.Design.ImpIntf;
    using Elrevia.Vcl.Design.ImpPrjIntf;
    using Elrevia.Vcl.Design.Menus;
    using Elrevia.Vcl.Design.StdCtrls;
    using Elrevia.Vcl.Design.TypInfo;
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Vcl.Units;
    using CollEditForm;
    using Controls;
    using DSnap;
    using FileCtrl;
    using FilEditF;
    using GraphCtrls;
    using ListActns;
    using ListEdit;
    using Mask;
    using MMEditorEx;
    using PageCtrlEx;
    using Printers;

    /// <summary>
    /// All behaviour comes from TUniqueTypeModifier, so any change to the base type applies here
    /// unchanged.
    /// </summary>
    public class UniqueTypeMarker : TUniqueTypeModifier
    {
    }
}
