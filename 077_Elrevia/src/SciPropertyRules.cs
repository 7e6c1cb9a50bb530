/// <summary>
/// Holds a fixed table of property pairs that may not be set together and the list of access
/// modifiers. IsCompatible checks a proposed property against every property that is readable and
/// currently set on a SciProperties object; ClsClassProperties.CanSet calls it only when a property
/// is being turned on.
/// </summary>
internal class SciPropertyRules {
    /// <summary>
    /// Twenty rows of two; the order of rows and the order within a row carry no meaning, since
    /// Conflicts tests both directions.
    /// </summary>
    private static Elrevia.SCI.SciProperty[,] conflictingPairs;

    private static Elrevia.SCI.SciProperty[] accessModifiers;

    public static bool IsCompatible(Elrevia.SCI.SciProperty property, Elrevia.SCI.SciProperties properties) {
        System.Array values = System.Enum.GetValues(typeof(Elrevia.SCI.SciProperty));
        foreach (Elrevia.SCI.SciProperty other in values) {
            // Readable is asked first, so the indexer is read only for properties the object
            // supports; the proposed property is tested against itself too, but no row pairs a
            // value with itself, so a property already set never blocks itself.
            if (properties.Readable(other) && properties[other] && Conflicts(other, property)) {
                return false;
            }
        }
        return true;
    }

    public static bool IsAccessModifier(Elrevia.SCI.SciProperty property) {
        // A linear search over five modifiers; Security is not among them.
        foreach (Elrevia.SCI.SciProperty modifier in accessModifiers) {
            if (modifier == property) {
                return true;
            }
        }
        return false;
    }

    private static bool Conflicts(Elrevia.SCI.SciProperty first, Elrevia.SCI.SciProperty second) {
        for (int i = 0; i < conflictingPairs.GetLength(0); i++) {
            Elrevia.SCI.SciProperty left = conflictingPairs[i, 0];
            Elrevia.SCI.SciProperty right = conflictingPairs[i, 1];
            // The match is symmetric, so row 0 makes both Conflicts(10, 8) and Conflicts(8, 10)
            // true.
            if ((left == first && right == second) || (left == second && right == first)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs once before any static member is first used, so both tables are filled before
    /// IsCompatible or IsAccessModifier reads them.
    /// </summary>
    static SciPropertyRules() {
        Elrevia.SCI.SciProperty[,] pairs = new Elrevia.SCI.SciProperty[20, 2];
        // Each row is filled from raw enum values and forms one forbidden pair.
        pairs[0, 0] = (Elrevia.SCI.SciProperty)10;
        pairs[0, 1] = (Elrevia.SCI.SciProperty)8;
        pairs[1, 0] = (Elrevia.SCI.SciProperty)11;
        pairs[1, 1] = (Elrevia.SCI.SciProperty)8;
        pairs[2, 0] = (Elrevia.SCI.SciProperty)13;
        pairs[2, 1] = (Elrevia.SCI.SciProperty)8;
        pairs[3, 0] = (Elrevia.SCI.SciProperty)12;
        pairs[3, 1] = (Elrevia.SCI.SciProperty)8;
        pairs[4, 0] = (Elrevia.SCI.SciProperty)9;
        pairs[4, 1] = (Elrevia.SCI.SciProperty)8;
        pairs[5, 0] = (Elrevia.SCI.SciProperty)1;
        pairs[5, 1] = (Elrevia.SCI.SciProperty)10;
        pairs[6, 0] = (Elrevia.SCI.SciProperty)9;
        pairs[6, 1] = (Elrevia.SCI.SciProperty)10;
        pairs[7, 0] = (Elrevia.SCI.SciProperty)11;
        pairs[7, 1] = (Elrevia.SCI.SciProperty)10;
        pairs[8, 0] = (Elrevia.SCI.SciProperty)10;
        pairs[8, 1] = (Elrevia.SCI.SciProperty)13;
        pairs[9, 0] = (Elrevia.SCI.SciProperty)11;
        pairs[9, 1] = (Elrevia.SCI.SciProperty)13;
        pairs[10, 0] = (Elrevia.SCI.SciProperty)11;
        pairs[10, 1] = (Elrevia.SCI.SciProperty)9;
        pairs[11, 0] = (Elrevia.SCI.SciProperty)11;
        pairs[11, 1] = (Elrevia.SCI.SciProperty)1;
        pairs[12, 0] = (Elrevia.SCI.SciProperty)14;
        pairs[12, 1] = (Elrevia.SCI.SciProperty)13;
        pairs[13, 0] = (Elrevia.SCI.SciProperty)29;
        pairs[13, 1] = (Elrevia.SCI.SciProperty)10;
        pairs[14, 0] = (Elrevia.SCI.SciProperty)29;
        pairs[14, 1] = (Elrevia.SCI.SciProperty)11;
        pairs[15, 0] = (Elrevia.SCI.SciProperty)29;
        pairs[15, 1] = (Elrevia.SCI.SciProperty)13;
        pairs[16, 0] = (Elrevia.SCI.SciProperty)29;
        pairs[16, 1] = (Elrevia.SCI.SciProperty)9;
        pairs[17, 0] = (Elrevia.SCI.SciProperty)24;
        pairs[17, 1] = (Elrevia.SCI.SciProperty)12;
        pairs[18, 0] = (Elrevia.SCI.SciProperty)15;
        pairs[18, 1] = (Elrevia.SCI.SciProperty)12;
        pairs[19, 0] = (Elrevia.SCI.SciProperty)15;
        pairs[19, 1] = (Elrevia.SCI.SciProperty)24;
        conflictingPairs = pairs;
        accessModifiers = new Elrevia.SCI.SciProperty[] { Elrevia.SCI.SciProperty.Public, Elrevia.SCI.SciProperty.Private, Elrevia.SCI.SciProperty.Protected, Elrevia.SCI.SciProperty.Internal, Elrevia.SCI.SciProperty.Friend };
    }

}
