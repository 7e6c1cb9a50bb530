using System.IO;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.IniFiles
{
	/// <summary>
	/// An INI file held in memory: read from FileName when created, written back by UpdateFile.
	/// Sections and names are matched whatever their case; lines outside a section, blank lines
	/// and lines starting with ';' are skipped.
	/// </summary>
	[Delphi.TUnitName("Elrevia.Vcl.IniFiles")]
	public class TMemIniFile : TCustomIniFile
	{
		// Section names, each with the TStringList of its name=value lines as its object.
		internal readonly TStringList FSections = new TStringList();

		public TMemIniFile(string FileName) : base(FileName)
		{
			if (File.Exists(FileName))
			{
				TStringList Lines = new TStringList();
				Lines.LoadFromFile(FileName);
				SetStrings(Lines);
			}
		}

		/// <summary>
		/// Replaces the sections by those in List, one line each as in the file.
		/// </summary>
		public void SetStrings(TStrings List)
		{
			Clear();
			TStrings Section = null;
			for (int I = 0; I < List.Count; ++I)
			{
				string S = List[I].Trim();
				if (S == "" || S[0] == ';') continue;
				if (S[0] == '[' && S[S.Length - 1] == ']')
					Section = AddSection(S.Substring(1, S.Length - 2).Trim());
				else if (Section != null)
				{
					int P = S.IndexOf('=');
					Section.Add(P < 0 ? S : S.Substring(0, P).Trim() + "=" + S.Substring(P + 1).Trim());
				}
			}
		}

		/// <summary>
		/// The file's lines: each section's header, its name=value lines and a blank line.
		/// </summary>
		public void GetStrings(TStrings List)
		{
			List.BeginUpdate();
			try
			{
				for (int I = 0; I < FSections.Count; ++I)
				{
					List.Add("[" + FSections[I] + "]");
					List.AddStrings((TStrings) FSections.get_Objects(I));
					List.Add("");
				}
			}
			finally { List.EndUpdate(); }
		}

		public void Clear()
		{
			FSections.Clear();
		}

		TStrings AddSection(string Section)
		{
			TStrings Result = new TStringList();
			FSections.AddObject(Section, Result);
			return Result;
		}

		TStrings FindSection(string Section)
		{
			int I = FSections.IndexOf(Section);
			return I < 0 ? null : (TStrings) FSections.get_Objects(I);
		}

		public override string ReadString(string Section, string Ident, string Default)
		{
			TStrings Strings = FindSection(Section);
			return Strings != null && Strings.IndexOfName(Ident) >= 0 ? Strings.get_Values(Ident) : Default;
		}

		public override void WriteString(string Section, string Ident, string Value)
		{
			TStrings Strings = FindSection(Section) ?? AddSection(Section);
			int I = Strings.IndexOfName(Ident);
			if (I >= 0) Strings[I] = Ident + "=" + Value;
			else Strings.Add(Ident + "=" + Value);
		}

		public override void ReadSection(string Section, TStrings Strings)
		{
			TStrings Values = FindSection(Section);
			Strings.BeginUpdate();
			try
			{
				Strings.Clear();
				if (Values != null)
					for (int I = 0; I < Values.Count; ++I) Strings.Add(Values.get_Names(I));
			}
			finally { Strings.EndUpdate(); }
		}

		public override void ReadSections(TStrings Strings)
		{
			Strings.Assign(FSections);
		}

		public override void ReadSectionValues(string Section, TStrings Strings)
		{
			TStrings Values = FindSection(Section);
			Strings.BeginUpdate();
			try
			{
				Strings.Clear();
				if (Values != null) Strings.AddStrings(Values);
			}
			finally { Strings.EndUpdate(); }
		}

		public override void EraseSection(string Section)
		{
			int I = FSections.IndexOf(Section);
			if (I >= 0) FSections.Delete(I);
		}

		public override void DeleteKey(string Section, string Ident)
		{
			TStrings Strings = FindSection(Section);
			int I = Strings == null ? -1 : Strings.IndexOfName(Ident);
			if (I >= 0) Strings.Delete(I);
		}

		public override void UpdateFile()
		{
			TStringList Lines = new TStringList();
			GetStrings(Lines);
			Lines.SaveToFile(FileName);
		}
	}

	/// <summary>
	/// An INI file whose every change is written to the file at once.
	/// </summary>
	[Delphi.TUnitName("Elrevia.Vcl.IniFiles")]
	public class TIniFile : TMemIniFile
	{
		public TIniFile(string FileName) : base(FileName)
		{
		}

		public override void WriteString(string Section, string Ident, string Value)
		{
			base.WriteString(Section, Ident, Value);
			UpdateFile();
		}

		public override void EraseSection(string Section)
		{
			base.EraseSection(Section);
			UpdateFile();
		}

		public override void DeleteKey(string Section, string Ident)
		{
			base.DeleteKey(Section, Ident);
			UpdateFile();
		}
	}
}
