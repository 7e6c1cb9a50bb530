using System;
using System.Collections;
using System.IO;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {

	/// <summary>
	/// A list of strings, each with an object beside it. The descendants hold the items (Get,
	/// GetObject, Put, PutObject, Insert, Delete, Clear, Count); the name=value access, the text
	/// forms, the files and streams are built on those here.
	/// </summary>
	public abstract class TStrings : System.MarshalByRefObject, IEnumerable {
		internal int FUpdateCount;
		internal char FDelimiter = ',';
		internal char FQuoteChar = '"';
		internal char FNameValueSeparator = '=';

		public abstract string Get(int Index);
		public abstract int Count { get; }
		public abstract void Clear();
		public abstract void Delete(int Index);
		public abstract void Insert(int Index, string S);

		public virtual object GetObject(int Index) { return null; }
		public virtual void PutObject(int Index, object AObject) { }

		public virtual void Put(int Index, string S) {
			object AObject = GetObject(Index);
			Delete(Index);
			InsertObject(Index, S, AObject);
		}

		protected internal virtual void SetUpdateState(bool Updating) { }

		/// <summary>Raises EStringListError with Msg formatted with Data (a list's index error ...).</summary>
		protected internal void Error(string Msg, int Data) {
			throw new EStringListError(Elrevia.Vcl.Units.SysUtils.Format(Msg, new object[] { Data }));
		}

		public string this[int Index] { get { return Get(Index); } set { Put(Index, value); } }
		public string get_Strings(int Index) { return Get(Index); }
		public void set_Strings(int Index, string Value) { Put(Index, Value); }
		public object get_Objects(int Index) { return GetObject(Index); }
		public void set_Objects(int Index, object Value) { PutObject(Index, Value); }

		public string get_Names(int Index) {
			string S = Get(Index);
			int P = S.IndexOf(NameValueSeparator);
			return P >= 0 ? S.Substring(0, P) : "";
		}

		public string get_ValueFromIndex(int Index) {
			string S = Get(Index);
			int P = S.IndexOf(NameValueSeparator);
			return P >= 0 ? S.Substring(P + 1) : "";
		}

		/// <summary>Sets the value of the name=value item at Index, keeping its name.</summary>
		public void set_ValueFromIndex(int Index, string Value) {
			string S = Get(Index);
			int P = S.IndexOf(NameValueSeparator);
			Put(Index, (P >= 0 ? S.Substring(0, P) : S) + NameValueSeparator + Value);
		}

		public string get_Values(string Name) {
			int I = IndexOfName(Name);
			return I >= 0 ? get_ValueFromIndex(I) : "";
		}

		/// <summary>
		/// Sets the value of Name, adding a name=value line when there is none; an empty value
		/// removes the line.
		/// </summary>
		public void set_Values(string Name, string Value) {
			int I = IndexOfName(Name);
			if (Value != "") {
				if (I < 0) Add(Name + NameValueSeparator + Value);
				else Put(I, Name + NameValueSeparator + Value);
			}
			else if (I >= 0) Delete(I);
		}

		public char Delimiter { get { return FDelimiter; } set { FDelimiter = value; } }
		public char QuoteChar { get { return FQuoteChar; } set { FQuoteChar = value; } }
		/// <summary>With StrictDelimiter, DelimitedText splits at Delimiter only, not at spaces.</summary>
		public bool StrictDelimiter { get; set; }
		public char NameValueSeparator { get { return FNameValueSeparator; } set { FNameValueSeparator = value; } }

		public virtual int Add(string S) {
			int Result = Count;
			Insert(Result, S);
			return Result;
		}

		/// <summary>Adds S at the end, as Add does, without answering its index.</summary>
		public void Append(string S) { Add(S); }

		public virtual int AddObject(string S, object AObject) {
			int Result = Add(S);
			PutObject(Result, AObject);
			return Result;
		}

		public void InsertObject(int Index, string S, object AObject) {
			Insert(Index, S);
			PutObject(Index, AObject);
		}

		public virtual void AddStrings(TStrings Strings) {
			BeginUpdate();
			try {
				for (int I = 0; I < Strings.Count; ++I) AddObject(Strings.Get(I), Strings.GetObject(I));
			}
			finally { EndUpdate(); }
		}

		public virtual void Assign(TStrings Source) {
			BeginUpdate();
			try {
				Clear();
				FDelimiter = Source.FDelimiter;
				FQuoteChar = Source.FQuoteChar;
				FNameValueSeparator = Source.FNameValueSeparator;
				AddStrings(Source);
			}
			finally { EndUpdate(); }
		}

		public void BeginUpdate() {
			if (FUpdateCount++ == 0) SetUpdateState(true);
		}

		public void EndUpdate() {
			if (--FUpdateCount == 0) SetUpdateState(false);
		}

		public virtual int IndexOf(string S) {
			for (int I = 0; I < Count; ++I) if (CompareStrings(Get(I), S) == 0) return I;
			return -1;
		}

		/// <summary>The name of a name=value line: what stands before the separator, else empty.</summary>
		public string ExtractName(string S) {
			int P = S.IndexOf(NameValueSeparator);
			return P >= 0 ? S.Substring(0, P) : "";
		}

		/// <summary>How deep BeginUpdate calls are nested.</summary>
		protected int UpdateCount { get { return FUpdateCount; } }

		public int IndexOfName(string Name) {
			for (int I = 0; I < Count; ++I) {
				string S = Get(I);
				int P = S.IndexOf(NameValueSeparator);
				if (P >= 0 && CompareStrings(S.Substring(0, P), Name) == 0) return I;
			}
			return -1;
		}

		public int IndexOfObject(object AObject) {
			for (int I = 0; I < Count; ++I) if (GetObject(I) == AObject) return I;
			return -1;
		}

		/// <summary>Takes the string and its object out at CurIndex and puts them in at NewIndex.</summary>
		public virtual void Move(int CurIndex, int NewIndex) {
			if (CurIndex != NewIndex) {
				BeginUpdate();
				try {
					string S = Get(CurIndex);
					object O = GetObject(CurIndex);
					Delete(CurIndex);
					InsertObject(NewIndex, S, O);
				} finally {
					EndUpdate();
				}
			}
		}

		public virtual void Exchange(int Index1, int Index2) {
			BeginUpdate();
			try {
				string S = Get(Index1);
				object O = GetObject(Index1);
				Put(Index1, Get(Index2));
				PutObject(Index1, GetObject(Index2));
				Put(Index2, S);
				PutObject(Index2, O);
			}
			finally { EndUpdate(); }
		}

		protected internal virtual int CompareStrings(string S1, string S2) {
			return string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// The lines, each ended by a line break.
		/// </summary>
		public virtual string GetText() {
			StringBuilder Result = new StringBuilder();
			for (int I = 0; I < Count; ++I) Result.Append(Get(I)).Append("\r\n");
			return Result.ToString();
		}

		/// <summary>
		/// Replaces the lines by those of Value, split at CR, LF or CR LF.
		/// </summary>
		public virtual void SetText(string Value) {
			BeginUpdate();
			try {
				Clear();
				int P = 0;
				while (P < Value.Length) {
					int Start = P;
					while (P < Value.Length && Value[P] != '\r' && Value[P] != '\n') ++P;
					Add(Value.Substring(Start, P - Start));
					if (P < Value.Length && Value[P] == '\r') ++P;
					if (P < Value.Length && Value[P] == '\n') ++P;
				}
			}
			finally { EndUpdate(); }
		}

		public string Text { get { return GetText(); } set { SetText(value); } }

		/// <summary>
		/// The items joined by Delimiter; an item that is empty or holds the delimiter, the quote
		/// character or a character up to space is quoted, inner quotes doubled.
		/// </summary>
		public string DelimitedText {
			get {
				StringBuilder Result = new StringBuilder();
				for (int I = 0; I < Count; ++I) {
					string S = Get(I);
					if (I > 0) Result.Append(Delimiter);
					bool Quote = S.Length == 0;
					foreach (char C in S) if (C <= ' ' || C == Delimiter || C == QuoteChar) Quote = true;
					if (Quote) Result.Append(QuoteChar).Append(S.Replace(QuoteChar.ToString(), new string(QuoteChar, 2))).Append(QuoteChar);
					else Result.Append(S);
				}
				return Result.ToString();
			}
			set {
				BeginUpdate();
				try {
					Clear();
					int P = 0;
					while (P < value.Length && value[P] > '\0' && value[P] <= ' ') ++P;
					while (P < value.Length) {
						StringBuilder S = new StringBuilder();
						if (value[P] == QuoteChar) {
							++P;
							while (P < value.Length) {
								if (value[P] == QuoteChar) {
									if (P + 1 < value.Length && value[P + 1] == QuoteChar) ++P; else { ++P; break; }
								}
								S.Append(value[P++]);
							}
						}
						else while (P < value.Length && (StrictDelimiter || value[P] > ' ') && value[P] != Delimiter) S.Append(value[P++]);
						Add(S.ToString());
						while (P < value.Length && value[P] > '\0' && value[P] <= ' ') ++P;
						if (P < value.Length && value[P] == Delimiter) {
							++P;
							if (P == value.Length) Add("");
							while (P < value.Length && value[P] > '\0' && value[P] <= ' ') ++P;
						}
					}
				}
				finally { EndUpdate(); }
			}
		}

		public string CommaText {
			get {
				char D = Delimiter, Q = QuoteChar;
				Delimiter = ','; QuoteChar = '"';
				try { return DelimitedText; }
				finally { Delimiter = D; QuoteChar = Q; }
			}
			set {
				char D = Delimiter, Q = QuoteChar;
				Delimiter = ','; QuoteChar = '"';
				try { DelimitedText = value; }
				finally { Delimiter = D; QuoteChar = Q; }
			}
		}

		public virtual void LoadFromStream(TStream Stream) { LoadFromStream(Stream, null); }

		/// <summary>The text in Encoding; with none, ANSI unless the bytes start with a byte order mark.</summary>
		public virtual void LoadFromStream(TStream Stream, Encoding Encoding) {
			byte[] Bytes = new byte[Stream.Size - Stream.Position];
			Stream.ReadBuffer(Bytes, Bytes.Length);
			SetText(new StreamReader(new MemoryStream(Bytes), Encoding ?? Elrevia.Delphi.Units.System.AnsiEncoding, true).ReadToEnd());
		}

		public virtual void SaveToStream(TStream Stream) { SaveToStream(Stream, null); }

		/// <summary>The text in Encoding (ANSI with none).</summary>
		public virtual void SaveToStream(TStream Stream, Encoding Encoding) {
			byte[] Bytes = (Encoding ?? Elrevia.Delphi.Units.System.AnsiEncoding).GetBytes(GetText());
			Stream.WriteBuffer(Bytes, Bytes.Length);
		}

		public virtual void LoadFromFile(string FileName) { LoadFromFile(FileName, null); }

		public virtual void LoadFromFile(string FileName, Encoding Encoding) {
			TStream Stream = new TFileStream(FileName, 0x20);
			try { LoadFromStream(Stream, Encoding); }
			finally { Stream.Free(); }
		}

		public virtual void SaveToFile(string FileName) { SaveToFile(FileName, null); }

		public virtual void SaveToFile(string FileName, Encoding Encoding) {
			TStream Stream = new TFileStream(FileName, 0xFFFF);
			try { SaveToStream(Stream, Encoding); }
			finally { Stream.Free(); }
		}

		public IEnumerator GetEnumerator() {
			for (int I = 0; I < Count; ++I) yield return Get(I);
		}

		public void Free() {
			IDisposable D = this as IDisposable;
			if (D != null) D.Dispose();
		}
	}

	/// <summary>
	/// Strings held in a list; when Sorted the list stays in order, Find looks items up by
	/// binary search and Duplicates says whether an equal item is ignored, added or refused.
	/// </summary>
	public class TStringList : TStrings {
		internal System.Collections.Generic.List<string> FStrings = new System.Collections.Generic.List<string>();
		internal System.Collections.Generic.List<object> FObjects = new System.Collections.Generic.List<object>();
		internal bool FSorted;
		internal bool FCaseSensitive;
		internal TDuplicates FDuplicates;
		internal bool FOwnsObjects;

		public TStringList() {
		}

		/// <summary>
		/// With OwnsObjects the list frees the objects of the items it deletes or clears.
		/// </summary>
		public TStringList(bool OwnsObjects) {
			FOwnsObjects = OwnsObjects;
		}

		public TNotifyEvent OnChange;
		public TNotifyEvent OnChanging;

		public override int Count { get { return FStrings.Count; } }
		public override string Get(int Index) { CheckIndex(Index); return FStrings[Index]; }
		public override object GetObject(int Index) { CheckIndex(Index); return FObjects[Index]; }

		public override void Put(int Index, string S) {
			if (FSorted) Error("Elrevia.Vcl.RTLConsts:SSortedListError", 0);
			CheckIndex(Index);
			Changing();
			FStrings[Index] = S;
			Changed();
		}

		public override void PutObject(int Index, object AObject) {
			CheckIndex(Index);
			Changing();
			FObjects[Index] = AObject;
			Changed();
		}

		void CheckIndex(int Index) {
			if (Index < 0 || Index >= FStrings.Count) Error("Elrevia.Vcl.RTLConsts:SListIndexError", Index);
		}

		static void Error(string Ident, int Data) {
			throw new EStringListError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), Ident), new object[] { Data }));
		}

		protected internal virtual void Changing() {
			if (FUpdateCount == 0 && OnChanging != null) OnChanging(this);
		}

		protected internal virtual void Changed() {
			if (FUpdateCount == 0 && OnChange != null) OnChange(this);
		}

		protected internal override void SetUpdateState(bool Updating) {
			if (Updating) Changing(); else Changed();
		}

		public override int Add(string S) { return AddObject(S, null); }

		public override int AddObject(string S, object AObject) {
			int Result;
			if (!FSorted) Result = Count;
			else if (Find(S, out Result)) {
				switch (FDuplicates) {
					case TDuplicates.dupIgnore: return Result;
					case TDuplicates.dupError: Error("Elrevia.Vcl.RTLConsts:SDuplicateString", 0); break;
				}
			}
			InsertItem(Result, S, AObject);
			return Result;
		}

		public override void Insert(int Index, string S) {
			if (FSorted) Error("Elrevia.Vcl.RTLConsts:SSortedListError", 0);
			if (Index < 0 || Index > Count) Error("Elrevia.Vcl.RTLConsts:SListIndexError", Index);
			InsertItem(Index, S, null);
		}

		protected internal virtual void InsertItem(int Index, string S, object AObject) {
			Changing();
			FStrings.Insert(Index, S);
			FObjects.Insert(Index, AObject);
			Changed();
		}

		public override void Delete(int Index) {
			CheckIndex(Index);
			Changing();
			object AObject = FObjects[Index];
			FStrings.RemoveAt(Index);
			FObjects.RemoveAt(Index);
			if (FOwnsObjects && AObject is IDisposable) ((IDisposable) AObject).Dispose();
			Changed();
		}

		public override void Clear() {
			if (Count == 0) return;
			Changing();
			if (FOwnsObjects) foreach (object AObject in FObjects) if (AObject is IDisposable) ((IDisposable) AObject).Dispose();
			FStrings.Clear();
			FObjects.Clear();
			Changed();
		}

		public override void Exchange(int Index1, int Index2) {
			CheckIndex(Index1);
			CheckIndex(Index2);
			Changing();
			ExchangeItems(Index1, Index2);
			Changed();
		}

		void ExchangeItems(int Index1, int Index2) {
			string S = FStrings[Index1]; FStrings[Index1] = FStrings[Index2]; FStrings[Index2] = S;
			object O = FObjects[Index1]; FObjects[Index1] = FObjects[Index2]; FObjects[Index2] = O;
		}

		protected internal override int CompareStrings(string S1, string S2) {
			return string.Compare(S1, S2, FCaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Binary search of a sorted list: true when S is there, Index at the (first) match or
		/// where S would be inserted.
		/// </summary>
		public virtual bool Find(string S, out int Index) {
			bool Result = false;
			int L = 0, H = Count - 1;
			while (L <= H) {
				int I = (L + H) >> 1;
				int C = CompareStrings(FStrings[I], S);
				if (C < 0) L = I + 1;
				else {
					H = I - 1;
					if (C == 0) {
						Result = true;
						if (FDuplicates != TDuplicates.dupAccept) L = I;
					}
				}
			}
			Index = L;
			return Result;
		}

		public override int IndexOf(string S) {
			if (!FSorted) return base.IndexOf(S);
			int Result;
			return Find(S, out Result) ? Result : -1;
		}

		public virtual void Sort() { CustomSort(delegate(TStringList List, int Index1, int Index2) { return List.CompareStrings(List.FStrings[Index1], List.FStrings[Index2]); }); }

		/// <summary>
		/// Sorts by Compare (a quicksort over the items, so equal items may change order).
		/// </summary>
		public virtual void CustomSort(TStringListSortCompare Compare) {
			if (FSorted || Count <= 1) return;
			Changing();
			QuickSort(0, Count - 1, Compare);
			Changed();
		}

		void QuickSort(int L, int R, TStringListSortCompare Compare) {
			int I;
			do {
				I = L;
				int J = R, P = (L + R) >> 1;
				do {
					while (Compare(this, I, P) < 0) ++I;
					while (Compare(this, J, P) > 0) --J;
					if (I <= J) {
						if (I != J) ExchangeItems(I, J);
						if (P == I) P = J; else if (P == J) P = I;
						++I; --J;
					}
				} while (I <= J);
				if (L < J) QuickSort(L, J, Compare);
				L = I;
			} while (I < R);
		}

		public bool Sorted {
			get { return FSorted; }
			set {
				if (FSorted == value) return;
				if (value) Sort();
				FSorted = value;
			}
		}

		public bool CaseSensitive {
			get { return FCaseSensitive; }
			set {
				if (FCaseSensitive == value) return;
				FCaseSensitive = value;
				if (FSorted) { FSorted = false; Sorted = true; }
			}
		}

		public TDuplicates Duplicates { get { return FDuplicates; } set { FDuplicates = value; } }
	}
}
