/*
 * Holds the message numbers a Control Panel applet entry point receives, CPL_INIT through
 * CPL_STARTWPARMS plus CPL_SETUP, and the two launch messages; the static constructor readies the
 * system, messages and windows units first.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
namespace Elrevia.Vcl.Cpl {
  public class Unit {
    public const ushort WM_CPL_LAUNCH = (ushort)2024;
    public const ushort WM_CPL_LAUNCHED = (ushort)2025;
    /// <summary>
    /// CPL_DYNAMIC_RES is 0 and is not a message like the rest; CPL_SETUP at 200 sits far outside
    /// the 1–9 run.
    /// </summary>
    public const byte CPL_DYNAMIC_RES = (byte)0;
    public const byte CPL_INIT = (byte)1;
    public const byte CPL_GETCOUNT = (byte)2;
    public const byte CPL_INQUIRE = (byte)3;
    public const byte CPL_SELECT = (byte)4;
    public const byte CPL_DBLCLK = (byte)5;
    public const byte CPL_STOP = (byte)6;
    public const byte CPL_EXIT = (byte)7;
    public const byte CPL_NEWINQUIRE = (byte)8;
    public const byte CPL_STARTWPARMS = (byte)9;
    public const byte CPL_SETUP = (byte)200;
    /// <summary>
    /// Unlike the common-dialog unit, this readies Messages before Windows.
    /// </summary>
    static Unit() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      Initialize();
    }
    
    public static void Initialize() {
    }
  }
}
