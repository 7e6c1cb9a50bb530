/*
 * A placeholder tag that is not yet pasted into any file: it reports the name "property", an empty
 * value and read-only state, refuses new names, values and full text, and throws
 * NotSupportedException for whatever needs a place, such as text, positions, project, file, scope
 * and editing. Language and UserData answer with null instead of throwing.
 */
using System;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{

	public class SourceTagStub : SciTag
	{
		
		public SourceTagStub()
		{
		}

		// SciTag:
		
		string SciTag.FullText
		{
			get { throw new NotSupportedException("SciTag should be pasted"); }
			set { throw new NotSupportedException("SciTag should be pasted"); }
		}

		bool SciTag.CanSetFullText(string value) { return false; }

		string SciTag.Name
		{
			get
			{
				// Fixed name; the setter below throws, so this never changes.
				return "property";
			}
			set
			{
				throw new NotSupportedException("SciTag should be pasted");
			}
		}

		bool SciTag.CanSetName(string name)
		{
			return false;
		}
		
		string SciTag.Value
		{
			get
			{
				// Empty string rather than null, unlike Language and UserData.
				return "";
			}
			set
			{
				throw new NotSupportedException("SciTag should be pasted");
			}
		}

		bool SciTag.CanSetValue(string value)
		{
			return false;
		}

		SciReference SciTag.ValueAsReference
		{
			get
			{
				throw new NotSupportedException("SciTag should be pasted");
			}
		}

		// SciObject:
		
		string SciObject.Language
		{
			get
			{
				return null;
			}
		}
		
		SciProject SciObject.Project
		{
			get
			{
				throw new NotSupportedException("SciTag should be pasted");
			}
		}
		
		/// <summary>
		/// Internal counterpart of SciObject.Project; it throws the same way.
		/// </summary>
		internal SciProject SciProject
		{
			get
			{
				throw new NotSupportedException("SciTag should be pasted");
			}
		}
		
		SciFile SciObject.ContainingFile
		{
			get
			{
				throw new NotSupportedException("SciTag should be pasted");
			}
		}
		
		SciScope SciObject.ContainingScope
		{
			get
			{
				throw new NotSupportedException("SciTag should be pasted");
			}
		}
		
		SciTextPositions SciObject.Positions
		{
			get
			{
				throw new NotSupportedException("SciTag should be pasted");
			}
		}
		
		string SciObject.GetText()
		{
			throw new NotSupportedException("SciTag should be pasted");
		}
		
		internal string Text
		{
			get
			{
				throw new NotSupportedException("SciTag should be pasted");
			}
		}

		bool SciObject.ReadOnly
		{
			get
			{
				// True to match the name, value and full-text checks, which all return false.
				return true;
			}
		}

		SciUserData SciObject.UserData
		{
			get
			{
				return null;
			}
		}

		SciObject SciObject.Copy()
		{
			throw new NotSupportedException("SciTag should be pasted");
		}
				
		SciObject SciObject.Cut()
		{
			throw new NotSupportedException("SciTag should be pasted");
		}

		/// <summary>
		/// Unlike CanSetName and CanSetValue, which return false, the cut, delete and replace
		/// checks throw, so callers cannot probe them before the tag is pasted.
		/// </summary>
		bool SciObject.CanCut()
		{
			throw new NotSupportedException("SciTag should be pasted");
		}
				
		void SciObject.Delete()
		{
			throw new NotSupportedException("SciTag should be pasted");
		}

		bool SciObject.CanDelete()
		{
			throw new NotSupportedException("SciTag should be pasted");
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			throw new NotSupportedException("SciTag should be pasted");
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			throw new NotSupportedException("SciTag should be pasted");
		}

		private SciTag AsSciTag
		{
			get
			{
				return this;
			}
		}

		private SciObject AsSciObject
		{
			get
			{
				return this;
			}
		}
	}
} // of namespace Elrevia.CSharp.SCI
