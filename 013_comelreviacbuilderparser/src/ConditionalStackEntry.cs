/*
 * Records one conditional level: its on, off or done state, the token that opened it, and whether
 * the tokens after that token form a letter-free expression, worked out once at construction.
 * ConditionalStack creates entries through the two factories, reads their state and sets the
 * collapsible flag.
 */
namespace com.elrevia.cbuilder.parser
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;

	[ComVisible(false)]
	public class ConditionalStackEntry
	{
		/// <summary>
		/// The three state markers; an entry's state is one of them.
		/// </summary>
		private static readonly System.Object COND_ON = new System.Object();
		private static readonly System.Object COND_OFF = new System.Object();
		private static readonly System.Object COND_DONE = new System.Object();
		/// <summary>
		/// Compared with Equals against the markers, which for plain objects means reference
		/// identity, so only these three instances match.
		/// </summary>
		private System.Object state = null;
		private Token startingToken = null;
		private bool literalExpression = false;
		private bool collapsible = false;

		private ConditionalStackEntry(System.Object state, Token startingToken)
		{
			ConditionalStackEntry _this = this;
			literalExpression = false;

			this.state = state;
			this.startingToken = startingToken;
			literalExpression = _this.followedByLiteralExpression(startingToken);
		}

		[JavaFlags(8)]
		public static ConditionalStackEntry newConditionStackEntry(bool condition, Token tok)
		{
			return new ConditionalStackEntry(!condition?ConditionalStackEntry.COND_OFF:ConditionalStackEntry.COND_ON, tok);
		}

		[JavaFlags(8)]
		public static ConditionalStackEntry newDoneStackEntry(Token tok)
		{
			return new ConditionalStackEntry(ConditionalStackEntry.COND_DONE, tok);
		}

		[JavaFlags(0)]
		public virtual bool hasLiteralExpression()
		{
			return literalExpression;
		}

		/// <summary>
		/// Overrides the value the constructor computed from the following tokens.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  hasLiteralExpression(bool hasLiteralExpression)
		{
			literalExpression = hasLiteralExpression;
		}

		[JavaFlags(0)]
		public virtual bool isCollapsible()
		{
			return collapsible;
		}

		[JavaFlags(0)]
		public virtual void  makeCollapsible(bool collapsible)
		{
			this.collapsible = collapsible;
		}

		[JavaFlags(0)]
		public virtual bool isOn()
		{
			return state.Equals(ConditionalStackEntry.COND_ON);
		}

		[JavaFlags(0)]
		public virtual bool isOff()
		{
			return state.Equals(ConditionalStackEntry.COND_OFF);
		}

		[JavaFlags(0)]
		public virtual bool isDone()
		{
			return state.Equals(ConditionalStackEntry.COND_DONE);
		}

		[JavaFlags(0)]
		public virtual Token getStartingToken()
		{
			return startingToken;
		}

		/// <summary>
		/// Scans the tokens after tok while they stay on tok's line, and a token whose image is a
		/// backslash carries the scan onto the next line. Returns false as soon as any image holds
		/// a letter, and true only if some character was seen. So "0" and "1 &amp;&amp; 2" give
		/// true, "FOO" and "0x10" give false, and no following token gives false.
		/// </summary>
		private bool followedByLiteralExpression(Token tok)
		{
			Token cursor = tok.next;
			int lastLine = tok.beginLine;
			bool retValue = false;

			for (; cursor != null; cursor = cursor.next)
			{
				if (lastLine != cursor.beginLine)
					return retValue;
				System.String imageString = cursor.image;
				if (imageString.Equals("\\")) // don't terminate at newline!
				{
					lastLine++;
					continue;
				}
				for (int i = 0; i < imageString.Length; i++)
				{
					if (java.lang.Character.isLetter(imageString[i]))
						return false;
					retValue = true;
				}
			}
			return retValue;
		}

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
