/*
 * Tag object whose only use is to be pasted into a SourceTagList. It supplies the name "property"
 * and an empty value, the two members that Paste reads from it. It is read-only, reports no
 * language or user data, and refuses renaming or value changes. Every other tag and object member
 * throws NotSupportedException, because the stub has no file, position or project; those belong to
 * the SourceTag created from it.
 */
using Elrevia.SCI;
using System;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// Summary description for SourceTagStub.
	/// </summary>
	public class SourceTagStub: SciTag, SciObject
	{
		public SourceTagStub()
		{
		}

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
				// SourceTagList.Paste uses this as the element name of the new XML node, so each
				// pasted stub creates a property element.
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
				// An empty value means the pasted element starts with no inner XML.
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
		/// CanCut, CanDelete and CanReplace throw instead of returning false, so callers must not
		/// probe the stub as they would an ordinary object.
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

		SciTag Tag
		{
			get
			{
				return (this as SciTag);
			}
		}

		SciObject Obj
		{
			get
			{
				return (this as SciObject);
			}
		}
	}
}
