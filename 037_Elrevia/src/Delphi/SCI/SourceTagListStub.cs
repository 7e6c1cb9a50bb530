/*
 * Tag list with no tags that refuses every change. Queries return an empty enumerable, null or an
 * empty string. CanSetTagValue and CanPaste are false, and SetTagValue and Paste do nothing. Every
 * empty result is the shared StubEmptyEnumerable instance.
 */
using Elrevia.SCI;
using System.Collections;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// Summary description for SourceTagListStub.
	/// </summary>
	internal class SourceTagListStub: SciTagList, SciContainer
	{
		IEnumerable SciTagList.Tags(string name)
		{
			return StubEmptyEnumerable.GetInstance;
		}

		IEnumerable SciTagList.Tags()
		{
			return StubEmptyEnumerable.GetInstance;
		}

		bool SciTagList.CanSetTagValue(string name, string value)
		{
			return false;
		}

		/// <summary>
		/// Setting a value is ignored, in line with CanSetTagValue returning false.
		/// </summary>
		void SciTagList.SetTagValue(string name, string value)
		{
		}

		string SciTagList.GetTagValue(string name)
		{
			return null;
		}

		string SciTagList.Text
		{
			get
			{
				return string.Empty;
			}
		}

		SciTag SciTagList.GetTag(string name)
		{
			return null;
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		IEnumerable SciContainer.Objects
		{
			get
			{
				return StubEmptyEnumerable.GetInstance;
			}
		}

		SciContainer Container
		{
			get
			{
				return (this as SciContainer);
			}
		}

		SciTagList TagList
		{
			get
			{
				return (this as SciTagList);
			}
		}
	}
}
