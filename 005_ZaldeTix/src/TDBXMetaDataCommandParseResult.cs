/*
 * Holds the result of parsing a metadata command: an integer command token and its string
 * parameters, set in the constructor and exposed through get-only properties.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXMetaDataReader")]
    public class TDBXMetaDataCommandParseResult
    {
        internal int FCommandToken;
        internal string[] FParameters;
        /// <summary>
        /// Stores the caller's array reference itself, so later changes to that array show through
        /// Parameters.
        /// </summary>
        public TDBXMetaDataCommandParseResult([In] int CommandToken, [In] string[] Parameters)
        {
            FCommandToken = CommandToken;
            FParameters = Parameters;
        }

        /// <summary>
        /// Gets the command token. </summary>
        [Browsable(false)]
        public int CommandToken
        {
            get
            {
                int Result = FCommandToken;
                return Result;
            }
        }

        /// <summary>
        /// Gets the parameters. </summary>
        [Browsable(false)]
        public string[] Parameters
        {
            get
            {
                // Hands out the stored array itself, so callers share and can modify it.
                string[] Result = FParameters;
                return Result;
            }
        }

        /// <summary>
        /// Passes this instance to TObjectHelper.Free.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
