namespace com.elrevia.cbuilder.build.toolset
{
	public partial class ToolCmdLineParser
	{
		/// <summary>
		/// Splits a command line at the delimiter (a blank when none is given), outside double
		/// quotes, into one token per option with its specifier cut off. A piece that does not
		/// start with the specifier is the value of the option before it and stays joined to it:
		/// with "-" and " ", "-O2 -o out.exe" gives "O2" and "o out.exe".
		/// </summary>
		private System.String[] hackCmdLine(System.String cmdLine, System.String specifier, System.String delimiter)
		{
			if (delimiter == null || delimiter.Length == 0)
				delimiter = " ";
			System.Collections.ArrayList pieces = new System.Collections.ArrayList();
			System.Text.StringBuilder piece = new System.Text.StringBuilder();
			bool quoted = false;
			for (int i = 0; i < cmdLine.Length; i++)
			{
				if (cmdLine[i] == '"')
					quoted = !quoted;
				if (!quoted && System.String.CompareOrdinal(cmdLine, i, delimiter, 0, delimiter.Length) == 0)
				{
					pieces.Add(piece.ToString());
					piece.Length = 0;
					i += delimiter.Length - 1;
				}
				else
					piece.Append(cmdLine[i]);
			}
			pieces.Add(piece.ToString());

			System.Collections.ArrayList tokens = new System.Collections.ArrayList();
			foreach (System.String p in pieces)
			{
				if (p.Length == 0)
					continue;
				if (specifier != null && specifier.Length > 0 && p.StartsWith(specifier))
					tokens.Add(p.Substring(specifier.Length));
				else if (tokens.Count > 0)
					tokens[tokens.Count - 1] = tokens[tokens.Count - 1] + delimiter + p;
				else
					tokens.Add(p);
			}
			return (System.String[]) tokens.ToArray(typeof(System.String));
		}
	}
}
