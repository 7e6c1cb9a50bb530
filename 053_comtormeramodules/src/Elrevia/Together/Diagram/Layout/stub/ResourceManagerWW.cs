/*
 * Answers localized property lookups by returning the caller's default value unchanged. The module
 * and property names are ignored.
 */
using System;
using java.lang;
using java.io;
using java.util;
using com.ms.vjsharp.cor;
using com.tormera.modules.nlayout;

namespace Elrevia.Together.Diagram.Layout.stub
{

[JavaInterfaces("1;com/tormera/modules/nlayout/ResourceManager;")]
public class ResourceManagerWW : ResourceManager
{
	//comes from ResourceManager
	public virtual System.String getLocalizedPropertyValue(System.String moduleName, System.String proertyName, System.String defaultPropertyValue)
	{
		return defaultPropertyValue;
	}
}
}
