using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Resources;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {

	// The Classes unit's InitInheritedComponent, which no file held: written from its caller (016's
	// TCustomFrame loads a derived frame's layout so).
	public partial class Unit {
		/// <summary>
		/// The form images of an assembly: a .resources entry per class name holding that class's
		/// form file image, binary or text (as 010's ITEDotNetIDEUtils lists an assembly's forms).
		/// </summary>
		public const string VCLFormsResourceName = "_VCLForms.resources";

		/// <summary>
		/// Reads into Instance the form image of its class and of each ancestor class below
		/// RootAncestor, the farthest ancestor first, so a derived class's image is read last;
		/// answers whether any image was found.
		/// </summary>
		public static bool InitInheritedComponent(Component Instance, ClassReference RootAncestor) {
			return InitComponent(Instance, TObjectHelper.ClassType(Instance), RootAncestor);
		}

		static bool InitComponent(Component Instance, ClassReference ClassType, ClassReference RootAncestor) {
			if (ClassType == null)
				return false;
			Type LType = ClassType.InstanceType();
			if (LType == typeof(Component) || LType == typeof(object) || (RootAncestor != null && LType == RootAncestor.InstanceType()))
				return false;
			bool Result = InitComponent(Instance, ClassType.ClassParent(), RootAncestor);
			return ReadComponentRes(LType, Instance) || Result;
		}

		/// <summary>Reads the form image named after AClass (from AClass's assembly) into Instance, if there is one.</summary>
		static bool ReadComponentRes(Type AClass, Component Instance) {
			// A class made at run time (the form designer's proxies) has no assembly resources.
			if (AClass.Assembly.IsDynamic)
				return false;
			Stream Resources = AClass.Assembly.GetManifestResourceStream(VCLFormsResourceName);
			if (Resources == null)
				return false;
			using (ResourceReader Reader = new ResourceReader(Resources)) {
				IDictionaryEnumerator Entry = Reader.GetEnumerator();
				while (Entry.MoveNext()) {
					if (string.Equals(Entry.Key as string, AClass.Name, StringComparison.OrdinalIgnoreCase) && (Entry.Value is byte[] || Entry.Value is string)) {
						TStream Image = Entry.Value is byte[] ? (TStream) new TCLRStreamWrapper(new MemoryStream((byte[])Entry.Value)) : new TMemoryStream();
						// A form file kept as text is converted to its binary image as it is read.
						if (Entry.Value is string) { ObjectTextToBinary(new TStringStream((string)Entry.Value), Image); Image.Position = 0; }
						try { Image.ReadComponent(Instance); }
						finally { Image.Free(); }
						return true;
					}
				}
			}
			return false;
		}
	}
}
