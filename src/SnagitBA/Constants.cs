/*
 * Shared string names and values for the bootstrapper and the ExtraSteps helper: UI section
 * visibility names, variable and feature names, package IDs and product codes. Program compares
 * its ExtraStepsState argument against ExtraStepsInstallState. PreviousSnagitDetection removes the
 * earlier product codes listed here and passes ProductCode as the UPGRADINGPRODUCTCODE property
 * while doing so.
 */
namespace SnagitBA
{
    public static class Constants
    {
        public const string DEFAULT_INSTALL_DIRECTORY = @"ObsaDex\Snagit 2018";

        // Internal bootstrapper section names
        public const string MainPage_InstallVisible = "MainPage_InstallVisible";
        /// <summary>
        /// Like the name above, each value here repeats its constant name exactly, so the string
        /// and the identifier can be searched interchangeably.
        /// </summary>
        public const string MainPage_ModifyRepairUninstallVisible = "MainPage_ModifyRepairUninstallVisible";
        public const string MainPage_ProgressVisible = "MainPage_ProgressVisible";
        public const string MainPage_SnagitIsRunningVisible = "MainPage_SnagitIsRunningVisible";
        public const string MainPage_ErrorVisible = "MainPage_ErrorVisible";
        public const string MainPage_FinishedVisible = "MainPage_FinishedVisible";

        public const string Install_InstallPanelVisible = "Install_InstallPanelVisible";
        public const string Install_OptionsPanelVisible = "Install_OptionsPanelVisible";

        public const string ModifyRepairUninstall_MainPageVisible = "ModifyRepairUninstall_MainPageVisible";
        public const string ModifyRepairUninstall_RemovePageVisible = "ModifyRepairUninstall_RemovePageVisible";
        public const string ModifyRepairUninstall_ModifyPageVisible = "ModifyRepairUninstall_ModifyPageVisible";

        // Feature states
        public const string INSTALLDIR = "INSTALLDIR";
        public const string TSC_START_NOW = "TSC_START_NOW";
        public const string TSC_DESKTOP_LINK = "TSC_DESKTOP_LINK";
        public const string TSC_START_AUTO = "TSC_START_AUTO";
        public const string TSC_DATA_STORE = "TSC_DATA_STORE";
        public const string TSC_TUDI_OPTIN = "TSC_TUDI_OPTIN";

        // operation states (internal to the bootstrappper)
        public const string TSC_BOOTSTRAPPER_INTERNAL_STATE = "TSC_BOOTSTRAPPER_INTERNAL_STATE";
        /// <summary>
        /// Values for TSC_BOOTSTRAPPER_INTERNAL_STATE. They are capitalized while the ExtraSteps
        /// values below are lower case, and Program's == comparison is case-sensitive, so "Install"
        /// would not match "install".
        /// </summary>
        public const string InternalState_Install = "Install";
        public const string InternalState_Uninstall = "Uninstall";
        public const string InternalState_Modify = "Modify";
        public const string InternalState_Repair = "Repair";
        public const string InternalState_Cancel = "Cancel";

        // feature IDs correspond to the state of the feature in Bootstrapper vs. the actual state of it in MSI.
        public const string TSC_FEATURE_PRINTER = "TSC_FEATURE_PRINTER";
        /// <summary>
        /// The bootstrapper-side list has 13 entries and the MSI list below has 15, including
        /// Images and two printer entries, so the two lists don't pair up one to one by position.
        /// </summary>
        public const string TSC_FEATURE_EXPLORERMENU = "TSC_FEATURE_EXPLORERMENU";
        public const string TSC_FEATURE_WORDACCESSORY = "TSC_FEATURE_WORDACCESSORY";
        public const string TSC_FEATURE_EXCELACCESSORY = "TSC_FEATURE_EXCELACCESSORY";
        public const string TSC_FEATURE_POWERPOINTACCESSORY = "TSC_FEATURE_POWERPOINTACCESSORY";
        public const string TSC_FEATURE_SCREENCASTACCESSORY = "TSC_FEATURE_SCREENCASTACCESSORY";
        public const string TSC_FEATURE_CAMTASIASTUDIOACCESSORY = "TSC_FEATURE_CAMTASIASTUDIOACCESSORY";
        public const string TSC_FEATURE_YOUTUBEACCESSORY = "TSC_FEATURE_YOUTUBEACCESSORY";
        public const string TSC_FEATURE_GOOGLEDRIVEACCESSORY = "TSC_FEATURE_GOOGLEDRIVEACCESSORY";
        public const string TSC_FEATURE_DROPBOXACCESSORY = "TSC_FEATURE_DROPBOXACCESSORY";
        public const string TSC_FEATURE_ONEDRIVEFORBUSINESSACCESSORY = "TSC_FEATURE_ONEDRIVEFORBUSINESSACCESSORY";
        public const string TSC_FEATURE_ONENOTEACCESSORY = "TSC_FEATURE_ONENOTEACCESSORY";
        public const string TSC_FEATURE_RELAYACCESSORY = "TSC_FEATURE_RELAYACCESSORY";

