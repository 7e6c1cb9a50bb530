/*
 * Holds lookup tables for action-bar controls and menus in two static classes, and makes a fixed
 * set of other units' static constructors run before either class is used. Each static constructor
 * runs the listed class constructors in order and then calls its own class's Initialize, which is
 * empty here. Loading either class therefore mainly ensures its dependencies are set up first.
 * StdActnMenus also runs the constructor of ActnCtrls, so first use of StdActnMenus sets up
 * ActnCtrls as well.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using System.Resources;

namespace Elrevia.Vcl.Units
{
  public sealed class ActnCtrls
  {
    #region LocalVariables
    internal static readonly int[] Offset = { 0, 1 };
    /// <summary>
    /// BtnAlignment and ArrowDirection list their entries in matching order, so the same index
    /// pairs alRight with sdRight, alLeft with sdLeft, alBottom with sdDown and alTop with sdUp;
    /// reordering one without the other breaks that pairing.
    /// </summary>
    internal static readonly TAlign[] BtnAlignment = { TAlign.alRight, TAlign.alLeft,
      TAlign.alBottom, TAlign.alTop };
    internal static readonly TScrollDirection[] ArrowDirection = { TScrollDirection.sdRight,
      TScrollDirection.sdLeft, TScrollDirection.sdDown, TScrollDirection.sdUp };
    #endregion LocalVariables
    #region Procedures
    #region Initialize
    /// <summary>
    /// The body is empty, so the static constructor's call to it adds nothing beyond the dependency
    /// setup above it.
    /// </summary>
    public static void Initialize()
    {
    }
    #endregion Initialize
    #endregion Procedures
    #region Constructor
    /// <summary>
    /// RuntimeHelpers.RunClassConstructor runs a type's static constructor at most once. If that
    /// constructor is already running on this thread, as happens when units reference each other,
    /// the call returns at once. The order of these calls therefore decides which units are ready
    /// before Initialize.
    /// </summary>
    static ActnCtrls()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Graphics).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ToolWin).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (ActnMan).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Buttons).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.StdCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ComCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Contnrs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.GraphUtil).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.ExtCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Menus).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Forms).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.Consts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.ActnList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.ExtActns).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (ActnMenus).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Types).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ListActns).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ActnColorMaps).TypeHandle);
      Initialize();
    }
    #endregion Constructor
  }
  public sealed class StdActnMenus
  {
    #region LocalVariables
    /// <summary>
    /// These readonly fields fix only the array reference: code in this assembly can still
    /// overwrite the entries, which would change the values for every reader.
    /// </summary>
    internal static readonly int[] FillStyles = { 0x0800, 0 };
    internal static readonly int[] FrameStyle = { 4, 2 };
    internal static readonly int[] EdgesOffset = { 0, 1 };
    #endregion LocalVariables
    #region Procedures
    #region RegisterStandardMenus
    /// <summary>
    /// The body is empty, so calling this registers nothing.
    /// </summary>
    public static void RegisterStandardMenus()
    {
    }
    #endregion RegisterStandardMenus
    #region Initialize
    public static void Initialize()
    {
    }
    #endregion Initialize
    #endregion Procedures
    #region Constructor
    /// <summary>
    /// Unlike ActnCtrls, this list includes ActnCtrls itself, so its tables and dependencies are
    /// set up before Initialize runs here.
    /// </summary>
    static StdActnMenus()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Graphics).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Buttons).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ToolWin).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (ActnMenus).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (ActnMan).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (ActnCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Types).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Menus).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.ActnList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.GraphUtil).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Forms).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ActnColorMaps).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ImgList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Contnrs).TypeHandle);
      Initialize();
    }
    #endregion Constructor
  }
}
