// The menu and menu item halves of the embedded designer's VCL side, which its classes implement
// and their callers reach through Supports; no file declared them.
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Design.VCLMenu
{
  public interface IVCLWin32Menu
  {
    TMenu Menu { get; set; }
  }

  public interface IVCLWin32MenuItem
  {
    TMenuItem MenuItem { get; set; }
  }
}
