/*
 * Declares an empty class with no members or behavior.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;


namespace Elrevia.Studio.Together
{
  public class ColorEditor
  {
  }
}
