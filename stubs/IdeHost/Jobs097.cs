// Stands in for the program that asks the licence file check (097) for its licence: it binds the
// licensing library (the always-refusing stand-in, stubs/FileCheck) as a node-locked check and
// calls Product as a caller does, reporting a refusal by its message.
using System;
using System.IO;
using Garletor.Core.FileCheck;

namespace IdeHost
{
    public static class Jobs097
    {
        /// <summary>Asks for a licence (Product.GetLicense) and prints its status.</summary>
        public static int GetLicense(string[] args)
        {
            return Run(product => Console.WriteLine("licence: " + product.GetLicense().Status));
        }

        /// <summary>code: installs a licence with an unlock code (Product.Activate).</summary>
        public static int Activate(string[] args)
        {
            return Run(product => { product.Activate(args.Length > 0 ? args[0] : ""); Console.WriteLine("activated"); });
        }

        /// <summary>Prints this computer's ID (Product.GetComputerID).</summary>
        public static int ComputerID(string[] args)
        {
            return Run(product => Console.WriteLine("computer ID: " + product.GetComputerID()));
        }

        private static int Run(Action<Product> call)
        {
            string library = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libfilechck.so");
            try
            {
                using (var product = new Product(new NodeLockFileCheck(library), new ProductInfo()))
                {
                    call(product);
                }
                return 0;
            }
            catch (InvalidDigitalSignatureException e)
            {
                Console.WriteLine("refused: " + e.Message);
            }
            catch (FileCheckException e)
            {
                Console.WriteLine("refused: " + e.Message);
            }
            return 1;
        }
    }
}
