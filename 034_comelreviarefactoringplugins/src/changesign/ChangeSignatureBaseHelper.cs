/*
 * Default language rules for the change-signature refactoring, overridden piece by piece by the
 * per-language helpers. It writes parameters as type, space, name, offers no parameter modifiers,
 * leaves types and argument expressions unchanged, and derives canonical type text from the
 * reference text plus any array suffix.
 */
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changesign
{
	[JavaInterfaces("1;com/elrevia/refactoring/plugins/changesign/ChangeSignatureLanguageHelper;"), JavaFlags(32)]
	public class ChangeSignatureBaseHelper : ChangeSignatureLanguageHelper
	{
		public virtual string createMethodParameter(string type, string name, int modifier)
		{
			return new java.lang.StringBuffer().append(type).append(" ").append(name).ToString();
		}

		/// <summary>
		/// Returns the first modifier in the available list that the parameter has, in list order;
		/// with a null list or no match it returns 43.
		/// </summary>
		public virtual int getModifierFromParameter(SciParameter parameter)
		{
			int[] availableParameterModifiers = this.getAvailableParameterModifiers();
			if (availableParameterModifiers != null)
			{
				for (int i = 0; i < availableParameterModifiers.Length; i++)
				{
					int num = availableParameterModifiers[i];
					if (((SciElement)parameter).hasProperty(num))
					{
						return num;
					}
				}
			}
			return 43;
		}

		public virtual int[] getAvailableParameterModifiers()
		{
			return null;
		}

		public virtual string applyModifiers(string type, int[] modifiers)
		{
			return type;
		}

		public virtual string getCanonicalType(SciType type)
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(((SciReference)type).getReferenceText());
			string text = type.getCanonicalText();
			// Example: reference text "Foo" and canonical text "a.Foo[][]" give "Foo[][]"; a '['
			// at index 0, or none at all, adds nothing.
			int num = StringImpl.indexOf(text, 91);
			if (num > 0)
			{
				stringBuffer.append(StringImpl.substring(text, num));
			}
			return stringBuffer.ToString();
		}

		public virtual void applyModifierToParameterExpression(SciExpression expr, java.lang.StringBuffer sb)
		{
		}

		/// <summary>
		/// Cuts at the first left bracket from getArrayLeftBracket, so "int[]" becomes "int"; a
		/// type with no bracket comes back whole.
		/// </summary>
		public virtual string stripArrayCharsFromType(string type)
		{
			int num = StringImpl.indexOf(type, (int)this.getArrayLeftBracket());
			return (num >= 0) ? StringImpl.substring(type, 0, num) : type;
		}

		[JavaFlags(4)]
		public virtual char getArrayLeftBracket()
		{
			return '[';
		}

		[JavaFlags(0)]
		public ChangeSignatureBaseHelper()
		{
		}

		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
