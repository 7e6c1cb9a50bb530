/*
 * Declares an enumeration interface that extends java.util.Enumeration with a method returning
 * System.String values.
 */
namespace com.elrevia.tg.sci.enums
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/util/Enumeration;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface StringEnumeration : java.util.Enumeration
	{
		System.String nextString();
	}
}
