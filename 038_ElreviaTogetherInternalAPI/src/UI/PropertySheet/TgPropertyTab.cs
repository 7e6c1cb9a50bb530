/*
 * Property tab that borrows its icon and name from a standard PropertiesTab but builds its rows
 * itself: one descriptor per item of an item list, in list order.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.PropertyGridInternal;
using System.Windows.Forms.Design;
using System.Collections;

using System.Windows.Forms;
using System.Drawing;
namespace Elrevia.Together.InternalAPI.UI.PropertySheet
{
	internal class TgPropertyTab : PropertyTab
	{
		PropertiesTab tab;
		
		public TgPropertyTab() 
		{
			tab=new PropertiesTab();
		}


		public override Bitmap Bitmap
		{
			get { return tab.Bitmap; }
		}
         
		public override string TabName
		{
			get { return tab.TabName; }
		}

		public override PropertyDescriptorCollection GetProperties (object component, System.Attribute[] attrs) 
		{
			IPropertySheetItems propSheetItems = component as IPropertySheetItems;
			ArrayList arrList = new ArrayList();
			// A component that is not an item list gives an empty collection rather than its
			// reflected properties.
			if ( propSheetItems != null )
			{
				for(int i=0;i<propSheetItems.Count;i++)
				{
					IPropertySheetItem item = propSheetItems[i];
					arrList.Add(PropertySheetDescriptorFactory.CreatePropertySheetDescriptor(component,item));
				}    
			}
			
			PropertyDescriptor[] objArr = (PropertyDescriptor[])arrList.ToArray(typeof(PropertyDescriptor));    
			return new PropertyDescriptorCollection(objArr);
		}
	}
}
