using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Net;
using Starbase.CaliberRM.Interop;

namespace Elrevia.Caliber.Tracing
{
    /// <summary>
    /// Use this class to store common utility functions that you use throughout your application. 
    /// </summary>
    public sealed class CaliberRMAddinUtil
    {
        //*******************************************
        // Read-only and Constant values
        //*******************************************
        static private IntegrationResources Resources = new IntegrationResources();

        public const int MINIMUMLINELENGTHSETTING = 20;
        public const int STATUS_UDA_ID = 2000003;
        public const int PRIORITY_UDA_ID = 2000004;
        public const string COMMENTTAG_BEGINNING = "<CaliberRMComment key=";
        public const string COMMENTTAG_ENDING = "</CaliberRMComment>";
        static Starbase.CaliberRM.Interop.HTMLHelperFactory hHF;
        static Starbase.CaliberRM.Interop.HTMLHelper hH;

        /// <summary>
        /// Use this method to return a formatted version of a requirement's version number.  
        /// A requirement's version numbers are represented internally as two numbers (a major and a minor version number)
        /// However, we also need to be able to provide a formatted version of the requirement version number as a flat string.  
        /// </summary>
        /// <param name="MajorVersion"></param>
        /// <param name="MinorVersion"></param>
        /// <returns></returns>
        public static string FormatRequirementVersion(int MajorVersion, int MinorVersion)
        {
            // The format is "{0:0" plus one extra zero per digit beyond the first, so the minor
            // number is printed with exactly its own digit count; for 3 and 12 the result is
            // "3.12", and for 1 and 5 it is "1.5".
            string MinorVersionFormat = "{0:0";
            for (int i = 1; i < MinorVersion.ToString().Length; i++)
            {
                MinorVersionFormat += "0";
            }
            MinorVersionFormat += "}";
            return string.Format("{0}", MajorVersion) + "." + string.Format(MinorVersionFormat, MinorVersion);
        }

        /// <summary>
        /// Scans left to right and replaces every occurrence of any key with its value in one pass,
        /// so replaced text is never scanned again. Returns null when either argument is null and
        /// an empty string when text is empty.
        /// </summary>
        private static string PerformStringReplacements(string text, Hashtable replacementTable)
        {
            string perfromStringReplacementsResult = null;
            if (text != null && replacementTable != null)
            {
                perfromStringReplacementsResult = "";
                int currentIndex = 0;
                do
                {
                    // Starts at text.Length so that, when no key occurs further on, the rest of
                    // the text is copied unchanged and the loop ends.
                    int nextTags = text.Length;
                    foreach (string tag in replacementTable.Keys)
                    {
                        if (text.IndexOf(tag, currentIndex) >= currentIndex)
                        {
                            nextTags = Math.Min(text.IndexOf(tag, currentIndex), nextTags);
                        }
                    }
                    if (nextTags > currentIndex)
                    {
                        perfromStringReplacementsResult += text.Substring(currentIndex, nextTags - currentIndex);
                    }
                    if (nextTags < text.Length)
                    {
                        // Every key that matches at the position is applied in turn, with the
                        // position advanced after each one. Keys that overlap or are prefixes of
                        // each other can therefore both fire, and the outcome depends on Hashtable
                        // order.
                        foreach (string tag in replacementTable.Keys)
                        {
                            if (text.Substring(nextTags).StartsWith(tag))
                            {
                                perfromStringReplacementsResult += (string)replacementTable[tag];
                                nextTags += tag.Length;
                            }
                        }
                    }
                    // An empty key would match without advancing the position, so the loop only
                    // ends if every key is non-empty.
                    currentIndex = nextTags;
                }
                while (currentIndex < text.Length);
            }
            return perfromStringReplacementsResult;
        }


