/*
 * An empty tag list: both tag enumerations and the container's objects yield the shared empty
 * enumerable, lookups by name give null, text is the empty string, and nothing can be set or
 * pasted.
 */
using System;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{

	/**
	 * Represents an empty SciTagList.
	 */
	internal class SourceTagListStub : SciTagList
	{
	
		// SciTagList:
		
		System.Collections.IEnumerable SciTagList.Tags(string name)
		{
			return StubEmptyEnumerable.GetInstance;
		}
						
		System.Collections.IEnumerable SciTagList.Tags()
		{
			return StubEmptyEnumerable.GetInstance;
		}

		bool SciTagList.CanSetTagValue(string name, string value)
		{
			return false;
		}
		
		/// <summary>
		/// Does nothing, matching CanSetTagValue, which refuses every name and value.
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
				return String.Empty;
			}
		}
		
		SciTag SciTagList.GetTag(string name)
		{
			return null;
		}
			
		// SciContainer:
		
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		System.Collections.IEnumerable SciContainer.Objects
		{
			get
			{
				// Same shared empty instance as Tags, so a foreach over it runs zero times.
				return StubEmptyEnumerable.GetInstance;
			}
		}

		// privates:

		private SciContainer AsSciContainer
		{
			get
			{
				return this;
			}
		}

		private SciTagList AsSciTagList
		{
			get
			{
				return this;
			}
		}

	} // of SourceTagListStub

} // of namespace Elrevia.CSharp.SCI
