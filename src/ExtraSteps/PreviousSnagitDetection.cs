using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;

namespace ExtraSteps
{
    internal static class PreviousSnagitDetection
    {
        private const string HklmUninstallRegKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        /// <summary>
        /// Product codes of earlier releases, matching ProductCode18 through ProductCode18_2_5 in
        /// Constants; each one is only uninstalled if its Uninstall registry key exists.
        /// </summary>
        private static readonly string[] PreviousSnagitVersions =
        {
            "{4B41B2EC-8221-46AE-A787-AE8737506065}",
            "{DEF9DFB5-AE3D-44E2-AEB9-52796F868A55}",
            "{58E935EB-48D3-4E87-8A6A-12F226CC6C61}",
            "{9FCB7D42-CDC5-4F19-8672-BC3185B25779}",
            "{2C67CEF9-0FF3-46C8-AD32-CE304A924A09}",
            "{15D583FB-5689-4F94-8A28-89F2D7B6F933}",
            "{88677238-16C0-421F-9396-6AB001A4153A}",
            "{F1B2BB45-BADD-45DA-83F1-23FEFE4662BD}",
            "{E3FD7B93-96DC-46C4-A8A7-6C06BA647B6D}",
            "{9DBC775A-8107-4E1E-9E2F-F1B396A6A63B}",
            "{F39A0C19-554A-4F64-8031-CB4C1E8A7A71}"
        };

        /// <summary>
        ///     Detect and uninstall any previous versions of Snagit if one is present. This method assumes that it is run
        ///     elevated.
        /// </summary>
        /// <returns>True if not detected or if all uninstalls complete, false if one or more fail</returns>
        public static bool DetectAndUninstallPreviousVersions()
        {
            var ret = true;
            foreach (var productCode in PreviousSnagitVersions)
            {
                // RunMsiExecUninstall is called first so every listed code is attempted even after
                // an earlier failure; swapping the operands would skip the rest once ret is false.
                ret = RunMsiExecUninstall(productCode) && ret;
            }
            return ret;
        }

        private static bool CheckForUninstallString(string productCode)
        {
            // A 32-bit OS has only the 32-bit registry view, so the 64-bit view is not queried
            // there.
            if (!Environment.Is64BitOperatingSystem)
            {
                return CheckForUninstallString(productCode, RegistryView.Registry32);
            }
            // An MSI can register under either view on a 64-bit OS, so the 64-bit view is checked
            // first and the 32-bit view only if that finds nothing.
            return CheckForUninstallString(productCode, RegistryView.Registry64)
                || CheckForUninstallString(productCode, RegistryView.Registry32);
        }

        private static bool CheckForUninstallString(string productCode, RegistryView view)
        {
            using (var hkml = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
            using (var subKey = hkml.OpenSubKey(HklmUninstallRegKey + productCode))
            {
                // A missing key gives a null subKey; presence is taken only when the key also
                // holds an UninstallString value.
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
                    using (var p = new Process
                    {
                        StartInfo =
                        {
                            FileName = "msiexec.exe",
                            Arguments = $@"/X {productCode} /qn UPGRADINGPRODUCTCODE={{22FAF852-F0E4-4860-B41A-982E9C3C728C}}",
                            UseShellExecute = false,
                            Verb = "runas"
                        }
                    })
                    {
                        p.Start();
                        p.WaitForExit();
                        // Any nonzero msiexec exit code counts as failure, including codes that mean
                        // success with a reboot needed.
                        if (p.ExitCode != 0)
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A registry or process-start exception turns into false for this product code
                // only; the loop carries on with the others.
                return false;
            }
            // Also reached when the product is not found, so "not installed" counts as success.
            return true;
        }
    }
}