        /// <summary>
        /// Use this method to construct a section of comments for a requirement using the specified commenting scheme, requirement,
        /// and CaliberRM session.
        /// </summary>
        /// <param name="scheme"></param>
        /// <param name="req"></param>
        /// <param name="caliberSession"></param>
        /// <returns></returns>
        public static string BuildCommentTextFromRequirement(CommentingScheme scheme, Requirement req, Session caliberSession, CaliberServer caliberServer)
        {
            // Each entry is one finished line ending in "\r\n". When a region is used, the first
            // and last entries are the region lines, which are written outside the comment tags.
            ArrayList CommentText = new ArrayList();

            // Determine the maximum line length, taking into account the line prefix if the commenting style is line commenting
            int MaxLineLength = (int)scheme.MaximumLineLength;
            string RightEndOfText = scheme.EndBlockText;
            if (scheme.CommentingStyle == CommentType.LineCommenting)
            {
                // Under line commenting each line is prefixed, so the prefix length comes off the
                // budget. The floor of 20 stops a long prefix from leaving too little room to
                // wrap.
                MaxLineLength -= scheme.CommentLinePrefix.Length;
                if (MaxLineLength < MINIMUMLINELENGTHSETTING) MaxLineLength = MINIMUMLINELENGTHSETTING;
                // End-of-block text has no meaning inside line comments, so nothing is stripped
                // from the text in that case.
                RightEndOfText = "";
            }

            // Start generating the comment
            string CommentLine = "";
            IProject reqProject = req.Project;
            IRequirementType reqType = req.RequirementType;
            // This key is written into the begin tag, and GetSynchKeysFromDocument parses it back
            // out of the document, so its text form must contain no double quote.
            SynchKey key = new SynchKey(req.RequirementID, reqProject, caliberServer);

            // Write initial region stub if we're using a region
            if (scheme.UseRegion)
            {
                CommentLine = scheme.BeginRegionFormatString;
                Hashtable RegionFormattingReplacements = new Hashtable(5);
                RegionFormattingReplacements["&R"] = PerformStringReplacements(req.Name, scheme.RegionTitleEscapeSequences);
                RegionFormattingReplacements["&S"] = PerformStringReplacements(reqType.Tag + req.IDNumber, scheme.RegionTitleEscapeSequences);
                RegionFormattingReplacements["&P"] = PerformStringReplacements(reqProject.Name, scheme.RegionTitleEscapeSequences);
                RegionFormattingReplacements["&T"] = PerformStringReplacements(reqType.Name, scheme.RegionTitleEscapeSequences);
                RegionFormattingReplacements["&V"] = PerformStringReplacements(string.Format("{0:#.0}", req.Version.toString()), scheme.RegionTitleEscapeSequences);
                CommentLine = PerformStringReplacements(CommentLine, RegionFormattingReplacements);
                // The wrap width is the line's own length, so the region line is never broken.
                CommentText.AddRange(RewordWrap(CommentLine, CommentLine.Length, 0, ""));
            }

            // The separator and every other line before the end-region line must each add one
            // entry, because only CommentText[0] and the last entry are treated as region lines.
            CommentText.Add(BuildSeparatorLine(scheme.SeparatorLinePattern, MaxLineLength));

            // Requirement name
            CommentLine = string.Format(Resources["COMMENT_REQNAME"], req.Name);
            CommentLine += " - " + reqType.Tag + req.IDNumber;
            CommentText.AddRange(RewordWrap(CommentLine, MaxLineLength, 0, RightEndOfText));
            // Requirement type and tag
            CommentText.AddRange(RewordWrap(string.Format(Resources["COMMENT_REQTYPE"], reqType.Name, reqType.Tag), MaxLineLength, 6, RightEndOfText));
            // Project and baseline
            CommentLine = string.Format(Resources["COMMENT_PROJECT"], reqProject.Name);
            CommentLine += string.Format(" ({0})", req.Baseline.Name);
            CommentText.AddRange(RewordWrap(CommentLine, MaxLineLength, 9, RightEndOfText));
            // Server
            CommentText.AddRange(RewordWrap(string.Format(Resources["COMMENT_SERVER"], caliberSession.CaliberServer.Host), MaxLineLength, 8, RightEndOfText));

            CommentText.Add(BuildSeparatorLine(scheme.SeparatorLinePattern, MaxLineLength));

            // Requirement document text.  We should convert any HTML present in the document text to plain text
            // using the IHTMLHelper object.
            CommentText.AddRange(RewordWrap(getHTMLHelper().htmlToPlainText(req.Description.Text), MaxLineLength, 0, RightEndOfText));

            // Adds a blank line between the description and the metadata.
            CommentText.Add("\r\n");

            // Requirement version
            CommentText.AddRange(RewordWrap(string.Format(Resources["COMMENT_VERSION"],
                FormatRequirementVersion(req.RequirementID.MajorVersionNumber, req.RequirementID.MinorVersionNumber)),
                MaxLineLength, 10, RightEndOfText));
            // Requirement owner
            CommentText.AddRange(RewordWrap(string.Format(Resources["COMMENT_OWNER"], req.Owner.Name),
                MaxLineLength, 10, RightEndOfText));
            // Requirement status
            CommentText.AddRange(RewordWrap(string.Format(Resources["COMMENT_STATUS"], (string)req.Status.SelectedValue),
                MaxLineLength, 10, RightEndOfText));
            // Requirement priority
            CommentText.AddRange(RewordWrap(string.Format(Resources["COMMENT_PRIORITY"], (string)req.Priority.SelectedValue),
                MaxLineLength, 10, RightEndOfText));

            // Write the creation date and user
            bool blnStampDateCreated = true;
            bool blnStampUserCreated = true;
            if (blnStampDateCreated || blnStampUserCreated)
            {
                CommentLine = Resources["COMMENT_CREATEDBEGIN"];
                if (blnStampDateCreated)
                {
                    DateTime d = DateTime.Now;
                    CommentLine += Resources["COMMENT_CREATEDAT"] + d.ToString();
                }
                if (blnStampUserCreated)
                {
                    CommentLine += Resources["COMMENT_CREATEDBY"] + caliberSession.CurrentUser.Name;
                }
                // The separator is trimmed to the length of the creation line but never made
                // longer than the line budget.
                CommentText.Add(BuildSeparatorLine(scheme.SeparatorLinePattern, Math.Min(CommentLine.Length, MaxLineLength)));
                CommentText.AddRange(RewordWrap(CommentLine, MaxLineLength, 0, RightEndOfText));
            }


            // End region stub if we're using a region
            if (scheme.UseRegion)
            {
                CommentLine = scheme.EndRegionFormatString;
                Hashtable RegionFormattingReplacements = new Hashtable(5);
                RegionFormattingReplacements["&R"] = PerformStringReplacements(req.Name, scheme.RegionTitleEscapeSequences);
                RegionFormattingReplacements["&S"] = PerformStringReplacements(reqType.Tag + req.IDNumber, scheme.RegionTitleEscapeSequences);
                RegionFormattingReplacements["&P"] = PerformStringReplacements(reqProject.Name, scheme.RegionTitleEscapeSequences);
                RegionFormattingReplacements["&T"] = PerformStringReplacements(reqType.Name, scheme.RegionTitleEscapeSequences);
                // Unlike the begin region, this version comes from the requirement type, not the
                // requirement.
                RegionFormattingReplacements["&V"] = PerformStringReplacements(string.Format("{0:#.0}", reqType.Version.ToString()), scheme.RegionTitleEscapeSequences);
                CommentLine = PerformStringReplacements(CommentLine, RegionFormattingReplacements);
                CommentText.AddRange(RewordWrap(CommentLine, CommentLine.Length, 0, ""));
            }



            // Starts with a line break so the inserted block begins on its own line.
            StringBuilder CommentBuffer = new StringBuilder("\r\n");

            int CommentTextStart = 0;
            int CommentTextEnd = CommentText.Count;
            if (scheme.UseRegion)
            {
                // The region lines stay outside the comment tags; GetSynchKeysFromDocument finds
                // them again by looking for "#region" on the preceding line.
                CommentBuffer.Append((string)CommentText[0]);
                ++CommentTextStart;
                --CommentTextEnd;
            }

            if (scheme.CommentingStyle == CommentType.LineCommenting)
            {
                // The begin tag goes on its own prefixed line in the form key="...">. The parser
                // reads the key from just after the opening quote up to the next quote.
                CommentBuffer.Append(scheme.CommentLinePrefix);
                CommentBuffer.Append(COMMENTTAG_BEGINNING);
                CommentBuffer.Append("\"");
                CommentBuffer.Append(key);
                CommentBuffer.Append("\">\r\n");
                for (int i = CommentTextStart; i < CommentTextEnd; i++)
                {
                    CommentBuffer.Append(scheme.CommentLinePrefix);
                    CommentBuffer.Append((string)CommentText[i]);
                }
                CommentBuffer.Append(scheme.CommentLinePrefix);
                CommentBuffer.Append(COMMENTTAG_ENDING);
            }
            else
            {
                CommentBuffer.Append(scheme.BeginBlockText);
                CommentBuffer.Append(" ");
                CommentBuffer.Append(COMMENTTAG_BEGINNING);
                CommentBuffer.Append("\"");
                CommentBuffer.Append(key);
                CommentBuffer.Append("\">");
                CommentBuffer.Append("\r\n");
                for (int i = CommentTextStart; i < CommentTextEnd; i++)
                {
                    CommentBuffer.Append((string)CommentText[i]);
                }
                CommentBuffer.Append(COMMENTTAG_ENDING);
                CommentBuffer.Append(" ");
                CommentBuffer.Append(scheme.EndBlockText);
            }
            CommentBuffer.Append("\r\n");
            if (scheme.UseRegion)
            {
                CommentBuffer.Append((string)CommentText[CommentTextEnd]);
            }

            return CommentBuffer.ToString();
        }



