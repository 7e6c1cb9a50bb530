using System;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Common.Tuples;

namespace Elrevia.SCI.Impl.Common
{
	/// <summary>
	/// Characteristics - uses grammar specific 
	/// </summary>
	public interface Characteristics
	{
		/// <summary>
		/// gets the name of node in text
		/// </summary>
		/// <param name="o"> INode </param>
		/// <returns> name </returns>
		string GetName (INode o);

		/// <summary>
		/// gets the node properties governed by properies
		/// </summary>
		/// <param name="o"> INode </param>
		/// <returns> propertis </returns>
		SciPropertiesAsFlags GetProperties (INode o);

		/// <summary>
		/// gets the text positions of node
		/// </summary>
		/// <param name="o"> INode </param>
		/// <returns> node text positions </returns>
		SciTextPositions GetPositions (INode o);

		/// <summary>
		/// returns the node that corresponds to type descriptor node
		/// </summary>
		/// <param name="o"> INode </param>
		/// <returns> type node </returns>
		INode GetTypeNode(INode o);

		/// <summary>
		/// gets the name of Type node
		/// </summary>
		/// <param name="node"></param>
		/// <returns>type name</returns>
		string GetTypeNameEx(INode node);

		/// <summary>
		/// gets the SourceTypeKind of Type node
		/// </summary>
		/// <param name="node"></param>
		/// <returns>type node kind</returns>
		SourceTypeKind GetTypeKind(INode node);

		/// <summary>
		/// gets the array rank of a type node
		/// </summary>
		/// <param name="node"></param>
		/// <returns>array rank</returns>
		int GetTypeArrayRank(INode node);

		/// <summary>
		/// gets the base type node of type node
		/// </summary>
		/// <param name="node"></param>
		/// <returns>base type node or null</returns>
		INode GetTypeBase(INode node);

		/// <summary>
		/// gets the MemberAcess Node of type node
		/// </summary>
		/// <param name="node"></param>
		/// <returns>MemberAcess Node or null</returns>
		INode GetTypeMemberAcess(INode node);

		/// <summary>
		/// gets the name of type node
		/// </summary>
		/// <param name="node"></param>
		/// <returns>name</returns>
		string GetTypeNaqName(INode node);

		/// <summary>
		/// returns node text positions
		/// </summary>
		/// <param name="o"> INode </param>
		/// <returns> node text positions </returns>
		SciTextPositions GetParameterListPositions 			(INode o);

		/// <summary>
		/// returns the name of node that corresponds to inheretance
		/// </summary>
		/// <param name="o"> INode </param>
		/// <returns> node name </returns>
		string GetInheritanceName (INode o);

		/// <summary>
		/// returns the node that corresponds to inheritance
		/// </summary>
		/// <param name="o"> INode </param>
		/// <returns> type node </returns>
		INode GetInheritanceTypeNode(INode o);

		/// <summary>
		/// returns the start error of error node
		/// </summary>
		/// <param name="o"> object </param>
		/// <returns> start error </returns>
		int GetErrorStart (Object o);

		/// <summary>
		/// returns the text the error node carries
		/// </summary>
		/// <param name="o"> object </param>
		/// <returns></returns>
		string GetErrorText (Object o);

		/// <summary>
		/// gets Directive text positions
		/// </summary>
		/// <param name="o"> object </param>
		/// <returns></returns>
		SciTextPositions GetDirectivePositions (Object o);

		/// <summary>
		/// gets coment node positions
		/// </summary>
		/// <param name="n"> node </param>
		/// <param name="fu"> updater </param>
		/// <returns> node positions </returns>
		T<int, int> GetComentPos(INode n, IFileUpdater fu);

		/// <summary>
		/// gets coment text without <!-- /-->
		/// </summary>
		/// <param name="rawText"></param>
		/// <returns></returns>
		string GetComentInnerText(string rawText);

		/// <summary>
		/// gets coment text form text without <!-- /-->
		/// </summary>
		/// <param name="innerText"></param>
		/// <returns></returns>
		string GetComentRawText(string innerText);

		/// <summary>
		/// if a new file should be created when a class is pasted in a namespace
		/// </summary>
		bool PasteClassInNewFile { get; }

		/// <summary>
		/// gets the name of the new file
		/// </summary>
		/// <param name="pasting_obj"></param>
		/// <param name="new_ns"></param>
		/// <returns></returns>
		string GetNameOfNewFile(SciElement pasting_obj, SciNamespace new_ns);

		/// <summary>
		/// gets the default visibility of new SciElements
		/// </summary>
		/// <param name="sourceElement">an element that could constrain default visibility</param>
		/// <returns></returns>
		SciProperty GetDefaultVisibility(SourceElement sourceElement);
	}
}
