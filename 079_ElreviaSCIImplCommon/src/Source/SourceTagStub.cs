/*
 * Placeholder tag handed to SourceTagList's Paste, which reads only its Name and Value and builds
 * a real tag from them. The name is fixed as "property" and the value as empty. Setting either
 * throws NotSupportedException, every can-check returns false, and ReadOnly is true. Members that
 * need a file, scope or position, such as Project, Positions, Copy or Delete, throw with the same
 * message, since the stub is tied to no file or list.
 */
using System;

using Elrevia.SCI;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// stub to paste new tags into taglist
	/// </summary>
	public class SourceTagStub : SciTag, com.elrevia.tg.sci.SciObject, com.elrevia.tg.sci.SciTag
	{
		/// <summary>
		/// creates new stub for SciTag
		/// </summary>
		public SourceTagStub ()
		{
		}

		#region SciTag implementation

		/// <summary>
		/// The name is fixed, so every pasted stub yields an element named "property"; rename the
		/// pasted tag rather than the stub.
		/// </summary>
		string SciTag.Name 
		{
			get {
				return "property";
			}
			set {
				throw new NotSupportedException ("SciTag should be pasted");
			}
		}

		bool SciTag.CanSetName (string name)
		{
			return false;
		}

		/// <summary>
		/// Empty, so the pasted element starts with no text.
		/// </summary>
		string SciTag.Value
		{
			get {
				return "";
			}
			set {
				throw new NotSupportedException ("SciTag should be pasted");
			}
		}

		bool SciTag.CanSetValue (string value)
		{
			return false;
		}

		/// <summary>
		/// Throws, unlike SourceTag, which returns null here.
		/// </summary>
		Elrevia.SCI.SciReference SciTag.ValueAsReference 
		{
			get {
				throw new NotSupportedException ("SciTag should be pasted");
			}
		}

		bool SciTag.CanSetFullText (string value)
		{
			return false;
		}

		/// <summary>
		/// Reads as null and ignores writes, while CanSetFullText reports false.
		/// </summary>
		string SciTag.FullText 
		{
			get {
				return null; 
			}
			set {
			}
		}

		string SciObject.Language { get { return null; } }
		SciProject SciObject.Project { get { throw new NotSupportedException("SciTag should be pasted"); } }
		SciFile SciObject.ContainingFile { get { throw new NotSupportedException("SciTag should be pasted"); } }
		SciScope SciObject.ContainingScope { get { throw new NotSupportedException("SciTag should be pasted"); } }
		SciTextPositions SciObject.Positions { get { throw new NotSupportedException("SciTag should be pasted"); } }
		string SciObject.GetText() { throw new NotSupportedException("SciTag should be pasted"); }
		/// <summary>
		/// Language, ReadOnly and UserData return plain values instead of throwing, unlike the rest
		/// of this group.
		/// </summary>
		bool SciObject.ReadOnly { get { return true; } }
		SciUserData SciObject.UserData { get { return null; } }
		SciObject SciObject.Copy() { throw new NotSupportedException("SciTag should be pasted"); }
		SciObject SciObject.Cut() { throw new NotSupportedException("SciTag should be pasted"); }
		bool SciObject.CanCut() { throw new NotSupportedException("SciTag should be pasted"); }
		void SciObject.Delete() { throw new NotSupportedException("SciTag should be pasted"); }
		bool SciObject.CanDelete() { throw new NotSupportedException("SciTag should be pasted"); }
		SciObject SciObject.Replace(SciObject newObj) { throw new NotSupportedException("SciTag should be pasted"); }
		bool SciObject.CanReplace(SciObject newObj) { throw new NotSupportedException("SciTag should be pasted"); }

		#endregion

		#region JSci implementation

		/// <summary>
		/// Typed views so the bridge members below reach the explicit SciTag and SciObject
		/// implementations and keep their behaviour, throws included.
		/// </summary>
		SciTag AsSciTag { get { return this; } }
		SciObject AsSciObject { get { return this; } }

		string com.elrevia.tg.sci.SciTag.getName ()
		{
			return AsSciTag.Name;
		}

		void com.elrevia.tg.sci.SciTag.setName (string name)
		{
			AsSciTag.Name = name;
		}

		bool com.elrevia.tg.sci.SciTag.canSetName (string name)
		{
			return AsSciTag.CanSetName (name);
		}

		string com.elrevia.tg.sci.SciTag.getValue ()
		{
			return AsSciTag.Value;
		}

		void com.elrevia.tg.sci.SciTag.setValue (string value)
		{
			AsSciTag.Value = value;
		}

		bool com.elrevia.tg.sci.SciTag.canSetValue (string value)
		{
			return AsSciTag.CanSetValue (value);
		}

		com.elrevia.tg.sci.SciReference com.elrevia.tg.sci.SciTag.getValueAsReference ()
		{
			return (com.elrevia.tg.sci.SciReference) AsSciTag.ValueAsReference;
		}

		bool com.elrevia.tg.sci.SciObject.isReadOnly()
		{
			return AsSciObject.ReadOnly;
		}
		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
		{
			return (com.elrevia.tg.sci.SciProject) AsSciObject.Project;
		}
		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
		{
			return (com.elrevia.tg.sci.SciFile) AsSciObject.ContainingFile;
		}
		object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
		{
			return AsSciObject.UserData[key];
		}
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
		{
			return (com.elrevia.tg.sci.SciObject) AsSciObject.Replace ((SciObject) newObject);
		}
		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
		{
			return (com.elrevia.tg.sci.SciScope) AsSciObject.ContainingScope;
		}
		bool com.elrevia.tg.sci.SciObject.canDelete()
		{
			return AsSciObject.CanDelete ();
		}
		void com.elrevia.tg.sci.SciObject.delete()
		{
			AsSciObject.Delete ();
		}
		void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
		{
			AsSciObject.UserData[key] = value;
		}
		bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
		{
			return AsSciObject.CanReplace ((SciObject) newObject);
		}
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
		{
			return (com.elrevia.tg.sci.SciObject) AsSciObject.Copy ();
		}
		bool com.elrevia.tg.sci.SciObject.canCut()
		{
			return AsSciObject.CanCut ();
		}
		/// <summary>
		/// Throws before any JTextPositions is built, because Positions throws.
		/// </summary>
		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
		{
			return new JTextPositions (AsSciObject.Positions);
		}
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
		{
			return (com.elrevia.tg.sci.SciObject) AsSciObject.Cut ();
		}
		string com.elrevia.tg.sci.SciObject.getText()
		{
			return AsSciObject.GetText ();
		}
		string com.elrevia.tg.sci.SciObject.getLanguage()
		{
			return AsSciObject.Language;
		}
		#endregion
	}
}
