namespace Elrevia.Delphi.Units
{
    public static partial class System
    {
        /// <summary>
        /// 1-based position of the bytes of Substr in those of S, 0 when they are not there or
        /// either is empty (020's FileCtrl unit cuts a path at its first backslash with it).
        /// </summary>
        public static int Pos(AnsiString Substr, AnsiString S)
        {
            byte[] Sub = Substr.Data, Str = S.Data;
            if (Sub == null || Str == null || Sub.Length == 0) return 0;
            for (int I = 0; I + Sub.Length <= Str.Length; I++)
            {
                int J = 0;
                while (J < Sub.Length && Str[I + J] == Sub[J]) J++;
                if (J == Sub.Length) return I + 1;
            }
            return 0;
        }
    }
}
