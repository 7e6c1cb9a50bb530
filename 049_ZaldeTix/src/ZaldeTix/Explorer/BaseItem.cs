/*
 * Base for items built from one INI section. The constructor copies the given pairs, so later
 * changes to the source collection, such as a reader clearing it, do not reach the item.
 */
namespace ZaldeTix.Explorer
{
	using System;
	using System.Collections.Specialized;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Summary description for BaseItem.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("C8279C82-A7A5-3A4A-91E4-BAAAF78B56E6")]
	[ComVisible(true)]
	public class BaseItem
	{
		private NameValueCollection _nameValues;

		public BaseItem(NameValueCollection source)
		{
			_nameValues = new NameValueCollection(source);
		}

		public NameValueCollection NameValues
		{
			get
			{
				return _nameValues;
			}
		}
	}
}
