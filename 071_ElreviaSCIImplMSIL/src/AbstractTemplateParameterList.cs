/*
 * Adapts a list of template parameters supplied by a subclass to both the .NET-side
 * SciTemplateNonSpecializedParameterList and SciContainer interfaces and their com.elrevia.tg.sci
 * counterparts. A subclass only supplies GetParameters, and both the parameter list and the
 * container contents come from it. The com.elrevia.tg.sci methods forward to the .NET-side
 * explicit implementations through the As... properties, wrapping sequences in enumeration
 * adapters. The list is read-only: Text reads as null, writes to Text are ignored, and pasting is
 * refused.
 */
using Elrevia.SCI;
using System.Collections;
using Elrevia.SCI.Impl;

namespace Elrevia.SCI.Impl.MSIL
{
	internal abstract class AbstractTemplateParameterList : SciTemplateNonSpecializedParameterList, SciContainer,
		com.elrevia.tg.sci.SciTemplateParameterList, com.elrevia.tg.sci.SciContainer
	{
		/// <summary>
		/// This is the only source of contents; it is called again on every Parameters, Objects,
		/// objects() or parameters() access, so any caching has to happen in the subclass.
		/// </summary>
		protected abstract IEnumerable GetParameters();

		#region SciTemplateNonSpecializedParameterList implementation

		IEnumerable SciTemplateNonSpecializedParameterList.Parameters
		{
			get
			{
				return this.GetParameters();
			}
		}

		string SciTemplateNonSpecializedParameterList.Text
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		bool SciTemplateNonSpecializedParameterList.CanSetText(string text)
		{
			return false;
		}
		#endregion

		#region SciContainer implementation
		IEnumerable SciContainer.Objects
		{
			get
			{
				return this.GetParameters();
			}
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}
		#endregion

		#region Helper Properties
		/// <summary>
		/// Casting this to the interface lets the forwarding methods below reach the explicit
		/// implementations, which cannot be called through the class type.
		/// </summary>
		SciTemplateNonSpecializedParameterList AsSciTemplateNonSpecializedParameterList
		{
			get
			{
				return this;
			}
		}
		SciContainer AsSciContainer
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region Implementation of JSci Interfaces

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			// An argument that does not also implement the .NET-side SciObject throws
			// InvalidCastException; null passes through the cast unchanged.
			return (com.elrevia.tg.sci.SciObject) AsSciContainer.Paste((SciObject)obj, (SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((SciObject)obj, (SciObject)anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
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
			AsSciTemplateNonSpecializedParameterList.Text = text;
		}

		com.elrevia.tg.sci.enums.SciTemplateParameterEnumeration com.elrevia.tg.sci.SciTemplateParameterList.parameters()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciTemplateParameterEnumeration(AsSciTemplateNonSpecializedParameterList.Parameters);
		}
		#endregion
	}
}
