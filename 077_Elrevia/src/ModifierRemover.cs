/// <summary>
/// Removes one modifier keyword from the text of a declaration. A static constructor fixes the
/// twelve keywords it knows and maps a SciProperty to each of them. RemoveModifierKeyword looks the
/// keyword up, lets SourceCodeHelper.TryFindModifier skip attributes and the other eleven keywords,
/// and cuts the keyword out when it comes next.
/// </summary>
internal class ModifierRemover {
    /// <summary>
    /// Full keyword list; each call copies it and drops the target keyword before passing it on.
    /// </summary>
    private static System.Collections.ArrayList modifierKeywords;
    private static System.Collections.Hashtable propertyKeywords;
    static ModifierRemover() {
        string[] keywords = new string[12];
        keywords[0] = "new";
        keywords[1] = "public";
        keywords[2] = "protected";
        keywords[3] = "internal";
        keywords[4] = "private";
        keywords[5] = "static";
        keywords[6] = "virtual";
        keywords[7] = "sealed";
        keywords[8] = "override";
        keywords[9] = "abstract";
        keywords[10] = "extern";
        keywords[11] = "unsafe";
        modifierKeywords = new System.Collections.ArrayList(keywords);
        propertyKeywords = new System.Collections.Hashtable();
        propertyKeywords.Add(Elrevia.SCI.SciProperty.New, "new");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Sealed, "sealed");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Override, "override");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Extern, "extern");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Unsafe, "unsafe");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Virtual, "virtual");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Static, "static");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Abstract, "abstract");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Public, "public");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Protected, "protected");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Internal, "internal");
        propertyKeywords.Add(Elrevia.SCI.SciProperty.Private, "private");
    }
    /// <summary>
    /// Only the twelve mapped properties have a keyword. Example: "public static void F()" with
    /// Static skips "public ", finds "static" from 7 to 13, and returns "public  void F()", keeping
    /// the space that followed the keyword. The offsets come from comment-blanked text of the same
    /// length, so they index the original text.
    /// </summary>
    internal static string RemoveModifierKeyword(string text, Elrevia.SCI.SciProperty property) {
        int start, end;
        System.Collections.ArrayList others = new System.Collections.ArrayList(modifierKeywords);
        string keyword = (string)propertyKeywords[property];
        others.Remove(keyword);
        if (SourceCodeHelper.TryFindModifier(text, keyword, others, out start, out end)) {
            return text.Substring(0, start) + text.Substring(end);
        }
        return text;
    }
}
