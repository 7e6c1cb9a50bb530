/*
 * Builds a required-macro definition from its deserialized XML element, copying its flags, type,
 * limit and platform and wrapping each initial value.
 */
using System;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.toolset.basic;
namespace com.elrevia.cbuilder.build.toolset.xml
{
	
	public class XMLBuildToolMacro:BasicBuildToolMacro
	{
		public XMLBuildToolMacro(requiredmacro m):base(m.name, m.desc)
		{
			isGlobal = m.@global;
			extEnvTrumps = m.envtrumps;
			type = m.type;
			// Int32.Parse throws when limit is missing or not numeric.
			limit = System.Int32.Parse(m.limit);
			platform = m.platform;
			initialvalue[] iv = m.initialvalue;
			if (iv != null && iv.Length > 0)
			{
				for (int j = 0; j < iv.Length; j++)
				{
					addInitialValue(new XMLBuildToolMacroInitialValue(iv[j]));
				}
			}
		}
	}
}
