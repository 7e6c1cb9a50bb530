/*
 * Turns a type name into a class in two steps. It first builds a type through the bound scope's
 * project generic factory, then resolves that type with the project's language helper inside the
 * same scope.
 */
using System;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util.sci
{
	public class TypeNameResolverNet2
	{
/**
	 * Field scope
	 */
		private SciScope scope; //bound scope
		public TypeNameResolverNet2(SciScope cls) : base()
		{
			scope = cls;
		} //ctor

		public virtual SciClass resolveName(System.String name)
		{
			TypeNameResolverNet2 that = this;
			// createType swallows a factory exception and returns null, so a name the factory
			// rejects makes this return null instead of throwing.
			SciType resType = that.createType(name);
			if (resType == null)
			{
				return null;
			}
			return that.resolveType(resType);
		} //resolveName

		private SciType createType(System.String name)
		{
			SciGenericFactory factory = scope.getProject().getGenericFactory();
			SciType type = null;
			try
			{
				type = factory.newType(name);
			} //try
			catch (SciGenericFactoryException)
			{
			} //catch
			return type;
		} //createType

		private SciClass resolveType(SciType resType)
		{
			SciLanguageHelper lh = scope.getProject().getLanguageHelper();
			SciElement el = lh.resolveType(resType, scope);
			// A null element passes through the cast as null, while an element that is not a
			// SciClass makes the cast throw.
			return (SciClass)el;
		} //resolveType
	}
}
