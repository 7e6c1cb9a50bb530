/*
 * Boolean global property with TRUE and FALSE constants "1" and "0", the same strings
 * TargetPlatformManager uses for enabled flags. Its constructors and accessors, as shown, return
 * false and keep nothing.
 */
using System;
using com.elrevia.cbuilder.properties;

namespace com.elrevia.cbuilder.properties
{
	public class GlobalBooleanProperty:GlobalProperty
	{
		public const System.String TRUE = "1";
		public const System.String FALSE = "0";
		
		public GlobalBooleanProperty(System.String category, System.String name)
		{
		}
		
		public GlobalBooleanProperty(System.String category, System.String name, bool defaultValue)
		{
		}
		
		public virtual bool setBoolean(bool value)
		{
			return false;
		}
		
		public override bool setValue(System.String value)
		{
			return false;
		}
		
		public virtual bool getBoolean()
		{
			return false;
		}
		
		public virtual bool getDefaultValue()
		{
			return false;
		}
	}
}
