/*
 * Rewrites text in diagram files on disk or in registry file proxies. RewriteReferencesInFile
 * replaces one qualified name inside matching referencedUin attributes, caching the compiled
 * pattern in static fields between calls. ReplaceTextInFileProxy does a plain substring replace in
 * a proxy's content. ReplaceUinsInFile reads a file through CollectUinMapping, which assigns a
 * fresh uin to every distinct uin attribute value, then writes the text back with each old uin
 * replaced.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;

internal abstract class ReferenceRewriter {
    /// <summary>
    /// Shared static cache: the pattern is rebuilt only when a call passes a qname different from
    /// the previous one.
    /// </summary>
    private static String cachedQName = null;
    private static String qnameToken = null;
    private static Regex referencePattern = null;

    /// <summary>
    /// The relation form puts the qname after language, element type and location; the package form
    /// puts it straight after uml:package, before the location.
    /// </summary>
    private static String relationPrefix = "referencedUin=\""
                                + "(csharp|vbnet):"
                                + "(?<elementtype>\\w*):"
                                + "(?<location>\\w+):";
    private static String relationSuffix = ":(?<qname>[\\(\\)\\.,\\@\\&\\[\\]\\w\\s]+)\"";
    private static String packagePrefix = "referencedUin=\"uml:package:";
    private static String packageSuffix = ":(?<location>\\w+):(?<qname>[\\w\\.]+)\"";

    private static String uinPattern = " uin\\s*\\=\\s*\"(?<puin>\\w+)\"";

    /// <summary>
    /// Open and read failures propagate; an empty or null read returns without writing anything.
    /// </summary>
    public static void RewriteReferencesInFile(String path, String qname, String newName) {
        String txvText = null;
 
        StringBuilder buffer = new StringBuilder ();
        StreamReader stream = null;
   
        // replace content
        try {
            stream = File.OpenText(path);
            txvText = stream.ReadToEnd();
        }
        finally {
            if (stream != null) {
                stream.Close();
            }
        }
    
        if (txvText == null || txvText.Length == 0) {
            return;
        }
    
        if (cachedQName != qname) {
            cachedQName = qname;
            qnameToken = ":" + qname + ":";
            // qname is escaped before it is spliced into the pattern, so dots and other regex
            // characters in it match literally.
            String pRelationAndCrossRef = relationPrefix + Regex.Escape(qname) + relationSuffix;
            String pPackageRef = packagePrefix + Regex.Escape(qname) + packageSuffix;
            String patternString = "((" + pRelationAndCrossRef + ")|(" + pPackageRef + "))";
        
            referencePattern = new Regex (patternString, RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        }
        
        int oldLen = qname.Length;
        int targetPos = 0;
        for (Match m = referencePattern.Match(txvText); m.Success; m = referencePattern.Match(txvText, targetPos)) {
            int idx = m.Index;
            int len = m.Length;
            String match = m.Value;
            
            // The match's first occurrence of :qname: marks where the old name starts; +1 skips
            // the colon. E.g. referencedUin="uml:package:a.b:x:y" with qname a.b gives offset 27,
            // so 27 characters are copied, then newName, then everything after the 3 old
            // characters.
            int locationOffset = match.IndexOf (qnameToken) + 1;

            // first copy the text in front of the match
            buffer.Append (txvText, targetPos, idx - targetPos);
            // then the location string
            buffer.Append (txvText, idx, locationOffset);
            // then the new qname 
            buffer.Append (newName);
            // and then the unchanged suffix 
            buffer.Append (txvText, idx + locationOffset + oldLen, len - oldLen - locationOffset);
            
            // remember the position behind the match which has to be copied after the next match
            targetPos = idx + len;
        }
        // now copy the remaining external and the text from the last position until the end
        buffer.Append (txvText, targetPos, txvText.Length - targetPos);
        
        // write new txv text 
        StreamWriter outStream = null;
    
        try {
            outStream = new StreamWriter(path);
            outStream.Write(buffer.ToString());
        }
        catch (IOException) {
            throw;
        }
        finally {
            if (outStream != null) {
                outStream.Close();
            }
        }
    }
    
    /// <summary>
    /// Registers a proxy if none exists, then replaces every occurrence of oldQName in its content.
    /// Returns true even when the content is null; any exception is swallowed and yields false.
    /// </summary>
    public static bool ReplaceTextInFileProxy(String fileName, String oldQName, String newQName) {
        bool result = false;
        
        String txvText = null;

        try {
            FileProxy fileProxy = FileRegistry.Instance.getFileProxy(fileName);
            if (fileProxy == null) {
                fileProxy = FileRegistry.Instance.createFileProxy(fileName);
            }
            txvText = fileProxy.GetContent();

            if (txvText != null) {
                StringBuilder content = new StringBuilder (txvText);

                content.Replace(oldQName, newQName);

                // content in die jrd schreiben
                fileProxy.SetContent(content.ToString());
            }
    
            result = true;
        }
        catch (Exception) {
        }

        return result;
    }
    
    /// <summary>
    /// Returns false when reading fails or the write throws an IOException. Each old uin is
    /// replaced everywhere in the text, not just inside uin attributes.
    /// </summary>
    public static bool ReplaceUinsInFile(String sourceFile) {
        bool result = false;
        
        Hashtable uinChangeMapping = new Hashtable();
        
        String txvTextNew = CollectUinMapping(sourceFile, uinChangeMapping);
 
        if (txvTextNew != null) {
            StringBuilder buffer = new StringBuilder (txvTextNew);
            
            foreach (string uinOld in uinChangeMapping.Keys) {
                String uinNew = (String) uinChangeMapping[uinOld];
                buffer.Replace (uinOld, uinNew);
            }
            
            // write new txv text 
            StreamWriter outStream = null;
    
            try {
                outStream = new StreamWriter(sourceFile);
                outStream.Write(buffer.ToString());
                outStream.Close();
                outStream = null;
                result = true;
            }
            catch (IOException) {
            }
            finally {
                if(outStream != null)
                    outStream.Close();
            }
        }
        
        return result;
    }
    
    /// <summary>
    /// Returns the unchanged file text, or null on an IOException while reading; map is filled with
    /// old-to-new uin pairs.
    /// </summary>
    private static String CollectUinMapping(String path, Hashtable map) {
        StreamReader stream = null;
        
        String txvText = null;
        
        // read txv text from file
        try {
            stream = File.OpenText(path);    
            txvText = stream.ReadToEnd();
        }
        catch (IOException) {
            return null;
        }
        finally {
            if (stream != null) {
                stream.Close();
            }
        }
        
        // find unique names
        int targetPos = 0;
        Regex puinPattern = new Regex (uinPattern, RegexOptions.Compiled | RegexOptions.CultureInvariant); 
        // The pattern needs a leading space before uin, and a value seen before keeps its first
        // mapping.
        for (Match m = puinPattern.Match(txvText); m.Success; m = puinPattern.Match(txvText, targetPos)) {
            String puin = m.Result("${puin}");
            if (map[puin] == null) {
                String newUin;
                // createUid is retried until the model has no element with that uid, so each new
                // uin is unused in the model.
                do {
                    newUin = Elrevia.Together.DesignModel.DSModel.DSUtils.UinHelper.createUid(puin);
                }
                while (Elrevia.Together.DesignModel.DSModel.DesignModelAccess.Model.FindByUid(newUin) != null);
                map.Add(puin, newUin);
            }
            targetPos = m.Index + m.Length;
        }
        
        return txvText;
    }
    
    /// <summary>
    /// Runs the uin replacement on one fixed path and ignores the result.
    /// </summary>
    public static void Main(String[] args) {
        ReplaceUinsInFile("q:\\foobar.txv");
    }
}
