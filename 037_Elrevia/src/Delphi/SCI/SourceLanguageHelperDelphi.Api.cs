using System;
using System.Collections;
using Elrevia.SCI;

// The members of 076's SciLanguageHelper that SourceLanguageHelperDelphi, written against
// another version of the API, did not hold (as 077's ClsLanguageHelper.Api.cs adds to its helper).
namespace Elrevia.Delphi.SCI
{
	internal partial class SourceLanguageHelperDelphi
	{
		SciType SciLanguageHelper.MakeArrayType(SciType type, int rank)
		{
			return null;
		}

		SciType SciLanguageHelper.GetDefaultType(SciProject project)
		{
			return null;
		}

		SciComment SciLanguageHelper.GetLineComment(SciObject obj)
		{
			return null;
		}

		IEnumerable SciLanguageHelper.GetAllComent(SciFile file)
		{
			return new object[0];
		}

		SciTextPositions SciLanguageHelper.GetAllAttributeSectionsPositions(SciObject element)
		{
			return new SciTextPositions();
		}

		void SciLanguageHelper.SetAllAttributeSectionsText(SciObject element, string newText)
		{
			throw new NotSupportedException();
		}

		SciMethod SciLanguageHelper.GetImplicitConstructor(SciClass clazz)
		{
			return null;
		}

		string SciLanguageHelper.GetNamespaceDeclPostfix(SciNamespaceDeclaration nsd)
		{
			return null;
		}

		IEnumerable SciLanguageHelper.GetParametrizedReferenceParamets(SciReference type)
		{
			return new object[0];
		}

		SciReference SciLanguageHelper.GetParametrizedReferenceName(SciReference reference)
		{
			return reference;
		}

		SciReference SciLanguageHelper.GetReferenceLeftPartOfMemeberAccess(SciReference sciReference)
		{
			return null;
		}

		string SciLanguageHelper.GetReferenceNamespaceAliaseQualifier(SciReference sciReference)
		{
			return null;
		}

		IEnumerable SciLanguageHelper.GetInheritances(SciClassPart cp)
		{
			return new object[0];
		}

		/// <summary>
		/// Names here have no aliases: an alias gives no name and a name is its own alias.
		/// </summary>
		string SciLanguageHelper.GetQNByAlias(string alias)
		{
			return null;
		}

		string SciLanguageHelper.GetAliasByQN(string qn)
		{
			return qn;
		}

		SciInterfaceMemberList SciLanguageHelper.GetInterfaceMemberList(SciMember method)
		{
			return null;
		}

		string SciLanguageHelper.ConvertToLanguageForm(SciType type, SciScope scope)
		{
			return type == null ? null : ((SciObject)type).GetText();
		}

		string SciLanguageHelper.ConvertToLanguageForm(SciElement element, SciScope scope)
		{
			return element == null ? null : element.QualifiedName;
		}

		SciMember SciLanguageHelper.PasteNewMember(SciElementKind kind, SciClass dest, Hashtable options)
		{
			throw new NotSupportedException();
		}

		SciClass SciLanguageHelper.PasteNewClass(SciElementKind kind, SciContainer dest, Hashtable options)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// No element of this model is virtual: each stands for itself.
		/// </summary>
		IEnumerable SciLanguageHelper.EnumerateRealObjects(SciElement virtualElement)
		{
			return new SciElement[] { virtualElement };
		}

		IEnumerable SciLanguageHelper.GetClassPartConstraints(SciClassPart classPart)
		{
			return new object[0];
		}

		/// <summary>
		/// A Pascal class is one element, never split in parts.
		/// </summary>
		bool SciLanguageHelper.hasClassParts
		{
			get { return false; }
		}
	}
}
