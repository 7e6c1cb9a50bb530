/*
 * Holds a page size and a field size for printing as two Dimension references and exposes each one
 * whole or by width and height. The constructor and the whole-size setters keep the references
 * they are given, so the width and height setters change those same Dimension objects, and any
 * other holder of them sees the change. The width and height setters do nothing while the matching
 * size is null, but the width and height getters need it to be non-null; isValid reports whether
 * both sizes are set.
 */
namespace com.tormera.modules.impl.nlayout.@event
{
    using System;
    using com.tormera.modules.nlayout.@event;

    #region com.tormera.modules.impl.nlayout.event.PrintOptionsImpl

    /// <summary> Implementation of <code>PrintOptions</code> interface.
    /// </summary>
    public class PrintOptionsImpl : com.tormera.modules.nlayout.@event.PrintOptions
    {
        #region Field PrintOptionsImpl.myPageSize

        /// Size of the single page.
        private java.awt.Dimension myPageSize;
        #endregion

        #region Field PrintOptionsImpl.myFieldSize
        
        /// Size of all fields.
        private java.awt.Dimension myFieldSize;
        #endregion

        #region Constructor PrintOptionsImpl.PrintOptionsImpl(Dimension, Dimension)

        /// <summary> Creates a  new <code>PrintOptionsImpl</code>.
        /// </summary>
        /// <param name="pageSize"> the size of the single page.
        /// </param>
        /// <param name="fieldSize"> size of all fields.
        /// </param>
        public PrintOptionsImpl(java.awt.Dimension pageSize, java.awt.Dimension fieldSize)
        {
            myPageSize = pageSize;
            myFieldSize = fieldSize;
        }
        #endregion

        #region Method PrintOptionsImpl.setPageSize(Dimension)

        public virtual void setPageSize(java.awt.Dimension size)
        {
            myPageSize = size;
        }
        #endregion

        #region Method PrintOptionsImpl.setPageWidth(int)

        /// <summary>
        /// Writes into the stored Dimension itself rather than replacing it; with no page size set,
        /// the new width is dropped, not kept for later.
        /// </summary>
        public virtual void setPageWidth(int width)
        {
            if (myPageSize == null)
                return ;
            myPageSize.width = width;
        }

        #endregion
        
        #region Method PrintOptionsImpl.setPageHeight(int)

        public virtual void setPageHeight(int height)
        {
            if (myPageSize == null)
                return ;
            myPageSize.height = height;
        }

        #endregion
        
        #region Method PrintOptionsImpl.getPageSize()

        public virtual java.awt.Dimension getPageSize()
        {
            return myPageSize;
        }

        #endregion

        #region Method PrintOptionsImpl.getPageWidth()

        /// <summary>
        /// Reads the field of the stored Dimension directly, so call it only when getPageSize is
        /// non-null, for example after isValid returns true.
        /// </summary>
        public virtual int getPageWidth()
        {
            return myPageSize.width;
        }

        #endregion

        #region Method PrintOptionsImpl.getPageHeight()

        public virtual int getPageHeight()
        {
            return myPageSize.height;
        }

        #endregion

        #region Method PrintOptionsImpl.setFieldSize()

        public virtual void setFieldSize(java.awt.Dimension size)
        {
            myFieldSize = size;
        }

        #endregion

        #region Method PrintOptionsImpl.setFieldWidth()

        /// <summary>
        /// As with the page setters, a null field size makes this call do nothing.
        /// </summary>
        public virtual void  setFieldWidth(int width)
        {
            if (myFieldSize == null)
                return ;
            myFieldSize.width = width;
        }

        #endregion

        #region Method PrintOptionsImpl.setFieldHeight(int)

        public virtual void setFieldHeight(int height)
        {
            if (myFieldSize == null)
                return ;
            myFieldSize.height = height;
        }

        #endregion

        #region Method PrintOptionsImpl.getFieldSize()

        public virtual java.awt.Dimension getFieldSize()
        {
            return myFieldSize;
        }

        #endregion

        #region Method PrintOptionsImpl.getFieldWidth()

        public virtual int getFieldWidth()
        {
            return myFieldSize.width;
        }

        #endregion

        #region Method PrintOptionsImpl.getFieldHeight()

        public virtual int getFieldHeight()
        {
            return myFieldSize.height;
        }

        #endregion

        #region Method PrintOptionsImpl.isValid()

        public virtual bool isValid()
        {
            // True only when both sizes are non-null; their widths and heights are not checked, so
            // a 0 by 0 page still counts as valid.
            return myPageSize != null && myFieldSize != null ? true : false;
        }

        #endregion

        #region Method PrintOptionsImpl.toString()
        
        public override System.String ToString()
        {
            // A null size prints as null; for example, a page of 800 by 600 with no field size
            // gives PrintOptions: pageSize = (800, 600) ; fieldSize = null followed by a newline.
            System.String temp_pageSize = (myPageSize != null ? new System.Text.StringBuilder("(").Append(myPageSize.width).Append(", ").Append(myPageSize.height).Append(")").ToString() : "null");
            System.String temp_fieldSize = (myFieldSize != null ? new System.Text.StringBuilder("(").Append(myFieldSize.width).Append(", ").Append(myFieldSize.height).Append(")").ToString() : "null");
            return new System.Text.StringBuilder("PrintOptions: pageSize = ").Append(temp_pageSize).Append(" ; fieldSize = ").Append(temp_fieldSize).Append("\n").ToString();
        }
        #endregion
    }
    #endregion
}
