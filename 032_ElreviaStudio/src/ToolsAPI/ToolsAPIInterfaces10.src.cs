using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;

namespace Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// This interface is implemented by components which want to control the way
    /// they are aligned and sized visually on the design surface.
    /// </summary>
    [ComVisible(true)]
    [Guid("1664F3A1-00B8-4349-A96E-99C678F9BE96")]
    public interface IOTAAlignable
    {
        /// <summary>
        /// This is the method which gets called to actually perform an alignment
        /// operation on components via the Report Designer user interface. This
        /// method may be called multiple times in situations where a component
        /// has been discarded due to a trial size effect.
        /// </summary>
        /// <param name="Affect">Affect type of align</param>
        void Align(OTAAffect Affect);
        /// <summary>
        /// This is the method which gets called to actually perform a sizing
        /// operation on components via the Report Designer user interface. This
        /// method may be called multiple times in situations where a component
        /// has been discarded due to a trial size effect.
        /// </summary>
        /// <param name="Affect">The sizing affect type to be performed</param>
        /// <param name="Value">If the affect type is sasAbsolute, use this
        /// to indicate number of twips to size by</param>
        void Size(OTASizeAffect Affect, int Value);
    }

    /// <summary>
    /// This interface is correlated with IOTAAlignable, and is used by the
    /// Report Designer to correctly initialize itself for report components
    /// for alignment and sizing operations
    /// </summary>
    [ComVisible(true)]
    [Guid("BF5AE0B5-0715-4EC7-BFA5-3922E10EDF3C")]
    public interface IOTAAlignableState
    {
        /// <summary>
        /// This is the method which gets called to retrieve the state of a
        /// component for an alignment operation.
        /// </summary>
        /// <param name="Affect">Specifies the alignment operation e.g. Edge Left/Top</param>
        /// <returns>The state of the component for the alignment operation.</returns>
        OTAAlignableState GetAlignAffectState(OTAAffect Affect);
        /// <summary>
        /// This is the method which gets called to retrieve the state of a
        /// component for a size operation.
        /// </summary>
        /// <param name="Affect">Specifies alignment operation e.g. Make Same Size</param>
        /// <returns>The state of the component for the size operation.</returns>
        OTAAlignableState GetSizeAffectState(OTASizeAffect Affect);
    }
}
