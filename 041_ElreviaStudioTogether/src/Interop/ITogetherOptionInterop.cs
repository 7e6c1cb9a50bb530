using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;

namespace Elrevia.Studio.Together.Interop
{
    /// <description>
    /// Interface Of Options Interop
    /// </description>
    [Guid("5E8DB495-4B43-4731-BF61-B9A223489855")]
    [ComVisible(true)]
    public interface ITogetherOptionInterop
    {
        /// <description>
        /// Gets control by index
        /// </description>
        IInteropWindow GetInteropWindow(int index);

        /// <description>
        /// Gets caption
        /// </description>
        string GetCaption(int index);

        /// <description>
        /// Gets groupPath
        /// </description>
        string GetArea(int index);

        /// <description>
        /// Save control which index (current page in this case) 
        /// </description>
        void Save();

        /// <description>
        /// Gets count of controls
        /// </description>
        int GetCount();
    }
}
