using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace Helper
{
    public static class Constants
    {
        public const string SFX_EXE_SOURCE_FILES = "SFXExeSourceFiles";
        public const string SELF_EXTRACTOR_CONSOLEAPP_NAME = "SelfExtractorConsoleApp.cs";
        public const string DECRYPTION_HELPER_NAME = "DecryptionHelper.cs";
        public const string FILES_CLASS_NAME = "Files.cs";
        public const string USER_PROCESS_CLASS_NAME = "UserProcess.cs";
        public const string ASSEMBLY_INFO_CLASS_NAME = "AssemblyInfo.cs";
        public const string COMMON_CLASS_NAME = "Common.cs";
        public const string CONSTANTS_CLASS_NAME = "Constants.cs";
        public const string COMPRESSED_FILE_EXTENSION = ".gz";
        /// <summary>
        /// Compiles a windowed executable, so no console window opens when it runs.
        /// </summary>
        public const string COMPILERPARAMETERS_COMPILER_OPTIONS = "/target:winexe";
        public const string GZ_FOLDER_PATH = "GZFolder";

        // Which are the referenced assemblies in SelfExtractorConsoleApp.cs file
        // These assmblies will go to the output folder from TempFolder/bin/Release/, 
        // as they are directly used by the SelfExtractorConsoleApp.cs only with the help of "using <nameOfAssembly>"
        public const string REFERENCED_ASSEMBLY_SYSTEM = "System.dll";
        public const string REFERENCED_ASSEMBLY_SYSTEM_XML = "System.Xml.dll";
        public const string REFERENCED_ASSEMBLY_SYSTEM_XML_SERIALIZATION = "System.Xml.Serialization.dll";
        public const string REFERENCED_ASSEMBLY_SYSTEM_SERVICEPROCESS = "System.ServiceProcess.dll";
        public const string REFERENCED_ASSEMBLY_SYSTEM_CORE = "System.Core.dll";
        public const string REFERENCED_ASSEMBLY_SYSTEM_THREADING = "System.Threading.dll";
        public const string REFERENCED_ASSEMBLY_SYSTEM_SECURITY_PRINCIPAL_WINDOWS = "System.Security.Principal.Windows.dll";
        public const string REFERENCED_ASSEMBLY_SYSTEM_DIRECTORY_SERVICES = "System.DirectoryServices.AccountManagement.dll";
        public const string REFERENCED_ASSEMBLY_SYSTEM_XML_LINQ = "System.Xml.Linq.dll";

        // These are the class and its namespace which get generated on the fly
        // We use these classes and namespaces as we generate the Configuration.cs file on the just to assign the input received from activity bag 
        // to the generated SelfExtractor.exe
        public const string CONFIGURATION_CLASS_NAMESPACE = "SelmeTor";
        public const string CONFIGURATION_CLASS_NAME = "Configuration";
        public const string CONFIGURATION_CLASS_IMPORT_SYSTEM = "System";

        // These are all of the attributes of the generated Configuration.cs class which is generated on the fly
        public const string TARGET_EXTRACT_PATH = "TargetExtractPath";
        public const string COMMAND_LINE_ARGUMENTS = "CommandLineArguments";
        public const string USERNAME = "Username";
        public const string PASSWORD = "Password";
        public const string PASSKEY = "IsPasskeyGiven";
        public const string AES_IV = "Aes_IV";
        public const string POST_EXECUTION = "PostExecution";
        public const string DURATION_OF_POST_EXECUTION = "DurationOfPostExecution";

        // Creating the resource of the exe dynamically
        // Basically we dynamically generates files and then compiles one by one and later it is compiled to make half exe

        // For compiling the source code into the exe
        public const string CODE_DOM_PROVIDER_CREATE_PROVIDER = "CSharp";

        public const string CODE_TYPE_REFERENCE_EXPRESSION_SYSTEM_CONSOLE = "System.Console";
        public const string CODE_TYPE_REFERENCE_TEST_CLASS = "testClass";
        public const string WRITE_LINE = "WriteLine";
        public const string CODE_VARIABLE_REFERENCE_EXPRESSION_TODAY = "today";

        public const string TO_STRING_METHOD_NAME = "ToString";
        // The default encryption key: the IES_ENCRYPTION_KEY entry of appSettings in the program's .config file
        public static readonly string IES_ENCRYPTION_KEY = ConfigurationManager.AppSettings["IES_ENCRYPTION_KEY"];

        // Common messages
        public const string FILE_ALREADY_EXISTS_ERROR_MSG = "File already exists!";

        public const string DATA_GRID_COLUMN_EXECUTE = "Execute";
        public const string DATA_GRID_COLUMN_FILENAME = "Column2";

        /// <summary>
        /// Entries keep their percent signs, the form Environment.ExpandEnvironmentVariables
        /// expands.
        /// </summary>
        public static readonly List<string> USERS_ASSOCIATED_ENVIRONMENT_VARIABLES = new List<string>
        {
            "%APPDATA%",
            "%HOMEPATH%",
            "%LOCALAPPDATA%",
            "%TEMP%",
            "%TMP%",
            "%USERDOMAIN%",
            "%USERNAME%",
            "%USERPROFILE%",
            "%PUBLIC%",
            "%OneDrive%"
        };

        /// <summary>
        /// These entries have no leading dot, unlike the *_EXTENSION constants below. An extension
        /// must have its dot stripped before it is compared against this list.
        /// </summary>
        public static readonly List<string> ALLOWED_FILE_TYPES_FOR_SETTING_PROPERTIES = new List<string>
        {
            "exe",
            "msi",
            "ps1",
            "cmd",
            "bat"
        };
        public const string FILE_PROPERTIES_DETAILS_XML_FILE = "FilePropertiesDetails.xml";
        public const string FONE_ARIAL = "Arial";

        // Dialog Box See for file:
        public const string OPEN_FILE_DIALOG_FILTER = "All files (*.*)|*.*";
        public const string LOGOFF = "Logoff";
        public const string RESTART = "Restart";
        public const string PSEXEC_EXE = "PsExec.exe";
        public const string CUSTOM_DIALOG_EXE = "CustomDialogForm.exe";
        public const string RELEASE_FOLDER = "Release";
        public const string BIN_FOLDER = "bin";
        public const string ALL_FILE_TYPES = "*.*";
        public const string EXE_EXTENSION = ".exe";
        public const string DLL_EXTENSION = ".dll";
        public const string CONFIG_EXTENSION = ".config";
        public const string XML_EXTENSION = ".xml";
        public const string CS_EXTENSION = ".cs";
        public const string CMD_EXTENSION = ".cmd";
        public const string MSI_EXTENSION = ".msi";
        public const string BAT_EXTENSION = ".bat";
        public const string POWERSHELL_EXTENSION = ".ps1";

        // Regular Expression patterns
        // Explanation::
        // WE can separate the regex in 7 parts:
        // ^: starts with
        // (([a-zA-Z]:\\)?: (a-zA-Z]:\\) checks if its C: or any drive path.. ? symbol denotes that it is optional so Drive Path is optional to calculate
        // Then it checks for Folder Name = [^:*?""<>|]+\\ => basically that foldername wuld not contain :*?"<>| special file characters.
        // this whole A = ^(([a-zA-Z]:\\)?[^:*?""<>|]+\\)* here also ()* denotes that folder name is optional too!
        // then B = ([^:*?""<>|]+)? => [^:*?""<>|]+  is basically folder or fileName which can not have :*?""<>| characters in the name
        // A B => A B means one after the another
        // So we can say the regex is Altogether= A B$ (A B)
        public const string REGEX_PATTERN_FOR_FILE_FOLDER = @"^(([a-zA-Z]:\\)?[^:*?""<>|]+\\)*([^:*?""<>|]+)?$";

        public const int VISIBLE_TIME_FOR_TOOLTIP = 1000;

        // Regex for illegal character check the string throwing exception
        public const string REGEX_PATTERN_FOR_CHECKING_SPECIAL_XML_CHARACTERS = @"^[^&<>'""]*$";
        /// <summary>
        /// Matches one character repeated four or more times in a row: "aaaa" matches, "aaa" does
        /// not.
        /// </summary>
        public const string REGEX_FOR_CHECKING_REPETITIVE_CHARS = @"(.)\1{3,}";
        /// <summary>
        /// string.Format(NAME_OF_PROPERTIES_FORM, "setup.exe") gives "setup.exe" Properties, with
        /// the quotes included.
        /// </summary>
        public const string NAME_OF_PROPERTIES_FORM = @"""{0}"" Properties";


        public const string EXPLORER_EXE = "explorer.exe";


        // Used when need to use AllUsersProfile path
        public const string ALL_USERS_PROFILE_ENV_VARIABLE = "%AllUsersProfile%";

        public const string PDB_EXTENSION = ".pdb";


        public const string SFDEPLOYER_NAME = "IxvatorWindowsDeployer";
        /// <summary>
        /// Both deployer folders sit directly under %AllUsersProfile% (see Common).
        /// </summary>
        public const string SFDEPLOYER_FOLDER_NAME = "sfdeployertmp";
    }
}
