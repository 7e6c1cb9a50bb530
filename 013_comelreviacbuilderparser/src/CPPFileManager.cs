/*
 * Owns the shared macro map and a cache of CPPFile objects keyed by canonical path, plus a root
 * file. getCPPFile returns the cached object for a path or, when allowed, creates and caches one,
 * so through this method each path maps to at most one CPPFile.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using java.io;
using java.io;
using java.util;

namespace com.elrevia.cbuilder.parser
{
	[ComVisible(false)]
	public class CPPFileManager
	{
		public CPPFile root;
		[JavaFlags(0)]
		public java.util.HashMap cppFiles;
		[JavaFlags(0)]
		public java.util.HashMap macros;
		
		// Contains name -> CPPFile relationships
		// Contains name -> IMacroDef relationships
		// Default root "."
		public const System.String DEFAULT_ROOT_PATH = ".";
		
		[JavaFlags(0)]
		public CPPFileManager(java.io.File rootFile)
		{
            this.cppFiles = new java.util.HashMap();
            // This map must exist before the root CPPFile is built, because the CPPFile
            // constructor takes this map.
            this.macros = new java.util.HashMap();
			// A null root defaults to the current directory path ".".
			if (rootFile == null)
				this.root = new CPPFile(new java.io.File(DEFAULT_ROOT_PATH), null, this);
			else
				this.root = new CPPFile(rootFile, null, this);
		}
		
		public virtual CPPFile getCPPFile(java.io.File file, CPPFile parent, bool allocNew)
		{
			CPPFile cppFile = null;
			try
			{
				System.String path = file.getCanonicalPath();
                // An existing entry is returned whatever allocNew is, and the parent argument only
                // matters when a new object is created. The result is null when the path is
                // unknown and allocNew is false, or when canonicalising the path throws.
                if (cppFiles.containsKey(path))
                {
                    cppFile = (CPPFile)cppFiles.get(path);
                }
                else if (allocNew)
                {
                    cppFile = new CPPFile(file, parent, this);
                    cppFiles.put(path, cppFile);
                }
            }
			catch (java.io.IOException ex)
			{
				ex.printStackTrace();
            }
            return cppFile;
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
