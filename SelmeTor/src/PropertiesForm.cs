/*
 * A Windows Forms dialog that edits the settings saved for one file: an optional pre-execution
 * check, an optional post-execution check, command-line arguments and an execution context. Saved
 * settings live in the shared static list Files.filesnew, where an entry is found by file name
 * without regard to case. CheckIfFileExists finds an entry, and UpdateStoredProperties copies it
 * into the controls when the form opens or Reset is pressed. SaveButton_Click validates the inputs
 * against the patterns in Constants, builds a fresh FileProperties, puts it in place of any old
 * entry and closes the form. Combo-box indexes serve as the stored codes, so the item order set in
 * InitializeComponent must match the numbers used when loading and saving.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Helper;

namespace SelmeTor
{
    /// <summary>
    /// The two check sections share one layout. A checkbox enables a check-type combo, a single
    /// text box (or, for registry checks, three narrow boxes in the same place) and a
    /// failure-action combo. Each control's enabled and visible state is driven by the change
    /// handlers below.
    /// </summary>
    public class PropertiesForm : Form
    {
        FileProperties storedFileProperties;
        private System.ComponentModel.IContainer components;
        private CheckBox PreExecutionCheckbox;
        private CheckBox PostExecutionCheckbox;
        private CheckBox CommandLineArgumentCheck;
        private TextBox CommandLineArguments;
        private ComboBox PreExecutionComboBox;
        private ComboBox PostExecutionComboBox;
        private TextBox PreExecutionPath;
        private TextBox PostExecutionPath;
        private Label label1;
        private ComboBox PreExecutionCheckFailure;
        private ComboBox PostExecutionCheckFailure;
        private Button ResetButton;
        private Button SaveButton;
        private Button CancelButton;
        private TextBox PostRegistryKey;
        private TextBox PostValueName;
        private TextBox PostValueData;
        private TextBox PreValueData;
        private TextBox PreValueName;
        private TextBox PreRegistryKey;
        private GroupBox groupBox1;
        private RadioButton UserLevel;
        private RadioButton GlobalCredentials;
        private RadioButton DeviceLevel;
        private ToolTip toolTip1;

        /// <summary>
        /// These are public static, so every instance of the form shares them. SaveButton_Click
        /// reads username only to decide whether the Global Credentials choice needs a warning.
        /// </summary>
        public static string username = string.Empty;
        public static string password = string.Empty;
        /// <summary>
        /// This holds the file name and Execute value taken from the grid row. SaveButton_Click
        /// copies Execute from it, then points it at the stored entry it replaces.
        /// </summary>
        FileProperties fileProperties = new FileProperties();

        /// <summary>
        /// This is the lookup key into Files.filesnew. The parameterless constructor leaves it
        /// empty, and then no saved settings are loaded.
        /// </summary>
        private string nameOfCurrentFile = string.Empty;
        /// <summary>
        /// This builds only the controls. The title, file name and saved values are not set, so the
        /// controls keep their designer defaults.
        /// </summary>
        public PropertiesForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds the dialog for the file shown in a grid row. It then fills the controls from any
        /// entry already saved under that file's name.
        /// </summary>
        public PropertiesForm(DataGridViewRow dataGridViewRow)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;

            // The row must be bound to an IconFileInfo, or this cast throws InvalidCastException.
            IconFileInfo file = (IconFileInfo)dataGridViewRow.DataBoundItem;
            // The window title comes from the NAME_OF_PROPERTIES_FORM format with the file name
            // filled in.
            Text = string.Format(Constants.NAME_OF_PROPERTIES_FORM, file.Name);
            Update();

            fileProperties.fileInfo = new FileInformation
            {
                filename = file.Name
            };
            // Execute is not edited on this form. It is kept here so SaveButton_Click can carry it
            // into the new entry unchanged.
            fileProperties.Execute = file.Execute;
            nameOfCurrentFile = file.Name;
            // This must run after InitializeComponent, because it writes into the controls that
            // call creates.
            UpdateStoredProperties(nameOfCurrentFile);
        }

        /// <summary>
        /// Copies the saved entry for a name into the controls. Setting Checked and SelectedIndex
        /// fires the change handlers, so enabling controls and swapping in the registry boxes
        /// follow from these assignments. Within a check the type blocks run in the order file,
        /// folder, service, registry (then exit code for post), so if more than one type were set,
        /// the last one decides what is shown.
        /// </summary>
        private void UpdateStoredProperties(string filename)
        {
            // storedFileProperties holds the saved entry for this file, or null if none has been saved yet.
            storedFileProperties = CheckIfFileExists(filename);
            if (storedFileProperties != null)
            {
                if (storedFileProperties.preCheck != null)
                {
                    // Checking the box fires PreExecutionCheckbox_CheckedChanged, which enables
                    // every pre-check control.
                    PreExecutionCheckbox.Checked = true;
                    if (storedFileProperties.preCheck.fileType != null)
                    {
                        // Index 0 is "File Exists" in the combo's item list.
                        PreExecutionComboBox.SelectedIndex = 0;
                        PreExecutionPath.Text = storedFileProperties.preCheck.fileType.FilePath;
                        // The stored action is used directly as the combo index, so it must be 0
                        // to 2 to fit the three pre-check failure items. Any other value makes
                        // SelectedIndex throw ArgumentOutOfRangeException.
                        PreExecutionCheckFailure.SelectedIndex = storedFileProperties.preCheck.fileType.ActionOnCheckFailure;
                    }
                    if (storedFileProperties.preCheck.folderType != null)
                    {
                        // Index 1 is "Folder Exists".
                        PreExecutionComboBox.SelectedIndex = 1;
                        PreExecutionPath.Text = storedFileProperties.preCheck.folderType.FolderPath;
                        PreExecutionCheckFailure.SelectedIndex = storedFileProperties.preCheck.folderType.ActionOnCheckFailure;
                    }
                    if (storedFileProperties.preCheck.serviceType != null)
                    {
                        // Index 3 is "Service Exists". Index 2 is taken by "Registry Exists" in
                        // the item order.
                        PreExecutionComboBox.SelectedIndex = 3;
                        PreExecutionPath.Text = storedFileProperties.preCheck.serviceType.ServiceName;
                        PreExecutionCheckFailure.SelectedIndex = storedFileProperties.preCheck.serviceType.ActionOnCheckFailure;
                    }
                    if (storedFileProperties.preCheck.registryType != null)
                    {
                        // The path box is swapped for the three registry boxes, which sit at the
                        // same position. Setting index 2 below also fires the handler that does
                        // the same toggle.
                        PreExecutionPath.Hide();
                        PreRegistryKey.Show();
                        PreValueName.Show();
                        PreValueData.Show();
                        PreExecutionComboBox.SelectedIndex = 2;
                        PreRegistryKey.Text = storedFileProperties.preCheck.registryType.RegistryKey;
                        PreValueName.Text = storedFileProperties.preCheck.registryType.ValueName;
                        PreValueData.Text = storedFileProperties.preCheck.registryType.ValueData;
                        PreExecutionCheckFailure.SelectedIndex = storedFileProperties.preCheck.registryType.ActionOnCheckFailure;
                    }
                }
                else
                {
                    // With no pre check saved, the section stays unchecked, and both combos start
                    // on their first items in case the user turns it on.
                    PreExecutionCheckbox.Checked = false;
                    PreExecutionComboBox.SelectedIndex = 0;
                    PreExecutionCheckFailure.SelectedIndex = 0;
                }
                if (storedFileProperties.postCheck != null)
                {
                    // This fires PostExecutionCheckbox_CheckedChanged, which enables the
                    // post-check controls.
                    PostExecutionCheckbox.Checked = true;
                    if (storedFileProperties.postCheck.fileType != null)
                    {
                        PostExecutionComboBox.SelectedIndex = 0;
                        PostExecutionPath.Text = storedFileProperties.postCheck.fileType.FilePath;
                        // The post failure combo has only two items, so the stored action must be
                        // 0 or 1. SaveButton_Click writes only those two values for post checks.
                        PostExecutionCheckFailure.SelectedIndex = storedFileProperties.postCheck.fileType.ActionOnCheckFailure;
                    }
                    if (storedFileProperties.postCheck.folderType != null)
                    {
                        PostExecutionComboBox.SelectedIndex = 1;
                        PostExecutionPath.Text = storedFileProperties.postCheck.folderType.FolderPath;
                        PostExecutionCheckFailure.SelectedIndex = storedFileProperties.postCheck.folderType.ActionOnCheckFailure;
                    }
                    if (storedFileProperties.postCheck.serviceType != null)
                    {
                        // As in the pre section, index 3 is Service and index 2 is Registry.
                        PostExecutionComboBox.SelectedIndex = 3;
                        PostExecutionPath.Text = storedFileProperties.postCheck.serviceType.ServiceName;
                        PostExecutionCheckFailure.SelectedIndex = storedFileProperties.postCheck.serviceType.ActionOnCheckFailure;
                    }
                    if (storedFileProperties.postCheck.registryType != null)
                    {
                        // This swaps in the post registry boxes, exactly as the pre branch does.
                        PostExecutionPath.Hide();
                        PostRegistryKey.Show();
                        PostValueName.Show();
                        PostValueData.Show();
                        PostExecutionComboBox.SelectedIndex = 2;
                        PostRegistryKey.Text = storedFileProperties.postCheck.registryType.RegistryKey;
                        PostValueName.Text = storedFileProperties.postCheck.registryType.ValueName;
                        PostValueData.Text = storedFileProperties.postCheck.registryType.ValueData;
                        PostExecutionCheckFailure.SelectedIndex = storedFileProperties.postCheck.registryType.ActionOnCheckFailure;
                    }
                    if (storedFileProperties.postCheck.processExitCode != null)
                    {
                        // Setting index 4 fires PostExecutionComboBox_SelectedIndexChanged, which
                        // writes "0" into the path box. The next line must run after it, so a
                        // stored code such as 3 replaces that 0.
                        PostExecutionComboBox.SelectedIndex = 4;
                        PostExecutionPath.Text = storedFileProperties.postCheck.processExitCode.ExitCodeValue.ToString();
                        PostExecutionCheckFailure.SelectedIndex = storedFileProperties.postCheck.processExitCode.ActionOnCheckFailure;
                    }
                }
                else
                {
                    PostExecutionCheckbox.Checked = false;
                    PostExecutionComboBox.SelectedIndex = 0;
                    PostExecutionCheckFailure.SelectedIndex = 0;
                }
                if (storedFileProperties.commandLineArguments != null)
                {
                    // Checking this box fires CommandLineArgumentCheck_CheckedChanged, which
                    // enables the text box and gives it focus.
                    CommandLineArgumentCheck.Checked = true;
                    CommandLineArguments.Text = storedFileProperties.commandLineArguments.CommandLineArgument;
                }
                else
                {
                    // Only the checkbox is cleared. Any text already in the arguments box stays as
                    // it was.
                    CommandLineArgumentCheck.Checked = false;
                }
                // The codes are those written by SaveButton_Click. Any value other than DeviceLevel
                // or GlobalAttributes is shown as user level.
                if (storedFileProperties.ExecutionContext == (int)ExecutionContext.DeviceLevel)
                {
                    DeviceLevel.Checked = true;
                }
                else if (storedFileProperties.ExecutionContext == (int)ExecutionContext.GlobalAttributes)
                {
                    GlobalCredentials.Checked = true;
                }
                else
                {
                    UserLevel.Checked = true;
                }
            }
            else
            {
                // No saved entry exists, so the combos start on their first items and the context
                // on Device Level. The checkboxes keep their designer state, unchecked.
                PreExecutionComboBox.SelectedIndex = 0;
                PostExecutionComboBox.SelectedIndex = 0;
                PreExecutionCheckFailure.SelectedIndex = 0;
                PostExecutionCheckFailure.SelectedIndex = 0;
                DeviceLevel.Checked = true;
            }
        }

        /// <summary>
        /// The dialog closes without touching Files.filesnew.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds a new entry from the controls and validates each section in order: pre check,
        /// post check, arguments, then context. The first input that fails shows an error and
        /// returns, so nothing is stored and the form stays open for correction. The old entry for
        /// this name is replaced only after every section passes.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // This local hides the field of the same name. Below, this.fileProperties means the
            // field and plain fileProperties means this new entry.
            FileProperties fileProperties = new FileProperties();
            fileProperties.fileInfo = new FileInformation();
            fileProperties.fileInfo.filename = nameOfCurrentFile;
            fileProperties.Execute = this.fileProperties.Execute;
            
            // A file or folder path must match the first two patterns and must not match
            // hasRepeated. Other inputs use a subset of these checks.
            string fileFolderPattern = Constants.REGEX_PATTERN_FOR_FILE_FOLDER;
            string specialXmlCharactersPattern = Constants.REGEX_PATTERN_FOR_CHECKING_SPECIAL_XML_CHARACTERS;
            string hasRepeated = Constants.REGEX_FOR_CHECKING_REPETITIVE_CHARS;

            if (PreExecutionCheckbox.Checked)
            {
                fileProperties.preCheck = new PreExecutionCheck();
                if (PreExecutionComboBox.SelectedIndex == 0)
                {
                    if (!string.IsNullOrWhiteSpace(PreExecutionPath.Text))
                    {
                        // The patterns test the raw text. Only the value stored is trimmed.
                        if(Regex.IsMatch(PreExecutionPath.Text, fileFolderPattern) && Regex.IsMatch(PreExecutionPath.Text, specialXmlCharactersPattern)
                            && !Regex.IsMatch(PreExecutionPath.Text, hasRepeated))
                        {
                            // The action mapping gives 0 for index 0 and 2 for index 2. Anything
                            // else gives 1, including 1 itself or -1 when nothing is selected.
                            fileProperties.preCheck.fileType = new FileType
                            {
                                FilePath = PreExecutionPath.Text.Trim(),
                                ActionOnCheckFailure = PreExecutionCheckFailure.SelectedIndex == 2 ? 2 : PreExecutionCheckFailure.SelectedIndex == 0 ? 0 : 1
                            };
                        }
                        else
                        {
                            fileProperties.preCheck = null;
                            MessageBox.Show(this, string.Format(Properties.Resources.INVALID_FILEPATH_MSG, PreExecutionPath.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Returning here leaves Files.filesnew untouched and the dialog open.
                            return;
                        }
                    }
                    else
                    {
                        fileProperties.preCheck = null;
                        MessageBox.Show(this, Properties.Resources.EMPTY_FILEPATH_MSG, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (PreExecutionComboBox.SelectedIndex == 1)
                {
                    if (!string.IsNullOrWhiteSpace(PreExecutionPath.Text))
                    {
                        if (Regex.IsMatch(PreExecutionPath.Text, fileFolderPattern) && Regex.IsMatch(PreExecutionPath.Text, specialXmlCharactersPattern)
                            && !Regex.IsMatch(PreExecutionPath.Text, hasRepeated))
                        {
                            // A folder check uses the same validation and action mapping as a file
                            // check.
                            fileProperties.preCheck.folderType = new FolderType
                            {
                                FolderPath = PreExecutionPath.Text.Trim(),
                                ActionOnCheckFailure = PreExecutionCheckFailure.SelectedIndex == 2 ? 2 : PreExecutionCheckFailure.SelectedIndex == 0 ? 0 : 1
                            };
                        }
                        else
                        {
                            fileProperties.preCheck = null;
                            MessageBox.Show(this, string.Format(Properties.Resources.INVALID_FOLDERPATH_MSG, PreExecutionPath.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        fileProperties.preCheck = null;
                        MessageBox.Show(this, Properties.Resources.EMPTY_FOLDERPATH_MSG, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (PreExecutionComboBox.SelectedIndex == 3)
                {
                    if (!string.IsNullOrWhiteSpace(PreExecutionPath.Text))
                    {
                        // Service names skip the file/folder pattern. They get only the
                        // XML-character and repetition checks.
                        if(Regex.IsMatch(PreExecutionPath.Text, specialXmlCharactersPattern) && !Regex.IsMatch(PreExecutionPath.Text, hasRepeated))
                        {
                            fileProperties.preCheck.serviceType = new ServiceType
                            {
                                ServiceName = PreExecutionPath.Text.Trim(),
                                ActionOnCheckFailure = PreExecutionCheckFailure.SelectedIndex == 2 ? 2 : PreExecutionCheckFailure.SelectedIndex == 0 ? 0 : 1
                            };
                        }
                        else
                        {
                            fileProperties.preCheck = null;
                            MessageBox.Show(this, string.Format(Properties.Resources.INVALID_SERVICE_MSG, PreExecutionPath.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                    }
                    else
                    {
                        fileProperties.preCheck = null;
                        MessageBox.Show(this, Properties.Resources.EMPTY_SERVICE_MSG, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (PreExecutionComboBox.SelectedIndex == 2)
                {
                    // Of the three registry inputs, only the key is required.
                    if (!string.IsNullOrWhiteSpace(PreRegistryKey.Text))
                    {
                        // The registry object is created before its parts are checked. A key, name
                        // or data value that fails its patterns is simply not copied, and saving
                        // goes on.
                        fileProperties.preCheck.registryType = new RegistryType();
                        if(Regex.IsMatch(PreRegistryKey.Text, specialXmlCharactersPattern) && !Regex.IsMatch(PreRegistryKey.Text, hasRepeated))
                        {
                            fileProperties.preCheck.registryType.RegistryKey = PreRegistryKey.Text.Trim();
                        }
                        if (!string.IsNullOrWhiteSpace(PreValueName.Text))
                        {
                            if (Regex.IsMatch(PreValueName.Text, specialXmlCharactersPattern) && !Regex.IsMatch(PreValueName.Text, hasRepeated))
                            {
                                fileProperties.preCheck.registryType.ValueName = PreValueName.Text.Trim();
                            }
                            // Value data is checked against specialXmlCharactersPattern only, so
                            // repeated characters are allowed in it. It is kept only when a value
                            // name is also given.
                            if (!string.IsNullOrWhiteSpace(PreValueData.Text) && Regex.IsMatch(PreValueData.Text, specialXmlCharactersPattern))
                            {
                                fileProperties.preCheck.registryType.ValueData = PreValueData.Text.Trim();
                            }
                        }
                        else if(!string.IsNullOrWhiteSpace(PreValueData.Text))
                        {
                            fileProperties.preCheck = null;
                            MessageBox.Show(this, "ValueName cannot be empty!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // The failure action is set after the key, name and data steps, and uses
                        // the same three-way mapping as the other pre-check types.
                        fileProperties.preCheck.registryType.ActionOnCheckFailure = 
                            PreExecutionCheckFailure.SelectedIndex == 2 ? 2 : PreExecutionCheckFailure.SelectedIndex == 0 ? 0 : 1;
                    }
                    else
                    {
                        fileProperties.preCheck = null;
                        MessageBox.Show(this, Properties.Resources.EMPTY_REGISTRY_MSG, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            if (PostExecutionCheckbox.Checked)
            {
                // The post section mirrors the pre section. It adds index 4 for an exit-code check
                // and offers only two failure actions.
                fileProperties.postCheck = new PostExecutionCheck();
                if (PostExecutionComboBox.SelectedIndex == 0)
                {
                    if (!string.IsNullOrWhiteSpace(PostExecutionPath.Text))
                    {
                        if (Regex.IsMatch(PostExecutionPath.Text, fileFolderPattern) && Regex.IsMatch(PostExecutionPath.Text, specialXmlCharactersPattern)
                            && !Regex.IsMatch(PostExecutionPath.Text, hasRepeated))
                        {
                            fileProperties.postCheck.fileType = new FileType
                            {
                                FilePath = PostExecutionPath.Text.Trim(),
                                ActionOnCheckFailure = PostExecutionCheckFailure.SelectedIndex == 0 ? 0 : 1
                            };
                        }
                        else
                        {
                            fileProperties.postCheck = null;
                            MessageBox.Show(this, string.Format(Properties.Resources.INVALID_FILEPATH_MSG, PostExecutionPath.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        fileProperties.postCheck = null;
                        MessageBox.Show(this, Properties.Resources.EMPTY_FILEPATH_MSG, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (PostExecutionComboBox.SelectedIndex == 1)
                {
                    if (!string.IsNullOrWhiteSpace(PostExecutionPath.Text))
                    {
                        if (Regex.IsMatch(PostExecutionPath.Text, fileFolderPattern) && Regex.IsMatch(PostExecutionPath.Text, specialXmlCharactersPattern)
                            && !Regex.IsMatch(PostExecutionPath.Text, hasRepeated))
                        {
                            fileProperties.postCheck.folderType = new FolderType
                            {
                                FolderPath = PostExecutionPath.Text.Trim(),
                                ActionOnCheckFailure = PostExecutionCheckFailure.SelectedIndex == 0 ? 0 : 1
                            };
                        }
                        else
                        {
                            fileProperties.postCheck = null;
                            MessageBox.Show(this, string.Format(Properties.Resources.INVALID_FOLDERPATH_MSG, PostExecutionPath.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        fileProperties.postCheck = null;
                        MessageBox.Show(this, Properties.Resources.EMPTY_FOLDERPATH_MSG, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (PostExecutionComboBox.SelectedIndex == 3)
                {
                    if (!string.IsNullOrWhiteSpace(PostExecutionPath.Text))
                    {
                        if (Regex.IsMatch(PostExecutionPath.Text, specialXmlCharactersPattern) && !Regex.IsMatch(PostExecutionPath.Text, hasRepeated))
                        {
                            fileProperties.postCheck.serviceType = new ServiceType
                            {
                                ServiceName = PostExecutionPath.Text.Trim(),
                                ActionOnCheckFailure = PostExecutionCheckFailure.SelectedIndex == 0 ? 0 : 1
                            };
                        }
                        else
                        {
                            fileProperties.postCheck = null;
                            MessageBox.Show(this, string.Format(Properties.Resources.INVALID_SERVICE_MSG, PostExecutionPath.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        fileProperties.postCheck = null;
                        MessageBox.Show(this, Properties.Resources.EMPTY_SERVICE_MSG, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (PostExecutionComboBox.SelectedIndex == 2)
                {
                    if (!string.IsNullOrWhiteSpace(PostRegistryKey.Text))
                    {
                        // The post registry rules match the pre ones. The key is required, and
                        // data given without a name is rejected.
                        fileProperties.postCheck.registryType = new RegistryType();
                        if (Regex.IsMatch(PostRegistryKey.Text, specialXmlCharactersPattern) && !Regex.IsMatch(PostRegistryKey.Text, hasRepeated))
                        {
                            fileProperties.postCheck.registryType.RegistryKey = PostRegistryKey.Text.Trim();
                        }
                        if (!string.IsNullOrWhiteSpace(PostValueName.Text))
                        {
                            if (Regex.IsMatch(PostValueName.Text, specialXmlCharactersPattern) && !Regex.IsMatch(PostValueName.Text, hasRepeated))
                            {
                                fileProperties.postCheck.registryType.ValueName = PostValueName.Text.Trim();
                            }
                            if (!string.IsNullOrWhiteSpace(PostValueData.Text) && Regex.IsMatch(PostValueData.Text, specialXmlCharactersPattern))
                            {
                                fileProperties.postCheck.registryType.ValueData = PostValueData.Text.Trim();
                            }
                        }
                        else if (!string.IsNullOrWhiteSpace(PostValueData.Text))
                        {
                            fileProperties.postCheck = null;
                            MessageBox.Show(this, "ValueName cannot be empty!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        fileProperties.postCheck.registryType.ActionOnCheckFailure =
                            PostExecutionCheckFailure.SelectedIndex == 0 ? 0 : 1;
                    }
                    else
                    {
                        fileProperties.postCheck = null;
                        MessageBox.Show(this, Properties.Resources.EMPTY_REGISTRY_MSG, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (PostExecutionComboBox.SelectedIndex == 4)
                {
                    if (!string.IsNullOrWhiteSpace(PostExecutionPath.Text))
                    {
                        int result;
                        // The text must parse as an int, so "-1" parses but "3.5" or "abc" do not.
                        // It must also pass the XML-character and repetition checks on its string
                        // form.
                        if (int.TryParse(PostExecutionPath.Text, out result)
                            && Regex.IsMatch(PostExecutionPath.Text, specialXmlCharactersPattern) && !Regex.IsMatch(PostExecutionPath.Text, hasRepeated))
                        {
                            fileProperties.postCheck.processExitCode = new ProcessExitCode
                            {
                                ExitCodeValue = result,
                                ActionOnCheckFailure = PostExecutionCheckFailure.SelectedIndex == 0 ? 0 : 1
                            };
                        }
                        else
                        {
                            fileProperties.postCheck = null;
                            MessageBox.Show(this, Properties.Resources.INVALID_PROCESS_EXITCODE, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        fileProperties.postCheck = null;
                        MessageBox.Show(this, Properties.Resources.EMPTY_PROCESS_EXITCODE, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            if (CommandLineArgumentCheck.Checked)
            {
                // Arguments are stored exactly as typed, untrimmed and without pattern checks.
                // Only empty or whitespace-only text is rejected.
                if (!string.IsNullOrWhiteSpace(CommandLineArguments.Text))
                {
                    fileProperties.commandLineArguments = new CommandLineArguments
                    {
                        CommandLineArgument = CommandLineArguments.Text,
                    };
                }
                else
                {
                    fileProperties.commandLineArguments = null;
                    MessageBox.Show(this, Properties.Resources.EMPTY_CMDLINEARGS_MSG, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Global Credentials is saved as ExecutionContext.GlobalAttributes.
            if (DeviceLevel.Checked)
            {
                // MimeTro.GlobalCredentialsIsCheckedFlag is set to 1 only in the Global
                // Credentials case with a blank username. Every other choice resets it to 0.
                MimeTro.GlobalCredentialsIsCheckedFlag = 0;
                fileProperties.ExecutionContext = (int)ExecutionContext.DeviceLevel;
            }
            else if (UserLevel.Checked)
            {
                MimeTro.GlobalCredentialsIsCheckedFlag = 0;
                fileProperties.ExecutionContext = (int)ExecutionContext.UserLevel;
            }
            else if (GlobalCredentials.Checked && string.IsNullOrWhiteSpace(username))
            {
                MessageBox.Show(this, Properties.Resources.EMPTY_CREDENTIALS_WARNING, "Credentials Required!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MimeTro.GlobalCredentialsIsCheckedFlag = 1;
                fileProperties.ExecutionContext = (int)ExecutionContext.GlobalAttributes;
            }
            else if (GlobalCredentials.Checked)
            {
                MimeTro.GlobalCredentialsIsCheckedFlag = 0;
                fileProperties.ExecutionContext = (int)ExecutionContext.GlobalAttributes;
            }

            // The lookup by name is case-insensitive. Any entry found is kept in the field and
            // removed, so this save does not leave a second entry for the same name in the list.
            if (CheckIfFileExists(nameOfCurrentFile) != null)
            {
                this.fileProperties = CheckIfFileExists(nameOfCurrentFile);
                Files.filesnew.Remove(this.fileProperties);
            }

            // The new entry is added only if the list does not already contain it.
            if (!Files.filesnew.Contains(fileProperties))
            {
                Files.filesnew.Add(fileProperties);
            }
            Close();
        }

        /// <summary>
        /// Index 2 is "Registry Exists". It swaps the single path box for the three registry boxes,
        /// which sit at the same position. Every other index swaps back.
        /// </summary>
        private void PreExecutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(PreExecutionComboBox.SelectedIndex == 2)
            {
                PreExecutionPath.Hide();
                PreRegistryKey.Show();
                PreValueName.Show();
                PreValueData.Show();
            }
            else
            {
                PreExecutionPath.Show();
                PreRegistryKey.Hide();
                PreValueName.Hide();
                PreValueData.Hide();
            }
        }

        /// <summary>
        /// This behaves like the pre handler for the registry swap. In addition, index 4 ("Process
        /// Exit Code") pre-fills the box.
        /// </summary>
        private void PostExecutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(PostExecutionComboBox.SelectedIndex == 2)
            {
                PostExecutionPath.Hide();
                PostRegistryKey.Show();
                PostValueName.Show();
                PostValueData.Show();
            }
            else
            {
                PostExecutionPath.Show();
                PostRegistryKey.Hide();
                PostValueName.Hide();
                PostValueData.Hide();
            }
            if (PostExecutionComboBox.SelectedIndex== 4)
            {
                // Each switch to Process Exit Code resets the box to "0", replacing any path or
                // service name typed for another type.
                PostExecutionPath.Text = "0";
            }
        }

        /// <summary>
        /// Finds the saved entry for a file name with a linear scan of Files.filesnew, matching
        /// without regard to case. For example, "Setup.EXE" finds an entry saved as "setup.exe". It
        /// returns the first match or null. Each entry's fileInfo and filename must be non-null, or
        /// the comparison throws.
        /// </summary>
        public static FileProperties CheckIfFileExists(string fileName)
        {
            FileProperties fileProperties = null;
            foreach(FileProperties fileProperty in Files.filesnew)
            {
                if (fileProperty.fileInfo.filename.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
                {
                    fileProperties = fileProperty;
                    break;
                }
            }
            return fileProperties;
        }

        /// <summary>
        /// Enables or disables every pre-check control, including the hidden registry boxes, so
        /// whichever set the type combo shows is ready to use.
        /// </summary>
        private void PreExecutionCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (PreExecutionCheckbox.Checked)
            {
                PreExecutionCheckFailure.Enabled = true;
                PreExecutionComboBox.Enabled = true;
                PreExecutionPath.Enabled = true;
                // Focus has no effect on a hidden control. Calling it on both the path box and the
                // registry key box means the visible one ends up focused.
                PreExecutionPath.Focus();
                PreRegistryKey.Enabled = true;
                PreRegistryKey.Focus();
                PreValueName.Enabled = true;
                PreValueData.Enabled = true;
            }
            else
            {
                PreExecutionComboBox.Enabled = false;
                PreExecutionCheckFailure.Enabled = false;
                PreExecutionPath.Enabled = false;
                PreRegistryKey.Enabled = false;
                PreValueName.Enabled = false;
                PreValueData.Enabled = false;
            }
        }

        /// <summary>
        /// If an entry is saved, the controls are reloaded from it. Otherwise every input is
        /// cleared back to the defaults of a new file.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            if (CheckIfFileExists(nameOfCurrentFile) != null)
            {
                UpdateStoredProperties(nameOfCurrentFile);
            }
            else
            {
                // Unchecking fires PreExecutionCheckbox_CheckedChanged, which disables the
                // pre-check controls. The same happens for the post checkbox below.
                PreExecutionCheckbox.Checked = false;
                PreExecutionComboBox.SelectedIndex = 0;
                PreExecutionCheckFailure.SelectedIndex = 0;
                PreExecutionPath.Text = "";
                PreRegistryKey.Text = "";
                PreValueName.Text = "";
                PreValueData.Text = "";

                PostExecutionCheckbox.Checked = false;
                PostExecutionComboBox.SelectedIndex = 0;
                PostExecutionCheckFailure.SelectedIndex = 0;
                PostExecutionPath.Text = "";
                PostRegistryKey.Text = "";
                PostValueName.Text = "";
                PostValueData.Text = "";

                CommandLineArgumentCheck.Checked = false;
                CommandLineArguments.Text = "";

                // Device Level is the default context, matching the designer and the no-entry
                // branch of UpdateStoredProperties.
                DeviceLevel.Checked = true;
            }
        }

        /// <summary>
        /// This does the same as PreExecutionCheckbox_CheckedChanged, for the post-check controls
        /// and its focus order.
        /// </summary>
        private void PostExecutionCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (PostExecutionCheckbox.Checked)
            {
                PostExecutionCheckFailure.Enabled = true;
                PostExecutionComboBox.Enabled = true;
                PostExecutionPath.Enabled = true;
                PostExecutionPath.Focus();
                PostRegistryKey.Enabled = true;
                PostRegistryKey.Focus();
                PostValueName.Enabled = true;
                PostValueData.Enabled = true;
            }
            else
            {
                PostExecutionComboBox.Enabled = false;
                PostExecutionCheckFailure.Enabled = false;
                PostExecutionPath.Enabled = false;
                PostRegistryKey.Enabled = false;
                PostValueName.Enabled = false;
                PostValueData.Enabled = false;
            }
        }

        /// <summary>
        /// The arguments box is usable only while its checkbox is checked, and it takes focus when
        /// the box is checked.
        /// </summary>
        private void CommandLineArgumentCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (CommandLineArgumentCheck.Checked)
            {
                CommandLineArguments.Enabled = true;
                CommandLineArguments.Focus();
            }
            else
            {
                CommandLineArguments.Enabled = false;
            }
        }

        private void UserLevel_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each hover handler sets the tooltip to the box's text at the moment of hovering. This
        /// lets a user read the full value of the narrow 80-pixel registry boxes and other clipped
        /// inputs.
        /// </summary>
        private void PreRegistryKey_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(PreRegistryKey, PreRegistryKey.Text);
        }

        private void PreValueName_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(PreValueName, PreValueName.Text);
        }

        private void PreValueData_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(PreValueData, PreValueData.Text);
        }

        private void PostRegistryKey_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(PostRegistryKey, PostRegistryKey.Text);
        }

        private void PostValueName_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(PostValueName, PostValueName.Text);
        }

        private void PostValueData_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(PostValueData, PostValueData.Text);
        }

        private void PreExecutionPath_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(PreExecutionPath, PreExecutionPath.Text);
        }

        private void PostExecutionPath_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(PostExecutionPath, PostExecutionPath.Text);
        }

        private void CommandLineArguments_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(CommandLineArguments, CommandLineArguments.Text);
        }

        /// <summary>
        /// When the box is empty, this shows the field's name for one second at the box's top-left
        /// corner, because the three narrow registry boxes have no labels. The form's toolTip1, which
        /// also shows the hover text, shows it, so no ToolTip is made on each entry.
        /// </summary>
        private void PreRegistryKey_Enter(object sender, EventArgs e)
        {
            if(string.IsNullOrWhiteSpace(PreRegistryKey.Text))
            {
                toolTip1.Show("Registry Key", PreRegistryKey, 0, 0, Constants.VISIBLE_TIME_FOR_TOOLTIP);
            }
        }
        /// <summary>
        /// This follows the PreRegistryKey_Enter pattern, with the label "Value Name".
        /// </summary>
        private void PreValueName_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(PreValueName.Text))
            {
                toolTip1.Show("Value Name", PreValueName, 0, 0, Constants.VISIBLE_TIME_FOR_TOOLTIP);
            }
        }
        /// <summary>
        /// This follows the PreRegistryKey_Enter pattern, with the label "Value Data".
        /// </summary>
        private void PreValueData_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(PreValueData.Text))
            {
                toolTip1.Show("Value Data", PreValueData, 0, 0, Constants.VISIBLE_TIME_FOR_TOOLTIP);
            }
        }

        /// <summary>
        /// The post registry boxes use the same enter-time labels as the pre boxes, again only
        /// while the box is blank.
        /// </summary>
        private void PostRegistryKey_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(PostRegistryKey.Text))
            {
                toolTip1.Show("Registry Key", PostRegistryKey, 0, 0, Constants.VISIBLE_TIME_FOR_TOOLTIP);
            }
        }

        private void PostValueName_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(PostValueName.Text))
            {
                toolTip1.Show("Value Name", PostValueName, 0, 0, Constants.VISIBLE_TIME_FOR_TOOLTIP);
            }
        }
        private void PostValueData_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(PostValueData.Text))
            {
                toolTip1.Show("Value Data", PostValueData, 0, 0, Constants.VISIBLE_TIME_FOR_TOOLTIP);
            }
        }

        /// <summary>
        /// components owns toolTip1, which is created with it in InitializeComponent, so disposing
        /// components also disposes the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and places every control. The item order of the combos defines the codes used in
        /// load and save: pre types run 0 File, 1 Folder, 2 Registry, 3 Service; post adds 4
        /// Process Exit Code. Pre has three failure actions and post has two. The registry boxes
        /// start hidden and disabled at the path box's position. All check inputs start disabled,
        /// and Device Level starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesForm));
            this.PreExecutionCheckbox = new System.Windows.Forms.CheckBox();
            this.PostExecutionCheckbox = new System.Windows.Forms.CheckBox();
            this.CommandLineArgumentCheck = new System.Windows.Forms.CheckBox();
            this.CommandLineArguments = new System.Windows.Forms.TextBox();
            this.PreExecutionComboBox = new System.Windows.Forms.ComboBox();
            this.PostExecutionComboBox = new System.Windows.Forms.ComboBox();
            this.PreExecutionPath = new System.Windows.Forms.TextBox();
            this.PostExecutionPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PreExecutionCheckFailure = new System.Windows.Forms.ComboBox();
            this.PostExecutionCheckFailure = new System.Windows.Forms.ComboBox();
            this.ResetButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.PostRegistryKey = new System.Windows.Forms.TextBox();
            this.PostValueName = new System.Windows.Forms.TextBox();
            this.PostValueData = new System.Windows.Forms.TextBox();
            this.PreValueData = new System.Windows.Forms.TextBox();
            this.PreValueName = new System.Windows.Forms.TextBox();
            this.PreRegistryKey = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UserLevel = new System.Windows.Forms.RadioButton();
            this.GlobalCredentials = new System.Windows.Forms.RadioButton();
            this.DeviceLevel = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PreExecutionCheckbox
            // 
            this.PreExecutionCheckbox.AutoSize = true;
            this.PreExecutionCheckbox.Location = new System.Drawing.Point(25, 78);
            this.PreExecutionCheckbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PreExecutionCheckbox.Name = "PreExecutionCheckbox";
            this.PreExecutionCheckbox.Size = new System.Drawing.Size(161, 21);
            this.PreExecutionCheckbox.TabIndex = 1;
            this.PreExecutionCheckbox.Text = "Pre-&Execution Check";
            this.PreExecutionCheckbox.UseVisualStyleBackColor = true;
            this.PreExecutionCheckbox.CheckedChanged += new System.EventHandler(this.PreExecutionCheckbox_CheckedChanged);
            // 
            // PostExecutionCheckbox
            // 
            this.PostExecutionCheckbox.AutoSize = true;
            this.PostExecutionCheckbox.Location = new System.Drawing.Point(25, 130);
            this.PostExecutionCheckbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PostExecutionCheckbox.Name = "PostExecutionCheckbox";
            this.PostExecutionCheckbox.Size = new System.Drawing.Size(167, 21);
            this.PostExecutionCheckbox.TabIndex = 7;
            this.PostExecutionCheckbox.Text = "&Post-Execution Check";
            this.PostExecutionCheckbox.UseVisualStyleBackColor = true;
            this.PostExecutionCheckbox.CheckedChanged += new System.EventHandler(this.PostExecutionCheckbox_CheckedChanged);
            // 
            // CommandLineArgumentCheck
            // 
            this.CommandLineArgumentCheck.AutoSize = true;
            this.CommandLineArgumentCheck.Location = new System.Drawing.Point(25, 180);
            this.CommandLineArgumentCheck.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.CommandLineArgumentCheck.Name = "CommandLineArgumentCheck";
            this.CommandLineArgumentCheck.Size = new System.Drawing.Size(196, 21);
            this.CommandLineArgumentCheck.TabIndex = 13;
            this.CommandLineArgumentCheck.Text = "Command &Line Arguments";
            this.CommandLineArgumentCheck.UseVisualStyleBackColor = true;
            this.CommandLineArgumentCheck.CheckedChanged += new System.EventHandler(this.CommandLineArgumentCheck_CheckedChanged);
            // 
            // CommandLineArguments
            // 
            this.CommandLineArguments.Enabled = false;
            this.CommandLineArguments.Location = new System.Drawing.Point(227, 178);
            this.CommandLineArguments.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.CommandLineArguments.Name = "CommandLineArguments";
            this.CommandLineArguments.Size = new System.Drawing.Size(411, 22);
            this.CommandLineArguments.TabIndex = 14;
            this.CommandLineArguments.MouseHover += new System.EventHandler(this.CommandLineArguments_MouseHover);
            // 
            // PreExecutionComboBox
            // 
            this.PreExecutionComboBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.PreExecutionComboBox.DisplayMember = "File Exists";
            this.PreExecutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PreExecutionComboBox.Enabled = false;
            this.PreExecutionComboBox.Items.AddRange(new object[] {
            "File Exists",
            "Folder Exists",
            "Registry Exists",
            "Service Exists"});
            this.PreExecutionComboBox.Location = new System.Drawing.Point(228, 76);
            this.PreExecutionComboBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PreExecutionComboBox.Name = "PreExecutionComboBox";
            this.PreExecutionComboBox.Size = new System.Drawing.Size(143, 24);
            this.PreExecutionComboBox.TabIndex = 2;
            this.PreExecutionComboBox.SelectedIndexChanged += new System.EventHandler(this.PreExecutionComboBox_SelectedIndexChanged);
            // 
            // PostExecutionComboBox
            // 
            this.PostExecutionComboBox.DisplayMember = "File Exists";
            this.PostExecutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PostExecutionComboBox.Enabled = false;
            this.PostExecutionComboBox.Items.AddRange(new object[] {
            "File Exists",
            "Folder Exists",
            "Registry Exists",
            "Service Exists",
            "Process Exit Code"});
            this.PostExecutionComboBox.Location = new System.Drawing.Point(228, 128);
            this.PostExecutionComboBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PostExecutionComboBox.Name = "PostExecutionComboBox";
            this.PostExecutionComboBox.Size = new System.Drawing.Size(143, 24);
            this.PostExecutionComboBox.TabIndex = 8;
            this.PostExecutionComboBox.SelectedIndexChanged += new System.EventHandler(this.PostExecutionComboBox_SelectedIndexChanged);
            // 
            // PreExecutionPath
            // 
            this.PreExecutionPath.Enabled = false;
            this.PreExecutionPath.Location = new System.Drawing.Point(387, 78);
            this.PreExecutionPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PreExecutionPath.Name = "PreExecutionPath";
            this.PreExecutionPath.Size = new System.Drawing.Size(251, 22);
            this.PreExecutionPath.TabIndex = 3;
            this.PreExecutionPath.MouseHover += new System.EventHandler(this.PreExecutionPath_MouseHover);
            // 
            // PostExecutionPath
            // 
            this.PostExecutionPath.Enabled = false;
            this.PostExecutionPath.Location = new System.Drawing.Point(387, 129);
            this.PostExecutionPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PostExecutionPath.Name = "PostExecutionPath";
            this.PostExecutionPath.Size = new System.Drawing.Size(251, 22);
            this.PostExecutionPath.TabIndex = 9;
            this.PostExecutionPath.MouseHover += new System.EventHandler(this.PostExecutionPath_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(644, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Action on Check Failure?";
            // 
            // PreExecutionCheckFailure
            // 
            this.PreExecutionCheckFailure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PreExecutionCheckFailure.Enabled = false;
            this.PreExecutionCheckFailure.FormattingEnabled = true;
            this.PreExecutionCheckFailure.Items.AddRange(new object[] {
            "Continue Execution",
            "Exit Execution",
            "Skip Execution"});
            this.PreExecutionCheckFailure.Location = new System.Drawing.Point(653, 75);
            this.PreExecutionCheckFailure.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PreExecutionCheckFailure.Name = "PreExecutionCheckFailure";
            this.PreExecutionCheckFailure.Size = new System.Drawing.Size(155, 24);
            this.PreExecutionCheckFailure.TabIndex = 6;
            // 
            // PostExecutionCheckFailure
            // 
            this.PostExecutionCheckFailure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PostExecutionCheckFailure.Enabled = false;
            this.PostExecutionCheckFailure.FormattingEnabled = true;
            this.PostExecutionCheckFailure.Items.AddRange(new object[] {
            "Continue Execution",
            "Exit Execution"});
            this.PostExecutionCheckFailure.Location = new System.Drawing.Point(653, 126);
            this.PostExecutionCheckFailure.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PostExecutionCheckFailure.Name = "PostExecutionCheckFailure";
            this.PostExecutionCheckFailure.Size = new System.Drawing.Size(155, 24);
            this.PostExecutionCheckFailure.TabIndex = 12;
            // 
            // ResetButton
            // 
            this.ResetButton.Location = new System.Drawing.Point(296, 341);
            this.ResetButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Size = new System.Drawing.Size(75, 30);
            this.ResetButton.TabIndex = 18;
            this.ResetButton.Text = "&Reset";
            this.ResetButton.UseVisualStyleBackColor = true;
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(429, 341);
            this.SaveButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 30);
            this.SaveButton.TabIndex = 19;
            this.SaveButton.Text = "&Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(557, 341);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 30);
            this.CancelButton.TabIndex = 20;
            this.CancelButton.Text = "&Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // PostRegistryKey
            // 
            this.PostRegistryKey.Enabled = false;
            this.PostRegistryKey.Location = new System.Drawing.Point(387, 130);
            this.PostRegistryKey.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PostRegistryKey.Name = "PostRegistryKey";
            this.PostRegistryKey.Size = new System.Drawing.Size(80, 22);
            this.PostRegistryKey.TabIndex = 9;
            this.PostRegistryKey.Visible = false;
            this.PostRegistryKey.Enter += new System.EventHandler(this.PostRegistryKey_Enter);
            this.PostRegistryKey.MouseHover += new System.EventHandler(this.PostRegistryKey_MouseHover);
            // 
            // PostValueName
            // 
            this.PostValueName.Enabled = false;
            this.PostValueName.Location = new System.Drawing.Point(473, 130);
            this.PostValueName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PostValueName.Name = "PostValueName";
            this.PostValueName.Size = new System.Drawing.Size(80, 22);
            this.PostValueName.TabIndex = 10;
            this.PostValueName.Visible = false;
            this.PostValueName.Enter += new System.EventHandler(this.PostValueName_Enter);
            this.PostValueName.MouseHover += new System.EventHandler(this.PostValueName_MouseHover);
            // 
            // PostValueData
            // 
            this.PostValueData.Enabled = false;
            this.PostValueData.Location = new System.Drawing.Point(559, 129);
            this.PostValueData.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PostValueData.Name = "PostValueData";
            this.PostValueData.Size = new System.Drawing.Size(80, 22);
            this.PostValueData.TabIndex = 11;
            this.PostValueData.Visible = false;
            this.PostValueData.Enter += new System.EventHandler(this.PostValueData_Enter);
            this.PostValueData.MouseHover += new System.EventHandler(this.PostValueData_MouseHover);
            // 
            // PreValueData
            // 
            this.PreValueData.Enabled = false;
            this.PreValueData.Location = new System.Drawing.Point(559, 78);
            this.PreValueData.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PreValueData.Name = "PreValueData";
            this.PreValueData.Size = new System.Drawing.Size(80, 22);
            this.PreValueData.TabIndex = 5;
            this.PreValueData.Visible = false;
            this.PreValueData.Enter += new System.EventHandler(this.PreValueData_Enter);
            this.PreValueData.MouseHover += new System.EventHandler(this.PreValueData_MouseHover);
            // 
            // PreValueName
            // 
            this.PreValueName.Enabled = false;
            this.PreValueName.Location = new System.Drawing.Point(473, 78);
            this.PreValueName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PreValueName.Name = "PreValueName";
            this.PreValueName.Size = new System.Drawing.Size(80, 22);
            this.PreValueName.TabIndex = 4;
            this.PreValueName.Visible = false;
            this.PreValueName.Enter += new System.EventHandler(this.PreValueName_Enter);
            this.PreValueName.MouseHover += new System.EventHandler(this.PreValueName_MouseHover);
            // 
            // PreRegistryKey
            // 
            this.PreRegistryKey.Enabled = false;
            this.PreRegistryKey.Location = new System.Drawing.Point(387, 78);
            this.PreRegistryKey.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PreRegistryKey.MaximumSize = new System.Drawing.Size(80, 22);
            this.PreRegistryKey.MinimumSize = new System.Drawing.Size(80, 22);
            this.PreRegistryKey.Name = "PreRegistryKey";
            this.PreRegistryKey.Size = new System.Drawing.Size(80, 22);
            this.PreRegistryKey.TabIndex = 3;
            this.PreRegistryKey.Visible = false;
            this.PreRegistryKey.Enter += new System.EventHandler(this.PreRegistryKey_Enter);
            this.PreRegistryKey.MouseHover += new System.EventHandler(this.PreRegistryKey_MouseHover);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.UserLevel);
            this.groupBox1.Controls.Add(this.GlobalCredentials);
            this.groupBox1.Controls.Add(this.DeviceLevel);
            this.groupBox1.Location = new System.Drawing.Point(25, 238);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(613, 57);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Execution Context";
            // 
            // UserLevel
            // 
            this.UserLevel.AutoSize = true;
            this.UserLevel.Location = new System.Drawing.Point(237, 22);
            this.UserLevel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.UserLevel.Name = "UserLevel";
            this.UserLevel.Size = new System.Drawing.Size(97, 21);
            this.UserLevel.TabIndex = 17;
            this.UserLevel.Text = "&User Level";
            this.UserLevel.UseVisualStyleBackColor = true;
            this.UserLevel.CheckedChanged += new System.EventHandler(this.UserLevel_CheckedChanged);
            // 
            // GlobalCredentials
            // 
            this.GlobalCredentials.AutoSize = true;
            this.GlobalCredentials.Location = new System.Drawing.Point(461, 22);
            this.GlobalCredentials.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GlobalCredentials.Name = "GlobalCredentials";
            this.GlobalCredentials.Size = new System.Drawing.Size(145, 21);
            this.GlobalCredentials.TabIndex = 16;
            this.GlobalCredentials.Text = "&Global Credentials";
            this.GlobalCredentials.UseVisualStyleBackColor = true;
            // 
            // DeviceLevel
            // 
            this.DeviceLevel.AutoSize = true;
            this.DeviceLevel.Checked = true;
            this.DeviceLevel.Location = new System.Drawing.Point(5, 22);
            this.DeviceLevel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.DeviceLevel.Name = "DeviceLevel";
            this.DeviceLevel.Size = new System.Drawing.Size(110, 21);
            this.DeviceLevel.TabIndex = 15;
            this.DeviceLevel.TabStop = true;
            this.DeviceLevel.Text = "&Device Level";
            this.DeviceLevel.UseVisualStyleBackColor = true;
            // 
            // PropertiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(835, 409);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.PreRegistryKey);
            this.Controls.Add(this.PreValueName);
            this.Controls.Add(this.PreValueData);
            this.Controls.Add(this.PostValueData);
            this.Controls.Add(this.PostValueName);
            this.Controls.Add(this.PostRegistryKey);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.PostExecutionCheckFailure);
            this.Controls.Add(this.PreExecutionCheckFailure);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PostExecutionPath);
            this.Controls.Add(this.PreExecutionPath);
            this.Controls.Add(this.PostExecutionComboBox);
            this.Controls.Add(this.PreExecutionComboBox);
            this.Controls.Add(this.CommandLineArguments);
            this.Controls.Add(this.CommandLineArgumentCheck);
            this.Controls.Add(this.PostExecutionCheckbox);
            this.Controls.Add(this.PreExecutionCheckbox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.Name = "PropertiesForm";
            this.Text = "Properties";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
