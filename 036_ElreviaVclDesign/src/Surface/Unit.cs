/*
 * Declares an empty Unit class: nothing here holds state or runs, and the imported namespaces add
 * no members to it.
 */
namespace Elrevia.Vcl.Design.Surface;

using Elrevia.Delphi;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.IniFiles;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Design.LibHelp;

public class Unit
{
}