        /// <summary>
        /// Repeats the pattern and cuts it to exactly MaxLineLength characters, so a
        /// multi-character pattern may end partway through. An empty pattern would never grow the
        /// builder and the loop would not end.
        /// </summary>
        private static string BuildSeparatorLine(string separatorLinePattern, int MaxLineLength)
        {
            StringBuilder SeparatorBuilder = new StringBuilder(MaxLineLength);
            while (SeparatorBuilder.Length < MaxLineLength)
            {
                SeparatorBuilder.Append(separatorLinePattern);
            }
            return SeparatorBuilder.ToString().Substring(0, MaxLineLength) + "\r\n";
        }

        /// <summary>
        /// Splits on line breaks, removes RemoveLineTokens, and breaks each part longer than
        /// MaxLineLength at the last space or tab. Continuation lines are indented by
        /// NewLineIndentation spaces.
        /// </summary>
        private static ArrayList RewordWrap(string line, int MaxLineLength, int NewLineIndentation, string RemoveLineTokens)
        {
            ArrayList WrappedLines = new ArrayList();
            string StrippedLine = line.Replace("\r", "");
            string[] WrappedLinesIn = StrippedLine.Split(new Char[] { '\n' });
            for (int i = 0; i < WrappedLinesIn.Length; i++)
            {
                // first remove any tokens that shouldn't be there
                if (!RemoveLineTokens.Equals(""))
                {
                    WrappedLinesIn[i] = WrappedLinesIn[i].Replace(RemoveLineTokens, "");
                }
                if (WrappedLinesIn[i].Length <= MaxLineLength)
                {
                    WrappedLines.Add(WrappedLinesIn[i] + "\r\n");
                }
                else
                {
                    string LineToAdd = WrappedLinesIn[i];
                    int LastIndex;
                    do
                    {
                        // The search runs backward from index MaxLineLength, so a break at that
                        // very position still gives a first piece of MaxLineLength characters.
                        LastIndex = LineToAdd.LastIndexOfAny(new char[] { ' ', '\t' }, MaxLineLength);
                        // When there is no whitespace past the indentation, the line is cut hard
                        // at MaxLineLength - 1 characters. This also stops a break inside the
                        // indent from looping forever.
                        if (LastIndex < NewLineIndentation)
                        {
                            LastIndex = MaxLineLength - 1;
                            WrappedLines.Add(LineToAdd.Substring(0, LastIndex) + "\r\n");
                            LineToAdd = "".PadLeft(NewLineIndentation, ' ') + LineToAdd.Substring(LastIndex);
                        }
                        else
                        {
                            WrappedLines.Add(LineToAdd.Substring(0, LastIndex) + "\r\n");
                            LineToAdd = "".PadLeft(NewLineIndentation, ' ') + LineToAdd.Substring(LastIndex + 1);
                        }
                    }
                    while (LineToAdd.Length > MaxLineLength);
                    WrappedLines.Add(LineToAdd + "\r\n");
                }
            }
            return WrappedLines;
        }

