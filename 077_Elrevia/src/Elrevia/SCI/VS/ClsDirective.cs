/*
 * Base for directive objects that have no code model behind them. Kind and GetText come from
 * subclasses. For the Sci object contract, every directive is read-only and in the "csharp"
 * language, with no project, file, scope, positions or user data. Copy, cut, replace and delete
 * return null or false, or do nothing. Each JavaSci member forwards through AsDirective to the
 * matching explicit Sci member.
 */
using Elrevia.SCI;
using JavaSci = com.tormera.openapi.sci;

namespace Elrevia.SCI.VS
{
	public abstract class ClsDirective : SciDirective, SciObject, JavaSci.SciDirective, JavaSci.SciObject
	{
		public abstract SciDirectiveKind Kind
		{
			get;
		}

		/// <summary>
		/// Source form of the directive; SciObject.GetText returns it, and getText on the Java side
		/// reaches it as well.
		/// </summary>
		protected abstract string GetText();

		bool SciObject.ReadOnly
		{
			get
			{
				// Fixed for every subclass; reference edits in subclasses change their fields
				// without consulting it.
				return true;
			}
		}

		SciTextPositions SciObject.Positions
		{
			get
			{
				return default( SciTextPositions );
			}
		}

		SciObject SciObject.Copy()
		{
			return null;
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				return null;
			}
		}

		SciFile SciObject.ContainingFile
		{
			get
			{
				return null;
			}
		}

		bool SciObject.CanReplace( SciObject newObj )
		{
			return false;
		}

		bool SciObject.CanDelete()
		{
			return false;
		}

		SciObject SciObject.Replace( SciObject newObj )
		{
			return null;
		}

		SciObject SciObject.Cut()
		{
			return null;
		}

		void SciObject.Delete()
		{
		}

		bool SciObject.CanCut()
		{
			return false;
		}

		SciUserData SciObject.UserData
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
				return null;
			}
		}

		string SciObject.GetText()
		{
			return GetText();
		}

		string SciObject.Language
		{
			get
			{
				// Fixed regardless of the project the directive came from.
				return "csharp";
			}
		}

		/// <summary>
		/// Typing this as an interface is what lets the JavaSci members call the explicitly
		/// implemented Sci members.
		/// </summary>
		private SciDirective AsDirective()
		{
			return this;
		}

		int JavaSci.SciDirective.getKind()
		{
			// The enum is passed to the Java side as its numeric value.
			return ( int )AsDirective().Kind;
		}

		bool JavaSci.SciObject.isReadOnly()
		{
			return ( ( SciObject )AsDirective() ).ReadOnly;
		}

		JavaSci.SciProject JavaSci.SciObject.getProject()
		{
			return ( JavaSci.SciProject )( object )( ( SciObject )AsDirective() ).Project;
		}

		JavaSci.SciFile JavaSci.SciObject.getContainingFile()
		{
			return ( JavaSci.SciFile )( object )( ( SciObject )AsDirective() ).ContainingFile;
		}

		object JavaSci.SciObject.getUserProperty( object key )
		{
			return ( ( SciObject )AsDirective() ).UserData[ key ];
		}

		JavaSci.SciObject JavaSci.SciObject.replace( JavaSci.SciObject newObject )
		{
			return ( JavaSci.SciObject )( object )( ( SciObject )AsDirective() ).Replace( ( SciObject )( object )newObject );
		}

		JavaSci.SciScope JavaSci.SciObject.getContainingScope()
		{
			return ( JavaSci.SciScope )( object )( ( SciObject )AsDirective() ).ContainingScope;
		}

		bool JavaSci.SciObject.canDelete()
		{
			return ( ( SciObject )AsDirective() ).CanDelete();
		}

		void JavaSci.SciObject.delete()
		{
			( ( SciObject )AsDirective() ).Delete();
		}

		void JavaSci.SciObject.setUserProperty( object key, object value )
		{
			( ( SciObject )AsDirective() ).UserData[ key ] = value;
		}

		bool JavaSci.SciObject.canReplace( JavaSci.SciObject newObject )
		{
			return ( ( SciObject )AsDirective() ).CanReplace( ( SciObject )( object )newObject );
		}

		JavaSci.SciObject JavaSci.SciObject.copy()
		{
			return ( JavaSci.SciObject )( object )( ( SciObject )AsDirective() ).Copy();
		}

		bool JavaSci.SciObject.canCut()
		{
			return ( ( SciObject )AsDirective() ).CanCut();
		}

		JavaSci.SciTextPositions JavaSci.SciObject.getPositions()
		{
			return new JTextPositions( ( ( SciObject )AsDirective() ).Positions );
		}

		JavaSci.SciObject JavaSci.SciObject.cut()
		{
			return ( JavaSci.SciObject )( object )( ( SciObject )AsDirective() ).Cut();
		}

		string JavaSci.SciObject.getText()
		{
			return ( ( SciObject )AsDirective() ).GetText();
		}

		string JavaSci.SciObject.getLanguage()
		{
			return ( ( SciObject )AsDirective() ).Language;
		}

		/// <summary>
		/// Protected so that only subclasses can create instances.
		/// </summary>
		protected ClsDirective()
		{
		}
	}
}
