/*
 * Each test seeds Uninstall keys in the temp registry, runs ExtraSteps.exe with an ExtraStepsState
 * value, then checks the exit code and which keys remain. Register and IsRegistered create and
 * probe those keys. Run decides whether msiexec can be found by editing the child's PATH. Dispose
 * clears the Uninstall tree after each test, so no test sees keys left by another.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using SnagitBA;
using Xunit;

namespace ExtraSteps.Tests
{
    /// <summary>
    ///     Starts the built ExtraSteps.exe under mono, as the installer does, against a registry kept
    ///     in a temp folder. Mono reads MONO_REGISTRY_PATH once a process, so the tests share one
    ///     folder and each removes the Uninstall key when it ends.
    /// </summary>
    public class ExtraStepsTests : IDisposable
    {
        private const string HklmUninstallRegKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        private const string UnlistedProductCode = "{0F0F0F0F-1111-2222-3333-444455556666}";

        private static readonly string OutputDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// GetRandomFileName gives a fresh folder each test run, so keys left behind by an earlier
        /// run are never read.
        /// </summary>
        private static readonly string RegistryPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        static ExtraStepsTests()
        {
            Directory.CreateDirectory(RegistryPath);
            // Set before any Registry call in this process; the mono children inherit it because
            // Run copies the current environment into ProcessStartInfo.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryPath);
        }

        public void Dispose()
        {
            // Passing false keeps this from throwing when the Uninstall key no longer exists.
            Registry.LocalMachine.DeleteSubKeyTree(HklmUninstallRegKey, false);
        }

        [Fact]
        public void InstallRemovesListedReleasesOnly()
        {
            Register(Constants.ProductCode18, true);
            Register(Constants.ProductCode18_2_5, true);
            Register(UnlistedProductCode, true);

            Assert.Equal(0, Run("install", true));
            Assert.False(IsRegistered(Constants.ProductCode18));
            Assert.False(IsRegistered(Constants.ProductCode18_2_5));
            Assert.True(IsRegistered(UnlistedProductCode));
        }

        [Fact]
        public void InstallFailsWhenMsiexecCannotStart()
        {
            Register(Constants.ProductCode18_1_0, true);

            Assert.Equal(1, Run("install", false));
            Assert.True(IsRegistered(Constants.ProductCode18_1_0));
        }

        [Fact]
        public void InstallSkipsKeyWithoutUninstallString()
        {
            Register(Constants.ProductCode18_2_0, false);

            Assert.Equal(0, Run("install", false));
            Assert.True(IsRegistered(Constants.ProductCode18_2_0));
        }

        [Fact]
        public void OtherStateDoesNothing()
        {
            Register(Constants.ProductCode18, true);

            Assert.Equal(0, Run("uninstall", true));
            Assert.True(IsRegistered(Constants.ProductCode18));
        }

        private static void Register(string productCode, bool withUninstallString)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(HklmUninstallRegKey + productCode))
            {
                // Only the value name matters: a key with UninstallString is one ExtraSteps should
                // remove, while a DisplayName-only key should be skipped. The data itself is never
                // checked.
                key.SetValue(withUninstallString ? "UninstallString" : "DisplayName", "earlier release");
            }
        }

        private static bool IsRegistered(string productCode)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(HklmUninstallRegKey + productCode))
            {
                return key != null;
            }
        }

        private static int Run(string state, bool msiexecReachable)
        {
            // The executable path is quoted so an output folder containing spaces still passes as
            // one argument.
            var startInfo = new ProcessStartInfo("mono", $"\"{Path.Combine(OutputDir, "ExtraSteps.exe")}\" ExtraStepsState={state}")
            {
                UseShellExecute = false,
                WorkingDirectory = RegistryPath
            };
            if (msiexecReachable)
            {
                // Putting OutputDir first makes an msiexec there win over any other on PATH. When
                // this is skipped, msiexec is not found.
                startInfo.EnvironmentVariables["PATH"] = OutputDir + Path.PathSeparator + startInfo.EnvironmentVariables["PATH"];
            }
            using (var process = Process.Start(startInfo))
            {
                // ExitCode throws until the process has exited, so the wait must come first.
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
