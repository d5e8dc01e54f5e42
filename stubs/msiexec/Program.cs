// Stands in for Windows Installer's msiexec.exe, which does not exist here, and does only what
// ExtraSteps calls: "/X {product code}" removes that product's Uninstall registry key.
using System;
using Microsoft.Win32;

namespace MsiExec
{
    internal static class Program
    {
        private const string HklmUninstallRegKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        /// <summary>
        ///     Windows Installer's exit code for a product that is not installed.
        /// </summary>
        private const int ErrorUnknownProduct = 1605;

        private static int Main(string[] args)
        {
            // Other arguments, such as /qn and NAME=value properties, are accepted and ignored.
            var index = Array.FindIndex(args, a => string.Equals(a, "/X", StringComparison.OrdinalIgnoreCase));
            if (index < 0 || index + 1 >= args.Length)
            {
                return ErrorUnknownProduct;
            }
            var productKey = HklmUninstallRegKey + args[index + 1];
            using (var subKey = Registry.LocalMachine.OpenSubKey(productKey))
            {
                if (subKey == null)
                {
                    return ErrorUnknownProduct;
                }
            }
            Registry.LocalMachine.DeleteSubKeyTree(productKey);
            return 0;
        }
    }
}
