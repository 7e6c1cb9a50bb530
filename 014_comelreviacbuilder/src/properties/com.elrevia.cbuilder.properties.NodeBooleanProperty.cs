/*
 * Stores a boolean node property as the strings "1" and "0" through the base NodeProperty value
 * methods. The setters encode the bool and go through setValue, which rejects any other non-null
 * string; the getters read the value back and treat anything but "1" as false.
 */
using Elrevia.Studio.ToolsAPI;
using vjsharp = com.ms.vjsharp;

namespace com.elrevia.cbuilder.properties
{
	public class NodeBooleanProperty : com.elrevia.cbuilder.properties.NodeProperty
	{
		public const string TRUE = "1";

		public const string FALSE = "0";

		public NodeBooleanProperty(string category, string name) : base(category, name)
		{
		}

		public NodeBooleanProperty(string category, string name, bool defaultValue)
			: base(category, name, (!defaultValue) ? "0" : "1")
		{
		}

		public virtual bool setBoolean(com.elrevia.cbuilder.node.INode node, bool value)
		{
			return this.setBoolean(node, value, true);
		}

		public virtual bool setBoolean(com.elrevia.cbuilder.node.INode node, bool value, bool checkPersistence)
		{
			return this.setValue(node, ((!value) ? "0" : "1"), checkPersistence);
		}

		public virtual bool getBoolean(com.elrevia.cbuilder.node.INode node)
		{
			// Unlike the one-argument setter, which passes true, this passes false for
			// checkPersistence.
			return this.getBoolean(node, false);
		}

		public virtual bool getBoolean(com.elrevia.cbuilder.node.INode node, bool checkPersistence)
		{
			// A null or missing value reads as false, as does any string other than "1".
			return vjsharp.lang.StringImpl.equals("1", this.getValue(node, checkPersistence));
		}

		public override bool setValue(com.elrevia.cbuilder.node.INode node, string value, bool checkPersistence)
		{
			// Null is let through to the base, so it can be stored; a string such as "true" or "2"
			// throws instead.
			if (value == null || vjsharp.lang.StringImpl.equals("1", value) || vjsharp.lang.StringImpl.equals("0", value))
			{
				return base.setValue(node, value, checkPersistence);
			}
			throw new java.lang.IllegalArgumentException(GlobalResources.GetString("strBooleanForNonBoolean"));
		}

		public virtual bool getDefaultBooleanValue()
		{
			// A default that was never set, or is null, yields false.
			return vjsharp.lang.StringImpl.equals("1", this.getDefaultValue());
		}
	}
}
