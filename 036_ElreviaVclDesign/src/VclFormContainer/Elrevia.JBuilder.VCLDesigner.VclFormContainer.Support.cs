/*
 * Declares a size-dimension enum and its flag set, where sdWidth = 1 and sdHeight = 2 combine to
 * 3, plus a component-destroyed event delegate.
 */
using System;
using System.ComponentModel;

namespace Elrevia.Vcl.Design.VclFormContainer
{
    public enum TSizeDimension : byte
    {
        sdWidth,
        sdHeight
    }

    [Serializable]
    [Flags]
    [Elrevia.Delphi.TSetElementType(typeof(TSizeDimension))]
    public enum TSizeDimensions : byte
    {
        sdWidth = 1,
        sdHeight = 2
    }

    internal delegate void TComponentDestroyedEvent(object Sender, Component AComponent);
}
