/*
 * Tracks one source file: its canonical path, the file that included it, the files it includes,
 * and access to macro definitions. The macro map is the one owned by the CPPFileManager passed in,
 * so every file built by the same manager reads and writes the same definitions, and defining or
 * undefining a macro through any file affects all of them. Include edges are added one at a time
 * with addIncludeFile and later read back either as the direct list or as a recursive,
 * de-duplicated list. Macro bodies come from IMacroDef as token arrays, and getMacroValue
 * substitutes arguments into them.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using java.io;
using java.util;

namespace com.elrevia.cbuilder.parser
{
	[ClassInterface(ClassInterfaceType.None), Guid("C1B0D08A-6CBC-400F-BCD6-A34A7431C79D"), ComVisible(true)]
	[JavaInterfaces("2;com/elrevia/cbuilder/parser/IMacroInfoProvider;com/elrevia/cbuilder/parser/ICPPFile;")]
	public class CPPFile: IMacroInfoProvider, ICPPFile
	{
		/// <summary>
		/// Direct includes in insertion order; duplicates are not filtered when adding.
		/// </summary>
		private java.util.List includeFiles;
		private java.io.File file;
		[JavaFlags(4)]
		public System.String path;
		[JavaFlags(4)]
		public CPPFile parent;
		[JavaFlags(4)]
		public CPPFileManager manager;
		[JavaFlags(4)]
		public java.util.HashMap macros;
		
		public CPPFile(java.io.File file, CPPFile parent, CPPFileManager manager)
		{
            this.file = file;
            try
            {
                // The canonical path is tried first, and if it throws, the absolute path is used
                // instead.
                this.path = file.getCanonicalPath();
            }
            catch (java.io.IOException ex)
            {
                this.path = file.getAbsolutePath();
            }
            this.includeFiles = new java.util.ArrayList();
			this.parent = parent;
			this.manager = manager;
			// Holds the manager's map itself, so manager must be non-null and its macros map must
			// already exist.
			this.macros = manager.macros;
        }
		
		[JavaFlags(0)]
		public virtual void addIncludeFile(CPPFile incFile)
		{
			includeFiles.add(incFile);
		}
		
		[JavaFlags(0)]
		public virtual bool isIncludeFile(CPPFile incFile)
		{
			return includeFiles.contains(incFile);
		}
		
		/// <summary> Recurses all includes, adding new files to the list</summary>
		private static void  addIncludes(java.util.List list, CPPFile file, bool recurse)
		{
			for (int i = 0; i < file.includeFiles.size(); i++)
			{
				CPPFile incFile = (CPPFile) file.includeFiles.get(i);
				// The contains check stops repeats and cycles, because a file already in the list
				// is neither added again nor descended into. The starting file is not put in the
				// list first, so if A includes B and B includes A, walking from A yields [B, A].
				if (!list.contains(incFile))
				{
					list.add(incFile);
					if (recurse)
					{
						CPPFile.addIncludes(list, incFile, recurse);
                    }
                }
            }
        }
		
		[JavaFlags(4)]
		public virtual java.util.List getIncludeList(bool recurse)
		{
			if (recurse)
			{
				// A fresh list is built on each recursive call, while the non-recursive branch
				// returns the live internal list, so changing that list changes this file's
				// includes.
				java.util.List list = new java.util.ArrayList();
				CPPFile.addIncludes(list, this, true);
				return list;
			}
			else
				return this.includeFiles;
        }
		
		/// <summary> Gets a list of files included by this one. This list is unordered and
		/// unstructured. If recurse is true, a complete list of all files included
		/// by those files will be provided.
		/// </summary>
		/// <param name="recurse">if set to <c>true</c> recursively looks at included files.</param>
		/// <returns>List of CPP files.</returns>
		public virtual CPPFile[] getIncludes(bool recurse)
		{
			java.util.List list = this.getIncludeList(recurse);
            // toArray with a correctly sized array fills and returns that same array.
            CPPFile [] returnValue = (CPPFile []) list.toArray(new CPPFile[list.size()]);
            return returnValue;
        }
		
		#region Macros
		
		[JavaFlags(0)]
		public virtual void defineMacro(System.String name, IMacroDef def)
		{
			// Writes to the shared map, so a later define of the same name replaces the earlier
			// one for every file.
			this.macros.put(name, def);
        }
		
		[JavaFlags(0)]
		public virtual void undefinedMacro(System.String name)
		{
			this.macros.remove(name);
        }
		
		private bool containsMacro(System.String name)
		{
			return this.macros.containsKey(name);
        }
		
		[JavaFlags(4)]
		public virtual CPPFile isMacroDefined(System.String name, bool recurse)
		{
			CPPFile file = this;
			// Returns this only when the key exists with a non-null value, so a name mapped to
			// null counts as undefined.
			if (file.containsMacro(name))
			{
				object m = file.macros.get(name);
				return m != null?this:null;
			}
			return null;
		}
		
		public virtual CPPFile isMacroDefined(System.String name)
		{
			return this.isMacroDefined(name, true);
		}
		
		public virtual bool isDefined(System.String macro)
		{
			return this.isMacroDefined(macro) != null;
		}
		
		[JavaFlags(8)]
		public static System.String macroValueAsString(java.util.List value)
		{
            // An empty list yields an empty string; otherwise items are joined by single spaces,
            // so [a, +, 1] gives "a + 1".
            if (value.size() == 0)
                return "";
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			for (int i = 0; i < value.size(); i++)
			{
				if (i > 0)
					buf.append(' ');
				buf.append(ObjectImpl.toString(value.get(i)));
			}
			return buf.ToString();
		}
		
		public virtual IMacroDef getMacro(System.String name)
		{
			// Returns null for an unknown name.
			return (IMacroDef) this.macros.get(name);
		}
		
		/// <param name="params">a List containing the actual parameters. Expanded in the macro body in place of macro parameters.
		/// </param>
		/// <param name="name">the name of the macro to retrieve.
		/// </param>
		public virtual Token[] getMacroValue(System.String name, java.util.List @params)
		{
			java.util.List arr = new java.util.ArrayList();
			// The name must be defined, because def is used without a null check.
			IMacroDef def = this.getMacro(name);
			Token[] value = def.getValue();
			// With no argument list, or for a macro that takes none, every body token passes
			// through createToken in order with no substitution.
			if (!def.expectsArgs() || @params == null)
			{
				for (int i = 0; i < value.Length; i++)
				{
					arr.add(BaseParser.createToken(value[i]));
                }
            }
			else
			{
				for (int i = 0; i < value.Length; i++)
				{
					Token tok = value[i];
					Token expandedTok;
					if (tok is IMacroParamIndex)
					{
						int paramIndex = ((IMacroParamIndex) tok).getParamIndex();
						// An index past the supplied arguments keeps the placeholder: with two
						// arguments, index 1 takes the second argument while index 2 keeps its
						// placeholder token.
						expandedTok = @params.size() <= paramIndex?BaseParser.createToken(tok):BaseParser.createToken((Token) @params.get(paramIndex));
					}
					else
						expandedTok = BaseParser.createToken(tok);
					arr.add(expandedTok);
                }
            }
            Token[] tokenList = new Token[arr.size()];
            arr.toArray(tokenList);
            return tokenList;
        }
		
		/// <summary> Gets the value of the named macro without expanding any parameters.
		/// </summary>
		/// <param name="macro">name of macro to retrieve.
		/// </param>
		public virtual Token[] getValue(System.String macro)
		{
			// Passing null for the arguments selects the no-substitution branch of getMacroValue.
			return this.getMacroValue(macro, null);
		}
		
		#endregion  Macros
        [JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  dumpIncludes(java.io.Writer @out, bool recurse)
		{
			java.util.List list = this.getIncludeList(recurse);
			if (list.size() > 0)
			{
				@out.write(ParseUtils.lineSeparator);
				@out.write("/*============================================================" + ParseUtils.lineSeparator + " INCLUDES: " + this.getPath() + ParseUtils.lineSeparator);
				for (int i = 0; i < list.size(); i++)
				{
					@out.write(((CPPFile) list.get(i)).getPath());
					@out.write(ParseUtils.lineSeparator);
                }
				@out.write("*/");
				@out.flush();
            }
        }
		
		/// <summary> Gets the parent CPPFile
		/// </summary>
		/// <returns> returns the file including this one.
		/// </returns>
		public virtual  CPPFile getParent()
		{
			return parent;
		}
		
		
		public virtual java.io.File getFile()
		{
			return file;
		}
		
		
		public virtual System.String getPath()
		{
			return path;
		}
		
		
		
		[JavaFlags(4)]
		public CPPFile()
		{
			// Leaves includeFiles null and manager and macros unset, so the include and macro
			// methods need an instance from the main constructor.
			file = null;
			path = null;
			parent = null;
            includeFiles = null;
        }
        [JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
