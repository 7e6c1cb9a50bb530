/*
 * Extends the resource handle wrapper with a ShareImages flag that is read and written directly,
 * with no further checks.
 */
using System.ComponentModel;

using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ImgList
{
    public class TImageListHandle : TResHandleWrapper
    {
        #region Accessors

        /// <summary>
        /// Indicates whether the images are shared.
        /// </summary>
        [Browsable(false)]
        public bool ShareImages { get { return FShareImages; } set { FShareImages = value; } }

        #endregion

        #region Fields

        internal bool FShareImages;

        #endregion
    }
}
