using System.Collections.Generic;
using System.Reflection;
using Pass.AddIn.Core;

namespace DnExcelParser
{
    /// <summary>
    /// The options of a file's sheets, one entry for each set of file options. Each property of
    /// an entry is the file option of the same name that ParseFile reads.
    /// </summary>
    internal class FileOptionsList<T> : List<T> where T : new()
    {
        public void FromFileOptions(CPAIFileOptions[] fileOptions)
        {
            Clear();
            foreach (CPAIFileOptions options in fileOptions)
            {
                var entry = new T();
                foreach (PropertyInfo property in typeof(T).GetProperties())
                {
                    object value = options.GetProperty(property.Name);
                    if (value != null)
                        property.SetValue(entry, value, null);
                }
                Add(entry);
            }
        }

        public void ToFileOptions(CPAIFileOptions[] fileOptions)
        {
            for (int i = 0; i < fileOptions.Length && i < Count; i++)
                foreach (PropertyInfo property in typeof(T).GetProperties())
                    fileOptions[i].SetProperty(property.Name, property.GetValue(this[i], null));
        }
    }

    /// <summary>Where a sheet's strings are: its name, its first row and its columns (letters).</summary>
    internal class SourceOptions
    {
        public SourceOptions()
        {
            SheetName = IdCol = GroupCol = SrcCol = CommentCol = MaxLenCol = MaxLineCol = MaxWidthCol = MaxHeightCol = FontAliasCol = PropCol = "";
            StartAtRow = 1;
        }

        public string SheetName { get; set; }
        public int StartAtRow { get; set; }
        public string IdCol { get; set; }
        public string GroupCol { get; set; }
        public string SrcCol { get; set; }
        public string CommentCol { get; set; }
        public string MaxLenCol { get; set; }
        public string MaxLineCol { get; set; }
        public string MaxWidthCol { get; set; }
        public string MaxHeightCol { get; set; }
        public string FontAliasCol { get; set; }
        /// <summary>Columns of token properties, "column:property;...".</summary>
        public string PropCol { get; set; }
        public int DoSegment { get; set; }
    }

    /// <summary>Where a sheet's translations go: the translation column (letters).</summary>
    internal class TargetOptions
    {
        public TargetOptions()
        {
            SheetName = TransCol = "";
        }

        public string SheetName { get; set; }
        public string TransCol { get; set; }
    }

    internal class SourceOptionsList : FileOptionsList<SourceOptions>
    {
    }

    internal class TargetOptionsList : FileOptionsList<TargetOptions>
    {
    }
}
