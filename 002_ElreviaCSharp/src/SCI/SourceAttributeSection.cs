/*
 * Presents the attribute section of a source object through the SciAttributeSection interface.
 * Owner and GetText read from the owning source object. GetText joins the source text of each
 * attribute node on the owner's node. The other members return constants, null, or a new empty
 * SciTextPositions, and the setter and Delete do nothing.
 */
using System.Collections;
using Elrevia.Globalization;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	// The SourceAttributeSection class is an implementation of the SciAttributeSection
	// for representing attribute sections of source files

	internal class SourceAttributeSection: SciAttributeSection
	{
		private SourceObject owner;
		
		public SourceAttributeSection(SourceObject owner)
		{
			this.owner = owner;
		}
		
		public SciObject Owner
		{
			get
			{
				return owner;
			}
		}

		public string TargetSpecifier
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public bool CanSetTargetSpecifier(string value)
		{
			return false;
		}

		public IEnumerable Attributes
		{
			get
			{
				return null;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return false;
			}
		}

		public SciTextPositions Positions
		{
			get
			{
				// Each read builds a new SciTextPositions instance.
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

		public void Delete()
		{
		}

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
			// If the owner's node is not an AttributableNode or has no attribute list, the result
			// is an empty string rather than null.
			AttributableNode node = owner.Node as AttributableNode;
			if (node == null)
				return string.Empty;

			if (node.attributes == null)
				return string.Empty;

			string result = string.Empty;
			// Attribute texts are joined with no separator, so two attributes give their source
			// spans back to back.
			foreach (Node n in node.attributes)
			{
				result += owner.File.TextFor(n);
			}
			return result;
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

		public bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		public SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}
		
		public IEnumerable Objects
		{
			get
			{
				return null;
			}
		}			
	}
}
