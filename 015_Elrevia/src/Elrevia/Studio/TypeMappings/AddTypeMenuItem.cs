/*
 * A menu item that carries a Type alongside its caption and click handler, and exposes it
 * read-only through ItemType.
 */
using System;
using System.Windows.Forms;

namespace Elrevia.Studio.TypeMappings
{
	internal class AddTypeMenuItem : MenuItem
	{
		private Type itemType;

		public AddTypeMenuItem(string name, EventHandler handler, Type type) : base(name, handler)
		{
			this.itemType = type;
		}

		public Type ItemType
		{
			get
			{
				return this.itemType;
			}
		}
	}
}
