namespace Elrevia.Vcl.Classes {
	using System.Collections.Generic;
	using DelphiUnit = Elrevia.Delphi.Units.System;

	/// <summary>
	/// Loading several roots as one (a designer reading a form with its inherited and linked
	/// forms): the components every reader loads meanwhile are kept in one list (GlobalLoaded, which
	/// TReader.ReadRootComponent fills instead of calling Loaded itself) and told Loaded together.
	/// Also the fixups still waiting for a root, the format of a stored form, and a form
	/// resource as text.
	/// </summary>
	public partial class Unit {
		static readonly Stack<TList> GlobalLists = new Stack<TList>();

		public static void BeginGlobalLoading() {
			GlobalLists.Push(GlobalLoaded);
			GlobalLoaded = new TList();
		}

		public static void NotifyGlobalLoading() {
			TList G = GlobalLoaded;
			for (int I = 0; I < G.Count; I++)
				(DelphiUnit.GetClassHelper((object)(G[I] as System.ComponentModel.Component), typeof(TComponentHelper)) as IVclComponent).Loaded();
		}

		public static void EndGlobalLoading() {
			GlobalLoaded.Free();
			GlobalLoaded = GlobalLists.Pop();
		}

		/// <summary>The names of the roots that fixups of Root's components still wait for.</summary>
		public static void GetFixupReferenceNames(System.ComponentModel.Component Root, TStrings Names) {
			for (int I = 0; I < GlobalFixups.Count; I++) {
				TPropFixup Fixup = GlobalFixups[I] as TPropFixup;
				if (Fixup.FInstanceRoot == Root && Names.IndexOf(Fixup.FRootName) < 0) Names.Add(Fixup.FRootName);
			}
		}

		/// <summary>Binary (a form or a form resource) or text, by the stream's first bytes; the
		/// position is left where it was.</summary>
		public static TStreamOriginalFormat TestStreamFormat(TStream Stream) {
			long Pos = Stream.Position;
			byte[] Signature = new byte[4];
			int Count = Stream.Read(ref Signature, 0, 4);
			Stream.Position = Pos;
			if (Count > 0 && Signature[0] == 0xFF || Count == 4 && System.BitConverter.ToInt32(Signature, 0) == 0x30465054)
				return TStreamOriginalFormat.sofBinary;
			if (Count > 0 && "oOiI \r\n\t".IndexOf((char) Signature[0]) >= 0)
				return TStreamOriginalFormat.sofText;
			return TStreamOriginalFormat.sofUnknown;
		}

		/// <summary>A form resource (header and binary form) as text.</summary>
		public static void ObjectResourceToText(TStream Input, TStream Output) {
			Input.ReadResHeader();
			ObjectBinaryToText(Input, Output);
		}
	}
}
