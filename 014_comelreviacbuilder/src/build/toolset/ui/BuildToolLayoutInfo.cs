/*
 * Describes where and how a layout group is placed: a page name, four integer placement values,
 * two float weights and an items-per-row count. Basic stores the values given to its constructor
 * and returns them unchanged. It has no setters, so an instance is fixed once built.
 */
#pragma warning disable 1591

namespace com.elrevia.cbuilder.build.toolset.ui
{
	
	public interface BuildToolLayoutInfo
	{
		System.String getPageName();

		int getX();

		int getY();

		int getWidth();

		int getHeight();

		float getWeightX();


		float getWeightY();

		int getItemsPerRow();

		public class Basic : BuildToolLayoutInfo
		{
            /// <summary>
            /// Nothing is checked, so a null page name and zero or negative sizes are stored as
            /// given.
            /// </summary>
            public Basic(string pageName, int x, int y, int width, int height, float weightx, float weighty, int itemsPerRow)
            {
				this.pageName = pageName;
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
				this.weightx = weightx;
				this.weighty = weighty;
				this.itemsPerRow = itemsPerRow;
			}
			virtual public string getPageName()
			{
				return pageName;
			}
			virtual public int getX()
			{
				return x;
			}
			virtual public int getY()
			{
				return y;
			}
			virtual public int getWidth()
			{
				return width;
			}
			virtual public int getHeight()
			{
				return height;
			}
			virtual public float getWeightX()
			{
				return weightx;

            }public virtual float getWeightY(){
                return weighty;

            }
            
			virtual public int getItemsPerRow()
			{
				return itemsPerRow;
			}
			private string pageName;
			private int x;
			private int y;
			private int width;
			private int height;
			private int itemsPerRow;
			private float weightx;
			private float weighty;
        }
    }
}