        /// <summary>
        /// Compares two server names to see if they reference the same server.  This method doesn't actually compare two strings
        /// but instead uses the name to look up server address information to see if the server names resolve to the same address information.
        /// </summary>
        /// <param name="ServerName1"></param>
        /// <param name="ServerName2"></param>
        /// <returns></returns>
        public static bool AreServerNamesTheSame(string ServerName1, string ServerName2)
        {
            // Look up the two server names.  We'll take all of the resultant hostnames and IPs; the server names are equal
            // if there is overlap between the hostnames and IPs of the two servers.
            ArrayList addr1List = new ArrayList();
            // Names are compared lower-cased and trimmed, and each list holds the name itself plus
            // every address it resolves to. The names count as the same if the lists share any
            // entry.
            string sName1 = ServerName1.ToLower().Trim();
            addr1List.Add(sName1);
            // We need special support to get the host name for localhost
            try
            {
                // A loopback name is expanded to the machine's host name and its addresses, so
                // "localhost" matches the real host name.
                if (sName1.Equals("localhost") || sName1.Equals("127.0.0.1"))
                {
                    string localHostName = Dns.GetHostName().ToLower();
                    addr1List.Add(localHostName);
                    foreach (IPAddress a in Dns.GetHostByName(localHostName).AddressList)
                    {
                        addr1List.Add(a.ToString());
                    }
                }
                // Get any IP addresses for the server and add them to the server name list
                foreach (IPAddress a in Dns.GetHostByName(sName1).AddressList)
                {
                    addr1List.Add(a.ToString());
                }
            }
            catch (Exception)
            {
            }
            string[] Addr1Strings = (string[])addr1List.ToArray(typeof(string));
            addr1List = new ArrayList();
            string sName2 = ServerName2.ToLower().Trim();
            addr1List.Add(sName2);
            // We need special support to get the host name for localhost
            try
            {
                if (sName2.Equals("localhost") || sName2.Equals("127.0.0.1"))
                {
                    string localHostName = Dns.GetHostName().ToLower();
                    addr1List.Add(localHostName);
                    foreach (IPAddress a in Dns.GetHostByName(localHostName).AddressList)
                    {
                        addr1List.Add(a.ToString());
                    }
                }
                foreach (IPAddress a in Dns.GetHostByName(sName2).AddressList)
                {
                    addr1List.Add(a.ToString());
                }
            }
            catch (Exception)
            {
            }
            string[] Addr2Strings = (string[])addr1List.ToArray(typeof(string));

            // look for overlap between Addr1Strings and Addr2Strings
            bool sNamesAreTheSame = false;
            foreach (string s1 in Addr1Strings)
            {
                foreach (string s2 in Addr2Strings)
                {
                    if (s1.Equals(s2))
                    {
                        sNamesAreTheSame = true;
                        break;
                    }
                }
                if (sNamesAreTheSame) break;
            }
            return sNamesAreTheSame;
        }


