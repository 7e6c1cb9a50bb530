/*
 * Rewrites text inside diagram files in three ways. It can replace the project-name part of
 * persistent cross-reference uins, replace a plain substring, or map every uin attribute value to
 * a newly generated uid. The first two read and write through file registry proxies; uin
 * regeneration reads and writes the file on disk directly. The compiled cross-reference regex and
 * the project name it was built for live in static fields shared by all callers.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	using System.Collections;
    using System.Text;
    using System.IO;
    using System;
    using System.Xml;
    using System.Text.RegularExpressions;

    using Elrevia.Together.InternalAPI.Diagnostics;
    using Elrevia.Together.InternalAPI.Util.Persistence;
    using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;

    internal abstract class TextReplacer
    {
        #region Instance members

        /// <summary>
        /// Cache key for regexPersistentXrefs; the regex and projectReplacement are rebuilt only
        /// when a different old project name arrives.
        /// </summary>
        private static String lastOldName = null;
        private static String projectReplacement = null;
        private static Regex regexPersistentXrefs = null;


		// if you change these preconstructed constants, you need also to change them in regexPersistentXrefs constructor

		//next constants are regex logically connected, do not change them without understanding of changes
		// part1 of regexPersistentXrefs

		private static String part1P1 =
			UniqueNameUtil.REGEX_SOURCECODE_LEFTPART.Substring(1);
		/// <summary>
		/// The qname group accepts word characters, whitespace and the listed punctuation, running
		/// up to the closing quote.
		/// </summary>
		private static String part1P2 = ":(?<qname>[\\<\\>\\:\\(\\)\\.,\\@\\$\\&\\[\\]\\w\\s\\+\\-\\!\\~\\%\\/\\=\\*]+)\"";

		private static String part1 = "referencedUin=\"" + part1P1;
		private static String part3 = "referencedUin=\"uml:package:";
		/// <summary>
		/// Package references continue after the old name with a word-only location and a dotted
		/// qname, ending at the closing quote.
		/// </summary>
		private static String part2 = ":(?<location>\\w+):(?<qname>[\\w\\.]+)\"";

		//end of set of logically connected constants

		private static String regexToTranslateUins =
			" uin\\s*\\=\\s*\"(?<puin>\\w+)\"";

        /// <summary>
        /// Copies each regex match with the first ":oldName:" inside it swapped for the new name;
        /// text between matches is copied unchanged. Missing or empty content leaves the file
        /// untouched.
        /// </summary>
        public static void replacePersistentReferencesInFile(string fileName,
            string oldProjectName, string newProjectName)
        {
            string content = null;
            StringBuilder newContent = new StringBuilder();

			FileProxy fp =
				FileRegistry.Instance.getFileProxy(fileName);

			if(fp == null)
				fp = FileRegistry.Instance.createFileProxy(fileName);

			content = fp.GetContent();
            if (content == null || content.Length == 0)
                return ;

            //avoid calling ToString() because of lazy double scan
            if (lastOldName != oldProjectName)
            {
                lastOldName = oldProjectName;
                projectReplacement = ":" + oldProjectName + ":";

                String repl1 = part1 + Regex.Escape(oldProjectName) + part1P2;
                String repl2 = part3 + Regex.Escape(oldProjectName) + part2;
				regexPersistentXrefs =
					new Regex("((" + repl1 + ")|(" + repl2 + "))", RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            }

            // Worked example: with old name "Alpha" and match
            // referencedUin="uml:package:Alpha:src:a.b", the offset lands on "A". Output keeps the
            // text up to that point, appends the new name, skips 5 characters and copies
            // ":src:a.b\"".
            int hackSkipLength = oldProjectName.Length;
            int lastMatchEnd = 0;
            Match m = regexPersistentXrefs.Match(content);
            while (m.Success)
            {
                int matchStart = m.Index;
                int matchLength = m.Length;
                string matchStr = m.Value;
                int qnameRelativeOffset = matchStr.IndexOf(projectReplacement) + 1;

                newContent.Append(content, lastMatchEnd,
                    (matchStart + qnameRelativeOffset - lastMatchEnd));
                newContent.Append(newProjectName);
                newContent.Append(content, (matchStart + qnameRelativeOffset + hackSkipLength),
                    (matchLength - qnameRelativeOffset - hackSkipLength));

                lastMatchEnd = matchStart + matchLength;
                // The search resumes at the previous match's end, so matches never overlap.
                m = regexPersistentXrefs.Match(content, lastMatchEnd);
            }
            newContent.Append(content, lastMatchEnd, (content.Length - lastMatchEnd));
			fp.SetContent(newContent.ToString());
        }

        public static bool replaceTextInDiagram(string fileName, string oldtext, string newtext)
        {
            // newtext is XML-escaped first, so "<" becomes "&lt;", while oldtext is matched as
            // given. The method returns true even when content is null or nothing matched, and any
            // exception is logged and gives false.
            bool repSuccess=false;

            StringBuilder strb1 = new StringBuilder();
            StringWriter w = new StringWriter(strb1);
            XmlTextWriter xw = new XmlTextWriter(w);
            xw.WriteString(newtext);
            newtext=strb1.ToString(); //Operation gets rid of the weird "&&lt;" escape sequences in favor of "&lt;" 
            
            string content = null;
            
            try
            {
                FileProxy fp = FileRegistry.Instance.getFileProxy(fileName);

                if (fp == null)
                    fp = FileRegistry.Instance.createFileProxy(fileName);

                content = fp.GetContent();
                if (content!=null)
                    {
                        StringBuilder newContent = new StringBuilder(content);                
                        newContent.Replace(oldtext, newtext);
                        fp.SetContent(newContent.ToString());
                    }
                repSuccess=true;
            }

            catch(System.Exception e)
            {
              GlobalLog.Instance.TraceException("DSModel", "TextReplacer.replaceTextInDiagram", e);
            }

            return repSuccess;              

        }


		/// <summary>
		/// Each old uin is replaced by raw substring wherever it occurs in the content, not only
		/// inside uin attributes, and the file is then rewritten on disk. Read or write
		/// IOExceptions give false; other exceptions propagate.
		/// </summary>
		public static bool createNewUinsInDiagram(String fileName)
		{
			bool retVal = false;

			Hashtable table = new Hashtable();
			string content = PreprocessUINMatching(fileName, table);
			if (content != null)
			{
				StringBuilder newContent = new StringBuilder(content);
				IEnumerator keyEnumerator = table.Keys.GetEnumerator();
				while (keyEnumerator.MoveNext())
				{
					string key = (string) keyEnumerator.Current;
					newContent.Replace(key, (string) table[key]);
				}

				StreamWriter outFile = null;
				try
				{
					outFile = new StreamWriter(fileName);
					outFile.Write(newContent.ToString());
					outFile.Close();
					outFile = null; //avoid double closing

					retVal = true;
				}
				catch (IOException) { } //ignore in all cases
				finally
				{
					if (outFile != null)
						outFile.Close();
				}
			}
			return retVal;
		}

		/// <summary>
		/// Fills table with a new uid for each distinct uin attribute value and returns the
		/// unchanged content. It returns null when reading throws IOException.
		/// </summary>
		private static string PreprocessUINMatching(string fileName, Hashtable table) //may return null
		{
			//try reading from the file first
			StreamReader sr = null;
			string content = null;

			try
			{
				sr = File.OpenText(fileName);
				content = sr.ReadToEnd();
			}
			catch (IOException)
			{
				return null; //Ignore this file
			}
			finally
			{
				if (sr != null)
					sr.Close();
			}

			int currentPosition = 0;
			Regex regexToMatchUins =
				new Regex(regexToTranslateUins,
				RegexOptions.Compiled | RegexOptions.CultureInvariant);

			Match m = regexToMatchUins.Match(content);
			while (m.Success)
			{
				string oldUin = m.Result("${puin}");
                    // A repeated uin reuses its first mapping, so every occurrence gets the same
                    // new value.
                    if (table[oldUin] == null)
				{
					//do not allow existing uid in the Model
					string mappedUin;
					// New uids are generated until the model has no element with that uid.
					do
					{
						mappedUin = DSUtils.UinHelper.createUid(oldUin);
					} while (DSModelImpl.Instance.FindByUid(mappedUin) != null);
					table.Add(oldUin, mappedUin);
				}
				currentPosition = m.Index + m.Length;

				m = regexToMatchUins.Match(content, currentPosition);
			}
           
			return content;
		}
        #endregion
    }
}
