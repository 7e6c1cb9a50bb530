using System.Collections;
using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
	internal class Stubs
	{
		public Stubs() {}

		/// <summary>
		/// Returns a new empty ArrayList on every call, so one caller's enumeration can never see
		/// items added by another.
		/// </summary>
		public static IEnumerable EmptyEnum
		{
			get
			{
				return (new ArrayList());
			}
		}

		public static SciTagList EmptySciTagList
		{
			get
			{
				return (new MySciTagList());
			}
		}

		public static SciTag EmptySciTag
		{
			get
			{
				return (new MySciTag());
			}
		}

		#region fake SciTag
		/// <summary>
		/// Every member reports "no data" (null or false) and every setter discards its value, so
		/// the tag can't be changed through this object.
		/// </summary>
		private class MySciTag : SciTag
		{
			#region SciObject

			public bool CanSetValue(string value)
			{
				return false;
			}

			public SciReference ValueAsReference
			{
				get
				{
					return null;
				}
			}

			public string Value
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			public string Name
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			public bool CanSetName(string name)
			{
				return false;
			}

			public string FullText
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			public bool CanSetFullText(string value)
			{
				return false;
			}

			public bool ReadOnly
			{
				get
				{
					return false;
				}
			}

			/// <summary>
			/// Returns the default struct, so both offsets are 0, unlike the -1 pair SourceObject
			/// reports when it has no node.
			/// </summary>
			public SciTextPositions Positions 
			{
				get
				{
					return new SciTextPositions();
				}
			}

			public SciObject Copy()
			{
				return null;
			}

			public SciScope ContainingScope 
			{
				get
				{
					return null;
				}
			}

			public SciFile ContainingFile 
			{
				get
				{
					return null;
				}
			}

			public bool CanReplace(SciObject newObj)
			{
				return false;
			}

			public bool CanDelete()
			{
				return false;
			}

			public SciProject SciProject
			{
				get
				{
					return null;
				}
			}

			public SciObject Replace(SciObject newObj)
			{
				return null;
			}

			public SciObject Cut()
			{
				return null;
			}

			public void Delete() { }

			public bool CanCut()
			{
				return false;
			}

			public SciUserData UserData
			{
				get
				{
					return null;
				}
			}

			public SciProject Project
			{
				get
				{
					return null;
				}
			}

			public string GetText()
			{
				return null;
			}

			public string Text
			{
				get
				{
					return null;
				}
			}

			public string Language
			{
				get
				{
					return null;
				}
			}
			#endregion
		}
		#endregion
		#region fake sciTagList
		/// <summary>
		/// Answers every query with an empty result, and every paste or set with refusal or a
		/// silent no-op.
		/// </summary>
		private class MySciTagList : SciTagList
		{
			public IEnumerable Tags(string name)
			{
				return EmptyEnum;
			}

			IEnumerable Elrevia.SCI.SciTagList.Tags()
			{
				return EmptyEnum;
			}

			public bool CanSetTagValue(string	name,
				string	value)
			{
				return false;
			}


			public void SetTagValue(string	name,
				string	value)
			{
			}
					

			/// <summary>
			/// Gives string.Empty instead of null, so callers can use the result as text without a
			/// null check.
			/// </summary>
			public string GetTagValue(string	name)
			{
				return string.Empty;
			}


			public string Text
			{
				get
				{
					return string.Empty;
				}
			}


			/// <summary>
			/// Gives an empty tag instead of null, so a caller can read members of the result
			/// directly.
			/// </summary>
			public SciTag GetTag(string	name)
			{
				return EmptySciTag;
			}


			public bool CanPaste(SciObject	obj,
				SciObject	anchor,
				bool		before)
			{
				return false;
			}


			public SciObject Paste(SciObject	obj,
				SciObject	anchor,
				bool		before)
			{
				return null;
			}

			#region SciContainer properties
			public IEnumerable Objects
			{
				get 
				{
					return EmptyEnum;
				}
			}
			#endregion
		}
		#endregion
	
	}
}
