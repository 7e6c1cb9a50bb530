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

		/// <summary>An empty Desc takes the resource string DescResID.</summary>
		public void Add(string Ext, string Desc, string DescResID, TGraphic.MetaTGraphic AClass)
		{
			Add(Ext, Desc != "" ? Desc : Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), DescResID), AClass);
		}

		/// <summary>The class of the last registered format with extension Ext (no dot), or null.</summary>
		public TGraphic.MetaTGraphic FindExt(string Ext)
		{
			Ext = Ext.ToLowerInvariant();
			for (int I = Count - 1; I >= 0; I--)
				if (((TFileFormat)this[I]).Extension == Ext)
					return ((TFileFormat)this[I]).GraphicClass;
			return null;
		}

		/// <summary>The class of the format whose class is named ClassName, or null.</summary>
		public TGraphic.MetaTGraphic FindClassName(string ClassName)
		{
			for (int I = Count - 1; I >= 0; I--)
				if (TGraphic.ClassName(((TFileFormat)this[I]).GraphicClass) == ClassName)
					return ((TFileFormat)this[I]).GraphicClass;
			return null;
		}

		/// <summary>Drops every format whose class is AClass or descends from it.</summary>
		public void Remove(TGraphic.MetaTGraphic AClass)
		{
			for (int I = Count - 1; I >= 0; I--)
				if (TGraphic.InheritsFrom(((TFileFormat)this[I]).GraphicClass, AClass))
					Delete(I);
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
