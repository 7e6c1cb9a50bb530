/*
 * Loads .resx or .resources files into an in-memory table with one record per resource key. Each
 * record holds the value as text, its assembly-qualified type name, its type code and whether it
 * should be localized; the table can be written back to a file. ITEBaseResourceStream loads and
 * saves using readers and writers supplied by its two sealed subclasses. ITEResourceData keeps the
 * records sorted by key and offers a cursor through Reset, MoveNext and Current. When saving,
 * GetEnumerator rebuilds typed objects from the text using the same converter, Base64 binary and
 * byte-array rules as DotNetUtils.
 */
namespace Elrevia.ITE
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.IO;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Resources;
	using System.Runtime.InteropServices;
	using System.Reflection;

	[ComVisible(false)]
	public class ITEResourceDataString : IITEResourceDataString
	{
		private string FID;
		private bool FLocalize;
		private string FOrigText;
		private string FObjClass;
		private TypeCode FObjType;

		public ITEResourceDataString(string ID)
		{
			FID = ID;
			// Keys starting with ">>" are not localized by default; LoadFromFile may later replace
			// this flag from the property descriptor.
			FLocalize = !FID.StartsWith(">>");
			// The type code stays Object until LoadFromFile sets it from ObjClass.
			FObjType = TypeCode.Object;
		}

		public string ID
		{
			get { return FID; }
		}

		public bool Localize
		{
			get { return FLocalize; }
			set { FLocalize = value; }
		}

		public string ObjClass
		{
			get { return FObjClass; }
			set { FObjClass = value; }
		}

		public string OrigText
		{
			get { return FOrigText; }
			set { FOrigText = value; }
		}

		public TypeCode ObjType
		{
			get { return FObjType; }
			set { FObjType = value; }
		}
	}

	[ComVisible(false)]
	public class ITEResourceData : IITEResourceData
	{
		/// <summary>
		/// Records are sorted by key using SortedList's default comparer, so enumeration follows
		/// key order, not file order.
		/// </summary>
		private SortedList FResourceData;
		/// <summary>
		/// This is a single shared cursor; null means iteration has not started yet.
		/// </summary>
		private IDictionaryEnumerator FEnumerator;

		public ITEResourceData()
		{
			FResourceData = new SortedList();
			FEnumerator = null;
		}

		public int Count
		{
			get { return FResourceData.Count; }
		}

		public IITEResourceDataString Add(string ID)
		{
			ITEResourceDataString recNewRecord = new ITEResourceDataString(ID);
			// SortedList.Add throws when the ID is already present, so each resource key can be
			// added only once.
			FResourceData.Add(ID, recNewRecord);
			return recNewRecord;
		}

		public IITEResourceDataString Current
		{
			get
			{
				// On first use, Current starts the cursor and moves to the first record itself,
				// returning null for an empty table. After that it returns the record at the
				// cursor's current position.
				if (FEnumerator == null)
				{
					FEnumerator = FResourceData.GetEnumerator();
					if (!FEnumerator.MoveNext())
						return null;
				}
				return (IITEResourceDataString)FEnumerator.Value;
			}
		}


		public bool MoveNext()
		{
			if (FEnumerator == null)
				FEnumerator = FResourceData.GetEnumerator();
			return FEnumerator.MoveNext();
		}

		/// <summary>
		/// Reset either creates the cursor or rewinds it. In both cases the cursor sits before the
		/// first record, so MoveNext must be called before Current.
		/// </summary>
		public void Reset()
		{
			if (FEnumerator == null)
				FEnumerator = FResourceData.GetEnumerator();
			else
				FEnumerator.Reset();
		}
	}

	[ComVisible(false)]
	public abstract class ITEBaseResourceStream : IITEResourceStream
	{
		private ITEResourceData FResourceData;

		protected abstract ITEBaseResourceLoader CreateLoader(IDesignerHost host);

		protected abstract IResourceReader CreateReader(string FileName);

		protected abstract IResourceWriter CreateWriter(string FileName);

		public ITEBaseResourceStream()
		{
			FResourceData = new ITEResourceData();
		}

		/// <summary>
		/// Return an enumerator to all the items of this collection
		/// </summary>
		/// <returns>the enumerator</returns>
		public IDictionaryEnumerator GetEnumerator()
		{
			// Builds a new Hashtable mapping each key to its rebuilt value. Only records whose
			// ObjClass resolves through Type.GetType are included; records whose type cannot be
			// found are left out.
			Hashtable h = new Hashtable();
			IITEResourceDataString recData;

			// This rewinds the shared cursor, so a caller iterating Data at the same time loses
			// its position.
			FResourceData.Reset();
			while (FResourceData.MoveNext())
			{
				recData = FResourceData.Current;
				System.Type objType = System.Type.GetType(recData.ObjClass);
				if (objType != null)
				{
					object obj = null;
					if (recData.OrigText != null && recData.OrigText.Length > 0)
					{
						TypeConverter tc = TypeDescriptor.GetConverter(objType);
						// Text is converted in the same order DotNetUtils.StringToObject uses: the
						// converter first, then ISerializable Base64, then byte arrays, then the
						// raw text.
						if (tc != null && tc.CanConvertFrom(typeof(string)))
							obj = tc.ConvertFromInvariantString(recData.OrigText);
						else if (objType.GetInterface("ISerializable", false) != null)
						{
							byte[] b = Convert.FromBase64String(recData.OrigText);
							MemoryStream ms = new MemoryStream(b);
							IFormatter frmt = new BinaryFormatter();
							obj = frmt.Deserialize(ms);
							ms.Close();
						}
						else if (objType == typeof(Byte[]))
							obj = Convert.FromBase64String(recData.OrigText);
						else
							obj = recData.OrigText;
					}
					else
					{
						// Empty text becomes "" for string and '\0' for char; every other type
						// keeps a null value.
						if (objType.Equals(typeof(string)))
							obj = "";
						else if (objType.Equals(typeof(char)))
							obj = '\0';
					}
					h.Add(recData.ID, obj);
				}
			}

			return h.GetEnumerator();
		}

		private static bool IsString(object O)
		{
			return O != null && O.GetType().Equals(typeof(string));
		}

		/// <summary>
		/// Return root name stored in the .resources or .resx file specified in
		/// parameter
		/// </summary>
		/// <param name="FileName">the path of the .resources or .resx file to read</param>
		/// <returns>the root name if it could be found</returns>
		public string GetRootClassName(string FileName)
		{
			// The finally block closes the reader even when the loop returns early with a match.
			IResourceReader reader = CreateReader(FileName);
			try
			{
				System.Collections.IDictionaryEnumerator hashEnumerator = reader.GetEnumerator();
				while (hashEnumerator.MoveNext())
				{
					if (IsString(hashEnumerator.Key) && IsString(hashEnumerator.Value))
					{
						// Returns the value of the first string entry keyed ">>$this.Name", or
						// String.Empty when there is none.
						if ((string)hashEnumerator.Key == ">>$this.Name")
						{
							return (string)hashEnumerator.Value;
						}
					}
				}
			}
			finally
			{
				reader.Close();
			}
			return String.Empty;
		}

		/// <summary>
		/// Load data from a .resources or a .resx file
		/// </summary>
		/// <param name="FileName">the .resources or .resx file</param>
		public void LoadFromFile(string FileName)
		{
			string FullID;
			// Two passes are used because type entries may appear after the property entries they
			// describe. The first pass maps component names to their types' property descriptors
			// from ">>name.Type" entries; the second pass creates a record for each key and uses
			// those descriptors to choose the type and localizability.
			SortedList HashTypes = new SortedList();
			IResourceReader reader = CreateReader(FileName);
			try
			{
			System.Collections.IDictionaryEnumerator hashEnumerator = reader.GetEnumerator();
			while (hashEnumerator.MoveNext())
			{
				if (IsString(hashEnumerator.Key) && IsString(hashEnumerator.Value))
				{
					FullID = (string)hashEnumerator.Key;
					if (FullID.StartsWith(">>") && FullID.EndsWith(".Type"))
					{
						System.Type objType = System.Type.GetType((string)hashEnumerator.Value);
						if (objType != null)
							HashTypes.Add(FullID.Substring(2, FullID.Length - 7), 
								TypeDescriptor.GetProperties(objType));
					}
				}
			}
			// A new enumerator restarts the second pass at the first entry.
			hashEnumerator = reader.GetEnumerator();

			while (hashEnumerator.MoveNext())
			{
				object Data;
				string ID, PropName = null;
				PropertyDescriptor pd = null;
				PropertyDescriptorCollection props = null;
				if (IsString(hashEnumerator.Key))
				{
					FullID = (string)hashEnumerator.Key;
					Data = hashEnumerator.Value;
					// Every string key gets a record, including the ">>" metadata entries.
					IITEResourceDataString RecData = FResourceData.Add(FullID);
					
					// The key is split at its first dot. "button1.Text" gives ID "button1" and
					// PropName "Text", and ">>button1.Type" gives ID "button1" and PropName
					// "Type". A key with no dot gets an empty PropName and therefore no
					// descriptor.
					int Dot = FullID.IndexOf("."); 
					if (Dot != -1)
					{
						PropName = FullID.Substring(Dot + 1);
						ID = FullID.Substring(0, Dot);
						if (ID.StartsWith(">>"))
							ID = ID.Remove(0, 2);
						if (HashTypes.IndexOfKey(ID) != -1)
							props = (PropertyDescriptorCollection)HashTypes[ID];
					} 
					else
						PropName = string.Empty;

					if (props != null)
						pd = props.Find(PropName, false);

					if (Data == null)
					{
						// A null value is stored as empty text, typed from the property when a
						// descriptor exists and otherwise as string.
						RecData.OrigText = string.Empty;
						if (pd != null)
							RecData.ObjClass = pd.PropertyType.AssemblyQualifiedName;
						else
							RecData.ObjClass = typeof(string).AssemblyQualifiedName; 
					} else
					{
						if (IsString(Data))
							RecData.OrigText = (string)Data;
						else
							RecData.OrigText = DotNetUtils.ObjectToString(Data);

						if (pd == null)
							RecData.ObjClass = Data.GetType().AssemblyQualifiedName;
						else
						{
							string pdType = pd.PropertyType.AssemblyQualifiedName;
							string dataType = Data.GetType().AssemblyQualifiedName;
							// The value's own runtime type is preferred; the declared property
							// type is used only when the value's type name is empty.
							if (dataType != "")
								RecData.ObjClass = dataType;
							else
								RecData.ObjClass = pdType;
						}

					}

						// With a descriptor, a key is localized only if the property is both
						// localizable and browsable. Without one, the default set from the ">>"
						// prefix remains.
						if (pd != null)
							RecData.Localize = pd.IsLocalizable && pd.IsBrowsable;
						
					
					// When ObjClass does not resolve, Type.GetType returns null and GetTypeCode
					// then gives TypeCode.Empty.
					RecData.ObjType = Type.GetTypeCode(Type.GetType(RecData.ObjClass));
				}
			}
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Save data in a .resources file
		/// </summary>
		/// <param name="FileName">the name of the .resources file</param>
		public void SaveToFile(string FileName)
		{
			// The old file is deleted so the writer starts from nothing.
			if (File.Exists(FileName))
				File.Delete(FileName);
			IResourceWriter writer = CreateWriter(FileName);
			try
			{
				// Only records whose types resolve are written, with values rebuilt from their
				// text by GetEnumerator.
				IDictionaryEnumerator enumerator = GetEnumerator();
				while (enumerator.MoveNext())
				{
					writer.AddResource((string)enumerator.Key, enumerator.Value);
				}
			}
			finally
			{
				// The finally block closes the writer even if AddResource throws.
				writer.Close();
			}

		}

		public IITEResourceData Data
		{
			get { return FResourceData; }
		}
	}

	/// <summary>
	/// Implements a .resx resource stream.
	/// </summary>
	[GuidAttribute("9A244306-BDF6-4CF1-BBB6-10B520D8101A")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITEResXStream : ITEBaseResourceStream
	{
		protected override ITEBaseResourceLoader CreateLoader(IDesignerHost host)
		{
			return new ITEResXLoader(host);
		}

		protected override IResourceReader CreateReader(string FileName)
		{
			return new ResXResourceReader(FileName);
		}

		protected override IResourceWriter CreateWriter(string FileName)
		{
			return new ResXResourceWriter(FileName);
		}
	}

	/// <summary>
	/// Implements a .resources resource stream.
	/// </summary>
	[GuidAttribute("47EE98F4-ECEE-4F05-B95B-5AD1DE85F649")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITEResourcesStream : ITEBaseResourceStream
	{
		protected override ITEBaseResourceLoader CreateLoader(IDesignerHost host)
		{
			return new ITEResourcesLoader(host);
		}

		protected override IResourceReader CreateReader(string FileName)
		{
			return new System.Resources.ResourceReader(FileName);
		}

		protected override IResourceWriter CreateWriter(string FileName)
		{
			return new System.Resources.ResourceWriter(FileName);
		}
	}
}
