/*
 * Lookup key for symbols that compares by character content: the hash is the sum of character
 * codes, and equality compares the first length characters. The token takes part in neither, so
 * keys that differ only by token are equal.
 */
using System;
internal struct SymbolKey {
    public char[] chars;
    public int hash;
    public int length;
    public char token;
    public SymbolKey(string name, char token) {
        this.chars = name.ToCharArray();
        hash = 0;
        // For example, "ab" gives 97 + 98 = 195. "ba" gives the same sum, and Equals then tells
        // the two apart.
        foreach (char c in chars) hash += c;
        this.token = token;
        this.length = this.chars.Length;
    }
    /// <summary>
    /// The hash is taken as given, so it must be the sum of the first len characters or an equal
    /// key will land in a different bucket. The array may be longer than len.
    /// </summary>
    public SymbolKey(char[] chars, int hash, int len) {
        this.hash = hash;
        this.token = '\u0000';
        this.chars = chars;
        this.length = len;
    }
    public override int GetHashCode() {
        return hash;
    }
    public override bool Equals(System.Object o) {
        if (o is SymbolKey) {
            SymbolKey that = (SymbolKey)o;
            // Only the first length characters are compared, so a longer shared buffer can still
            // match a key built from a name.
            if (this.length != that.length) return false;
            for (int i = 0; i < this.length; i++) {
                if (this.chars[i] != that.chars[i]) return false;
            }
            return true;
        } else {
            return false;
        }
    }
}
