/*
 * Bundles one language's services. Each property returns one of the other interfaces in this
 * namespace, such as child enumeration, identification, writing, validation and the element
 * factory. The methods parse source text and resolve type names or references to elements within a
 * scope.
 */
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common 
{
	/// <summary>
	/// Summary description for Helper.
	/// </summary>
	public interface Helper
	{
		ChildPerformer ChildPerformer 
		{
			get;
		}

		Identification Identification
		{get;}

		Characteristics Characteristics
		{get;}

		CodeDecorator CodeDecorator
		{get;}

		Write Write
		{get;}

		Deep Deep
		{get;}		

		IElementFactory IElementFactory
		{get;}

        Validation Validation
        { get; }

		LanguageType LanguageType
		{get;}

		/// <summary>
		/// Both parse methods take a file name, its text and a list of defines, and they return the
		/// root node with comments, errors and directives.
		/// </summary>
		IParseResult ParseWithoutBody(string filename, string text, string [] defines);
        IParseResult ParseWithBody(string filename, string text, string[] defines);

		IEnumerable ParseParameterListText(string text);
		
		SciElement Resolve(string typeName, SciScope scope);

		SciElement Resolve(SciType type, SciScope scope, SciObject owner);
		
		SciElement ResolveInheritance(string typeName, SciScope scope);
		
		SciElement ResolveInheritance(SciReference typeName, SciScope scope);
		
		SciElement ResolveInline(SciType type, SciObject owner);

		SciElement DeriveReferenceElement(SourceObjectBase Owner);
	}

}
