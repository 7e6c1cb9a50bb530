/// <summary>
/// Text helpers that find and edit modifier keywords in C# declaration headers, working both on raw
/// strings and through the EnvDTE code model. StripComments and NormalizeNewlines prepare text, and
/// SkipLeadingAttributes finds the first word after attributes and a given set of modifiers.
/// HasModifier, AddModifier, TryFindModifier and RemoveModifier build on that offset, and
/// ApplyAccessModifier combines them to swap access keywords. The editing methods read the
/// element's text afresh on each call, so successive calls see earlier edits. FindFreeSlotIndex and
/// FindMatchingBracket are separate scanning helpers.
/// </summary>
internal class SourceCodeHelper {
    /// <summary>
    /// Blanks out comments with spaces and keeps every other character. The output has the same
    /// length as the input, except that a trailing lone '/' is dropped. String literals are not
    /// recognised. For example, "a//b\n" becomes "a   \n".
    /// </summary>
    internal static string StripComments(string text) {
        // States: 1 is code, 2 is just after a '/', 3 is inside a line comment, 4 is inside a
        // block comment, and 5 is after a '*' inside a block comment.
        int state = 1;
        System.Text.StringBuilder result = new System.Text.StringBuilder(text.Length);
        int length;
        char ch;
        int index;
        string stripped;
        for (length = text.Length, index = 0; index < length; index++) {
            ch = text[index];
            switch (state) {
            case 1:
                if (ch == '/') {
                    state = 2;
                } else {
                    result.Append(ch);
                }
                break;
            case 2:
                if (ch == '*') {
                    state = 4;
                    result.Append("  ");
                } else if (ch == '/') {
                    state = 3;
                    result.Append("  ");
                } else {
                    // A '/' that does not start a comment is written late, together with the
                    // character after it, so the lengths still match.
                    state = 1;
                    result.Append('/').Append(ch);
                }
                break;
            case 3:
                // The newline that ends a line comment is kept, so the line breaks after it stay
                // in place.
                if (ch == '\n') {
                    state = 1;
                    result.Append('\n');
                } else {
                    result.Append(' ');
                }
                break;
            case 4:
                if (ch == '*') {
                    state = 5;
                    result.Append(' ');
                } else {
                    result.Append(' ');
                }
                break;
            case 5:
                if (ch == '/') {
                    state = 1;
                    result.Append(' ');
                } else {
                    state = ch == '*' ? 5 : 4;
                    result.Append(' ');
                }
                break;
            default:
                throw new System.Exception();
            }
        }
        stripped = result.ToString();
        return stripped;
    }
    /// <summary>
    /// Returns the offset of the first word after any leading [..] attribute sections and then any
    /// words listed in modifiers. Words are split on space, newline, CR and tab, and each empty or
    /// listed word adds its length plus one separator. Example: "[A] public static int X" with
    /// public and static listed gives 18, the 'i' of int.
    /// </summary>
    internal static int SkipLeadingAttributes(string text, System.Collections.ArrayList modifiers) {
        int index = 0;
        int start = index;
        int afterAttributes = index;
        int depth = 0;
        // Bracket depth makes nested brackets such as [A(new int[] {1})] count as one attribute
        // section.
        for (; index < text.Length; index++) {
            char ch = text[index];
            if (ch == ']') {
                depth--;
                if (depth == 0) {
                    afterAttributes = index + 1;
                }
            } else if (ch == '[') {
                depth++;
            } else if (!char.IsWhiteSpace(ch) && depth == 0) {
                // start becomes the end of the last closed attribute section, not this character,
                // so the whitespace before the word is counted below as empty words. If no such
                // character is found, start stays 0.
                start = afterAttributes;
                break;
            }
        }
        string rest = text.Substring(start);
        string[] words;
        int skipped;
        char[] separators = new char[4];
        separators[0] = ' ';
        separators[1] = '\n';
        separators[2] = '\r';
        separators[3] = '\t';
        words = rest.Split(separators);
        skipped = 0;
        foreach (string word in words) {
            if (!modifiers.Contains(word) && !word.Equals("")) {
                break;
            }
            skipped += word.Length + 1;
        }
        return start + skipped;
    }
    /// <summary>
    /// Returns the index just past the last non-whitespace character before offset, e.g. 2 for "ab
    /// c" at offset 4. It throws when only whitespace, or nothing, lies before offset.
    /// </summary>
    internal static int FindPrecedingTokenEnd(string text, int offset) {
        for (int index = offset - 1; index >= 0; index--) {
            if (!char.IsWhiteSpace(text[index])) {
                return index + 1;
            }
        }
        throw new System.Exception();
    }
    internal static string NormalizeNewlines(string text) {
        // CRLF is replaced first; the other order would turn each CRLF into two newlines.
        return text.Replace("\r\n", "\n").Replace("\r", "\n");
    }
    /// <summary>
    /// Checks the whole element's text, with comments blanked, for modifier among its leading
    /// modifiers. Removing modifier from the list makes the skip stop at it. The character after it
    /// must be whitespace, so "publicly" does not count as "public".
    /// </summary>
    internal static bool HasModifier(EnvDTE.CodeElement element, string modifier, System.Collections.ArrayList modifiers) {
        EnvDTE.TextPoint start = element.GetStartPoint(EnvDTE.vsCMPart.vsCMPartWhole);
        EnvDTE.TextPoint end = element.GetEndPoint(EnvDTE.vsCMPart.vsCMPartWhole);
        string text = start.CreateEditPoint().GetText(end);
        string code = NormalizeNewlines(StripComments(text));
        System.Collections.ArrayList others = new System.Collections.ArrayList(modifiers);
        others.Remove(modifier);
        int offset = SkipLeadingAttributes(code, others);
        string rest = code.Substring(offset).Trim();
        if (rest.StartsWith(modifier)) {
            char next = rest[modifier.Length];
            if (char.IsWhiteSpace(next)) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Inserts the modifier after any modifiers that come before it in the list, to keep the list
    /// order. The offset comes from comment-stripped text, which keeps every character of the
    /// header at its place.
    /// </summary>
    internal static void AddModifier(EnvDTE.CodeElement element, string modifier, System.Collections.ArrayList modifiers) {
        // BeginEdit is paired with Resume in the finally block, so Resume also runs when the edit
        // throws; RemoveModifier does the same.
        EditSuppression.BeginEdit(element.ProjectItem);
        try {
            EnvDTE.TextPoint start = element.GetStartPoint(EnvDTE.vsCMPart.vsCMPartHeader);
            EnvDTE.TextPoint end = element.GetEndPoint(EnvDTE.vsCMPart.vsCMPartHeader);
            string text = start.CreateEditPoint().GetText(end);
            string code = StripComments(NormalizeNewlines(text));
            int offset = SkipLeadingAttributes(code, modifiers);
            int insertAt = offset;
            System.Collections.ArrayList preceding = new System.Collections.ArrayList();
            int index;
            // preceding holds the modifiers listed before this one. Example: with ["public",
            // "static"], adding "static" to "public void F()" skips "public " and inserts "static
            // " at 7. A modifier missing from the list has no preceding ones, so it goes right
            // after the attributes.
            for (index = 0; index < modifiers.IndexOf(modifier); index++) {
                preceding.Add(modifiers[index]);
            }
            int afterPreceding = SkipLeadingAttributes(code, preceding);
            if (afterPreceding >= 0) {
                insertAt = afterPreceding;
            }
            EnvDTE.EditPoint editPoint = start.CreateEditPoint();
            editPoint.CharRight(insertAt);
            editPoint.Insert(modifier + " ");
        } finally {
            EditSuppression.Resume();
        }
    }
    /// <summary>
    /// Only a following space counts, not a tab or a newline. Blanking comments keeps every index,
    /// so start and end also fit the caller's unstripped text.
    /// </summary>
    internal static bool TryFindModifier(string text, string modifier, System.Collections.ArrayList modifiers, out int start, out int end) {
        text = StripComments(text);
        start = SkipLeadingAttributes(text, modifiers);
        end = start + modifier.Length;
        return text.Substring(start).StartsWith(modifier + " ");
    }
    /// <summary>
    /// Deletes the first occurrence of modifier between the end of the attributes and the header's
    /// first '(', together with the whitespace after it. Example: removing "static" from "public
    /// static void F()" finds it at 7, extends the end from 13 past the space to 14, and deletes 7
    /// characters, giving "public void F()".
    /// </summary>
    internal static void RemoveModifier(EnvDTE.CodeElement element, string modifier, System.Collections.ArrayList modifiers) {
        EditSuppression.BeginEdit(element.ProjectItem);
        try {
            EnvDTE.TextPoint start = element.GetStartPoint(EnvDTE.vsCMPart.vsCMPartHeader);
            EnvDTE.TextPoint end = element.GetEndPoint(EnvDTE.vsCMPart.vsCMPartHeader);
            string text = start.CreateEditPoint().GetText(end);
            string original = NormalizeNewlines(text);
            string code = StripComments(original);
            int offset = SkipLeadingAttributes(code, new System.Collections.ArrayList());
            int paren = code.IndexOf('(', offset);
            if (paren < 0) {
                paren = code.Length;
            }
            int position = code.IndexOf(modifier, offset, paren - offset);
            EnvDTE.EditPoint editPoint = start.CreateEditPoint();
            editPoint.CharRight(position);
            int modifierEnd = position + modifier.Length;
            // Whitespace is tested on the unstripped text, which has the same length as code.
            while (char.IsWhiteSpace(original, modifierEnd)) {
                modifierEnd++;
            }
            editPoint.ReplaceText(modifierEnd - position, "", 0);
        } finally {
            EditSuppression.Resume();
        }
    }
    /// <summary>
    /// Removes the keyword or keywords of oldAccess when the text has them, then adds those of
    /// newAccess. Each step reads the text again, so the adds see the removals.
    /// vsCMAccessProjectOrProtected removes both internal and protected, and any unlisted oldAccess
    /// throws before the text changes.
    /// </summary>
    internal static void ApplyAccessModifier(EnvDTE.CodeElement element, EnvDTE.vsCMAccess oldAccess, Elrevia.SCI.SciProperty newAccess, System.Collections.ArrayList modifiers) {
        switch (oldAccess) {
        case EnvDTE.vsCMAccess.vsCMAccessPublic:
            if (HasModifier(element, "public", modifiers)) {
                RemoveModifier(element, "public", modifiers);
            }
            break;
        case EnvDTE.vsCMAccess.vsCMAccessProtected:
            if (HasModifier(element, "protected", modifiers)) {
                RemoveModifier(element, "protected", modifiers);
            }
            break;
        case EnvDTE.vsCMAccess.vsCMAccessProject:
            if (HasModifier(element, "internal", modifiers)) {
                RemoveModifier(element, "internal", modifiers);
            }
            break;
        case EnvDTE.vsCMAccess.vsCMAccessProjectOrProtected:
            if (HasModifier(element, "internal", modifiers)) {
                RemoveModifier(element, "internal", modifiers);
            }
            if (HasModifier(element, "protected", modifiers)) {
                RemoveModifier(element, "protected", modifiers);
            }
            break;
        case EnvDTE.vsCMAccess.vsCMAccessPrivate:
            if (HasModifier(element, "private", modifiers)) {
                RemoveModifier(element, "private", modifiers);
            }
            break;
        default:
            throw new System.NotSupportedException(string.Concat(oldAccess, " is not access modifier"));
        }
        switch (newAccess) {
        case Elrevia.SCI.SciProperty.Public:
            AddModifier(element, "public", modifiers);
            return;
        case Elrevia.SCI.SciProperty.Protected:
            AddModifier(element, "protected", modifiers);
            return;
        case Elrevia.SCI.SciProperty.Internal:
            AddModifier(element, "internal", modifiers);
            return;
        // Each AddModifier call places its keyword after those listed before it in modifiers, so
        // the final order follows the list, not the call order.
        case Elrevia.SCI.SciProperty.ProtectedInternal:
            AddModifier(element, "protected", modifiers);
            AddModifier(element, "internal", modifiers);
            return;
        case Elrevia.SCI.SciProperty.Private:
            AddModifier(element, "private", modifiers);
            return;
        // Adds nothing, so once the old keyword is removed the element has no access keyword.
        case Elrevia.SCI.SciProperty.PackageLocal:
            return;
        default:
            throw new System.NotSupportedException(string.Concat(newAccess, " is not access modifier"));
        }
    }
    /// <summary>
    /// Collects the distinct CountLeadingIntParameters values of instance constructors and returns
    /// the smallest value from first upward that none of them has. There are used.Count+1
    /// candidates and at most used.Count taken values, so the loop always returns. Example:
    /// constructors (), (int) and (int, int) with first 1 give used {0,1,2} and the result 3.
    /// </summary>
    internal static int FindFreeSlotIndex(EnvDTE.CodeElements elements, int first) {
        System.Collections.ArrayList used = new System.Collections.ArrayList();
        int count, slot;
        foreach (EnvDTE.CodeElement element in elements) {
            if (element.Kind == EnvDTE.vsCMElement.vsCMElementFunction && ((EnvDTE.CodeFunction)element).FunctionKind == EnvDTE.vsCMFunction.vsCMFunctionConstructor && !((EnvDTE.CodeFunction)element).IsShared) {
                count = CountLeadingIntParameters((EnvDTE.CodeFunction)element);
                if (!used.Contains(count)) {
                    used.Add(count);
                }
            }
        }
        used.Sort();
        for (slot = first; slot <= first + used.Count; slot++) {
            if (!used.Contains(slot)) {
                return slot;
            }
        }
        return first;
    }
    /// <summary>
    /// Returns the number of parameters if every one is System.Int32, otherwise 0; no parameters
    /// also gives 0. So (int, string) counts as 0, not 1.
    /// </summary>
    internal static int CountLeadingIntParameters(EnvDTE.CodeFunction function) {
        int count = 0;
        foreach (EnvDTE.CodeParameter parameter in function.Parameters) {
            if (!parameter.Type.AsFullName.Equals("System.Int32")) {
                return 0;
            }
            count++;
        }
        return count;
    }
    /// <summary>
    /// Expects text[start] to be open. Returns the index where the depth falls back to zero, e.g. 6
    /// for "f(a(b))" from start 1, or -1 if it never does. Brackets inside strings and comments are
    /// counted too.
    /// </summary>
    internal static int FindMatchingBracket(string text, int start, char open, char close) {
        int depth = 0;
        for (int index = start; index < text.Length; index++) {
            char ch = text[index];
            if (ch == open) {
                depth++;
            } else if (ch == close) {
                depth--;
                if (depth == 0) {
                    return index;
                }
            }
        }
        return -1;
    }
}
