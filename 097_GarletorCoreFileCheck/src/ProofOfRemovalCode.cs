/*
 * Holds the removal code text returned by the obsolete Product.Deactivate overload.
 */
using System;

namespace Garletor.Core.FileCheck
{
    public class ProofOfRemovalCode
    {
        public ProofOfRemovalCode(string proofOfRemovalCode)
        {
            Code = proofOfRemovalCode;
        }

       
        public String Code { get; set; }
    }
}
