namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// Pairs "#pragma region" with the "#pragma end_region" that closes it, so the block between
	/// them can be folded.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class CustomRegionStack
	{
		private java.util.Stack stack;

		public CustomRegionStack()
		{
			stack = new java.util.Stack();
		}

		/// <summary>
		/// A region start is pushed and gives null; an end_region pops its start and gives the
		/// finished region. An end_region with no open region is ignored.
		/// </summary>
		public virtual CustomRegionStackEntry handlePragma(IPreprocessorTokens tokenizer)
		{
			Token tok = tokenizer.getNextToken();
			tokenizer.reset();
			if (tok == null)
				return null;
			if (tok.image.Equals("region"))
			{
				stack.push(new CustomRegionStackEntry(tokenizer.getStart()));
			}
			else if (tok.image.Equals("end_region") && !stack.isEmpty())
			{
				CustomRegionStackEntry entry = (CustomRegionStackEntry) stack.pop();
				entry.setEndToken(tokenizer.getStart());
				return entry;
			}
			return null;
		}
	}

	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class CustomRegionStackEntry
	{
		private Token startToken;
		private Token endToken;

		public CustomRegionStackEntry(Token startToken)
		{
			this.startToken = startToken;
		}

		public virtual Token getStartToken()
		{
			return startToken;
		}

		public virtual Token getEndToken()
		{
			return endToken;
		}

		public virtual void setEndToken(Token endToken)
		{
			this.endToken = endToken;
		}
	}
}
