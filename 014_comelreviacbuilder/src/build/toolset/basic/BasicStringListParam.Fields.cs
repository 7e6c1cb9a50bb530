/*
 * Holds the param's strings; with no initializer, the list starts null.
 */
namespace com.elrevia.cbuilder.build.toolset.basic
{
	public partial class BasicStringListParam
	{
		private System.Collections.ArrayList strings;
	}
}
