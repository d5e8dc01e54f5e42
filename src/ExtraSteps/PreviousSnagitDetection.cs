/*
 * Finds earlier releases from a fixed list of product codes and silently removes each one that is
 * present. DetectAndUninstallPreviousVersions walks the list. For each code, RunMsiExecUninstall
 * first asks CheckForUninstallString, which looks for an UninstallString value under that code's
 * Uninstall key, checking the 64-bit registry view first and then the 32-bit view. Only a found
 * code starts msiexec, which is awaited. A code that isn't found counts as success, so the overall
 * result is false only when a found product's uninstall fails or throws.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;
using SnagitBA;

namespace ExtraSteps
{
    internal static class PreviousSnagitDetection
    {
        /// <summary>
        /// Ends with a backslash, so appending a braced product code gives the full key path, the
        /// Uninstall key followed directly by the code.
        /// </summary>
        private const string HklmUninstallRegKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        /// <summary>
        /// Product codes of earlier releases; each one is only uninstalled if its Uninstall registry
        /// key exists.
        /// </summary>
        private static readonly string[] PreviousSnagitVersions =
        {
            Constants.ProductCode18,
            Constants.ProductCode18_0_1,
            Constants.ProductCode18_0_2,
            Constants.ProductCode18_1_0,
            Constants.ProductCode18_1_1,
            Constants.ProductCode18_2_0,
            Constants.ProductCode18_2_1,
            Constants.ProductCode18_2_2,
            Constants.ProductCode18_2_3,
            Constants.ProductCode18_2_4,
            Constants.ProductCode18_2_5
        };

        /// <summary>
        ///     Detect and uninstall any previous versions of Snagit if one is present. This method assumes that it is run
        ///     elevated.
        /// </summary>
        /// <returns>True if not detected or if all uninstalls complete, false if one or more fail</returns>
        public static bool DetectAndUninstallPreviousVersions()
        {
            // Starts true and can only turn false. The call sits before && so it runs for every
            // code even after an earlier failure; with ret first, one failure would short-circuit
            // and skip the rest of the list.
            var ret = true;
            foreach (var productCode in PreviousSnagitVersions)
            {
                ret = RunMsiExecUninstall(productCode) && ret;
            }
            return ret;
        }

        private static bool CheckForUninstallString(string productCode)
        {
            // A 32-bit system has only one view. On 64-bit both views are checked because a
            // package can register under either one, and a hit in the 64-bit view skips the 32-bit
            // lookup.
            if (!Environment.Is64BitOperatingSystem)
            {
                return CheckForUninstallString(productCode, RegistryView.Registry32);
            }
            return CheckForUninstallString(productCode, RegistryView.Registry64)
                || CheckForUninstallString(productCode, RegistryView.Registry32);
        }

        private static bool CheckForUninstallString(string productCode, RegistryView view)
        {
            using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
            using (var subKey = hklm.OpenSubKey(HklmUninstallRegKey + productCode))
            {
                // OpenSubKey gives null when the key is absent, and the value name match is an
                // exact, case-sensitive comparison.
                if (subKey != null && subKey.GetValueNames().ToList().Contains("UninstallString"))
                {
                    // Product may be present in HKLM/..../Uninstall/ProductCode
                    return true;
                }
            }

            return false;
        }

        private static bool RunMsiExecUninstall(string productCode)
        {
            try
            {
                if (CheckForUninstallString(productCode))
                {
                    // /X removes the product and /qn shows no UI. The current ProductCode is
                    // passed as the UPGRADINGPRODUCTCODE property. WaitForExit has no timeout, so
                    // this blocks until msiexec ends.
                    using (var p = new Process
                    {
                        StartInfo =
                        {
                            FileName = "msiexec.exe",
                            Arguments = $@"/X {productCode} /qn {Constants.UPGRADINGPRODUCTCODE}={Constants.ProductCode}",
                            UseShellExecute = false,
                            Verb = "runas"
                        }
                    })
                    {
                        p.Start();
                        p.WaitForExit();
                        if (p.ExitCode != 0)
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a registry error or msiexec not starting, becomes false
                // instead of an exception, so the caller still moves on to the next code.
                return false;
            }
            return true;
        }
    }
}