        /// <summary>
        /// Scans the specified string (document text from the current document in the currently active HTML editor)
        /// and returns an ArrayList of CaliberRM synch keys.
        /// </summary>
        /// <param name="docContent"></param>
        /// <returns></returns>
        public static ArrayList GetSynchKeysFromDocument(string docContent)
        {
            ArrayList retVal = new ArrayList();

            // Search for end comment text and begin comment text.  We'll pull out the text on a comment by comment basis.
            int CurrentPos = 0;
            // Each pass handles one begin tag. An unmatched ending tag stops the scan, and after
            // each tag the search resumes just past it.
            while ((CurrentPos = docContent.IndexOf(COMMENTTAG_BEGINNING, CurrentPos)) >= 0)
            {
                bool foundWholeRegionNameOnLine = false;
                int EndingTagIndex = docContent.IndexOf(COMMENTTAG_ENDING, CurrentPos);
                if (EndingTagIndex < 0) break;
                // Skips the tag text plus the opening quote, so this index is the first character
                // of the key.
                int EndingBracketPosition = CurrentPos + COMMENTTAG_BEGINNING.Length + 1;

                // Strip out the requirement id and create the synch key
                SynchKey key = null;
                try
                {
                    string reqIdString = docContent.Substring(EndingBracketPosition, docContent.IndexOf("\"", EndingBracketPosition) - EndingBracketPosition);
                    key = new SynchKey(reqIdString);
                }
                catch (Exception e)
                {
                    string errorMessage = "Caught exception while attempting to retrieve requirement comment information from document text: " + e.Message;
                    Elrevia.Caliber.Tracing.Logger.LogException(errorMessage, e);
                    // A key that cannot be parsed is logged and skipped, and the scan goes on
                    // after that tag.
                    CurrentPos = EndingBracketPosition;
                    continue;
                }


                // scan backward until we reach the line break before the line containing the beginning comment tag < e.g. <CaliberRMComments key="?.?.?:?" >
                while (CurrentPos >= 0 && docContent[CurrentPos] != '\n' && docContent[CurrentPos] != '\r') --CurrentPos;

                // scan backward across any empty lines, then to the beginning of the preceding non-empty line.
                int posForBlankLineScan = CurrentPos;
                // Moves to the first character of the tag's line.
                ++CurrentPos;
                while (posForBlankLineScan >= 0 && (docContent[posForBlankLineScan] == '\n' || docContent[posForBlankLineScan] == '\r')) --posForBlankLineScan;
                while (posForBlankLineScan >= 0 && (docContent[posForBlankLineScan] != '\n' && docContent[posForBlankLineScan] != '\r')) --posForBlankLineScan;


                // We've scanned back to the very beginning of the non-empty line before the comment tag.  
                ++posForBlankLineScan;

                // Before we make the comment the end of the requirement text, check to see if a #Region tag was embedded at the end of the requirement text.  
                // If one is there, we want to include it as part of the section.
                if (posForBlankLineScan < CurrentPos)
                {
                    string lineTest = docContent.Substring(posForBlankLineScan, CurrentPos - posForBlankLineScan).ToLower();
                    // A "#region" on the nearest non-blank line above the tag pulls the block
                    // start back to that line, and the block end is then extended to the
                    // end-region line.
                    if (lineTest.IndexOf("#region") >= 0)
                    {
                        foundWholeRegionNameOnLine = true;
                        // move back to the beginning of the line containing the beginning region statement
                        CurrentPos = posForBlankLineScan;
                    }
                }

                // We've got the begin comment tag, now scan forward until we reach end comment tag
                while (EndingTagIndex < docContent.Length && docContent[EndingTagIndex] != '\n' && docContent[EndingTagIndex] != '\r') ++EndingTagIndex;

                // If we did find the complete Region statement, then scan forward across any empty lines.
                if (foundWholeRegionNameOnLine)
                {
                    // scan forward across any empty lines
                    while (EndingTagIndex < docContent.Length && (docContent[EndingTagIndex] == '\n' || docContent[EndingTagIndex] == '\r')) ++EndingTagIndex;

                    // scan forward to the end of the line containing the ending region statement
                    while (EndingTagIndex < docContent.Length && (docContent[EndingTagIndex] != '\n' && docContent[EndingTagIndex] != '\r')) ++EndingTagIndex;

                }
                // Steps back onto the last character of the line so that the Substring length
                // below includes it.
                --EndingTagIndex;

                // At this point, CurrentPos is at the beginning of the line containing the beginning comment tag,
                // and EndingTagIndex is at the end of the line containing the ending comment tag
                key.CommentText = docContent.Substring(CurrentPos, (EndingTagIndex - CurrentPos) + 1) + "\r\n";
                // Compute the line number for the beginning of the comment text
                string prefix = docContent.Substring(0, CurrentPos);
                // The line number is 1-based and counts the '\n' characters before the block
                // start.
                key.LineNumber = prefix.Length - prefix.Replace("\n", "").Length + 1;
                bool duplicate = false;
                foreach (SynchKey sync in retVal)
                {
                    // Only the same key at the same line counts as a duplicate, so one requirement
                    // inserted in several places gives several entries.
                    if (sync.ToString().Equals(key.ToString()) && sync.LineNumber == key.LineNumber)
                    {
                        duplicate = true;
                        break;
                    }
                }
                if (!duplicate)
                {
                    retVal.Add(key);
                }
                CurrentPos = EndingBracketPosition;
            }
            return retVal;
        }


