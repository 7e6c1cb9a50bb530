/*
 * Splits a character stream into C++ tokens using seven lexical states, starting in state 6. Each
 * state has an entry method jjMoveStringLiteralDfa0_n. States 0, 1 and 6 walk fixed-literal tables
 * one character at a time, narrowing a bitmask of still-possible token kinds and recording the
 * longest kind matched in jjmatchedKind and jjmatchedPos. States 2 to 5, and state 6 when no
 * literal fits, hand off to the jjMoveNfa_n automata, which share jjstateSet, jjrounds and jjround
 * as scratch. jjFillToken then builds a Token from the recorded kind, and TokenLexicalActions may
 * retag it by looking its image up in the reserved-word or directive table. Each entry method
 * switches on curChar without reading, so curChar must already hold the first character when it is
 * called.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
namespace com.elrevia.cbuilder.parser
{
	
	[ComVisible(false), JavaInterfaces("1;com/elrevia/cbuilder/parser/CPPTokenizerConstants;")]
	public partial class CPPTokenizerTokenManager:com.elrevia.cbuilder.parser.CPPTokenizerConstants
	{
		/// <summary>
		/// Set to true only by TokenLexicalActions when a kind-0 token is matched; ReInit does not
		/// clear it.
		/// </summary>
		[JavaFlags(0)]
		public bool pulledEOF = false;
		
		/// <summary>
		/// Built in the constructor; the text of kind-147 matches is looked up here, so a name that
		/// is a reserved word is retagged with its keyword kind.
		/// </summary>
		private CppReservedWordsTable reservedWords;
		/// <summary>
		/// Built in the constructor; the text of kind-10 matches is looked up here, so a directive
		/// name is retagged with its own kind.
		/// </summary>
		private CppPreProcTable preprocSyms;
		/// <summary>
		/// Defaults to standard output; setDebugStream replaces it.
		/// </summary>
		public java.io.PrintStream debugStream = java.lang.System.@out;
		/// <summary>
		/// Character-class bit vectors: jjCanMove_0 reads jjbitVec0 and jjbitVec2, and jjCanMove_1
		/// reads jjbitVec3 to jjbitVec8, each indexed by the i1 or i2 passed in.
		/// </summary>
		[JavaFlags(24)]
		public static readonly long[] jjbitVec0;
		[JavaFlags(24)]
		public static readonly long[] jjbitVec2;
		[JavaFlags(24)]
		public static readonly long[] jjbitVec3;
		[JavaFlags(24)]
		public static readonly long[] jjbitVec4;
		[JavaFlags(24)]
		public static readonly long[] jjbitVec5;
		[JavaFlags(24)]
		public static readonly long[] jjbitVec6;
		[JavaFlags(24)]
		public static readonly long[] jjbitVec7;
		[JavaFlags(24)]
		public static readonly long[] jjbitVec8;
		/// <summary>
		/// Flat list of NFA state numbers; jjAddStates and jjCheckNAddStates read inclusive index
		/// ranges from it.
		/// </summary>
		[JavaFlags(24)]
		public static readonly int[] jjnextStates;
		/// <summary>
		/// Indexed by token kind. A non-null entry is the fixed text jjFillToken uses as the token
		/// image; a null entry makes jjFillToken take the text from input_stream instead.
		/// </summary>
		public static readonly System.String[] jjstrLiteralImages;
		public static readonly System.String[] lexStateNames;
		public static readonly int[] jjnewLexState;
		[JavaFlags(24)]
		public static readonly long[] jjtoToken;
		[JavaFlags(24)]
		public static readonly long[] jjtoSkip;
		[JavaFlags(24)]
		public static readonly long[] jjtoSpecial;
		/// <summary>
		/// Character source. Every read goes through readChar, and each step treats an IOException
		/// from it as the end of the current match.
		/// </summary>
		[JavaFlags(4)]
		public JavaCharStream input_stream;
		/// <summary>
		/// One stamp per NFA state (95 slots). jjCheckNAdd compares a state's stamp with jjround,
		/// so a state enters jjstateSet at most once per round.
		/// </summary>
		private readonly int[] jjrounds;
		/// <summary>
		/// Sized at 190, twice the 95 states; jjnewStateCnt is the next free index.
		/// </summary>
		private readonly int[] jjstateSet;
		/// <summary>
		/// Text accumulated by the kind-10 and kind-147 actions in TokenLexicalActions; set back to
		/// null when kind 0 matches.
		/// </summary>
		[JavaFlags(0)]
		public java.lang.StringBuffer image;
		/// <summary>
		/// Added to the current match length when TokenLexicalActions fetches the suffix to append
		/// to image.
		/// </summary>
		[JavaFlags(0)]
		public int jjimageLen;
		/// <summary>
		/// Length of the current match, assigned as jjmatchedPos + 1 inside TokenLexicalActions
		/// before the table lookups test it.
		/// </summary>
		[JavaFlags(0)]
		public int lengthOfMatch;
		/// <summary>
		/// The character just read. Each DFA step overwrites it with the next character before its
		/// switch, so after a step it holds the first character not yet classified.
		/// </summary>
		[JavaFlags(4)]
		public char curChar;
		/// <summary>
		/// Active lexical state, 0 to 6. It starts at 6, the state whose literal table holds
		/// operators and punctuation.
		/// </summary>
		[JavaFlags(0)]
		public int curLexState = 6;
		/// <summary>
		/// State restored by ReInit(JavaCharStream).
		/// </summary>
		[JavaFlags(0)]
		public int defaultLexState = 6;
		/// <summary>
		/// Number of entries written to jjstateSet. jjCheckNAdd and jjAddStates post-increment it,
		/// and ReInit resets it to 0.
		/// </summary>
		[JavaFlags(0)]
		public int jjnewStateCnt;
		/// <summary>
		/// Current round stamp compared with jjrounds; ReInitRounds sets it to Int32.MinValue + 1.
		/// </summary>
		[JavaFlags(0)]
		public int jjround;
		/// <summary>
		/// Index of the last character of the longest match found so far; the match length is this
		/// value plus one.
		/// </summary>
		[JavaFlags(0)]
		public int jjmatchedPos;
		/// <summary>
		/// Token kind of that longest match. A step may record it and keep reading, so a later,
		/// longer match overwrites it.
		/// </summary>
		[JavaFlags(0)]
		public int jjmatchedKind;
		/// <summary>
		/// Empty virtual hook that receives a finished Token; a subclass can override it to act on
		/// the token passed in.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  CommonTokenAction(Token t)
		{
		}
		
		public virtual void  setDebugStream(java.io.PrintStream ds)
		{
			debugStream = ds;
		}
		/// <summary>
		/// Maps the literal kinds still possible in state 6 to the NFA state where jjMoveNfa_6
		/// should resume, or -1 for none. Only position 0 has entries, so any later position yields
		/// -1. The masks are tested in order, so the first matching group wins. For example, '.'
		/// followed by a character that continues no literal passes the '.' mask, which hits the
		/// 117440512 test and resumes in state 8.
		/// </summary>
		[JavaFlags(18)]
		private int jjStopStringLiteralDfa_6(int pos, long active0)
		{
			{
				switch(pos)
				{
					
					case 0: 
						if ((active0 & 8246337208320L) != (long) 0L)
							return 46;
						if ((active0 & 117440512L) != (long) 0L)
							return 8;
						if ((active0 & 18014399046352896L) != (long) 0L)
							return 43;
						if ((active0 & (long) (3 << 19)) != (long) 0L)
							return 5;
						return - 1;
					
					default: 
						return -1;
					
				}
			}
		}
		/// <summary>
		/// Hands over to the NFA after the literal walk fails. The state chosen by
		/// jjStopStringLiteralDfa_6 and the next position, pos + 1, go to jjMoveNfa_6.
		/// </summary>
		[JavaFlags(18)]
		private int jjStartNfa_6(int pos, long active0)
		{
			return jjMoveNfa_6(jjStopStringLiteralDfa_6(pos, active0), pos + 1);
		}
		/// <summary>
		/// Records a finished literal of the given kind ending at pos and returns pos + 1, the same
		/// one-past-last-character count every step returns. For example, '(' gives kind 17,
		/// position 0 and result 1.
		/// </summary>
		[JavaFlags(18)]
		private int jjStopAtPos(int pos, int kind)
		{
			jjmatchedKind = kind;
			jjmatchedPos = pos;
			return pos + 1;
		}
		/// <summary>
		/// Records kind and pos as the match so far, reads one more character and lets jjMoveNfa_6
		/// continue from the given state at pos + 1, so the NFA may still extend the match. If the
		/// read fails, the recorded match stands and pos + 1 is returned.
		/// </summary>
		[JavaFlags(18)]
		private int jjStartNfaWithStates_6(int pos, int kind, int state)
		{
			jjmatchedKind = kind;
			jjmatchedPos = pos;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				{
					return pos + 1;
				}
			}
			return jjMoveNfa_6(state, pos + 1);
		}
		/// <summary>
		/// Entry step of state 6. A character that can only form one token stops at once through
		/// jjStopAtPos. A character that may start a longer operator first records its own
		/// one-character kind, then passes a mask of the longer kinds to jjMoveStringLiteralDfa1_6.
		/// For example, '&amp;' records kind 35 and passes bits 36 and 37, so '&amp;&amp;' ends as
		/// kind 36 and '&amp;=' as kind 37.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa0_6()
		{
			{
				switch((int) curChar)
				{
					
					case 33:  /* '!' */  {
							jjmatchedKind = 59;
							return jjMoveStringLiteralDfa1_6(274877906944L);
						}
					
					case 37:  /* '%' */  {
							jjmatchedKind = 54;
							return jjMoveStringLiteralDfa1_6(536870912L);
						}
					
					case 38:  /* '&' */  {
							jjmatchedKind = 35;
							return jjMoveStringLiteralDfa1_6(206158430208L);
						}
					
					case 40:  /* '(' */  {
							// '(' is complete as soon as it is seen: kind 17 at position 0, result
							// 1.
							return jjStopAtPos(0, 17);
						}
					
					case 41:  /* ')' */  {
							return jjStopAtPos(0, 18);
						}
					
					case 42:  /* '*' */  {
							jjmatchedKind = 50;
							return jjMoveStringLiteralDfa1_6(2251799813685248L);
						}
					
					case 43:  /* '+' */  {
							jjmatchedKind = 47;
							return jjMoveStringLiteralDfa1_6(844424930131968L);
						}
					
					case 44:  /* ',' */  {
							return jjStopAtPos(0, 22);
						}
					
					// The mask holds bits 56, 57, 60 and 61. '--' and '-=' end at position 1 as
					// kinds 56 and 57; '->' records kind 60 and continues; '->*' ends at position
					// 2 as kind 61.
					case 45:  /* '-' */  {
							jjmatchedKind = 55;
							return jjMoveStringLiteralDfa1_6(3674937295934324736L);
						}
					
					// The mask holds bits 25 and 26. '.*' ends as kind 25, while '..' goes one
					// step further and only '...' completes, as kind 26.
					case 46:  /* '.' */  {
							jjmatchedKind = 24;
							return jjMoveStringLiteralDfa1_6(100663296L);
						}
					
					case 47:  /* '/' */  {
							jjmatchedKind = 52;
							return jjMoveStringLiteralDfa1_6(9007199254745090L);
						}
					
					case 58:  /* ':' */  {
							jjmatchedKind = 19;
							return jjMoveStringLiteralDfa1_6(1048576L);
						}
					
					case 59:  /* ';' */  {
							return jjStopAtPos(0, 21);
						}
					
					// Bits 40 to 42 are passed. '<=' ends as kind 41, '<<' records kind 40, and
					// '<<=' completes as kind 42.
					case 60:  /* '<' */  {
							jjmatchedKind = 39;
							return jjMoveStringLiteralDfa1_6(7696581394432L);
						}
					
					case 61:  /* '=' */  {
							jjmatchedKind = 27;
							return jjMoveStringLiteralDfa1_6(268435456L);
						}
					
					// Bits 44 to 46 are passed. '>=' ends as kind 45, '>>' records kind 44, and
					// '>>=' completes as kind 46.
					case 62:  /* '>' */  {
							jjmatchedKind = 43;
							return jjMoveStringLiteralDfa1_6(123145302310912L);
						}
					
					case 63:  /* '?' */  {
							return jjStopAtPos(0, 23);
						}
					
					case 94:  /* '^' */  {
							jjmatchedKind = 34;
							return jjMoveStringLiteralDfa1_6(1073741824L);
						}
					
					case 124:  /* '|' */  {
							jjmatchedKind = 31;
							return jjMoveStringLiteralDfa1_6(12884901888L);
						}
					
					case 126:  /* '~' */  {
							return jjStopAtPos(0, 58);
						}
					
					// The character starts no literal, so the whole token goes to jjMoveNfa_6 from
					// start state 0 at position 0.
					default: 
						return jjMoveNfa_6(0, 0);
					
				}
			}
		}
		/// <summary>
		/// Second-character step for state 6. active0 holds the longer kinds the first character
		/// allows. Each case tests the bit for the kind it would complete and stops there, or
		/// passes a narrower mask to jjMoveStringLiteralDfa2_6 for three-character literals. When
		/// no bit fits, the NFA takes over at position 0 and may start from the state the remaining
		/// mask selects.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa1_6(long active0)
		{
			try
			{
				// The first character is already consumed; this reads the second.
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				// At end of input nothing longer can match. The step returns 1, and the
				// one-character kind recorded by the entry step stays in jjmatchedKind.
				jjStopStringLiteralDfa_6(0, active0);
				return 1;
			}
			switch ((int) curChar)
			{
				
				case 38:  /* '&' */  {
						if ((active0 & (long) (1L << 36)) != (long) 0L)
							return jjStopAtPos(1, 36);
						break;
					}
				
				case 42:  /* '*' */  {
						// Bit 1 comes only from '/' and bit 25 only from '.', so at most one of
						// these tests can succeed.
						if ((active0 & (long) (1 << 1)) != (long) 0L)
							return jjStopAtPos(1, 1);
						else if ((active0 & (long) (1 << 25)) != (long) 0L)
							return jjStopAtPos(1, 25);
						break;
					}
				
				case 43:  /* '+' */  {
						if ((active0 & (long) (1L << 48)) != (long) 0L)
							return jjStopAtPos(1, 48);
						break;
					}
				
				case 45:  /* '-' */  {
						if ((active0 & (long) (1L << 56)) != (long) 0L)
							return jjStopAtPos(1, 56);
						break;
					}
				
				case 46:  /* '.' */  {
						return jjMoveStringLiteralDfa2_6(active0, 67108864L);
					}
				
				case 47:  /* '/' */  {
						if ((active0 & (long) (1 << 12)) != (long) 0L)
							return jjStopAtPos(1, 12);
						break;
					}
				
				case 58:  /* ':' */  {
						if ((active0 & (long) (1 << 20)) != (long) 0L)
							return jjStopAtPos(1, 20);
						break;
					}
				
				// '<<' is itself a token, so kind 40 is recorded before the step looks for a third
				// character, '='.
				case 60:  /* '<' */  {
						if ((active0 & (long) (1L << 40)) != (long) 0L)
						{
							jjmatchedKind = 40;
							jjmatchedPos = 1;
						}
						return jjMoveStringLiteralDfa2_6(active0, 4398046511104L);
					}
				
				// '=' completes many two-character operators. Which one depends on the first
				// character, because the mask passed from the entry step holds only that
				// character's kinds; for example, '!' passes bit 38, so '!=' ends as kind 38.
				case 61:  /* '=' */  {
						if ((active0 & (long) (1 << 28)) != (long) 0L)
							return jjStopAtPos(1, 28);
						else if ((active0 & (long) (1 << 29)) != (long) 0L)
							return jjStopAtPos(1, 29);
						else if ((active0 & (long) (1 << 30)) != (long) 0L)
							return jjStopAtPos(1, 30);
						else if ((active0 & (long) (1L << 33)) != (long) 0L)
							return jjStopAtPos(1, 33);
						else if ((active0 & (long) (1L << 37)) != (long) 0L)
							return jjStopAtPos(1, 37);
						else if ((active0 & (long) (1L << 38)) != (long) 0L)
							return jjStopAtPos(1, 38);
						else if ((active0 & (long) (1L << 41)) != (long) 0L)
							return jjStopAtPos(1, 41);
						else if ((active0 & (long) (1L << 45)) != (long) 0L)
							return jjStopAtPos(1, 45);
						else if ((active0 & (long) (1L << 49)) != (long) 0L)
							return jjStopAtPos(1, 49);
						else if ((active0 & (long) (1L << 51)) != (long) 0L)
							return jjStopAtPos(1, 51);
						else if ((active0 & (long) (1L << 53)) != (long) 0L)
							return jjStopAtPos(1, 53);
						else if ((active0 & (long) (1L << 57)) != (long) 0L)
							return jjStopAtPos(1, 57);
						break;
					}
				
				// After '>' this records kind 44, after '-' kind 60. Both continue, so '>>=' (bit
				// 46) or '->*' (bit 61) can still complete.
				case 62:  /* '>' */  {
						if ((active0 & (long) (1L << 44)) != (long) 0L)
						{
							jjmatchedKind = 44;
							jjmatchedPos = 1;
						}
						else if ((active0 & (long) (1L << 60)) != (long) 0L)
						{
							jjmatchedKind = 60;
							jjmatchedPos = 1;
						}
						return jjMoveStringLiteralDfa2_6(active0, 2305913377957871616L);
					}
				
				case 124:  /* '|' */  {
						if ((active0 & (long) (1L << 32)) != (long) 0L)
							return jjStopAtPos(1, 32);
						break;
					}
				
				default: 
					// Not part of any two-character literal: the NFA resumes with the mask left
					// from the first character.
					return jjStartNfa_6(0, active0);
				
			}
			return jjStartNfa_6(0, active0);
		}
		/// <summary>
		/// Third-character step. active0 is first intersected with old0, the candidates still
		/// alive, so only kinds consistent with both earlier characters remain. If none remain, the
		/// NFA takes over at position 0 without reading. Otherwise '...', '-&gt;*', '&lt;&lt;=' or
		/// '&gt;&gt;=' can complete at position 2.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa2_6(long old0, long active0)
		{
			if (((active0 &= old0)) == (long) 0L)
				return jjStartNfa_6(0, old0);
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				// End of input after two characters: return 2 so that any match recorded at
				// position 1 stays in effect.
				jjStopStringLiteralDfa_6(1, active0);
				return 2;
			}
			switch ((int) curChar)
			{
				
				case 42:  /* '*' */  {
						if ((active0 & (long) (1L << 61)) != (long) 0L)
							return jjStopAtPos(2, 61);
						break;
					}
				
				case 46:  /* '.' */  {
						if ((active0 & (long) (1 << 26)) != (long) 0L)
							return jjStopAtPos(2, 26);
						break;
					}
				
				case 61:  /* '=' */  {
						if ((active0 & (long) (1L << 42)) != (long) 0L)
							return jjStopAtPos(2, 42);
						else if ((active0 & (long) (1L << 46)) != (long) 0L)
							return jjStopAtPos(2, 46);
						break;
					}
				
				default: 
					// No three-character literal fits, so the NFA continues at position 1.
					return jjStartNfa_6(1, active0);
				
			}
			return jjStartNfa_6(1, active0);
		}
		/// <summary>
		/// Appends state to jjstateSet unless it was already added this round, then stamps it with
		/// jjround. This keeps the set free of duplicates without clearing jjrounds. For example,
		/// with jjround = 5 and jjrounds[12] = 4, state 12 is added and its stamp becomes 5; a
		/// second call in the same round does nothing.
		/// </summary>
		[JavaFlags(18)]
		private void  jjCheckNAdd(int state)
		{
			if (jjrounds[state] != jjround)
			{
				jjstateSet[jjnewStateCnt++] = state;
				jjrounds[state] = jjround;
			}
		}
		/// <summary>
		/// Appends jjnextStates[start] through jjnextStates[end], both ends included, with no
		/// duplicate check; jjAddStates(3, 5) appends three states. The body runs before the test,
		/// so start must be at most end.
		/// </summary>
		[JavaFlags(18)]
		private void  jjAddStates(int start, int end)
		{
			do 
			{
				jjstateSet[jjnewStateCnt++] = jjnextStates[start];
			}
			while (start++ != end);
		}
		/// <summary>
		/// Duplicate-checked add of two states, in that order.
		/// </summary>
		[JavaFlags(18)]
		private void  jjCheckNAddTwoStates(int state1, int state2)
		{
			jjCheckNAdd(state1);
			jjCheckNAdd(state2);
		}
		/// <summary>
		/// Duplicate-checked counterpart of jjAddStates over the same inclusive range of
		/// jjnextStates.
		/// </summary>
		[JavaFlags(18)]
		private void  jjCheckNAddStates(int start, int end)
		{
			do 
			{
				jjCheckNAdd(jjnextStates[start]);
			}
			while (start++ != end);
		}
		/// <summary>
		/// Adds the pair jjnextStates[start] and jjnextStates[start + 1], each with the duplicate
		/// check.
		/// </summary>
		[JavaFlags(18)]
		private void  jjCheckNAddStates(int start)
		{
			jjCheckNAdd(jjnextStates[start]);
			jjCheckNAdd(jjnextStates[start + 1]);
		}
		/// <summary>
		/// State 5 has no literal table; its NFA starts in state 0 at position 0.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa0_5()
		{
			return jjMoveNfa_5(0, 0);
		}
		/// <summary>
		/// State 4 goes straight to its NFA, starting in state 3.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa0_4()
		{
			return jjMoveNfa_4(3, 0);
		}
		/// <summary>
		/// State 2 goes straight to its NFA, starting in state 0.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa0_2()
		{
			return jjMoveNfa_2(0, 0);
		}
		/// <summary>
		/// Entry step of state 1, whose literals are directive names. A kind here is 64 plus the
		/// bit index in the mask, so bit 3, passed for 'd', stands for kind 67. A first character
		/// that starts no directive name returns 1 and records no kind.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa0_1()
		{
			switch ((int) curChar)
			{
				
				case 100:  /* 'd' */  {
						return jjMoveStringLiteralDfa1_1(8L);
					}
				
				case 101:  /* 'e' */  {
						return jjMoveStringLiteralDfa1_1(3840L);
					}
				
				// 'i' keeps five candidates alive: bits 1, 2, 5, 6 and 7, that is kinds 65, 66,
				// 69, 70 and 71.
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa1_1(230L);
					}
				
				case 108:  /* 'l' */  {
						return jjMoveStringLiteralDfa1_1(4096L);
					}
				
				case 112:  /* 'p' */  {
						return jjMoveStringLiteralDfa1_1(8192L);
					}
				
				case 117:  /* 'u' */  {
						return jjMoveStringLiteralDfa1_1(16L);
					}
				
				default: 
					return 1;
				
			}
		}
		/// <summary>
		/// Second character of a directive name. Unlike state 6, there is no NFA fallback: a
		/// mismatch or end of input just returns the count and leaves jjmatchedKind as it was.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa1_1(long active1)
		{
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 1;
			}
			switch ((int) curChar)
			{
				
				case 101:  /* 'e' */  {
						return jjMoveStringLiteralDfa2_1(active1, 8L);
					}
				
				// 'if' is complete here as kind 71 but may still grow into 'ifdef' or 'ifndef', so
				// it is recorded rather than stopped.
				case 102:  /* 'f' */  {
						if ((active1 & (long) (1 << 7)) != (long) 0L)
						{
							jjmatchedKind = 71;
							jjmatchedPos = 1;
						}
						return jjMoveStringLiteralDfa2_1(active1, 96L);
					}
				
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa2_1(active1, 4096L);
					}
				
				case 108:  /* 'l' */  {
						return jjMoveStringLiteralDfa2_1(active1, 768L);
					}
				
				case 110:  /* 'n' */  {
						return jjMoveStringLiteralDfa2_1(active1, 1046L);
					}
				
				case 114:  /* 'r' */  {
						return jjMoveStringLiteralDfa2_1(active1, 10240L);
					}
				
				default: 
					return 2;
				
			}
		}
		/// <summary>
		/// Each later step of state 1 first narrows active1 to old1 and returns at once when no
		/// candidate is left. It then reads one character and either completes a kind, records one
		/// and goes on, or passes a narrower mask on.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa2_1(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 2;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 2;
			}
			switch ((int) curChar)
			{
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa3_1(active1, 8192L);
					}
				
				case 99:  /* 'c' */  {
						return jjMoveStringLiteralDfa3_1(active1, 6L);
					}
				
				case 100:  /* 'd' */  {
						return jjMoveStringLiteralDfa3_1(active1, 1072L);
					}
				
				case 102:  /* 'f' */  {
						return jjMoveStringLiteralDfa3_1(active1, 8L);
					}
				
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa3_1(active1, 256L);
					}
				
				case 110:  /* 'n' */  {
						return jjMoveStringLiteralDfa3_1(active1, 4160L);
					}
				
				case 114:  /* 'r' */  {
						return jjMoveStringLiteralDfa3_1(active1, 2048L);
					}
				
				case 115:  /* 's' */  {
						return jjMoveStringLiteralDfa3_1(active1, 512L);
					}
				
				default: 
					return 3;
				
			}
		}
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa3_1(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 3;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 3;
			}
			switch ((int) curChar)
			{
				
				case 100:  /* 'd' */  {
						return jjMoveStringLiteralDfa4_1(active1, 64L);
					}
				
				// 'else' (bit 9) and 'line' (bit 12) finish here. Otherwise 'undef' and 'ifdef'
				// (bits 4 and 5) need one more character.
				case 101:  /* 'e' */  {
						if ((active1 & (long) (1 << 9)) != (long) 0L)
							return jjStopAtPos(3, 73);
						if ((active1 & (long) (1 << 12)) != (long) 0L)
							return jjStopAtPos(3, 76);
						return jjMoveStringLiteralDfa4_1(active1, 48L);
					}
				
				case 102:  /* 'f' */  {
						if ((active1 & (long) (1 << 8)) != (long) 0L)
							return jjStopAtPos(3, 72);
						break;
					}
				
				case 103:  /* 'g' */  {
						return jjMoveStringLiteralDfa4_1(active1, 8192L);
					}
				
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa4_1(active1, 1032L);
					}
				
				case 108:  /* 'l' */  {
						return jjMoveStringLiteralDfa4_1(active1, 6L);
					}
				
				case 111:  /* 'o' */  {
						return jjMoveStringLiteralDfa4_1(active1, 2048L);
					}
				
				default: 
					return 4;
				
			}
			return 4;
		}
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa4_1(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 4;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 4;
			}
			switch ((int) curChar)
			{
				
				case 101:  /* 'e' */  {
						return jjMoveStringLiteralDfa5_1(active1, 64L);
					}
				
				case 102:  /* 'f' */  {
						if ((active1 & (long) (1 << 4)) != (long) 0L)
							return jjStopAtPos(4, 68);
						else if ((active1 & (long) (1 << 5)) != (long) 0L)
							return jjStopAtPos(4, 69);
						else if ((active1 & (long) (1 << 10)) != (long) 0L)
							return jjStopAtPos(4, 74);
						break;
					}
				
				case 109:  /* 'm' */  {
						return jjMoveStringLiteralDfa5_1(active1, 8192L);
					}
				
				case 110:  /* 'n' */  {
						return jjMoveStringLiteralDfa5_1(active1, 8L);
					}
				
				case 114:  /* 'r' */  {
						if ((active1 & (long) (1 << 11)) != (long) 0L)
							return jjStopAtPos(4, 75);
						break;
					}
				
				case 117:  /* 'u' */  {
						return jjMoveStringLiteralDfa5_1(active1, 6L);
					}
				
				default: 
					return 5;
				
			}
			return 5;
		}
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa5_1(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 5;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 5;
			}
			switch ((int) curChar)
			{
				
				case 97:  /* 'a' */  {
						if ((active1 & (long) (1 << 13)) != (long) 0L)
							return jjStopAtPos(5, 77);
						break;
					}
				
				case 100:  /* 'd' */  {
						return jjMoveStringLiteralDfa6_1(active1, 6L);
					}
				
				case 101:  /* 'e' */  {
						if ((active1 & (long) (1 << 3)) != (long) 0L)
							return jjStopAtPos(5, 67);
						break;
					}
				
				case 102:  /* 'f' */  {
						if ((active1 & (long) (1 << 6)) != (long) 0L)
							return jjStopAtPos(5, 70);
						break;
					}
				
				default: 
					return 6;
				
			}
			return 6;
		}
		/// <summary>
		/// 'include' completes at position 6 as kind 66 but is only recorded, because
		/// 'include_next' (bit 1) shares its first seven characters.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa6_1(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 6;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 6;
			}
			switch ((int) curChar)
			{
				
				case 101:  /* 'e' */  {
						if ((active1 & (long) (1 << 2)) != (long) 0L)
						{
							jjmatchedKind = 66;
							jjmatchedPos = 6;
						}
						return jjMoveStringLiteralDfa7_1(active1, 2L);
					}
				
				default: 
					return 7;
				
			}
		}
		/// <summary>
		/// Steps 7 to 11 follow the one remaining candidate, bit 1, a character at a time. Any
		/// other character returns the count, and the recorded 'include' match stands.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa7_1(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 7;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 7;
			}
			switch ((int) curChar)
			{
				
				case 95:  /* '_' */  {
						return jjMoveStringLiteralDfa8_1(active1, 2L);
					}
				
				default: 
					return 8;
				
			}
		}
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa8_1(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 8;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 8;
			}
			switch ((int) curChar)
			{
				
				case 110:  /* 'n' */  {
						return jjMoveStringLiteralDfa9_1(active1, 2L);
					}
				
				default: 
					return 9;
				
			}
		}
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa9_1(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 9;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 9;
			}
			switch ((int) curChar)
			{
				
				case 101:  /* 'e' */  {
						return jjMoveStringLiteralDfa10_1(active1, 2L);
					}
				
				default: 
					return 10;
				
			}
		}
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa10_1(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 10;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 10;
			}
			switch ((int) curChar)
			{
				
				case 120:  /* 'x' */  {
						return jjMoveStringLiteralDfa11_1(active1, 2L);
					}
				
				default: 
					return 11;
				
			}
		}
		/// <summary>
		/// 't' at position 11 completes 'include_next' as kind 65. At twelve characters it is the
		/// longest directive name, the upper bound TokenLexicalActions uses for kind 10.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa11_1(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 11;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 11;
			}
			switch ((int) curChar)
			{
				
				case 116:  /* 't' */  {
						if ((active1 & (long) (1 << 1)) != (long) 0L)
							return jjStopAtPos(11, 65);
						break;
					}
				
				default: 
					return 12;
				
			}
			return 12;
		}
		/// <summary>
		/// State 3 goes straight to its NFA, starting in state 1.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa0_3()
		{
			return jjMoveNfa_3(1, 0);
		}
		/// <summary>
		/// Entry step of state 0, whose literals are the reserved words with kinds 78 to 129. Two
		/// masks travel together: bit n of the first stands for kind 64 + n, bit n of the second
		/// for kind 128 + n. So 'v' passes bit 63 (kind 127) and second-mask bit 0 (kind 128). A
		/// first character that begins no reserved word returns 1.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa0_0()
		{
			switch ((int) curChar)
			{
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa1_0(49152L, 0L);
					}
				
				case 98:  /* 'b' */  {
						return jjMoveStringLiteralDfa1_0(65536L, 0L);
					}
				
				case 99:  /* 'c' */  {
						return jjMoveStringLiteralDfa1_0(8257536L, 0L);
					}
				
				case 100:  /* 'd' */  {
						return jjMoveStringLiteralDfa1_0(125829120L, 0L);
					}
				
				case 101:  /* 'e' */  {
						return jjMoveStringLiteralDfa1_0(4160749568L, 0L);
					}
				
				case 102:  /* 'f' */  {
						return jjMoveStringLiteralDfa1_0(30064771072L, 0L);
					}
				
				case 103:  /* 'g' */  {
						return jjMoveStringLiteralDfa1_0((long) (1L << 35), 0L);
					}
				
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa1_0(206158430208L, 0L);
					}
				
				case 109:  /* 'm' */  {
						return jjMoveStringLiteralDfa1_0(274877906944L, 0L);
					}
				
				case 110:  /* 'n' */  {
						return jjMoveStringLiteralDfa1_0(1649267441664L, 0L);
					}
				
				case 111:  /* 'o' */  {
						return jjMoveStringLiteralDfa1_0(2199023255552L, 0L);
					}
				
				case 112:  /* 'p' */  {
						return jjMoveStringLiteralDfa1_0(30786325577728L, 0L);
					}
				
				case 114:  /* 'r' */  {
						return jjMoveStringLiteralDfa1_0(246290604621824L, 0L);
					}
				
				case 115:  /* 's' */  {
						return jjMoveStringLiteralDfa1_0(8725724278030336L, 0L);
					}
				
				case 116:  /* 't' */  {
						return jjMoveStringLiteralDfa1_0(2296835809958952960L, 0L);
					}
				
				case 117:  /* 'u' */  {
						return jjMoveStringLiteralDfa1_0(6917529027641081856L, 0L);
					}
				
				case 118:  /* 'v' */  {
						return jjMoveStringLiteralDfa1_0((long) (1L << 63), 1L);
					}
				
				case 119:  /* 'w' */  {
						return jjMoveStringLiteralDfa1_0(0L, 2L);
					}
				
				default: 
					return 1;
				
			}
		}
		/// <summary>
		/// Second character for state 0; only two-letter words complete here, 'if' as kind 100 and
		/// 'do' as kind 89. Parameter names shift at this step: active1 and active2 here are the
		/// masks from the entry step, which each later step receives as old1 and old2.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa1_0(long active1, long active2)
		{
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 1;
			}
			switch ((int) curChar)
			{
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa2_0(active1, 554051174400L, active2, 0L);
					}
				
				case 101:  /* 'e' */  {
						return jjMoveStringLiteralDfa2_0(active1, 9254589396156416L, active2, 0L);
					}
				
				case 102:  /* 'f' */  {
						if ((active1 & (long) (1L << 36)) != (long) 0L)
							return jjStopAtPos(1, 100);
						break;
					}
				
				case 104:  /* 'h' */  {
						return jjMoveStringLiteralDfa2_0(active1, 54043195528445952L, active2, 2L);
					}
				
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa2_0(active1, - 9223090561878065152L, active2, 0L);
					}
				
				case 108:  /* 'l' */  {
						return jjMoveStringLiteralDfa2_0(active1, 134742016L, active2, 0L);
					}
				
				case 110:  /* 'n' */  {
						return jjMoveStringLiteralDfa2_0(active1, 2305843146921082880L, active2, 0L);
					}
				
				case 111:  /* 'o' */  {
						// 'd' passes bits 23 to 26, and only bit 25 ends after 'o', so 'do' stops
						// as kind 89.
						if ((active1 & (long) (1L << 25)) != (long) 0L)
							return jjStopAtPos(1, 89);
						return jjMoveStringLiteralDfa2_0(active1, 42957012992L, active2, 1L);
					}
				
				case 112:  /* 'p' */  {
						return jjMoveStringLiteralDfa2_0(active1, 2199023255552L, active2, 0L);
					}
				
				case 114:  /* 'r' */  {
						return jjMoveStringLiteralDfa2_0(active1, 216185993433251840L, active2, 0L);
					}
				
				case 115:  /* 's' */  {
						return jjMoveStringLiteralDfa2_0(active1, 4611686018427404288L, active2, 0L);
					}
				
				case 116:  /* 't' */  {
						return jjMoveStringLiteralDfa2_0(active1, 3940649673949184L, active2, 0L);
					}
				
				case 117:  /* 'u' */  {
						return jjMoveStringLiteralDfa2_0(active1, 17867063984128L, active2, 0L);
					}
				
				case 119:  /* 'w' */  {
						return jjMoveStringLiteralDfa2_0(active1, 4503599627370496L, active2, 0L);
					}
				
				case 120:  /* 'x' */  {
						return jjMoveStringLiteralDfa2_0(active1, 3758096384L, active2, 0L);
					}
				
				case 121:  /* 'y' */  {
						return jjMoveStringLiteralDfa2_0(active1, 2017612633129091072L, active2, 0L);
					}
				
				default: 
					return 2;
				
			}
			return 2;
		}
		/// <summary>
		/// Third character. Both masks are narrowed by the previous candidates, and the step
		/// returns 2 at once when neither mask has a bit left. For example, 'f' passes bits 32 to
		/// 34, 'o' narrows them to bit 33, and 'r' then stops with kind 97, 'for'.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa2_0(long old1, long active1, long old2, long active2)
		{
			if (((active1 &= old1) | (active2 &= old2)) == (long) 0L)
				return 2;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 2;
			}
			switch ((int) curChar)
			{
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa3_0(active1, 1688849860788224L, active2, 0L);
					}
				
				case 98:  /* 'b' */  {
						return jjMoveStringLiteralDfa3_0(active1, 17592186044416L, active2, 0L);
					}
				
				case 101:  /* 'e' */  {
						return jjMoveStringLiteralDfa3_0(active1, 2199023321088L, active2, 0L);
					}
				
				case 102:  /* 'f' */  {
						return jjMoveStringLiteralDfa3_0(active1, 8388608L, active2, 0L);
					}
				
				case 103:  /* 'g' */  {
						return jjMoveStringLiteralDfa3_0(active1, 35184372088832L, active2, 0L);
					}
				
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa3_0(active1, 6940121809748492288L, active2, 2L);
					}
				
				case 108:  /* 'l' */  {
						return jjMoveStringLiteralDfa3_0(active1, 141750697984L, active2, 1L);
					}
				
				case 109:  /* 'm' */  {
						if ((active1 & (long) (1 << 14)) != (long) 0L)
							return jjStopAtPos(2, 78);
						return jjMoveStringLiteralDfa3_0(active1, 9007749010554880L, active2, 0L);
					}
				
				case 110:  /* 'n' */  {
						return jjMoveStringLiteralDfa3_0(active1, 74448896L, active2, 0L);
					}
				
				case 111:  /* 'o' */  {
						return jjMoveStringLiteralDfa3_0(active1, 8796093022208L, active2, 0L);
					}
				
				case 112:  /* 'p' */  {
						return jjMoveStringLiteralDfa3_0(active1, 2017612634672594944L, active2, 0L);
					}
				
				case 114:  /* 'r' */  {
						if ((active1 & (long) (1L << 33)) != (long) 0L)
							return jjStopAtPos(2, 97);
						return jjMoveStringLiteralDfa3_0(active1, - 9185091440022126592L, active2, 0L);
					}
				
				case 115:  /* 's' */  {
						return jjMoveStringLiteralDfa3_0(active1, 134348800L, active2, 0L);
					}
				
				case 116:  /* 't' */  {
						return jjMoveStringLiteralDfa3_0(active1, 141048873779200L, active2, 0L);
					}
				
				case 117:  /* 'u' */  {
						return jjMoveStringLiteralDfa3_0(active1, 72057594306363392L, active2, 0L);
					}
				
				case 119:  /* 'w' */  {
						// 'new' completes via bit 40 as kind 104.
						if ((active1 & (long) (1L << 40)) != (long) 0L)
							return jjStopAtPos(2, 104);
						break;
					}
				
				case 121:  /* 'y' */  {
						if ((active1 & (long) (1L << 57)) != (long) 0L)
							return jjStopAtPos(2, 121);
						break;
					}
				
				case 122:  /* 'z' */  {
						return jjMoveStringLiteralDfa3_0(active1, 281474976710656L, active2, 0L);
					}
				
				default: 
					return 3;
				
			}
			return 3;
		}
		/// <summary>
		/// Fourth character. Four-letter words such as 'case' (81), 'else' (91) and 'true' (120)
		/// complete on 'e'; 'enum' completes on 'm'.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa3_0(long old1, long active1, long old2, long active2)
		{
			if (((active1 &= old1) | (active2 &= old2)) == (long) 0L)
				return 3;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 3;
			}
			switch ((int) curChar)
			{
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa4_0(active1, 274953469952L, active2, 1L);
					}
				
				case 99:  /* 'c' */  {
						return jjMoveStringLiteralDfa4_0(active1, 262144L, active2, 0L);
					}
				
				case 101:  /* 'e' */  {
						if ((active1 & (long) (1 << 17)) != (long) 0L)
							return jjStopAtPos(3, 81);
						else if ((active1 & (long) (1 << 27)) != (long) 0L)
							return jjStopAtPos(3, 91);
						else if ((active1 & (long) (1L << 56)) != (long) 0L)
							return jjStopAtPos(3, 120);
						return jjMoveStringLiteralDfa4_0(active1, 2017894677138636800L, active2, 0L);
					}
				
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa4_0(active1, 35321811042304L, active2, 0L);
					}
				
				case 108:  /* 'l' */  {
						return jjMoveStringLiteralDfa4_0(active1, 17592722915328L, active2, 2L);
					}
				
				case 109:  /* 'm' */  {
						if ((active1 & (long) (1L << 28)) != (long) 0L)
							return jjStopAtPos(3, 92);
						break;
					}
				
				case 110:  /* 'n' */  {
						return jjMoveStringLiteralDfa4_0(active1, 4611756387171565568L, active2, 0L);
					}
				
				case 111:  /* 'o' */  {
						if ((active1 & (long) (1 << 15)) != (long) 0L)
							return jjStopAtPos(3, 79);
						else if ((active1 & (long) (1L << 35)) != (long) 0L)
							return jjStopAtPos(3, 99);
						return jjMoveStringLiteralDfa4_0(active1, 2341871807306399744L, active2, 0L);
					}
				
				case 112:  /* 'p' */  {
						return jjMoveStringLiteralDfa4_0(active1, (long) (1L << 53), active2, 0L);
					}
				
				case 114:  /* 'r' */  {
						return jjMoveStringLiteralDfa4_0(active1, 2199023255552L, active2, 0L);
					}
				
				case 115:  /* 's' */  {
						if ((active1 & (long) (1L << 54)) != (long) 0L)
							return jjStopAtPos(3, 118);
						return jjMoveStringLiteralDfa4_0(active1, 4298637312L, active2, 0L);
					}
				
				case 116:  /* 't' */  {
						return jjMoveStringLiteralDfa4_0(active1, - 9217170791269924864L, active2, 0L);
					}
				
				case 117:  /* 'u' */  {
						return jjMoveStringLiteralDfa4_0(active1, 2392537302040576L, active2, 0L);
					}
				
				case 118:  /* 'v' */  {
						return jjMoveStringLiteralDfa4_0(active1, (long) (1L << 42), active2, 0L);
					}
				
				default: 
					return 4;
				
			}
			return 4;
		}
		/// <summary>
		/// Fifth character. 'const' is recorded as kind 84 but not stopped, because 'const_cast'
		/// continues with '_'.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa4_0(long old1, long active1, long old2, long active2)
		{
			if (((active1 &= old1) | (active2 &= old2)) == (long) 0L)
				return 4;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 4;
			}
			switch ((int) curChar)
			{
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa5_0(active1, 6597069766656L, active2, 0L);
					}
				
				case 98:  /* 'b' */  {
						return jjMoveStringLiteralDfa5_0(active1, 274877906944L, active2, 0L);
					}
				
				case 99:  /* 'c' */  {
						return jjMoveStringLiteralDfa5_0(active1, 6755399441055744L, active2, 0L);
					}
				
				case 100:  /* 'd' */  {
						return jjMoveStringLiteralDfa5_0(active1, 288230376151711744L, active2, 0L);
					}
				
				case 101:  /* 'e' */  {
						// 'false' ends via bit 32 as kind 96; 'while' ends via bit 1 of the second
						// mask as kind 129, having been carried in that mask alone since 'w'.
						if ((active1 & (long) (1L << 32)) != (long) 0L)
							return jjStopAtPos(4, 96);
						else if ((active2 & (long) (1L << 1)) != (long) 0L)
							return jjStopAtPos(4, 129);
						return jjMoveStringLiteralDfa5_0(active1, 8796093022208L, active2, 0L);
					}
				
				case 103:  /* 'g' */  {
						if ((active1 & (long) (1L << 62)) != (long) 0L)
							return jjStopAtPos(4, 126);
						break;
					}
				
				case 104:  /* 'h' */  {
						if ((active1 & (long) (1 << 18)) != (long) 0L)
							return jjStopAtPos(4, 82);
						break;
					}
				
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa5_0(active1, 578167194890797056L, active2, 0L);
					}
				
				case 107:  /* 'k' */  {
						if ((active1 & (long) (1 << 16)) != (long) 0L)
							return jjStopAtPos(4, 80);
						break;
					}
				
				case 108:  /* 'l' */  {
						return jjMoveStringLiteralDfa5_0(active1, (long) (1L << 53), active2, 0L);
					}
				
				case 109:  /* 'm' */  {
						return jjMoveStringLiteralDfa5_0(active1, (long) (1L << 26), active2, 0L);
					}
				
				case 110:  /* 'n' */  {
						if ((active1 & (long) (1L << 61)) != (long) 0L)
							return jjStopAtPos(4, 125);
						return jjMoveStringLiteralDfa5_0(active1, 1152921659225669632L, active2, 0L);
					}
				
				case 111:  /* 'o' */  {
						return jjMoveStringLiteralDfa5_0(active1, (long) (1L << 48), active2, 0L);
					}
				
				case 114:  /* 'r' */  {
						return jjMoveStringLiteralDfa5_0(active1, 140740709580800L, active2, 0L);
					}
				
				case 115:  /* 's' */  {
						if ((active1 & (long) (1L << 19)) != (long) 0L)
							return jjStopAtPos(4, 83);
						return jjMoveStringLiteralDfa5_0(active1, 35734127902720L, active2, 0L);
					}
				
				case 116:  /* 't' */  {
						if ((active1 & (long) (1 << 20)) != (long) 0L)
						{
							jjmatchedKind = 84;
							jjmatchedPos = 4;
						}
						return jjMoveStringLiteralDfa5_0(active1, 70368763052032L, active2, 1L);
					}
				
				case 117:  /* 'u' */  {
						return jjMoveStringLiteralDfa5_0(active1, - 9223372036846387200L, active2, 0L);
					}
				
				case 119:  /* 'w' */  {
						if ((active1 & (long) (1L << 55)) != (long) 0L)
							return jjStopAtPos(4, 119);
						break;
					}
				
				default: 
					return 5;
				
			}
			return 5;
		}
		/// <summary>
		/// Sixth character. 'static' (bit 49) is recorded as kind 113 and the walk continues, since
		/// 'static_cast' shares those six letters.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa5_0(long old1, long active1, long old2, long active2)
		{
			if (((active1 &= old1) | (active2 &= old2)) == (long) 0L)
				return 5;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 5;
			}
			switch ((int) curChar)
			{
				
				case 95:  /* '_' */  {
						return jjMoveStringLiteralDfa6_0(active1, 2097152L, active2, 0L);
					}
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa6_0(active1, - 8061443332993187840L, active2, 0L);
					}
				
				case 99:  /* 'c' */  {
						if ((active1 & (long) (1L << 44)) != (long) 0L)
							return jjStopAtPos(5, 108);
						else if ((active1 & (long) (1L << 49)) != (long) 0L)
						{
							jjmatchedKind = 113;
							jjmatchedPos = 5;
						}
						return jjMoveStringLiteralDfa6_0(active1, 1134696536735744L, active2, 0L);
					}
				
				case 100:  /* 'd' */  {
						if ((active1 & (long) (1L << 34)) != (long) 0L)
							return jjStopAtPos(5, 98);
						else if ((active1 & (long) (1L << 59)) != (long) 0L)
							return jjStopAtPos(5, 123);
						break;
					}
				
				case 101:  /* 'e' */  {
						if ((active1 & (long) (1L << 24)) != (long) 0L)
							return jjStopAtPos(5, 88);
						else if ((active1 & (long) (1L << 37)) != (long) 0L)
							return jjStopAtPos(5, 101);
						return jjMoveStringLiteralDfa6_0(active1, 288300744895889408L, active2, 0L);
					}
				
				case 102:  /* 'f' */  {
						if ((active1 & (long) (1L << 48)) != (long) 0L)
							return jjStopAtPos(5, 112);
						break;
					}
				
				case 104:  /* 'h' */  {
						if ((active1 & (long) (1L << 52)) != (long) 0L)
							return jjStopAtPos(5, 116);
						break;
					}
				
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa6_0(active1, (long) (1L << 26), active2, 1L);
					}
				
				case 108:  /* 'l' */  {
						return jjMoveStringLiteralDfa6_0(active1, 274886295552L, active2, 0L);
					}
				
				case 110:  /* 'n' */  {
						if ((active1 & (long) (1L << 31)) != (long) 0L)
							return jjStopAtPos(5, 95);
						else if ((active1 & (long) (1L << 47)) != (long) 0L)
							return jjStopAtPos(5, 111);
						return jjMoveStringLiteralDfa6_0(active1, (long) (1L << 22), active2, 0L);
					}
				
				case 112:  /* 'p' */  {
						return jjMoveStringLiteralDfa6_0(active1, (long) (1L << 39), active2, 0L);
					}
				
				case 116:  /* 't' */  {
						if ((active1 & (long) (1L << 30)) != (long) 0L)
							return jjStopAtPos(5, 94);
						else if ((active1 & (long) (1L << 51)) != (long) 0L)
							return jjStopAtPos(5, 115);
						return jjMoveStringLiteralDfa6_0(active1, 41781441855488L, active2, 0L);
					}
				
				default: 
					return 6;
				
			}
			return 6;
		}
		/// <summary>
		/// Seventh character. 'virtual' completes on 'l' as kind 127. On 'l' the first mask is
		/// cleared and second-mask bit 0 kept, so only 'volatile', which also has 'l' in seventh
		/// place, goes on.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa6_0(long old1, long active1, long old2, long active2)
		{
			if (((active1 &= old1) | (active2 &= old2)) == (long) 0L)
				return 6;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 6;
			}
			switch ((int) curChar)
			{
				
				case 95:  /* '_' */  {
						return jjMoveStringLiteralDfa7_0(active1, 1125899906842624L, active2, 0L);
					}
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa7_0(active1, (long) (1L << 39), active2, 0L);
					}
				
				case 99:  /* 'c' */  {
						return jjMoveStringLiteralDfa7_0(active1, 69206016L, active2, 0L);
					}
				
				case 101:  /* 'e' */  {
						if ((active1 & (long) (1L << 38)) != (long) 0L)
							return jjStopAtPos(6, 102);
						else if ((active1 & (long) (1L << 42)) != (long) 0L)
							return jjStopAtPos(6, 106);
						return jjMoveStringLiteralDfa7_0(active1, (long) (1L << 45), active2, 0L);
					}
				
				case 102:  /* 'f' */  {
						if ((active1 & (long) (1L << 58)) != (long) 0L)
							return jjStopAtPos(6, 122);
						break;
					}
				
				case 105:  /* 'i' */  {
						return jjMoveStringLiteralDfa7_0(active1, (long) (1 << 29), active2, 0L);
					}
				
				case 108:  /* 'l' */  {
						if ((active1 & (long) (1L << 63)) != (long) 0L)
							return jjStopAtPos(6, 127);
						return jjMoveStringLiteralDfa7_0(active1, 0L, active2, 1L);
					}
				
				case 109:  /* 'm' */  {
						return jjMoveStringLiteralDfa7_0(active1, 1152921504606846976L, active2, 0L);
					}
				
				case 111:  /* 'o' */  {
						return jjMoveStringLiteralDfa7_0(active1, 2199023255552L, active2, 0L);
					}
				
				case 114:  /* 'r' */  {
						return jjMoveStringLiteralDfa7_0(active1, 70368744177664L, active2, 0L);
					}
				
				case 116:  /* 't' */  {
						if ((active1 & (long) (1L << 23)) != (long) 0L)
							return jjStopAtPos(6, 87);
						return jjMoveStringLiteralDfa7_0(active1, 9015995347763200L, active2, 0L);
					}
				
				case 117:  /* 'u' */  {
						return jjMoveStringLiteralDfa7_0(active1, (long) (1L << 22), active2, 0L);
					}
				
				default: 
					return 7;
				
			}
			return 7;
		}
		/// <summary>
		/// Eighth character. 'continue' (86), 'template' (117), 'typename' (124) and 'volatile'
		/// (128) all complete on 'e'.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa7_0(long old1, long active1, long old2, long active2)
		{
			if (((active1 &= old1) | (active2 &= old2)) == (long) 0L)
				return 7;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 7;
			}
			switch ((int) curChar)
			{
				
				case 95:  /* '_' */  {
						return jjMoveStringLiteralDfa8_0(active1, (long) (1 << 26), active2, 0L);
					}
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa8_0(active1, (long) (1 << 21), active2, 0L);
					}
				
				case 99:  /* 'c' */  {
						return jjMoveStringLiteralDfa8_0(active1, 1126449662656512L, active2, 0L);
					}
				
				case 101:  /* 'e' */  {
						if ((active1 & (long) (1 << 22)) != (long) 0L)
							return jjStopAtPos(7, 86);
						else if ((active1 & (long) (1L << 53)) != (long) 0L)
							return jjStopAtPos(7, 117);
						else if ((active1 & (long) (1L << 60)) != (long) 0L)
							return jjStopAtPos(7, 124);
						else if ((active2 & (long) (1L << 0)) != (long) 0L)
							return jjStopAtPos(7, 128);
						return jjMoveStringLiteralDfa8_0(active1, (long) (1L << 43), active2, 0L);
					}
				
				case 112:  /* 'p' */  {
						return jjMoveStringLiteralDfa8_0(active1, (long) (1L << 46), active2, 0L);
					}
				
				case 114:  /* 'r' */  {
						if ((active1 & (long) (1L << 41)) != (long) 0L)
							return jjStopAtPos(7, 105);
						else if ((active1 & (long) (1L << 45)) != (long) 0L)
							return jjStopAtPos(7, 109);
						break;
					}
				
				case 116:  /* 't' */  {
						if ((active1 & (long) (1L << 29)) != (long) 0L)
							return jjStopAtPos(7, 93);
						break;
					}
				
				default: 
					return 8;
				
			}
			return 8;
		}
		/// <summary>
		/// From here on only first-mask candidates remain, so this step passes a single mask and
		/// the later steps take one. 'namespace' completes as kind 103 and 'protected' as kind 107.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa8_0(long old1, long active1, long old2, long active2)
		{
			if (((active1 &= old1) | (active2 &= old2)) == (long) 0L)
				return 8;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 8;
			}
			switch ((int) curChar)
			{
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa9_0(active1, 1125899906842624L);
					}
				
				case 99:  /* 'c' */  {
						return jjMoveStringLiteralDfa9_0(active1, 67108864L);
					}
				
				case 100:  /* 'd' */  {
						if ((active1 & (long) (1L << 43)) != (long) 0L)
							return jjStopAtPos(8, 107);
						break;
					}
				
				case 101:  /* 'e' */  {
						if ((active1 & (long) (1L << 39)) != (long) 0L)
							return jjStopAtPos(8, 103);
						break;
					}
				
				case 114:  /* 'r' */  {
						return jjMoveStringLiteralDfa9_0(active1, 70368744177664L);
					}
				
				case 115:  /* 's' */  {
						return jjMoveStringLiteralDfa9_0(active1, 2097152L);
					}
				
				default: 
					return 9;
				
			}
			return 9;
		}
		/// <summary>
		/// Tenth character; 'const_cast' completes at position 9 as kind 85.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa9_0(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 9;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 9;
			}
			switch ((int) curChar)
			{
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa10_0(active1, 67108864L);
					}
				
				case 101:  /* 'e' */  {
						return jjMoveStringLiteralDfa10_0(active1, 70368744177664L);
					}
				
				case 115:  /* 's' */  {
						return jjMoveStringLiteralDfa10_0(active1, 1125899906842624L);
					}
				
				case 116:  /* 't' */  {
						if ((active1 & (long) (1 << 21)) != (long) 0L)
							return jjStopAtPos(9, 85);
						break;
					}
				
				default: 
					return 10;
				
			}
			return 10;
		}
		/// <summary>
		/// Eleventh character; 'static_cast' completes at position 10 as kind 114.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa10_0(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 10;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 10;
			}
			switch ((int) curChar)
			{
				
				case 115:  /* 's' */  {
						return jjMoveStringLiteralDfa11_0(active1, 67108864L);
					}
				
				case 116:  /* 't' */  {
						if ((active1 & (long) (1L << 50)) != (long) 0L)
							return jjStopAtPos(10, 114);
						return jjMoveStringLiteralDfa11_0(active1, 70368744177664L);
					}
				
				default: 
					return 11;
				
			}
		}
		/// <summary>
		/// Twelfth character; 'dynamic_cast' completes at position 11 as kind 90.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa11_0(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 11;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 11;
			}
			switch ((int) curChar)
			{
				
				case 95:  /* '_' */  {
						return jjMoveStringLiteralDfa12_0(active1, 70368744177664L);
					}
				
				case 116:  /* 't' */  {
						if ((active1 & (long) (1L << 26)) != (long) 0L)
							return jjStopAtPos(11, 90);
						break;
					}
				
				default: 
					return 12;
				
			}
			return 12;
		}
		/// <summary>
		/// Positions 12 to 14 follow the one word still possible, bit 46, without recording any
		/// match.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa12_0(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 12;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 12;
			}
			switch ((int) curChar)
			{
				
				case 99:  /* 'c' */  {
						return jjMoveStringLiteralDfa13_0(active1, 70368744177664L);
					}
				
				default: 
					return 13;
				
			}
		}
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa13_0(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 13;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 13;
			}
			switch ((int) curChar)
			{
				
				case 97:  /* 'a' */  {
						return jjMoveStringLiteralDfa14_0(active1, 70368744177664L);
					}
				
				default: 
					return 14;
				
			}
		}
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa14_0(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 14;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 14;
			}
			switch ((int) curChar)
			{
				
				case 115:  /* 's' */  {
						return jjMoveStringLiteralDfa15_0(active1, 70368744177664L);
					}
				
				default: 
					return 15;
				
			}
		}
		/// <summary>
		/// 't' at position 15 completes 'reinterpret_cast' as kind 110. At sixteen characters it is
		/// the upper bound TokenLexicalActions applies to kind 147.
		/// </summary>
		[JavaFlags(18)]
		private int jjMoveStringLiteralDfa15_0(long old1, long active1)
		{
			if (((active1 &= old1)) == (long) 0L)
				return 15;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException e)
			{
				return 15;
			}
			switch ((int) curChar)
			{
				
				case 116:  /* 't' */  {
						if ((active1 & (long) (1L << 46)) != (long) 0L)
							return jjStopAtPos(15, 110);
						break;
					}
				
				default: 
					return 16;
				
			}
			return 16;
		}
		/// <summary>
		/// Tests membership in a character class split by the character's high byte. For hiByte 0,
		/// mask l2 is tested against jjbitVec2[i2]; for any other high byte, mask l1 is tested
		/// against jjbitVec0[i1].
		/// </summary>
		[JavaFlags(26)]
		private static bool jjCanMove_0(int hiByte, int i1, int i2, long l1, long l2)
		{
			switch (hiByte)
			{
				
				case 0: 
					return ((jjbitVec2[i2]) & (long) l2) != (long) 0L;
				
				default: 
					if ((jjbitVec0[i1] & (long) l1) != (long) 0L)
						return true;
					return false;
				
			}
		}
		/// <summary>
		/// Same kind of test for a second class: high bytes 0, 48, 49, 51 and 61 each have their
		/// own vector, indexed by i2 and tested with l2, and any other high byte uses jjbitVec3[i1]
		/// with l1.
		/// </summary>
		[JavaFlags(26)]
		private static bool jjCanMove_1(int hiByte, int i1, int i2, long l1, long l2)
		{
			switch (hiByte)
			{
				
				case 0: 
					return ((jjbitVec4[i2]) & (long) l2) != (long) 0L;
				
				case 48: 
					return ((jjbitVec5[i2]) & (long) l2) != (long) 0L;
				
				case 49: 
					return ((jjbitVec6[i2]) & (long) l2) != (long) 0L;
				
				case 51: 
					return ((jjbitVec7[i2]) & (long) l2) != (long) 0L;
				
				case 61: 
					return ((jjbitVec8[i2]) & (long) l2) != (long) 0L;
				
				default: 
					if ((jjbitVec3[i1] & (long) l1) != (long) 0L)
						return true;
					return false;
				
			}
		}
		/// <summary>
		/// Builds both lookup tables, allocates the NFA scratch arrays (95 stamps, 190 set entries)
		/// and attaches the stream; lexing then starts in state 6.
		/// </summary>
		public CPPTokenizerTokenManager(JavaCharStream stream)
		{
			reservedWords = new CppReservedWordsTable(this);
			preprocSyms = new CppPreProcTable(this);
			int _jjrounds_size = 95;
			jjrounds = new int[_jjrounds_size];
			int _jjstateSet_size = 190;
			jjstateSet = new int[_jjstateSet_size];
			input_stream = stream;
		}
		
		/// <summary>
		/// Then switches to lexState; SwitchTo throws TokenMgrError for a state outside 0 to 6.
		/// </summary>
		public CPPTokenizerTokenManager(JavaCharStream stream, int lexState):this(stream)
		{
			SwitchTo(lexState);
		}
		
		/// <summary>
		/// Reuses this lexer on a new stream. It clears the match position and set count, returns
		/// to the default state and resets the round stamps; image, jjmatchedKind and pulledEOF
		/// keep their values.
		/// </summary>
		public virtual void  ReInit(JavaCharStream stream)
		{
			jjmatchedPos = jjnewStateCnt = 0;
			curLexState = defaultLexState;
			input_stream = stream;
			ReInitRounds();
		}
		/// <summary>
		/// Sets every stamp to Int32.MinValue and the round to Int32.MinValue + 1, so no state
		/// counts as already added in the current round.
		/// </summary>
		[JavaFlags(18)]
		private void  ReInitRounds()
		{
			jjround = - 2147483647;
			// Counts i from 94 down to 0, covering all 95 stamps.
			for (int i = 95;(i--) > 0; )
				jjrounds[i] = System.Int32.MinValue;
		}
		
		public virtual void  ReInit(JavaCharStream stream, int lexState)
		{
			ReInit(stream);
			SwitchTo(lexState);
		}
		
		/// <summary>
		/// Valid states are 0 to 6. Any other value throws TokenMgrError with INVALID_LEXICAL_STATE
		/// and leaves curLexState unchanged.
		/// </summary>
		public virtual void  SwitchTo(int lexState)
		{
			if (lexState >= 7 || lexState < 0)
				throw new TokenMgrError("Error: Ignoring invalid lexical state : " + lexState + ". State unchanged.", TokenMgrError.INVALID_LEXICAL_STATE);
			curLexState = lexState;
		}
		/// <summary>
		/// Makes a Token for jjmatchedKind. The image is the fixed text from jjstrLiteralImages
		/// when that entry is non-null, otherwise the stream's current image; begin and end line
		/// and column come from input_stream. It must run after a match has set jjmatchedKind,
		/// since that value indexes jjstrLiteralImages.
		/// </summary>
		[JavaFlags(4)]
		public virtual Token jjFillToken()
		{
			Token t;
			System.String curTokenImage;
			t = Token.newToken(jjmatchedKind);
			t.kind = jjmatchedKind;
			curTokenImage = jjstrLiteralImages[jjmatchedKind];
			t.image = (curTokenImage == null)?input_stream.GetImage():curTokenImage;
			t.beginLine = input_stream.getBeginLine();
			t.beginColumn = input_stream.getBeginColumn();
			t.endLine = input_stream.getEndLine();
			t.endColumn = input_stream.getEndColumn();
			return t;
		}
		
		/// <summary>
		/// Runs per-kind actions on a finished token. Kind 0 clears image and sets pulledEOF. Kinds
		/// 10 and 147 append the match text to image, then look up matchedToken.image in a table; a
		/// hit replaces matchedToken.kind with the stored kind, so a generic name token becomes a
		/// directive or keyword token. Every other kind is left as it is.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  TokenLexicalActions(Token matchedToken)
		{
			switch (jjmatchedKind)
			{
				
				case 0: 
					image = null;
					pulledEOF = true;
					break;
				
				case 10: 
					// lengthOfMatch is assigned inside the argument, so it already holds
					// jjmatchedPos + 1 when the length test below runs.
					if ((System.Object) image == null)
						image = new java.lang.StringBuffer(new System.String(input_stream.GetSuffix(jjimageLen + (lengthOfMatch = jjmatchedPos + 1))));
					else
						image.append(input_stream.GetSuffix(jjimageLen + (lengthOfMatch = jjmatchedPos + 1)));
					// Directive names run from 2 characters ('if') to 12 ('include_next'), so a
					// match outside that range skips the lookup.
					if (lengthOfMatch >= 2 && lengthOfMatch <= 12)
					{
						System.Object tempObject;
						// Hashtable.get gives null for an unknown name, and the kind then stays
						// 10.
						tempObject = preprocSyms.get(matchedToken.image);
						java.lang.Integer keyType = (java.lang.Integer) tempObject;
						
						if ((System.Object) keyType != null)
							matchedToken.kind = keyType.intValue();
					}
					break;
				
				case 147: 
					if ((System.Object) image == null)
						image = new java.lang.StringBuffer(new System.String(input_stream.GetSuffix(jjimageLen + (lengthOfMatch = jjmatchedPos + 1))));
					else
						image.append(input_stream.GetSuffix(jjimageLen + (lengthOfMatch = jjmatchedPos + 1)));
					// Reserved words run from 2 characters ('do', 'if', 'or') to 16
					// ('reinterpret_cast'); a match outside that range skips the lookup.
					if (lengthOfMatch >= 2 && lengthOfMatch <= 16)
					{
						System.Object tempObject2;
						// Alternative operator spellings map to the kinds state 6 gives the
						// symbols: 'and' becomes 36 like '&&', and 'not_eq' becomes 38 like '!='.
						tempObject2 = reservedWords.get(matchedToken.image);
						java.lang.Integer keyType = (java.lang.Integer) tempObject2;
						
						if ((System.Object) keyType != null)
							matchedToken.kind = keyType.intValue();
					}
					break;
				
				default: 
					break;
				
			}
		}
		/// <summary>
		/// Exposes Object.MemberwiseClone publicly. The result is a shallow copy, sharing
		/// input_stream, both tables and the scratch arrays with this instance.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		/// <summary>
		/// Delegates formatting to com.ms.vjsharp.lang.ObjectImpl.jloToString.
		/// </summary>
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// Hashtable from reserved-word text to token kind, stored as java.lang.Integer and filled
		/// once by the constructor; TokenLexicalActions uses it to retag kind-147 tokens.
		/// </summary>
		[JavaFlags(32), InnerAttribute()]
		public class CppReservedWordsTable:java.util.Hashtable
		{
			public CppReservedWordsTable(CPPTokenizerTokenManager enclosingInstance)
			{
				InitBlock(enclosingInstance);
				// Filling happens in the constructor, so the table is complete before the token
				// manager's constructor stores it.
				initReservedWords();
			}
			private void  InitBlock(CPPTokenizerTokenManager enclosingInstance)
			{
				this.tokenManager = enclosingInstance;
			}
			public virtual void  initReservedWords()
			{
				// The operator spellings come first and reuse state-6 operator kinds. The
				// remaining words take kinds 78 to 129, the same numbers the state-0 literal walk
				// produces, such as 'asm' 78 and 'while' 129.
				put("and_eq", new java.lang.Integer(37));
				put("xor_eq", new java.lang.Integer(30));
				put("or_eq", new java.lang.Integer(33));
				put("or", new java.lang.Integer(32));
				put("and", new java.lang.Integer(36));
				put("bitor", new java.lang.Integer(31));
				put("xor", new java.lang.Integer(34));
				put("bitand", new java.lang.Integer(35));
				put("not_eq", new java.lang.Integer(38));
				put("compl", new java.lang.Integer(58));
				put("not", new java.lang.Integer(59));
				put("asm", new java.lang.Integer(78));
				put("auto", new java.lang.Integer(79));
				put("break", new java.lang.Integer(80));
				put("case", new java.lang.Integer(81));
				put("catch", new java.lang.Integer(82));
				put("class", new java.lang.Integer(83));
				put("const", new java.lang.Integer(84));
				put("const_cast", new java.lang.Integer(85));
				put("continue", new java.lang.Integer(86));
				put("default", new java.lang.Integer(87));
				put("delete", new java.lang.Integer(88));
				put("do", new java.lang.Integer(89));
				put("dynamic_cast", new java.lang.Integer(90));
				put("else", new java.lang.Integer(91));
				put("enum", new java.lang.Integer(92));
				put("explicit", new java.lang.Integer(93));
				put("export", new java.lang.Integer(94));
				put("extern", new java.lang.Integer(95));
				put("false", new java.lang.Integer(96));
				put("for", new java.lang.Integer(97));
				put("friend", new java.lang.Integer(98));
				put("goto", new java.lang.Integer(99));
				put("if", new java.lang.Integer(100));
				put("inline", new java.lang.Integer(101));
				put("mutable", new java.lang.Integer(102));
				put("namespace", new java.lang.Integer(103));
				put("new", new java.lang.Integer(104));
				put("operator", new java.lang.Integer(105));
				put("private", new java.lang.Integer(106));
				put("protected", new java.lang.Integer(107));
				put("public", new java.lang.Integer(108));
				put("register", new java.lang.Integer(109));
				put("reinterpret_cast", new java.lang.Integer(110));
				put("return", new java.lang.Integer(111));
				put("sizeof", new java.lang.Integer(112));
				put("static", new java.lang.Integer(113));
				put("static_cast", new java.lang.Integer(114));
				put("struct", new java.lang.Integer(115));
				put("switch", new java.lang.Integer(116));
				put("template", new java.lang.Integer(117));
				put("this", new java.lang.Integer(118));
				put("throw", new java.lang.Integer(119));
				put("true", new java.lang.Integer(120));
				put("try", new java.lang.Integer(121));
				put("typedef", new java.lang.Integer(122));
				put("typeid", new java.lang.Integer(123));
				put("typename", new java.lang.Integer(124));
				put("union", new java.lang.Integer(125));
				put("using", new java.lang.Integer(126));
				put("virtual", new java.lang.Integer(127));
				put("volatile", new java.lang.Integer(128));
				put("while", new java.lang.Integer(129));
			}
			/// <summary>
			/// Owning token manager, set by InitBlock before the table is filled.
			/// </summary>
			private CPPTokenizerTokenManager tokenManager;
		}
		
		/// <summary>
		/// Hashtable from directive name to a kind from 65 to 77, the same kinds the state-1
		/// literal walk yields; TokenLexicalActions uses it to retag kind-10 tokens.
		/// </summary>
		[JavaFlags(32), InnerAttribute()]
		public class CppPreProcTable:java.util.Hashtable
		{
			public CppPreProcTable(CPPTokenizerTokenManager enclosingInstance)
			{
				InitBlock(enclosingInstance);
				initPreProc();
			}
			private void  InitBlock(CPPTokenizerTokenManager enclosingInstance)
			{
				this.tokenManager = enclosingInstance;
			}
			public virtual void  initPreProc()
			{
				// 'if' and 'else' are also in the reserved-word table, there with kinds 100 and
				// 91; which kind a token gets depends on whether it was matched as kind 10 or kind
				// 147.
				put("include_next", new java.lang.Integer(65));
				put("include", new java.lang.Integer(66));
				put("define", new java.lang.Integer(67));
				put("undef", new java.lang.Integer(68));
				put("ifdef", new java.lang.Integer(69));
				put("ifndef", new java.lang.Integer(70));
				put("if", new java.lang.Integer(71));
				put("elif", new java.lang.Integer(72));
				put("else", new java.lang.Integer(73));
				put("endif", new java.lang.Integer(74));
				put("error", new java.lang.Integer(75));
				put("line", new java.lang.Integer(76));
				put("pragma", new java.lang.Integer(77));
			}
			/// <summary>
			/// Owning token manager, set by InitBlock before the table is filled.
			/// </summary>
			private CPPTokenizerTokenManager tokenManager;
		}
	}
}
