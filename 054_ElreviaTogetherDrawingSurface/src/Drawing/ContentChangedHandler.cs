/*
 * Delegate that passes a changed content rectangle and a flag named repaintAll.
 */
using System.Drawing;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface.Drawing
{
    public delegate void ContentChangedHandler (Rectangle contentDamage, bool repaintAll);
}
