/*
 * Two classes present registry keys through an INI-file interface, treating a subkey as a section
 * and a named value in it as an ident. TRegIniFile extends TRegistry and opens the key named by
 * the file name when it is constructed. Each section-level method uses the same pattern: get a
 * handle for the section with GetKey, make it the current key, run one single-value TRegistry
 * call, put the previous current key back in a finally block, and then close the section handle
 * with RegCloseKey. Write methods call CreateKey first so the section exists. TRegistryIniFile
 * adapts this to TCustomIniFile by owning one TRegIniFile. It forwards string, section and delete
 * calls to that object, repeats the pattern for typed values, and frees the object in Dispose.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.IniFiles;
namespace Elrevia.Vcl.Registry
{
	public class TRegIniFile : TRegistry
	{
		/// <summary>
		/// The access mask that the single-argument constructor passes on.
		/// </summary>
		private const uint KeyAllAccess = 0xF003F;
		/// <summary>
		/// Stored exactly as given. FileName returns it, and it is the key path passed to OpenKey.
		/// </summary>
		internal string fileName;
		public TRegIniFile([In] string FileName)
			: this(FileName, KeyAllAccess)
		{
		}
		public TRegIniFile([In] string FileName, uint AAccess)
			: base(AAccess)
		{
			this.fileName = FileName;
			// Opens the key named by FileName, passing true as OpenKey's second argument. The
			// constructors without a file name skip this step.
			base.OpenKey(FileName, true);
		}
		public string ReadString([In] string Section, [In] string Ident, [In] string Default)
		{
			// GetKey returns a handle, or 0 when the section cannot be opened. On 0 the method
			// returns Default without touching the current key.
			uint key = this.GetKey(Section);
			if (key != 0u)
			{
				string result;
				try
				{
					// Saves the current key before the swap, so that ValueExists and the
					// one-argument read below act on the section key.
					uint currentKey = this.CurrentKey;
					this.SetCurrentKey(key);
					try
					{
						if (!this.ValueExists(Ident))
						{
							result = Default;
						}
						else
						{
							// Calls TRegistry's one-argument ReadString on the section key. This
							// is an overload, not a recursive call.
							result = this.ReadString(Ident);
						}
					}
					finally
					{
						// Runs even if the read throws, so later calls still see the key that was
						// current before.
						this.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					// Closes the section handle only after the previous current key is back in
					// place, so the current key never refers to a closed handle.
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
				return result;
			}
			return Default;
		}
		public int ReadInteger([In] string Section, [In] string Ident, int Default)
		{
			uint key = this.GetKey(Section);
			if (key != 0u)
			{
				int result;
				try
				{
					uint currentKey = this.CurrentKey;
					this.SetCurrentKey(key);
					try
					{
						if (this.ValueExists(Ident))
						{
							string value = this.ReadString(Ident);
							// The value is parsed from text with StrToIntDef. For example, "42"
							// gives 42, and "abc" gives Default.
							result = Elrevia.Vcl.Units.SysUtils.StrToIntDef(value, Default);
						}
						else
						{
							result = Default;
						}
					}
					finally
					{
						this.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
				return result;
			}
			return Default;
		}
		public void WriteInteger([In] string Section, [In] string Ident, int Value)
		{
			// Creates the section first so that GetKey can open it. If GetKey still returns 0, the
			// write is skipped and no error is raised.
			this.CreateKey(Section);
			uint key = this.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = this.CurrentKey;
					this.SetCurrentKey(key);
					try
					{
						// Stores the integer as text, for example -7 as "-7", which ReadInteger
						// above parses back.
						this.WriteString(Ident, Elrevia.Vcl.Units.SysUtils.IntToStr(Value));
					}
					finally
					{
						this.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		public void WriteString([In] string Section, [In] string Ident, [In] string Value)
		{
			this.CreateKey(Section);
			uint key = this.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = this.CurrentKey;
					this.SetCurrentKey(key);
					try
					{
						this.WriteString(Ident, Value);
					}
					finally
					{
						this.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		public bool ReadBool([In] string Section, [In] string Ident, bool Default)
		{
			// Goes through ReadInteger with Default mapped to 1 or 0. Any nonzero result means
			// true, so "5" gives true, "0" gives false, and a missing value gives Default.
			return this.ReadInteger(Section, Ident, (Default ? 1 : 0)) != 0;
		}
		public void WriteBool([In] string Section, [In] string Ident, bool Value)
		{
			this.CreateKey(Section);
			uint key = this.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = this.CurrentKey;
					this.SetCurrentKey(key);
					try
					{
						// Stores the text at index 1 of Unit.BoolValues for true and index 0 for false.
						this.WriteString(Ident, Unit.BoolValues[Value ? 1 : 0]);
					}
					finally
					{
						this.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		/// <summary>
		/// Fills Strings with the value names in the section. When GetKey returns 0, GetValueNames
		/// is not called and Strings is left as it was.
		/// </summary>
		public void ReadSection([In] string Section, TStrings Strings)
		{
			uint key = this.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = this.CurrentKey;
					this.SetCurrentKey(key);
					try
					{
						this.GetValueNames(Strings);
					}
					finally
					{
						this.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		public void ReadSections(TStrings Strings)
		{
			// Lists the subkey names of the current key.
			this.GetKeyNames(Strings);
		}
		public void ReadSectionValues([In] string Section, TStrings Strings)
		{
			TStringList tStringList;
			// A temporary list holds the value names, so the section can be enumerated before
			// Strings is changed.
			tStringList = new TStringList();
			this.ReadSection(Section, tStringList);
			Strings.BeginUpdate();
			try
			{
				for (int i = 0; i < tStringList.Count; i++)
				{
					// Each name reopens the section through ReadString(Section, Ident, ""), so a
					// value that has gone missing yields an empty string. set_Values stores the
					// pair as a Name=Value entry.
					Strings.set_Values(tStringList.get_Strings(i), this.ReadString(Section, tStringList.get_Strings(i), ""));
				}
			}
			finally
			{
				// EndUpdate runs even if a read throws, so the BeginUpdate/EndUpdate pair stays
				// balanced.
				Strings.EndUpdate();
			}
		}
		public void EraseSection([In] string Section)
		{
			// Calls TRegistry's one-argument DeleteKey on the section subkey. This is not the
			// two-argument overload below.
			this.DeleteKey(Section);
		}
		public void DeleteKey([In] string Section, [In] string Ident)
		{
			uint key = this.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = this.CurrentKey;
					this.SetCurrentKey(key);
					try
					{
						// Removes only the named value; the section key stays.
						this.DeleteValue(Ident);
					}
					finally
					{
						this.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		[Browsable(false)]
		public string FileName
		{
			get
			{
				return this.fileName;
			}
		}
		static TRegIniFile()
		{
			// Makes the static initialization of the Unit type run before any member of this
			// class. WriteBool reads Unit.BoolValues.
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// Opens no key and leaves fileName null.
		/// </summary>
		public TRegIniFile()
		{
		}
		/// <summary>
		/// Like the parameterless constructor, but passes AAccess to TRegistry.
		/// </summary>
		public TRegIniFile(uint AAccess) : base(AAccess)
		{
		}
	}
}
namespace Elrevia.Vcl.Registry
{
	public class TRegistryIniFile : TCustomIniFile, IDisposable
	{
		private const uint KeyAllAccess = 0xF003F;
		/// <summary>
		/// Created in the constructor and released by Dispose. All overrides act on this single
		/// object.
		/// </summary>
		internal TRegIniFile regIniFile;
		/// <summary>
		/// Set after the first Free so that a second Dispose call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		public TRegistryIniFile([In] string FileName)
			: this(FileName, KeyAllAccess)
		{
		}
		public TRegistryIniFile([In] string FileName, uint AAccess) : base(FileName)
		{
			// The base class receives the name, while the owned TRegIniFile opens the matching
			// key.
			this.regIniFile = new TRegIniFile(FileName, AAccess);
		}
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				this.regIniFile.Free();
				this.Disposed_ = true;
			}
		}
		public override TDateTime ReadDate([In] string Section, [In] string Name, TDateTime Default)
		{
			TRegIniFile tRegIniFile = this.regIniFile;
			uint key = tRegIniFile.GetKey(Section);
			if (key != 0u)
			{
				TDateTime result;
				try
				{
					uint currentKey = tRegIniFile.CurrentKey;
					tRegIniFile.SetCurrentKey(key);
					try
					{
						if (!tRegIniFile.ValueExists(Name))
						{
							result = Default;
						}
						else
						{
							// Uses TRegistry's typed ReadDate on the section key. ReadDateTime,
							// ReadFloat and ReadTime below follow the same shape.
							result = tRegIniFile.ReadDate(Name);
						}
					}
					finally
					{
						tRegIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
				return result;
			}
			return Default;
		}
		public override TDateTime ReadDateTime([In] string Section, [In] string Name, TDateTime Default)
		{
			TRegIniFile tRegIniFile = this.regIniFile;
			uint key = tRegIniFile.GetKey(Section);
			if (key != 0u)
			{
				TDateTime result;
				try
				{
					uint currentKey = tRegIniFile.CurrentKey;
					tRegIniFile.SetCurrentKey(key);
					try
					{
						if (!tRegIniFile.ValueExists(Name))
						{
							result = Default;
						}
						else
						{
							result = tRegIniFile.ReadDateTime(Name);
						}
					}
					finally
					{
						tRegIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
				return result;
			}
			return Default;
		}
		public override int ReadInteger([In] string Section, [In] string Ident, int Default)
		{
			TRegistry tRegistry = this.regIniFile;
			uint key = tRegistry.GetKey(Section);
			int result;
			if (key != 0u)
			{
				try
				{
					uint currentKey = tRegistry.CurrentKey;
					tRegistry.SetCurrentKey(key);
					try
					{
						// Preset so that a missing value, or one that can't be parsed, returns
						// Default.
						result = Default;
						if (tRegistry.ValueExists(Ident))
						{
							// Accepts both stored forms. Text such as "12" is parsed to 12; any
							// other type goes through TRegistry.ReadInteger. This lets values
							// written as text by TRegIniFile.WriteInteger still be read.
							if (tRegistry.GetDataType(Ident) != TRegDataType.rdString)
							{
								result = tRegistry.ReadInteger(Ident);
							}
							else
							{
								result = Elrevia.Vcl.Units.SysUtils.StrToIntDef(tRegistry.ReadString(Ident), Default);
							}
						}
					}
					finally
					{
						tRegistry.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
			else
			{
				result = Default;
			}
			return result;
		}
		public override double ReadFloat([In] string Section, [In] string Name, double Default)
		{
			TRegIniFile tRegIniFile = this.regIniFile;
			uint key = tRegIniFile.GetKey(Section);
			if (key != 0u)
			{
				double result;
				try
				{
					uint currentKey = tRegIniFile.CurrentKey;
					tRegIniFile.SetCurrentKey(key);
					try
					{
						if (!tRegIniFile.ValueExists(Name))
						{
							result = Default;
						}
						else
						{
							result = tRegIniFile.ReadFloat(Name);
						}
					}
					finally
					{
						tRegIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
				return result;
			}
			return Default;
		}
		public override string ReadString([In] string Section, [In] string Ident, [In] string Default)
		{
			// Delegates to TRegIniFile, which returns Default when the section or value is
			// missing.
			return this.regIniFile.ReadString(Section, Ident, Default);
		}
		public override TDateTime ReadTime([In] string Section, [In] string Name, TDateTime Default)
		{
			TRegIniFile tRegIniFile = this.regIniFile;
			uint key = tRegIniFile.GetKey(Section);
			if (key != 0u)
			{
				TDateTime result;
				try
				{
					uint currentKey = tRegIniFile.CurrentKey;
					tRegIniFile.SetCurrentKey(key);
					try
					{
						if (!tRegIniFile.ValueExists(Name))
						{
							result = Default;
						}
						else
						{
							result = tRegIniFile.ReadTime(Name);
						}
					}
					finally
					{
						tRegIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
				return result;
			}
			return Default;
		}
		public override int ReadBinaryStream([In] string Section, [In] string Name, TStream Value)
		{
			TRegIniFile tRegIniFile = this.RegIniFile;
			uint key = tRegIniFile.GetKey(Section);
			// Stays 0 when the section, the value, or its data info is missing.
			int result = 0;
			if (key != 0u)
			{
				try
				{
					uint currentKey = tRegIniFile.CurrentKey;
					tRegIniFile.SetCurrentKey(key);
					try
					{
						TRegDataInfo tRegDataInfo = default(TRegDataInfo);
						if (tRegIniFile.ValueExists(Name))
						{
							if (tRegIniFile.GetDataInfo(Name, ref tRegDataInfo))
							{
								// For a value that is neither rdBinary nor rdUnknown, this size is
								// returned but nothing is written to Value.
								result = (int)tRegDataInfo.DataSize;
								if (tRegDataInfo.RegData == TRegDataType.rdBinary || tRegDataInfo.RegData == TRegDataType.rdUnknown)
								{
									int size = (int)tRegDataInfo.DataSize;
									// Casting to int can give a negative number for very large
									// sizes. Clamping at 0 keeps the array allocation valid.
									if (size < 0)
									{
										size = 0;
									}
									byte[] value = new byte[size];
									// The result becomes the byte count that ReadBinaryData
									// reports.
									result = tRegIniFile.ReadBinaryData(Name, value, (int)tRegDataInfo.DataSize);
									// Appends DataSize bytes to the caller's stream at its current
									// position.
									Value.WriteBuffer(value, (int)tRegDataInfo.DataSize);
								}
							}
						}
					}
					finally
					{
						tRegIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
			return result;
		}
		public override void WriteDate([In] string Section, [In] string Name, TDateTime Value)
		{
			TRegIniFile tRegIniFile = this.regIniFile;
			tRegIniFile.CreateKey(Section);
			uint key = tRegIniFile.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = tRegIniFile.CurrentKey;
					tRegIniFile.SetCurrentKey(key);
					try
					{
						tRegIniFile.WriteDate(Name, Value);
					}
					finally
					{
						tRegIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		public override void WriteDateTime([In] string Section, [In] string Name, TDateTime Value)
		{
			TRegIniFile tRegIniFile = this.regIniFile;
			tRegIniFile.CreateKey(Section);
			uint key = tRegIniFile.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = tRegIniFile.CurrentKey;
					tRegIniFile.SetCurrentKey(key);
					try
					{
						tRegIniFile.WriteDateTime(Name, Value);
					}
					finally
					{
						tRegIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		public override void WriteFloat([In] string Section, [In] string Name, double Value)
		{
			TRegIniFile tRegIniFile = this.regIniFile;
			tRegIniFile.CreateKey(Section);
			uint key = tRegIniFile.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = tRegIniFile.CurrentKey;
					tRegIniFile.SetCurrentKey(key);
					try
					{
						tRegIniFile.WriteFloat(Name, Value);
					}
					finally
					{
						tRegIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		public override void WriteInteger([In] string Section, [In] string Ident, int Value)
		{
			TRegistry tRegistry = this.regIniFile;
			tRegistry.CreateKey(Section);
			uint key = tRegistry.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = tRegistry.CurrentKey;
					tRegistry.SetCurrentKey(key);
					try
					{
						// Keeps an existing text value as text. For example, writing 9 over a
						// string "5" stores "9", while a new ident is stored as an integer.
						if (tRegistry.ValueExists(Ident) && tRegistry.GetDataType(Ident) == TRegDataType.rdString)
						{
							tRegistry.WriteString(Ident, Elrevia.Vcl.Units.SysUtils.IntToStr(Value));
						}
						else
						{
							tRegistry.WriteInteger(Ident, Value);
						}
					}
					finally
					{
						tRegistry.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		public override void WriteString([In] string Section, [In] string Ident, [In] string Value)
		{
			// Delegates to TRegIniFile, which creates the section first.
			this.regIniFile.WriteString(Section, Ident, Value);
		}
		public override void WriteTime([In] string Section, [In] string Name, TDateTime Value)
		{
			TRegIniFile tRegIniFile = this.regIniFile;
			tRegIniFile.CreateKey(Section);
			uint key = tRegIniFile.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = tRegIniFile.CurrentKey;
					tRegIniFile.SetCurrentKey(key);
					try
					{
						tRegIniFile.WriteTime(Name, Value);
					}
					finally
					{
						tRegIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		public override void WriteBinaryStream([In] string Section, [In] string Name, TStream Value)
		{
			TRegIniFile regIniFile;
			uint key;
			regIniFile = RegIniFile;
			regIniFile.CreateKey(Section);
			key = regIniFile.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = regIniFile.CurrentKey;
					// Copies only the bytes from the stream's position to its end. For example,
					// Size 100 and Position 30 give 70 bytes, and a position past the end gives 0.
					int size = (int)(Value.Size - Value.Position);
					if (size < 0)
					{
						size = 0;
					}
					byte[] value = new byte[size];
					// The stream is read before the current key is swapped. If ReadBuffer throws,
					// the current key is unchanged and only the section handle needs closing.
					Value.ReadBuffer(value, value.Length);
					regIniFile.SetCurrentKey(key);
					try
					{
						// Writes the whole buffer as one binary value, replacing any earlier value
						// with that name.
						regIniFile.WriteBinaryData(Name, value, value.Length);
					}
					finally
					{
						regIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		public override void ReadSection([In] string Section, TStrings Strings)
		{
			this.regIniFile.ReadSection(Section, Strings);
		}
		public override void ReadSections(TStrings Strings)
		{
			this.regIniFile.ReadSections(Strings);
		}
		public override void ReadSections([In] string Section, TStrings Strings)
		{
			// Lists the subkeys inside the section key, not the top-level sections that the
			// one-argument overload returns.
			TRegIniFile regIniFile = RegIniFile;
			uint key = regIniFile.GetKey(Section);
			if (key != 0u)
			{
				try
				{
					uint currentKey = regIniFile.CurrentKey;
					regIniFile.SetCurrentKey(key);
					try
					{
						regIniFile.GetKeyNames(Strings);
					}
					finally
					{
						regIniFile.SetCurrentKey(currentKey);
					}
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.RegCloseKey(key);
				}
			}
		}
		public override void ReadSectionValues([In] string Section, TStrings Strings)
		{
			this.regIniFile.ReadSectionValues(Section, Strings);
		}
		public override void EraseSection([In] string Section)
		{
			// Deletes the whole section subkey together with its values.
			this.regIniFile.EraseSection(Section);
		}
		public override void DeleteKey([In] string Section, [In] string Ident)
		{
			this.regIniFile.DeleteKey(Section, Ident);
		}
		/// <summary>
		/// Empty because every write above goes straight to the registry object, so this class
		/// holds nothing to flush.
		/// </summary>
		public override void UpdateFile()
		{
		}
		[Browsable(false)]
		public TRegIniFile RegIniFile
		{
			get
			{
				return this.regIniFile;
			}
		}
		static TRegistryIniFile()
		{
			// Runs the Unit type's static initialization first, just as TRegIniFile does.
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
