/*
 * Wraps a deserialized initial value, passing its text and platform to the base class.
 */
using com.elrevia.cbuilder.build.toolset.basic;
namespace com.elrevia.cbuilder.build.toolset.xml
{
	public class XMLBuildToolMacroInitialValue:BasicBuildToolMacroInitialValue
	{
		public XMLBuildToolMacroInitialValue(initialvalue v):base(v.text, v.platform)
		{
		}
	}
}
