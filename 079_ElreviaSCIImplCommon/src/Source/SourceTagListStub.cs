/*
 * Tag list for elements that carry no tags. Every lookup returns an empty sequence, null or an
 * empty string, and every can-check is false. Paste returns null and SetTagValue does nothing. The
 * bridge members forward to these same answers, so the com.elrevia.tg.sci view is just as empty.
 */
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Common.Source
{
	internal class SourceTagListStub : SciTagList, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciTagList
	{
		#region SciTagList implementation

		IEnumerable SciTagList.Tags (string name)
		{
			return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
		}

		IEnumerable SciTagList.Tags ()
		{
			return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
		}

		bool SciTagList.CanSetTagValue (string name, string value)
		{
			return false;
		}

		/// <summary>
		/// The call is ignored rather than rejected, so a caller that skips CanSetTagValue gets no
		/// error.
		/// </summary>
		void SciTagList.SetTagValue (string name, string value)
		{
		}

		string SciTagList.GetTagValue (string name)
		{
			return null;
		}

		string SciTagList.Text 
		{ 
			get { 
				return string.Empty; 
			} 
		}

		SciTag SciTagList.GetTag (string name)
		{
			return null;
		}

		/// <summary>
		/// Always false, matching Paste, which creates nothing and returns null.
		/// </summary>
		bool SciContainer.CanPaste (SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		SciObject SciContainer.Paste (SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		IEnumerable SciContainer.Objects { get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; } }

		#endregion

		/// <summary>
		/// Typed views so the bridge members below can reach the explicit implementations above.
		/// </summary>
		SciContainer AsSciContainer { get { return this; } }

		SciTagList AsSciTagList { get { return this; } }

		#region JSci implementation

		com.elrevia.tg.sci.enums.SciTagEnumeration com.elrevia.tg.sci.SciTagList.tags ()
		{
			return new SciTagEnumerationAdapter(
				AsSciTagList.Tags()
			);
		}

		com.elrevia.tg.sci.enums.SciTagEnumeration com.elrevia.tg.sci.SciTagList.tags (string name)
		{
			return new SciTagEnumerationAdapter(
				AsSciTagList.Tags(name)
			);
		}

		com.elrevia.tg.sci.SciTag com.elrevia.tg.sci.SciTagList.getTag (string name)
		{
			return (com.elrevia.tg.sci.SciTag) AsSciTagList.GetTag (name);
		}

		string com.elrevia.tg.sci.SciTagList.getTagValue (string name)
		{
			return AsSciTagList.GetTagValue (name);
		}

		void com.elrevia.tg.sci.SciTagList.setTagValue (string name, string value)
		{
			AsSciTagList.SetTagValue (name, value);
		}

		bool com.elrevia.tg.sci.SciTagList.canSetTagValue (string name, string value)
		{
			return AsSciTagList.CanSetTagValue (name, value);
		}

		string com.elrevia.tg.sci.SciTagList.getText ()
		{
			return AsSciTagList.Text;
		}

		/// <summary>
		/// Returns null, since the Paste it forwards to does so for any arguments.
		/// </summary>
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste (com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject) AsSciContainer.Paste (obj as SciObject, anchor as SciObject, before);

		}

		bool com.elrevia.tg.sci.SciContainer.canPaste (com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste (obj as SciObject, anchor as SciObject, before);
		}
		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects ()
		{
			return new SciObjectEnumerationAdapter(
				AsSciContainer.Objects
			);
		}

		#endregion
	}
}
