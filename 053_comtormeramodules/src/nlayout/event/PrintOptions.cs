/*
 * Holds page and field sizes, each settable as a whole Dimension or by width and height
 * separately, and readable both ways.
 */
namespace com.tormera.modules.nlayout.@event
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface PrintOptions
	{
		void   setPageSize(java.awt.Dimension size);

		void   setPageWidth(int width);

		void   setPageHeight(int height);

		java.awt.Dimension getPageSize();

		int  getPageWidth();

		int  getPageHeight();

		void   setFieldSize(java.awt.Dimension size);

		void   setFieldWidth(int width);

		void   setFieldHeight(int height);

		java.awt.Dimension getFieldSize();

		int  getFieldWidth();

		int  getFieldHeight();
	}
}
