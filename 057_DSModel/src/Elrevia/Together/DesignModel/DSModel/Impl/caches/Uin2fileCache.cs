using System;

using System.Collections;
using System.IO;

namespace Elrevia.Together.DesignModel.DSModel.Impl.caches
{
    /// <summary>
    /// Caches, per project, which model support file holds the element with a given uin.
    /// </summary>
    internal class Uin2fileCache
    {
        /// <summary>
        /// project name -> (uin -> file name)
        /// </summary>
        private Hashtable cache = new Hashtable();

        internal void create(String projectName, String fileName)
        {
            if (cache[projectName] == null)
            {
                // Only the project name is passed on, so the fileName argument never reaches the
                // cache; a project that already has a table is not rescanned.
                initFromFileBase(projectName, projectName);
            }
        }


        /// <summary>
        /// Fills the cache of a project from all of its model support files.
        /// </summary>
        /// <param name="projectName">project name</param>
        /// <param name="fileName">file name</param>
        internal void initFromFileBase(String projectName, String fileName)
        {
            // Reuses an existing table, so rescanning a project overwrites entries for uins still
            // present but keeps entries for uins that no longer appear in any file.
            Hashtable table = (Hashtable)cache[projectName];
            if (table == null)
            {
                table = new Hashtable();
                cache.Add(projectName, table);
            }
            ArrayList v = new ArrayList();
            init(v, projectName);
            foreach (String file in v)
            {
                init(file, table);
            }
        }


        /// <summary>
        /// Clears the cache of a project, or the whole cache if no project is given.
        /// </summary>
        /// <param name="proName">project name</param>
        internal void clear(String proName)
        {
            if (proName == null)
            {
                cache.Clear();
                return;
            }
            if (cache[proName] != null)
            {
                cache.Remove(proName);
            }
        }

        /// <summary>
        /// Looks up the file that holds the given uin.
        /// </summary>
        /// <param name="uin">uin</param>
        /// <returns>the file name, or null</returns>
        internal String get(String uin)
        {
            String ret;
            // Projects are searched in hash order, so if the same uin is cached under two
            // projects, which file is returned is not fixed.
            foreach (String proName in cache.Keys)
            {
                Hashtable main = (Hashtable)cache[proName];
                ret = (String)main[uin];
                if (ret != null)
                {
                    return ret;
                }
            }
            return null;
        }

        internal void remove(String uin)
        {
            foreach (String proName in cache.Keys)
            {
                Hashtable main = (Hashtable)cache[proName];
                // Removes the uin from every project table, not just the first one that holds it.
                if (main[uin] != null)
                {
                    main.Remove(uin);
                }
            }
        }

        internal int getCacheSize()
        {
            int retSize = 0;
            foreach (String proName in cache.Keys)
            {
                Hashtable main = (Hashtable)cache[proName];
                // Counts entries across all projects, so a uin cached under two projects counts
                // twice.
                retSize += main.Keys.Count;
            }
            return retSize;
        }


        /// <summary>
        /// Reads a model support file and records the uins of its nodes, links and views.
        /// </summary>
        /// <param name="proName">file name</param>
        /// <param name="hash">cache table</param>
        private void init(String proName, Hashtable hash)
        {
            StreamReader r = null;
            try
            {
                // A missing file, an empty file or one holding only whitespace adds nothing to the
                // table.
                if (File.Exists(proName))
                {
                    r = File.OpenText(proName);
                    String content = r.ReadToEnd();
                    if (content != null && content.Trim() != "")
                    {
                        System.Text.RegularExpressions.Match m;
                        for (m = System.Text.RegularExpressions.Regex.Match(content, rule);
                              m.Success; m = m.NextMatch())
                        {
                            Object key = m.Result("${uid}");
                            // A later file holding the same uin replaces the earlier mapping, so
                            // the last file scanned wins.
                            hash[key] = proName;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                try
                {
                    if (r != null)
                    {
                        r.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Matches an opening node, link or view tag whose first attribute is uin; the uin may
        /// contain only word characters and hyphens, so other tag or attribute orders are not
        /// recorded.
        /// </summary>
        private static readonly String rule = "\\<(node|link|view)\\s+uin=\"(?<uid>[\\w-]+)\"";


        private void init(ArrayList v, String proName)
        {
            try
            {
                // Throws if the project is unknown or is not a PlatformProject; the catch below
                // then leaves the list empty.
                IEnumerable g = ((VFS.PlatformProject)Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance.IdeGroup.GetProject(proName)).AllFileNames;

                foreach (String fileName in g)
                {
                    if (fileName != null && Elrevia.Together.InternalAPI.Util.Persistence.ModelSupportFiles.Instance.isModelSupportFile(fileName))
                    {
                        v.Add(fileName);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
