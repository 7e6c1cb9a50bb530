using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Graphics
{
	/// <summary>
	/// A graphic file format: its extension (without the dot), its description and the graphic
	/// class that reads it.
	/// </summary>
	internal class TFileFormat
	{
		public TGraphic.MetaTGraphic GraphicClass;
		public string Extension;
		public string Description;
	}

	/// <summary>
	/// The graphic file formats in the order they were registered, starting with the built-in
	/// ones, from which the file dialogs' filters are built.
	/// </summary>
	internal class TFileFormatsList : TList
	{
		public TFileFormatsList()
		{
			Add("wmf", Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SVMetafiles), TMetafile.MetaClass.Instance);
			Add("emf", Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SVEnhMetafiles), TMetafile.MetaClass.Instance);
			Add("bmp", Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SVBitmaps), TBitmap.MetaClass.Instance);
		}

		public void Add(string Ext, string Desc, TGraphic.MetaTGraphic AClass)
		{
			Add(new TFileFormat { Extension = Ext.ToLowerInvariant(), Description = Desc, GraphicClass = AClass });
		}

		/// <summary>
		/// Descriptions gets the dialog filter ("Bitmaps (*.bmp)|*.bmp|..."), Filters the masks
		/// ("*.bmp;*.wmf") of the formats whose class is GraphicClass or descends from it. With more
		/// than one format the filter starts with an entry for all of them.
		/// </summary>
		public void BuildFilterStrings(TGraphic.MetaTGraphic GraphicClass, ref string Descriptions, ref string Filters)
		{
			int count = 0;
			Descriptions = "";
			Filters = "";
			for (int I = 0; I < Count; I++)
			{
				TFileFormat format = (TFileFormat)this[I];
				if (!TGraphic.InheritsFrom(format.GraphicClass, GraphicClass))
					continue;
				if (count > 0)
				{
					Descriptions = Descriptions + "|";
					Filters = Filters + ";";
				}
				Descriptions = Descriptions + format.Description + " (*." + format.Extension + ")|*." + format.Extension;
				Filters = Filters + "*." + format.Extension;
				count++;
			}
			if (count > 1)
				Descriptions = Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.sAllFilter) + " (" + Filters + ")|" + Filters + "|" + Descriptions;
		}
	}
}
