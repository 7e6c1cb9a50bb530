/*
 * Models command-line option arguments and parameters for a build toolset, including file-list
 * variants that keep their value as a list of java.io.File objects rather than one string.
 * BasicOptionArg and BasicParam each hold an info object, a raw value string and a merge flag.
 * Their getValue normalizes the string by splitting it on the info's separator and joining it
 * again. The file-list subclasses override getValue and setValue so that a separator-joined path
 * string is parsed into the file list and rebuilt from it. The matching Info classes supply that
 * separator and fall back to the platform path separator when it is empty.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
namespace com.elrevia.cbuilder.build.toolset.basic
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/FileListOptionArg;")]
	public partial class BasicFileListOptionArg : BasicOptionArg, FileListOptionArg
	{
		/// <summary>
		/// Merge defaults to true through the base constructor chain. The info must be a
		/// FileListOptionArgInfo, which is asserted through DebugTraces.
		/// </summary>
		public BasicFileListOptionArg(OptionArgInfo info) : base(info)
		{
			
			DebugTraces.assert(info is FileListOptionArgInfo);
		}
		public BasicFileListOptionArg(OptionArgInfo info, bool merge) : base(info, merge)
		{
			
			DebugTraces.assert(info is FileListOptionArgInfo);
		}
		/// <summary>
		/// Returns a new array on each call, so callers can change it without touching the list,
		/// but the File objects inside are shared. An empty or never-created list yields
		/// EMPTY_FILE.
		/// </summary>
		public virtual java.io.File[] getFileList()
		{
			
			if (files == null || files.size() <= 0)
			{
				return EMPTY_FILE;
			}

			java.util.List temp = new java.util.ArrayList();

			for (int i = 0; i < files.size(); i++)
			{
				temp.add((java.io.File)files.get(i));
			}

			java.util.List tempList = temp;
			int tempListSize = temp.size();
			return (java.io.File[])tempList.toArray(new java.io.File[tempListSize]);
		}
		/// <summary>
		/// Paths come back as getPath gives them, so relative entries stay relative here, unlike
		/// BasicFileListParam.getFiles.
		/// </summary>
		public virtual String[] getFiles()
		{
			
			java.io.File[] fileList = getFileList();
			int fileListSize = fileList.Length;
			String[] ret = new String[fileListSize];
			for (int i = 0; i < fileList.Length; i++)
			{
				ret[i] = fileList[i].getPath();
			}

			return ret;
		}
		/// <summary>
		/// Replaces the whole list. A null array leaves the current list unchanged, and null
		/// elements are added as they are.
		/// </summary>
		public virtual void setFileList(java.io.File[] fileList)
		{
			
			if (fileList != null)
			{
				if (files == null)
				{
					files = new java.util.ArrayList();
				}

				files.clear();

				for (int i = 0; i < fileList.Length; i++)
				{
					files.add(fileList[i]);
				}
			}
		}
		/// <summary>
		/// Does the same replacement as the File overload, but removes every double quote from each
		/// string first, so a quoted entry such as "src/a.c" becomes src/a.c.
		/// </summary>
		public virtual void setFileList(String[] strs)
		{
			
			if (strs != null)
			{
				if (files == null)
				{
					files = new java.util.ArrayList();
				}
				else
				{
					files.clear();
				}

				for (int i = 0; i < strs.Length; i++)
				{
					String str = strs[i].Replace("\"", "");
					files.add(new java.io.File(str));
				}
			}
		}
		/// <summary>
		/// Appends without checking for duplicates and ignores a null file. The list is created on
		/// first use.
		/// </summary>
		public virtual void addFile(java.io.File file)
		{
			
			if (file != null)
			{
				if (files == null)
				{
					files = new java.util.ArrayList();
				}

				files.add(file);
			}
		}
		public virtual void addFile(String filename)
		{
			
			// The filename must not be null, because Replace is called on it before addFile(File)
			// checks for null.
			addFile(new java.io.File(filename.Replace("\"", "")));
		}
		/// <summary>
		/// The index follows java.util.List.add rules: it must lie between 0 and the current size,
		/// or an IndexOutOfBoundsException is thrown.
		/// </summary>
		public virtual void insertFile(java.io.File file, int index)
		{
			
			if (file != null)
			{
				if (files == null)
				{
					files = new java.util.ArrayList();
				}

				files.add(index, file);
			}
		}
		public virtual void insertFile(String filename, int index)
		{
			
			insertFile(new java.io.File(filename.Replace("\"", "")), index);
		}
		/// <summary>
		/// Walks from the end so that removing an entry does not shift entries still to be checked.
		/// Every entry whose getPath string equals the argument's is removed, duplicates included.
		/// The comparison is on exact strings, so "a/b.c" and "./a/b.c" do not match.
		/// </summary>
		public virtual void removeFile(java.io.File file)
		{
			
			if (files != null && files.size() > 0 && file != null)
			{
				for (int i = files.size() - 1; i >= 0; i--)
				{
					java.io.File tempFile = (java.io.File)files.get(i);

					if ((file.getPath()).Equals(tempFile.getPath()))
					{
						files.remove(i);
					}
				}
			}
		}
		public virtual void removeFile(String filename)
		{
			
			removeFile(new java.io.File(filename.Replace("\"", "")));
		}
		public virtual void clear()
		{
			
			if (files != null)
			{
				files.clear();
			}
		}
		/// <summary>
		/// Matching uses File.Equals, not the path-string comparison that removeFile uses.
		/// </summary>
		public virtual bool containsFile(java.io.File file)
		{
			
			if (file == null || files == null || files.size() <= 0)
			{
				return false;
			}

			for (int i = 0; i < files.size(); i++)
			{
				java.io.File tempFile = (java.io.File)files.get(i);

				if (file.Equals(tempFile))
				{
					return true;
				}
			}

			return false;
		}
		public virtual bool containsFile(String filename)
		{
			
			return containsFile(new java.io.File(filename.Replace("\"", "")));
		}
		/// <summary>
		/// For example, files a.c and b.c with separator ";" give "a.c;b.c", with no separator
		/// after the last entry. An empty list gives "" rather than null.
		/// </summary>
		public override String getValue()
		{
			
			if (files == null || files.size() <= 0)
			{
				return "";
			}

			java.lang.StringBuffer ip = new java.lang.StringBuffer();
			// getSeparator is virtual, so when the info is a BasicFileListOptionArgInfo, its
			// fallback to the platform path separator applies here.
			String separator = ((BasicOptionArg)this).getOptionArgInfo().getSeparator();

			for (int i = 0; i < files.size(); i++)
			{
				java.io.File file = (java.io.File)files.get(i);

				ip.append(file.getPath());

				if (i < files.size() - 1)
				{
					ip.append(separator);
				}
			}

			return ip.ToString();
		}
		/// <summary>
		/// A null value leaves the list unchanged; any other value replaces it. StringTokenizer
		/// treats each character of the separator as a delimiter and skips empty tokens, so
		/// "a.c;;b.c;" with ";" yields two files.
		/// </summary>
		public override void setValue(String value)
		{
			
			if (value != null)
			{
				if (files == null)
				{
					files = new java.util.ArrayList();
				}

				files.clear();

				String separator = ((BasicOptionArg)this).getOptionArgInfo().getSeparator();

				java.util.StringTokenizer st = new java.util.StringTokenizer(value, separator);

				while (st.hasMoreElements())
				{
					String file = (String)st.nextElement();
					// Quotes are stripped only after splitting, so a separator character inside
					// quotes still splits the token.
					file = file.Replace("\"", "");
					files.add(new java.io.File(file));
				}
			}
		}
		/// <summary>
		/// Builds a new object on the same info and copies the merge flag and the file list. The
		/// copy gets its own list but holds the same File objects.
		/// </summary>
		public override Object MemberwiseClone()
		{
			
			BasicFileListOptionArg newObj = new BasicFileListOptionArg(this.info);

			newObj.setMerge(((BasicOptionArg)this).getMerge());
			newObj.setFileList(this.getFileList());

			return newObj;
		}
		/// <summary>
		/// The format is the file count, the merge flag ('M' for merge, 'o' otherwise) and the
		/// quoted value. Two files with merge on and ";" as separator give 2, M, "a.c;b.c".
		/// </summary>
		public override String ToString()
		{
			
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append(files != null ? files.size() : 0);
			sb.append(", ");
			sb.append(!((BasicOptionArg)this).getMerge() ? 'o' : 'M');
			sb.append(", \"");
			sb.append(this.getValue());
			sb.append("\"");

			return sb.ToString();
		}
	}
}

namespace com.elrevia.cbuilder.build.toolset.basic
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/FileListOptionArgInfo;")]
	public partial class BasicFileListOptionArgInfo : BasicOptionArgInfo, FileListOptionArgInfo
	{
		public BasicFileListOptionArgInfo() : base()
		{
			
			// dirOnly starts false, the OS separator fallback starts enabled and limit starts at
			// -1. All three constructors set these same defaults.
			this.dirOnly = false;
			this.osSeparatorEnabled = true;
			this.limit = -1;
		}
		public BasicFileListOptionArgInfo(String displayName, String description, String separator, String preArgSeparator) : base(displayName, description, separator, preArgSeparator)
		{
			
			this.dirOnly = false;
			this.osSeparatorEnabled = true;
			this.limit = -1;
		}
		public BasicFileListOptionArgInfo(String displayName, String description, String separator, String preArgSeparator, bool mergeAllowed, bool expand, bool split, int upperLimit, int lowerLimit) : base(displayName, description, separator, preArgSeparator, mergeAllowed, expand, split, upperLimit, lowerLimit)
		{
			
			this.dirOnly = false;
			this.osSeparatorEnabled = true;
			this.limit = -1;
		}
		public virtual bool getDirOnly()
		{
			
			return dirOnly;
		}
		public virtual void setDirOnly(bool dirOnly)
		{

			this.dirOnly = dirOnly;
		}
		public virtual bool useOSSeparator()
		{
			
			return osSeparatorEnabled;
		}
		public virtual void setUseOSSeparator(bool use)
		{

			this.osSeparatorEnabled = use;
		}
		public virtual int getLimit()
		{
			
			return limit;
		}
		public virtual void setLimit(int limit)
		{

			this.limit = limit;
		}
		/// <summary>
		/// An empty separator with the OS fallback enabled returns java.io.File.pathSeparator,
		/// which is ";" on Windows and ":" elsewhere. A null separator is returned as null, because
		/// null does not equal "".
		/// </summary>
		public override String getSeparator()
		{
			
			if (separator == "" && useOSSeparator())
			{
				return java.io.File.pathSeparator;
			}

			return separator;
		}
	}
}

namespace com.elrevia.cbuilder.build.toolset.basic
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/FileListParam;")]
	public partial class BasicFileListParam : BasicParam, FileListParam
	{
		public BasicFileListParam(ParamInfo info) : base(info)
		{
			
		}
		public BasicFileListParam(ParamInfo info, bool merge) : base(info, merge)
		{
			
		}
		/// <summary>
		/// Uses the same copy rules as the option-argument version: a new array, shared File
		/// objects and EMPTY_FILE when the list is empty.
		/// </summary>
		public virtual java.io.File[] getFileList()
		{
			
			if (files == null || files.size() <= 0)
			{
				return EMPTY_FILE;
			}

			java.util.List temp = new java.util.ArrayList();

			for (int i = 0; i < files.size(); i++)
			{
				temp.add((java.io.File)files.get(i));
			}

			java.util.List tempList = temp;
			int tempListSize = temp.size();
			return (java.io.File[])tempList.toArray(new java.io.File[tempListSize]);
		}
		/// <summary>
		/// Uses getAbsolutePath, so relative entries are resolved against the process's current
		/// working directory.
		/// </summary>
		public virtual String[] getFiles()
		{
			
			java.io.File[] fileList = getFileList();
			int fileListSize = fileList.Length;
			String[] ret = new String[fileListSize];
			for (int i = 0; i < fileList.Length; i++)
			{
				ret[i] = fileList[i].getAbsolutePath();
			}

			return ret;
		}
		public virtual void setFileList(java.io.File[] fileList)
		{
			
			if (fileList != null)
			{
				if (files == null)
				{
					files = new java.util.ArrayList();
				}

				files.clear();

				if (fileList != null)
				{
					for (int i = 0; i < fileList.Length; i++)
					{
						files.add(fileList[i]);
					}
				}
			}
		}
		/// <summary>
		/// Unlike setFileList(File[]), this leaves the current list unchanged when given an empty
		/// array as well as when given null.
		/// </summary>
		public virtual void setFileList(String[] strs)
		{
			
			if (strs != null && strs.Length > 0)
			{
				if (files == null)
				{
					files = new java.util.ArrayList();
				}

				files.clear();

				if (strs != null)
				{
					for (int i = 0; i < strs.Length; i++)
					{
						files.add(new java.io.File(strs[i].Replace("\"", "")));
					}
				}
			}
		}
		public virtual void addFile(java.io.File file)
		{
			
			if (file != null)
			{
				if (files == null)
				{
					files = new java.util.ArrayList();
				}

				files.add(file);
			}
		}
		public virtual void addFile(String filename)
		{
			
			addFile(new java.io.File(filename.Replace("\"", "")));
		}
		public virtual void insertFile(java.io.File file, int index)
		{
			
			if (file != null)
			{
				if (files == null)
				{
					files = new java.util.ArrayList();
				}

				files.add(index, file);
			}
		}
		/// <summary>
		/// Walks backward so that removals do not skip entries, and removes every entry with an
		/// identical getPath string.
		/// </summary>
		public virtual void removeFile(java.io.File file)
		{
			
			if (files != null && files.size() > 0)
			{
				for (int i = files.size() - 1; i >= 0; i--)
				{
					java.io.File tempFile = (java.io.File)files.get(i);

					if ((file.getPath()).Equals(tempFile.getPath()))
					{
						files.remove(i);
					}
				}
			}
		}
		public virtual void insertFile(String filename, int index)
		{
			
			insertFile(new java.io.File(filename.Replace("\"", "")), index);
		}
		public virtual void removeFile(String filename)
		{
			
			removeFile(new java.io.File(filename.Replace("\"", "")));
		}
		/// <summary>
		/// Matching compares getPath strings here, whereas the option-argument version uses
		/// File.Equals.
		/// </summary>
		public virtual bool containsFile(java.io.File file)
		{
			
			if (file == null || files == null || files.size() <= 0)
			{
				return false;
			}

			for (int i = 0; i < files.size(); i++)
			{
				java.io.File tempFile = (java.io.File)files.get(i);

				if ((file.getPath()).Equals(tempFile.getPath()))
				{
					return true;
				}
			}

			return false;
		}
		public virtual bool containsFile(String filename)
		{
			
			return containsFile(new java.io.File(filename.Replace("\"", "")));
		}
		public virtual void clear()
		{
			
			if (files != null)
			{
				files.clear();
			}
		}
		/// <summary>
		/// Joins the getPath values with the param info's separator and gives "" for an empty list.
		/// </summary>
		public override String getValue()
		{
			
			if (files == null || files.size() <= 0)
			{
				return "";
			}

			java.lang.StringBuffer ip = new java.lang.StringBuffer();
			String separator = ((BasicParam)this).getParamInfo().getSeparator();

			for (int i = 0; i < files.size(); i++)
			{
				java.io.File file = (java.io.File)files.get(i);

				ip.append(file.getPath());

				if (i < files.size() - 1)
				{
					ip.append(separator);
				}
			}

			return ip.ToString();
		}
		/// <summary>
		/// Parsing mirrors BasicFileListOptionArg.setValue: null keeps the list, each separator
		/// character splits, empty tokens are skipped and quotes are stripped from each token.
		/// </summary>
		public override void setValue(String value)
		{
			
			if (value != null)
			{
				if (files == null)
				{
					files = new java.util.ArrayList();
				}

				files.clear();

				String separator = ((BasicParam)this).getParamInfo().getSeparator();

				java.util.StringTokenizer st = new java.util.StringTokenizer(value, separator);

				while (st.hasMoreElements())
				{
					String file = (String)st.nextElement();
					file = file.Replace("\"", "");
					files.add(new java.io.File(file));
				}
			}
		}
		/// <summary>
		/// Copies info, the merge flag and the file list into a new object whose list holds the
		/// same File objects.
		/// </summary>
		public override Object MemberwiseClone()
		{
			
			BasicFileListParam newObj = new BasicFileListParam(this.info);

			newObj.setMerge(((BasicParam)this).getMerge());
			newObj.setFileList(this.getFileList());

			return newObj;
		}
		/// <summary>
		/// A compact form with no spaces or quotes: two files with merge on give "2,Ma.c;b.c".
		/// </summary>
		public override String ToString()
		{
			
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append(files != null ? files.size() : 0);
			sb.append(',');
			sb.append(!((BasicParam)this).getMerge() ? 'o' : 'M');
			sb.append(this.getValue());

			return sb.ToString();
		}
	}
}

namespace com.elrevia.cbuilder.build.toolset.basic
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/FileListParamInfo;")]
	public partial class BasicFileListParamInfo : BasicParamInfo, FileListParamInfo
	{
		public BasicFileListParamInfo(String key) : base(key)
		{
			
			// Sets the same defaults as BasicFileListOptionArgInfo.
			this.dirOnly = false;
			this.osSeparatorEnabled = true;
			this.limit = -1;
		}
		public BasicFileListParamInfo(String key, String displayName, String description, bool mergeAllowed, String preParamSeparator, String separator, bool project, bool expand, int upperLimit, int lowerLimit) : base(key, displayName, description, mergeAllowed, preParamSeparator, separator, project, expand, upperLimit, lowerLimit)
		{
			
			this.dirOnly = false;
			this.osSeparatorEnabled = true;
			this.limit = -1;
		}
		public virtual bool getDirOnly()
		{
			
			return dirOnly;
		}
		public virtual void setDirOnly(bool dirOnly)
		{

			this.dirOnly = dirOnly;
		}
		public virtual bool useOSSeparator()
		{
			
			return osSeparatorEnabled;
		}
		public virtual void setUseOSSeparator(bool use)
		{

			this.osSeparatorEnabled = use;
		}
		public virtual int getLimit()
		{
			
			return limit;
		}
		public virtual void setLimit(int limit)
		{

			this.limit = limit;
		}
		/// <summary>
		/// Uses the same fallback rule as BasicFileListOptionArgInfo.getSeparator: only an empty
		/// separator with the OS flag on switches to java.io.File.pathSeparator.
		/// </summary>
		public override String getSeparator()
		{
			
			if (separator == "" && useOSSeparator())
			{
				return java.io.File.pathSeparator;
			}

			return separator;
		}
	}
}

namespace com.elrevia.cbuilder.build.toolset.basic
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/cbuilder/build/toolset/OptionArg;com/elrevia/cbuilder/build/BuildIntf;")]
	public partial class BasicOptionArg : OptionArg, BuildIntf
	{
		public BasicOptionArg(OptionArgInfo info) : this(info, true)
		{
			
		}
		/// <summary>
		/// Merge is stored as the string "1" or "0", and the value starts as null.
		/// </summary>
		public BasicOptionArg(OptionArgInfo info, bool merge) : this(info, (String)null, !merge ? "0" : "1")
		{
			
		}
		/// <summary>
		/// Make an object from existing objects.
		/// </summary>
		public BasicOptionArg(OptionArgInfo info, String value, String merge)
		{
			
			this.info = info;
			this.value = value;
			this.merge = merge;
		}
		/// <summary>
		/// Make an object from existing objects.
		/// </summary>
		public BasicOptionArg(OptionArgInfo info, String value, bool merge) : this(info, value, !merge ? "0" : "1")
		{
			
		}
		public virtual OptionArgInfo getOptionArgInfo()
		{
			
			return info;
		}
		/// <summary>
		/// Normalizes the value rather than returning it as stored. Splitting on the separator
		/// characters and joining again with the whole separator drops empty tokens, so ";a;;b;"
		/// with ";" becomes "a;b". A null or empty separator returns the value untouched.
		/// </summary>
		public virtual String getValue()
		{
			
			if (value == null)
			{
				return null;
			}

			OptionArgInfo info = getOptionArgInfo();
			String separator = info.getSeparator();

			if (separator == null || separator.Equals(""))
			{
				return value;
			}

			java.lang.StringBuffer val = new java.lang.StringBuffer();

			java.util.StringTokenizer st = new java.util.StringTokenizer(value, separator);
			while (st.hasMoreElements())
			{
				val.append(st.nextToken());
				if (st.hasMoreElements())
				{
					val.append(separator);
				}
			}

			return val.ToString();
		}
		public virtual void setValue(String value)
		{

			this.value = value;
		}
		/// <summary>
		/// Only the exact string "0" means false; null or any other text counts as true.
		/// </summary>
		public virtual bool getMerge()
		{
			
			if ("0".Equals(merge)) return false;
			return true;
		}
		public virtual void setMerge(bool merge)
		{

			this.merge = !merge ? "0" : "1";
		}
		/// <summary>
		/// The copy shares the info and takes the same value and merge strings.
		/// </summary>
		public virtual Object MemberwiseClone()
		{
			return new BasicOptionArg(info, value, merge);
		}
		/// <summary>
		/// The format is the merge flag, then the quoted value, for example M, "a;b".
		/// </summary>
		public override String ToString()
		{
			
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append(!((BasicOptionArg)this).getMerge() ? 'o' : 'M');
			sb.append(", \"");
			sb.append(this.getValue());
			sb.append("\"");

			return sb.ToString();
		}
	}
}

namespace com.elrevia.cbuilder.build.toolset.basic
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/cbuilder/build/toolset/Param;com/elrevia/cbuilder/build/BuildIntf;")]
	public partial class BasicParam : Param, BuildIntf
	{
		public BasicParam(ParamInfo info) : this(info, true)
		{
			
		}
		/// <summary>
		/// Unlike BasicOptionArg, this class keeps merge as a bool.
		/// </summary>
		public BasicParam(ParamInfo info, bool merge) : this(info, (String)null, merge)
		{
			
		}
		/// <summary>
		/// Make an object from existing objects.
		/// </summary>
		public BasicParam(ParamInfo info, String value, bool merge)
		{
			
			this.info = info;
			this.value = value;
			this.merge = merge;
		}
		public virtual ParamInfo getParamInfo()
		{
			
			return info;
		}
		/// <summary>
		/// Applies the same normalization as BasicOptionArg.getValue, using the param info's
		/// separator.
		/// </summary>
		public virtual String getValue()
		{
			
			if (value == null)
			{
				return null;
			}

			ParamInfo info = getParamInfo();
			String separator = info.getSeparator();

			if (separator == null || separator.Equals(""))
			{
				return value;
			}

			java.lang.StringBuffer val = new java.lang.StringBuffer();

			java.util.StringTokenizer st = new java.util.StringTokenizer(value, separator);
			while (st.hasMoreElements())
			{
				val.append(st.nextToken());
				if (st.hasMoreElements())
				{
					val.append(separator);
				}
			}

			return val.ToString();
		}
		public virtual void setValue(String value)
		{

			this.value = value;
		}
		public virtual bool getMerge()
		{
			
			return merge;
		}
		public virtual void setMerge(bool merge)
		{

			this.merge = merge;
		}
		public virtual int getFlags()
		{
			
			return flags;
		}
		public virtual void setFlags(int flags)
		{

			this.flags = flags;
		}
		/// <summary>
		/// The copy takes the info, value and merge flag from this object.
		/// </summary>
		public virtual Object MemberwiseClone()
		{
			return new BasicParam(info, value, merge);
		}
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
