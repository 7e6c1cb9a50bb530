/*
 * Adapts a subclass's parameter sequence and text accessors to two interface families at once: the
 * Elrevia.SCI template parameter list and container, and their com.elrevia.tg.sci counterparts.
 * Subclasses supply only Parameters, GetText, SetText and CanSetText. The explicit interface
 * members forward to these. The lowercase com.elrevia.tg.sci methods go back through the
 * Elrevia.SCI explicit members, so both families share one path.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Common.Source
{
	internal abstract class SourceAbstractGenericParameterList:SciTemplateNonSpecializedParameterList, SciContainer, com.elrevia.tg.sci.SciTemplateParameterList, com.elrevia.tg.sci.SciContainer
	{
		protected abstract System.Collections.IEnumerable Parameters{
			get;
		}
		protected abstract string GetText();
		protected abstract void SetText(string value);
		protected abstract bool CanSetText(string text);
		/// <summary>
		/// Casting this to the interface is how the lowercase methods below reach the explicit
		/// implementations, which cannot be called by name on this.
		/// </summary>
		SciTemplateNonSpecializedParameterList AsSciTemplateNonSpecializedParameterList
		{
			get{return this;}
		}
		#region SciTemplateNonSpecializedParameterList Members

		System.Collections.IEnumerable SciTemplateNonSpecializedParameterList.Parameters
		{
			get
			{
				return Parameters;
			}
		}

		string Elrevia.SCI.SciTemplateNonSpecializedParameterList.Text
		{
			get
			{
				return GetText();
			}
			set
			{
				SetText(value);
			}
		}

		bool Elrevia.SCI.SciTemplateNonSpecializedParameterList.CanSetText(string text)
		{
			return CanSetText(text);
		}

		#endregion
		#region SciContainer Members

		/// <summary>
		/// The container view exposes the same sequence as the parameter list, so enumerating
		/// objects yields the template parameters.
		/// </summary>
		System.Collections.IEnumerable SciContainer.Objects
		{
			get
			{
				return Parameters;
			}
		}

		SciContainer AsSciContainer
		{
			get{return this;}
		}
		Elrevia.SCI.SciObject Elrevia.SCI.SciContainer.Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool Elrevia.SCI.SciContainer.CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
		#region JSCI implementation
		/// <summary>
		/// Arguments and the result are cast between the two SciObject types, so each pasted object
		/// must implement both interfaces.
		/// </summary>
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((Elrevia.SCI.SciObject)@object,(Elrevia.SCI.SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((Elrevia.SCI.SciObject)@object,(Elrevia.SCI.SciObject)anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			// The plain IEnumerable is wrapped in an enumeration adapter, so the
			// com.elrevia.tg.sci caller enumerates the same Parameters sequence.
			return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

		bool com.elrevia.tg.sci.SciTemplateParameterList.canSetText(string text)
		{
			return AsSciTemplateNonSpecializedParameterList.CanSetText(text);
		}

		string com.elrevia.tg.sci.SciTemplateParameterList.getText()
		{
			return AsSciTemplateNonSpecializedParameterList.Text;
		}

		void com.elrevia.tg.sci.SciTemplateParameterList.setText(string text)
		{
			AsSciTemplateNonSpecializedParameterList.Text=text;
		}

		/// <summary>
		/// Wraps the same Parameters sequence that the container view returns in a
		/// template-parameter enumeration.
		/// </summary>
		com.elrevia.tg.sci.enums.SciTemplateParameterEnumeration com.elrevia.tg.sci.SciTemplateParameterList.parameters()
		{
			return new SciTemplateParameterEnumeration(AsSciTemplateNonSpecializedParameterList.Parameters);
		}
		#endregion
	}
}