        /// <summary>
        /// This method takes requirement (that is loaded from an XML file) and returns the state of that requirement relative to 
        /// the CaliberRM server.  For example, if the requirement (called the "local requirement") is out of date with respect to its 
        /// counterpart on the CaliberRM server, this method will indicate that the local requirement is out of date.
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public static RequirementState GetRequirementStateFromServer(Session caliberSession, Requirement req, Hashtable requirementTreeCache, ref Requirement currentRequirement)
        {
            RequirementState retVal = RequirementState.Current;
            currentRequirement = null;

            // Find the requirement that corresponds to the version of req in requirementTree tree
            RequirementTree requirementTree = GetCachedRequirementTree(req.Baseline, requirementTreeCache);
            // The lookup uses only the ID number, so the tree node stands for whatever the server
            // currently holds in that baseline.
            RequirementTreeNode reqNode = (RequirementTreeNode)((ITreeNode)requirementTree.Root).findRequirementNode(req.IDNumber);
            if (reqNode == null)
            {
                // requirement not found
                retVal = RequirementState.Missing;
            }
            else if (reqNode != null)
            {
                // Get the requirement that was used to build the requirementTree tree
                try
                {
                    Object o = null;
                    try
                    {
                        // Any failure to load from the session is treated as "no current
                        // requirement". The state then stays Current rather than Missing.
                        o = caliberSession.get(reqNode.AssociatedObjectID);
                    }
                    catch (Exception) { o = null; }
                    currentRequirement = (Requirement)o;
                }
                catch (Exception e)
                {
                    Elrevia.Caliber.Tracing.Logger.LogException("Could not get requirement from caliberSession.", e);
                    currentRequirement = null;
                }

                if (currentRequirement != null)
                {
                    RequirementID reqId1 = req.RequirementID;
                    RequirementID reqId2 = currentRequirement.RequirementID;
                    // OutOfDate only when the server's major.minor is strictly greater. A server
                    // version that is equal or lower leaves the state Current.
                    if (reqId2.MajorVersionNumber > reqId1.MajorVersionNumber ||
                        (reqId2.MajorVersionNumber == reqId1.MajorVersionNumber && reqId2.MinorVersionNumber > reqId1.MinorVersionNumber))
                    {
                        retVal = RequirementState.OutOfDate;
                    }
                }
            }
            return retVal;
        }

