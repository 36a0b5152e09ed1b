using System.Collections.Generic;

namespace SelmeTor
{
    /// <summary>
    /// The properties saved for each file in the list; PropertiesForm writes an entry on Save and
    /// reads it back when the dialog opens.
    /// </summary>
    public static class Files
    {
        public static List<FileProperties> filesnew = new List<FileProperties>();
    }

    public class FileProperties
    {
        public FileInformation fileInfo;
        public bool Execute;
        public PreExecutionCheck preCheck;
        public PostExecutionCheck postCheck;
        public CommandLineArguments commandLineArguments;

        /// <summary>
        /// An ExecutionContext value: 0 device level, 1 global credentials, 2 user level.
        /// </summary>
        public int ExecutionContext;
    }

    public class FileInformation
    {
        public string filename;
    }

    public class PreExecutionCheck
    {
        public FileType fileType;
        public FolderType folderType;
        public ServiceType serviceType;
        public RegistryType registryType;
    }

    public class PostExecutionCheck
    {
        public FileType fileType;
        public FolderType folderType;
        public ServiceType serviceType;
        public RegistryType registryType;
        public ProcessExitCode processExitCode;
    }

    /// <summary>
    /// ActionOnCheckFailure in each check is 0 continue, 1 exit or 2 skip execution.
    /// </summary>
    public class FileType
    {
        public string FilePath;
        public int ActionOnCheckFailure;
    }

    public class FolderType
    {
        public string FolderPath;
        public int ActionOnCheckFailure;
    }

    public class ServiceType
    {
        public string ServiceName;
        public int ActionOnCheckFailure;
    }

    public class RegistryType
    {
        public string RegistryKey;
        public string ValueName;
        public string ValueData;
        public int ActionOnCheckFailure;
    }

    public class ProcessExitCode
    {
        public int ExitCodeValue;
        public int ActionOnCheckFailure;
    }

    public class CommandLineArguments
    {
        public string CommandLineArgument;
    }
}
