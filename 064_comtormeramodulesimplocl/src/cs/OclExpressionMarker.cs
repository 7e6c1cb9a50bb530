using System;
using java.lang;

namespace com.tormera.modules.impl.ocl.cs
{
    #region OclExpressionMarker
    /// <summary>
    /// Represents a marker for OCL Expression CS.
    /// </summary>
    public interface OclExpressionMarker : java.lang.Comparable
    {

        /// <summary>
        /// OCL expression marker constants, used for the creation of new markers.
        /// </summary>
        public class Constants
        {
            /// <summary>
            /// Specifies a OCL keyword marker.
            /// </summary>
            public static OclExpressionMarkerType TYPE_KEYWORD = new OclExpressionMarkerType();

            /// <summary>
            /// Specifies a compile error marker.
            /// </summary>
            public static OclExpressionMarkerType TYPE_ERROR = new OclExpressionMarkerType();
        }

        /// <summary>
        /// Defines a type of the marker, which affects a color of displayed text sequence.
        /// </summary>
        public class OclExpressionMarkerType
        {
        }

        /// <summary>
        /// Gets a message from this marker. The type of message can vary
        /// depending on the type of the marker. It can be the error message or a keyword string.
        /// </summary>
        /// <returns>A message carried by this marker.</returns>
        string getMessage();

        /// <summary>
        /// Gets an absolute position of the first symbol in this marker in the OCL Expression CS.
        /// Text coordinates are not taking into acount header text, so first character of the
        /// expression text will at position 0, no matter what text was specified in the constraint
        /// header.
        /// </summary>
        /// <returns>A position of first symbol represented by this marker without regards to the
        /// constraint header text.</returns>
        int getAbsoluteStart();

        /// <summary>
        /// Gets an absolute position just after the last symbol in this marker. It's equal to
        /// first symbol index of the next expression marker.
        /// </summary>
        /// <returns>A position just after the last symbol of this marker.</returns>
        int getAbsoluteEnd();

        /// <summary>
        /// Gets one relative number of row represented by this marker.
        /// </summary>
        /// <returns>One-based number of the row at wich this marker is specified.</returns>
        int getLineNumber();

        /// <summary>
        /// Indicates if this marker should carry over any text in the output.
        /// </summary>
        /// <returns><code>True</code> if this marker should be used to eliminate text from the output.
        /// <code>False</code> othewise.</returns>
        bool hideText();

        /// <summary>
        /// Gets a position of the first symbol in this marker.
        /// </summary>
        /// <returns>A position of the first symbol represented by this marker.</returns>
        int getStartColumn();

        /// <summary>
        /// Gets a position just after the last symbol in this marker.
        /// </summary>
        /// <returns>A position just after the last symbol of this marker.</returns>
        int getEndColumn();

        /// <summary>
        /// Shifts this marker position fowrard or backward.
        /// </summary>
        /// <param name="offset">the value to shift position on. May be negative.</param>
        void shift(int offset);

        /// <summary>
        /// Gets a type of this error maker. Type of OCL expression marker affects the behaviour of the
        /// OCL expression CS and representation method of the text CS text.
        /// </summary>
        /// <returns>Instance of the OclExpressionMarkerType.</returns>
        OclExpressionMarkerType getType();
    }
    #endregion
}