        public static RequirementTree GetCachedRequirementTree(IBaseline baseline, Hashtable cache)
        {
            // Trees are cached per baseline, so repeated lookups in one scan fetch each baseline's
            // tree only once.
            if (!cache.ContainsKey(baseline))
            {
                cache[baseline] = baseline.RequirementTree;
            }
            return (RequirementTree)cache[baseline];
        }

        public static void ClearRequirementTreeCache(Session caliberSession)
        {
            CaliberObjectManager mgr = caliberSession.getManager("com.starbase.caliber.RequirementTree");
            mgr.Cache.clear();
        }

        public static void ClearRequirementCache(Session caliberSession)
        {
            CaliberObjectManager mgr = caliberSession.getManager("com.starbase.caliber.Requirement");
            mgr.Cache.clear();
        }

        public static IntegrationResources resources
        {
            get
            {
                return Resources;
            }
        }

        /// <summary>
        /// The factory and helper are created once, on first use, and shared.
        /// </summary>
        public static HTMLHelper getHTMLHelper()
        {
            if (hHF == null)
            {
                hHF = new Starbase.CaliberRM.Interop.HTMLHelperFactoryClass();
            }
            if (hH == null)
            {
                hH = hHF.Create();
            }
            return hH;
        }

        public CaliberRMAddinUtil()
        {

        }


    }
}