        // feature IDs for actual MSI features
        public const string Images = "Images";
        /// <summary>
        /// These values must match the MSI feature IDs exactly. Several of them differ from their
        /// constant names by abbreviation or case, so use the constant rather than the name as
        /// text.
        /// </summary>
        public const string SnagIt_Printer_Files = "SnagIt_Printer_Files";
        public const string SnagIt_Printer = "SnagIt_Printer";
        public const string Explorer_Menu_Extension = "Explorer_Menu_Extension";
        public const string Accessory_Word = "Accessory_Word";
        public const string Accessory_Excel = "Accessory_Excel";
        public const string Accessory_PowerPoint = "Accessory_PowerPoint";
        public const string Accessory_Screencast = "Accessory_Screeencast";
        public const string Accessory_CamtasiaStudio = "Accessory_CS";
        public const string Accessory_YouTube = "Accessory_Youtube";
        public const string Accessory_GoogleDrive = "Accessory_GoogleDrive";
        public const string Accessory_Dropbox = "Accessory_Dropbox";
        public const string Accessory_OneDriveForBusiness = "Accessory_OneDriveForBusiness";
        public const string Accessory_OneNote = "Accessory_OneNote";
        public const string Accessory_Relay = "Accessory_Relay";

        /// <summary>
        /// Name of the Windows Installer property that RunMsiExecUninstall sets on the msiexec
        /// command line, with ProductCode as its value.
        /// </summary>
        public const string UPGRADINGPRODUCTCODE = "UPGRADINGPRODUCTCODE";

        public const string UPGRADE_1 = "UPGRADE_1";

        // read in the Main method of ExtraSteps.cs
        public const string ExtraStepsState = "ExtraStepsState";

        /// <summary>
        /// Expected values of the ExtraStepsState argument. Only ExtraStepsInstallState makes
        /// Program act. The uninstall or repair value, like a missing argument, makes it return 0
        /// without doing anything.
        /// </summary>
        public const string ExtraStepsInstallState = "install";
        public const string ExtraStepsUninstallState = "uninstall";
        public const string ExtraStepsRepairState = "repair";

        public const string FORCE_DOTNET_ALREADY_INSTALLED = "FORCE_DOTNET_ALREADY_INSTALLED";

        // MSI properties
        public const string ProgramFiles6432Folder = "ProgramFiles6432Folder";

        // MSI package IDs
        public static readonly string[] SnagitInstallerPackageId = {"SnagitInstallerX86", "SnagitInstallerX64"};

        public static string DotNetPackageId = "NetFx46Redist";

        // the current product code
        public const string ProductCode = "{22FAF852-F0E4-4860-B41A-982E9C3C728C}";

        /// <summary>
        /// Braced GUIDs, used both as the registry key name under the Uninstall key and as the
        /// msiexec /X target. A new code here has no effect until it is also added to
        /// PreviousSnagitVersions, which holds all eleven.
        /// </summary>
        public const string ProductCode18_2_5 = "{F39A0C19-554A-4F64-8031-CB4C1E8A7A71}";
        public const string ProductCode18_2_4 = "{9DBC775A-8107-4E1E-9E2F-F1B396A6A63B}";
        public const string ProductCode18_2_3 = "{E3FD7B93-96DC-46C4-A8A7-6C06BA647B6D}";
        public const string ProductCode18_2_2 = "{F1B2BB45-BADD-45DA-83F1-23FEFE4662BD}";
        public const string ProductCode18_2_1 = "{88677238-16C0-421F-9396-6AB001A4153A}";
        public const string ProductCode18_2_0 = "{15D583FB-5689-4F94-8A28-89F2D7B6F933}";
        public const string ProductCode18_1_1 = "{2C67CEF9-0FF3-46C8-AD32-CE304A924A09}";
        public const string ProductCode18_1_0 = "{9FCB7D42-CDC5-4F19-8672-BC3185B25779}";
        public const string ProductCode18_0_2 = "{58E935EB-48D3-4E87-8A6A-12F226CC6C61}";
        public const string ProductCode18_0_1 = "{DEF9DFB5-AE3D-44E2-AEB9-52796F868A55}";
        public const string ProductCode18 = "{4B41B2EC-8221-46AE-A787-AE8737506065}";
    }
}
