/*
 * Rewrites the old qualified names of a renamed class or namespace, and of the classes and
 * namespaces under it, inside comments of one project. BeginRename stores a RenameRecord for each
 * such element in the project, keyed by its name relative to the old name. EndRename walks the
 * renamed element and gives each record its new name by matching the same relative key.
 * ApplyToProject then scans the comment of every element for old names in two fixed patterns and
 * splices in the new ones. State lives in the record table until Reset.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Elrevia.SCI;
using Elrevia.SCI.VS;

/// <summary>
/// The purpose of this class is to update the names of renamed classes and namespaces in comments.
/// </summary>
internal class RenameReferenceUpdater
{
    private SciElement oldElement;
    /// <summary>
    /// oldName is the base for every key computed in BeginRename, and newName the base used in
    /// EndRename.
    /// </summary>
    private string oldName;
    private SciElement newElement;
    private string newName;
    /// <summary>
    /// Only elements from this project get records.
    /// </summary>
    private SciProject project; 

    private bool IsClassOrNamespace(SciElement sciElement)
    {
        return sciElement is SciClass || sciElement is SciNamespace;
    }

	/// <summary>
	/// Returns "" for the base itself, the tail after "base." for elements under it, and null
	/// otherwise.
	/// </summary>
	private static object CalcSimpleName(string baseName, string fullName)
	{
		if (fullName.Equals(baseName))
		{
			return ""; 
		}
		else if (!fullName.StartsWith(baseName + "."))
		{
			return null; 
		}
		else
		{
			string res = fullName.Substring(baseName.Length + 1);
			return res; 
		}
	}

	private void BuildOldNameHash(SciElement sciElement)
	{
        if (!IsClassOrNamespace(sciElement))
        {
            return; 
        }
        if (!this.project.Equals(((SciObject)sciElement).Project))
        {
            return; 
        }
        // For example, when renaming namespace "Co.Util", class "Co.Util.Parser" gets key
        // "Parser". A null key makes Hashtable.Add throw ArgumentNullException, and a repeated key
        // throws ArgumentException.
        object key = CalcSimpleName(this.oldName, sciElement.QualifiedName);
        this.notFullyQualifiedSciElement.Add(key,
            new RenameRecord(sciElement)); 
	}

    public void BeginRename(SciProject aProject, SciElement sciElement)
    {
        if (!IsClassOrNamespace(sciElement))
        {
            return;
        }
        this.oldElement = sciElement;
        this.oldName = sciElement.QualifiedName;
        this.project = aProject; 
        if (sciElement is SciNamespace)
        {
            ElementWalker.WalkNamespace(sciElement as SciNamespace,
                new ElementWalker.ElementVisitor(this.BuildOldNameHash), true);
            return;
        }
        // A class is recorded first and then its contents, since WalkClass does not visit the
        // class it starts from.
        this.BuildOldNameHash(sciElement);
        ElementWalker.WalkClass(sciElement as SciClass,
            new ElementWalker.ElementVisitor(this.BuildOldNameHash));
    }

    public void EndRename(SciElement sciElement)
    {
        if (!IsClassOrNamespace(sciElement))
        {
            return;
        }
        // newName becomes the base for keys, so each element keeps the relative name it had in
        // BeginRename: after "Co.Util" becomes "Co.Tools", "Co.Tools.Parser" has key "Parser", and
        // that record gets new name "Co.Tools.Parser".
        this.newElement = sciElement;
        this.newName = sciElement.QualifiedName;
        if (sciElement is SciNamespace)
        {
            ElementWalker.WalkNamespace(sciElement as SciNamespace,
                new ElementWalker.ElementVisitor(this.OnRenamed), true);
            return;
        }
        this.OnRenamed(sciElement);
        ElementWalker.WalkClass(sciElement as SciClass,
            new ElementWalker.ElementVisitor(this.OnRenamed));
    }

	/*
	 * Element was renamed by not fully qualified. 
	 */ 
	private void OnRenamed(SciElement sciElement)
	{
        if (!IsClassOrNamespace(sciElement))
        {
            return; 
        }
		object keyElement = CalcSimpleName(this.newName, sciElement.QualifiedName);
		// Elements whose relative name was not recorded are ignored.
		if (this.notFullyQualifiedSciElement.Contains(keyElement))
		{
			RenameRecord adapter = (RenameRecord)this.notFullyQualifiedSciElement[keyElement];
            adapter.SetNewName(sciElement);
		}
	}

    private void Recover(string text, ArrayList refResults, RenameRecord replaceWhat) // of Replacement 
    {
        // Records never matched in EndRename have no new name and produce no replacement.
        if (replaceWhat.GetNewName() == null)
        {
            return; 
        }
        string oldName = replaceWhat.GetOldName(); 
        // The old name is escaped so that its parentheses, brackets, dots and commas match
        // literally inside the pattern.
        oldName = oldName.Replace("(", "\\(");
        oldName = oldName.Replace(")", "\\)");
        oldName = oldName.Replace("[", "\\[");
        oldName = oldName.Replace("]", "\\]");
        oldName = oldName.Replace(".", "\\.");
        oldName = oldName.Replace(",", "\\,");  
		// Both patterns are bounded on each side, by "src:", a word and a colon, or the opening
		// tag, before, and by a closing tag after, so "Co.Util" does not match inside
		// "Co.Util.Parser".
		string[] REGEXES = new String[] {
			// source group's URL
			"src:\\w*:(" + oldName + ")</url>",
			// associates inside multi-line comments
			"<Associates>(" + oldName + ")</Associates>"			
										};		
		foreach(string regex in REGEXES)
		{
            Regex classNameRegex = new Regex(regex); 
            // Match finds only the first occurrence, so each record adds at most one replacement
            // per pattern per comment.
            Match m2 = classNameRegex.Match(text);
            if (m2.Success)
            {
                Group g = m2.Groups[1]; 
                CaptureCollection cc = g.Captures;
                for (int i = 0; i < cc.Count; i++)
                {
                    System.Text.RegularExpressions.Capture c = cc[i];
                    Replacement repl = new Replacement(
                        c.Index, c.Index + c.Length - 1, replaceWhat);
                    refResults.Add(repl);  
                }                   
            }        
        }
    }

	/* 
	 * could be too slow at big projects. 
	 */ 
	private void RecoverTypeInComment(string comment, out string newComment)
	{
		newComment = null; 
		ArrayList replList = new ArrayList(); // of Replacement
		foreach (RenameRecord classRetriever in this.notFullyQualifiedSciElement.Values)
		{
			Recover(comment, replList, classRetriever); 
		}
        // With no matches, newComment stays null, which tells the caller not to write the comment
        // back.
        if (replList.Count < 1)
        {
            return; 
        }
        // The sort puts higher start offsets first, so text is replaced from the end backwards and
        // the offsets of earlier matches still point at the right characters.
        replList.Sort(); 
        newComment = comment; 
        foreach (Replacement repl in replList)
        {
            newComment = repl.Apply(newComment);  
        }
	}

	private void RecoverElement(SciElement sciElement)
	{
        // Namespaces are skipped; only other elements have their comment read and rewritten.
        if (sciElement is SciNamespace)
        {
            return; 
        }
		SciComment sciComm = ((SciObject)sciElement).Project.GetLanguageHelper().GetComment((SciObject)sciElement, true);
		if (sciComm != null)
		{
			string newValue; 
			this.RecoverTypeInComment(sciComm.Contents, out newValue);
			// The comment is written back only when some name changed.
			if (newValue != null)
			{
				sciComm.Contents = newValue;
			}
		}
	}

    /// <summary>
    /// Replaces occurrences of old names with the new names.
    /// </summary>
	public void ApplyToProject(SciProject sciProject)
	{
        // Projects that are not a ClsProject are left untouched.
        ClsProject clsProject = sciProject as ClsProject;
        if (clsProject == null)
        {
            return; 
        }
		foreach (RenameRecord holder in this.notFullyQualifiedSciElement.Values)
		{
			holder.Complete(); 
		}
        // Every element of the project is visited, not only the renamed ones, because any comment
        // may mention the old names.
        ElementWalker.WalkNamespace(sciProject.RootNamespace,
            new ElementWalker.ElementVisitor(this.RecoverElement), true);
	}

	public void Reset()
	{
        this.notFullyQualifiedSciElement.Clear(); 
        this.newElement = null;
        this.newName = null;
        this.oldElement = null;
        this.oldName = null;
	}

	private Hashtable notFullyQualifiedSciElement = new Hashtable();

    /// <summary>
    /// Holds one element's qualified name from before the rename and, once matched in EndRename,
    /// the name after it.
    /// </summary>
    private class RenameRecord
    {
        private string newName;
        private string oldName;

        public RenameRecord(SciElement oldElement)
        {
            this.oldName = oldElement.QualifiedName;
        }

        public void SetNewName(SciElement newElement)
        {
            this.newName = newElement.QualifiedName;
        }

        public void Complete()
        {
        }

        public string GetNewName()
        {
            return this.newName;
        }

        public string GetOldName()
        {
            return this.oldName;
        }
    }

    private class Replacement : IComparable
    {
        private int start;
        private int end;
        private RenameRecord replaceWhat;

        public Replacement(int start, int end, RenameRecord replaceWhat)
        {
            this.start = start;
            this.end = end;
            this.replaceWhat = replaceWhat;
        }

        /// <summary>
        /// Orders by descending start; against anything that is not a Replacement, this one
        /// compares as greater.
        /// </summary>
        int IComparable.CompareTo(object to)
        {
            if (!(to is Replacement))
            {
                return 1;
            }
            Replacement other = to as Replacement;
            if (this.start > other.start)
            {
                return -1;
            }
            if (this.start < other.start)
            {
                return 1;
            }
            return 0;
        }

        public string Apply(string text)
        {
            // Keeps the text before start and after the inclusive end, with the new name between:
            // in the example, "src:x:", the new name, then the text from index 20, "</url>".
            string result = text.Substring(0, this.start);
            string rest = text.Substring(this.end + 1);
            result += this.replaceWhat.GetNewName();
            result += rest;
            return result;
        }
    }
}
