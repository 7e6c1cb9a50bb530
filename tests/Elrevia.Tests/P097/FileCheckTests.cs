/*
 * Checks that a Product built on a NodeLockFileCheck for the library beside the test assembly
 * throws InvalidDigitalSignatureException for the licence lookup, activation and computer ID. It
 * also checks that NodeLockFileCheck's constructor rejects a missing path and an empty one with
 * distinct ArgumentException messages.
 */
using System;
using System.IO;
using Garletor.Core.FileCheck;
using Xunit;

namespace Elrevia.Tests.P097
{
    public class FileCheckTests
    {
        // The licensing library's stand-in (stubs/FileCheck), which refuses everything.
        static string Library
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libfilechck.so"); }
        }

        [Fact]
        public void ALicenceActivationAndTheComputerIDAreRefusedBeforeTheLibraryIsTrusted()
        {
            // Each call gets a new Product, and the using disposes it even when the call throws.
            Action<Action<Product>> run = call =>
            {
                using (var product = new Product(new NodeLockFileCheck(Library), new ProductInfo()))
                    call(product);
            };
            // Only this assertion checks the message text, which must contain "Invalid digital
            // signature".
            Assert.Contains("Invalid digital signature", Assert.Throws<InvalidDigitalSignatureException>(() => run(p => p.GetLicense())).Message);
            Assert.Throws<InvalidDigitalSignatureException>(() => run(p => p.Activate("ABCD-1234")));
            Assert.Throws<InvalidDigitalSignatureException>(() => run(p => p.GetComputerID()));
        }

        [Fact]
        public void ALibraryThatIsMissingOrNotNamedIsNotBound()
        {
            // A path to a file that does not exist gives "Invalid filechck.dll", while the empty
            // string gives "No filechck.dll specified".
            Assert.Equal("Invalid filechck.dll", Assert.Throws<ArgumentException>(() => new NodeLockFileCheck(Path.Combine(Path.GetTempPath(), "no-filechck.so"))).Message);
            Assert.Equal("No filechck.dll specified", Assert.Throws<ArgumentException>(() => new NodeLockFileCheck("")).Message);
        }
    }
}
