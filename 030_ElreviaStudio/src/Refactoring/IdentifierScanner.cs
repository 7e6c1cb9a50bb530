/*
 * Collects identifier names from source text that an ISourceProvider hands out as byte pieces, and
 * adds each name as a key of the caller's Hashtable. A 256-entry table gives each byte its class:
 * it can start an identifier, continue one, begin a multi-byte UTF-8 sequence, or end the piece.
 * Non-ASCII sequences are measured by UTF8Length, decoded and checked against Unicode categories
 * by IsValidIdentifierChar. A zero byte ends a piece and the next one is fetched; scanning stops
 * at a piece with null text or a leading zero.
 */
using System;
using System.Text;
using System.Collections;
using System.Globalization;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// Summary description for IdentifierScanner.
	/// </summary>
	internal class IdentifierScanner
	{
		/// <summary>
		/// Bit flags, combined per byte in the class table.
		/// </summary>
		internal enum TokenClass
		{
			None			= 0,
			IdentifierStart	= 0x01,
			Identifier		= 0x02,
			IdentifierUTF8Lead = 0x04,
			EOF				= 0x08
		}

		static TokenClass[] defaultTokClass;
		static object placeHolder;

		static IdentifierScanner()
		{
			placeHolder = new Object();
			// Bytes not set below stay None and are skipped, such as spaces, punctuation and UTF-8
			// continuation bytes 0x80–0xBF.
			defaultTokClass = new TokenClass[256];
			defaultTokClass[0] = TokenClass.EOF;
			// Digits can continue a name but not start one, so the text "9abc" yields "abc".
			for (int I = '0'; I <= '9'; I++)
				defaultTokClass[I] = TokenClass.Identifier;
			for (int I = 'A'; I <= 'Z'; I++)
				defaultTokClass[I] = TokenClass.IdentifierStart | TokenClass.Identifier;
			for (int I = 'a'; I <= 'z'; I++)
				defaultTokClass[I] = TokenClass.IdentifierStart | TokenClass.Identifier;
			// Lead bytes can start a name but are not Identifier, so the inner while loop stops on
			// them and the decoded-character check decides.
			for (int I = 0xC2; I <= 0xFD; I++)
				defaultTokClass[I] = TokenClass.IdentifierStart | TokenClass.IdentifierUTF8Lead;
			defaultTokClass['_'] = TokenClass.IdentifierStart | TokenClass.Identifier;
		}

		public static void GetIdentifiers(ISourceProvider sourceProvider, Hashtable identifiers)
		{
			GetIdentifiersEx(sourceProvider, identifiers, defaultTokClass);
		}

		/// <summary>
		/// Counts the bytes of a UTF-8 sequence from its lead byte: 0xC3 gives 2 (0xC3 &amp; 0xE0
		/// == 0xC0) and 0xE4 gives 3. ASCII and unmatched bytes give 1.
		/// </summary>
		internal static int UTF8Length(byte ch)
		{
			int res = 1;

			if (ch >= 0x80)
				if ((ch & 0xE0) == 0xC0)
					res = 2;
				else if ((ch & 0xF0) == 0xE0)
					res = 3;
				else if ((ch & 0xF8) == 0xF0)
					res = 4;
				else if ((ch & 0xFC) == 0xF8)
					res = 5;
				else if ((ch & 0xFE) == 0xFC)
					res = 6;
			return res;
		}

		/// <summary>
		/// Expects one decoded character; a surrogate pair has two chars and is rejected. A digit
		/// is rejected only in first position.
		/// </summary>
		internal static bool IsValidIdentifierChar(string ident, bool firstChar)
		{
			char[] cArr;
			UnicodeCategory cat;

			cArr = ident.ToCharArray();
			if (cArr.Length != 1)
				return false;

			cat = System.Char.GetUnicodeCategory(cArr[0]);
			if (firstChar)
				if (cat == UnicodeCategory.DecimalDigitNumber)
					return false;

			switch (cat)
			{
				case UnicodeCategory.UppercaseLetter:
				case UnicodeCategory.LowercaseLetter:
				case UnicodeCategory.TitlecaseLetter:
				case UnicodeCategory.ModifierLetter:
				case UnicodeCategory.OtherLetter:
				case UnicodeCategory.NonSpacingMark:
				case UnicodeCategory.SpacingCombiningMark:
				case UnicodeCategory.DecimalDigitNumber:
				case UnicodeCategory.ConnectorPunctuation:
					break;
				default:
					return false;
			}

			return true;
		}

		public static void GetIdentifiersEx(ISourceProvider sourceProvider, Hashtable identifiers, TokenClass[] tokenClass)
		{
			SourcePiece piece;

			byte[] text;
			int pos, endPos;
			if (tokenClass == null)
				tokenClass = defaultTokClass;

			piece = sourceProvider.GetNext();
			pos = piece.offset;
			text = piece.text;

			for (;;)
			{
				Char ch;
				TokenClass cs;

				// The byte is used as the table index, so a custom table must have 256 entries.
				ch = (Char)text[pos++];
				cs = tokenClass[ch];
				if ((cs & TokenClass.IdentifierStart) != 0)
				{
					int beg, tail, len;

					beg = pos - 1;

					if ((cs & TokenClass.IdentifierUTF8Lead) != 0)
					{
						String utf8;
						len = UTF8Length(text[beg]);
						utf8 = System.Text.Encoding.UTF8.GetString(text, beg, len);
						pos += len - 1;
						// On rejection pos falls back to the sequence's last byte, a continuation
						// byte of class None, which the next pass skips.
						if (!IsValidIdentifierChar(utf8, true))
						{
							pos--;
							continue;
						}
					}

					for(;;) {
						// After this loop pos is one past the first byte that is not Identifier. A
						// valid UTF-8 character moves pos past its sequence and the loop goes on.
						while ((tokenClass[text[pos++]] & TokenClass.Identifier) != 0)
						{
						};
						if ((tokenClass[text[pos - 1]] & TokenClass.IdentifierUTF8Lead) != 0)
						{
							String utf8;
							len = UTF8Length(text[pos - 1]);
							utf8 = System.Text.Encoding.UTF8.GetString(text, pos - 1, len);
							if (!IsValidIdentifierChar(utf8, false))
								break;
							pos += len - 1;
						}
						else break;
					}
					// Step back so the byte that ended the name, for example a zero terminator, is
					// classified again by the outer loop. For "ab c" this points at the space and
					// yields "ab".
					pos--;  

					String ident;

					ident = UTF8Encoding.UTF8.GetString(text, beg, pos - beg);
					identifiers[ident] = placeHolder;
				}
				else if (cs == TokenClass.EOF)
				{
					// A name never spans pieces, because the zero terminator ends it before the
					// next piece is fetched.
					piece = sourceProvider.GetNext();
					text = piece.text;
					if (text == null)
						return;
					pos = piece.offset;
					if (text[pos] == 0)
						return;
				}
			}
		}
	}
}
