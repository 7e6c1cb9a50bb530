/*
 * Debug logging helpers for the Sugiyama layout code: logMe writes to standard error behind a
 * flag, and getSeparator builds repeated separator strings.
 */
using System;
using System.Text;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

using IO = System.IO;
using System.Drawing.Drawing2D;
using java.lang;
using java.util;

namespace com.tormera.modules.impl.nlayout.alg.old
{
	public class SugiyamaDebug
	{
		public const bool LOG_ITERATORS = false;
		/// <summary>
		/// Writes info to standard error only when the second argument is true; passing false
		/// suppresses the output.
		/// </summary>
		public static void  logMe(System.String info, bool toLogOrNotToLogThatIsTheQuestion)
		{
			const bool doLog = true;

			if (toLogOrNotToLogThatIsTheQuestion == doLog)
			{
				System.Console.Error.WriteLine(info);
			}
		}
		public const System.String SUPER_SEPARATOR = "____________________________________________";
		/// <summary>
		/// Repeats atom amount times, so atom "-" with amount 3 gives "---"; a zero or negative
		/// amount gives an empty string.
		/// </summary>
		public static System.String getSeparator(System.String atom, int amount)
		{
			if (amount <= 0)
			{
				return "";
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder(atom);
			for (int i = 0; i < amount - 1; i++)
			{
				sb.Append(atom);
			}
			return sb.ToString();
		}
	}
}
