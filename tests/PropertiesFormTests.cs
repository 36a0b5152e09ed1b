/*
 * Drives the main window and the Properties dialog through their private controls, reached by
 * reflection, and checks what Save stores in the static Files.filesnew list and which message it
 * shows. Each test opens a MimeTro on a real temp file, sets the row's Execute cell, and shows a
 * PropertiesForm on that row so the test can keep changing its controls. Saved reads the stored
 * entry back, and reopening checks that it reloads. Check indexes: 0 file, 1 folder, 2 registry, 3
 * service, 4 exit code; failure actions: 0 continue, 1 exit, 2 skip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Helper;
using Xunit;

namespace SelmeTor.Tests
{
    /// <summary>
    /// The main window and the Properties dialog, driven through their own controls as a user would.
    /// </summary>
    public class PropertiesFormTests : IDisposable
    {
        const string FileName = "app.exe";
        readonly List<Form> mainWindows = new List<Form>();
        PropertiesForm dialog;

        public PropertiesFormTests()
        {
            // The list, the flag and the username are static, so they outlive each test instance
            // and are reset before every test.
            Files.filesnew.Clear();
            MimeTro.GlobalCredentialsIsCheckedFlag = 0;
            PropertiesForm.username = string.Empty;
        }

        public void Dispose()
        {
            mainWindows.ForEach(form => form.Dispose());
        }

        /// <summary>
        /// Opens the dialog of a file's row in the main window, as its Properties button does, with
        /// the row's Execute box ticked or not.
        /// </summary>
        void Open(bool execute = false)
        {
            // Ui.NewFile writes a real file so the grid has a row to show; the entry is later
            // looked up by its bare name, app.exe.
            MimeTro main = new MimeTro(new[] { Ui.NewFile(FileName) });
            mainWindows.Add(main);
            main.Show();
            DataGridViewRow row = Ui.Get<DataGridView>(main, "FilesGrid").Rows[0];
            // Set before the dialog is built, because the saved Execute value is taken from this
            // row.
            row.Cells[Constants.DATA_GRID_COLUMN_EXECUTE].Value = execute;
            dialog = new PropertiesForm(row);
            // Show rather than ShowDialog, so the call returns and the test can go on driving the
            // dialog.
            dialog.Show();
        }

        T Control<T>(string name)
        {
            return Ui.Get<T>(dialog, name);
        }

        void Set(string checkBox, string comboBox, int type, string textBox, string text, string failureBox, int action)
        {
            Control<CheckBox>(checkBox).Checked = true;
            Control<ComboBox>(comboBox).SelectedIndex = type;
            Control<TextBox>(textBox).Text = text;
            Control<ComboBox>(failureBox).SelectedIndex = action;
        }

        void SetPre(int type, string text, int action = 0)
        {
            // A registry check (index 2) takes its key in PreRegistryKey; every other type uses
            // PreExecutionPath.
            Set("PreExecutionCheckbox", "PreExecutionComboBox", type, type == 2 ? "PreRegistryKey" : "PreExecutionPath", text, "PreExecutionCheckFailure", action);
        }

        void SetPost(int type, string text, int action = 0)
        {
            Set("PostExecutionCheckbox", "PostExecutionComboBox", type, type == 2 ? "PostRegistryKey" : "PostExecutionPath", text, "PostExecutionCheckFailure", action);
        }

        /// <summary>
        /// Clicks Save and returns the message it shows, or null when it shows none.
        /// </summary>
        string Save()
        {
            // The timer in TextOfModal only ticks while a modal loop pumps messages, so a click
            // that opens no message box returns null at once.
            return Ui.TextOfModal("MessageBoxForm", Control<Button>("SaveButton").PerformClick);
        }

        static FileProperties Saved
        {
            // Looks the entry up by the bare file name; null while nothing has been saved for it.
            get { return PropertiesForm.CheckIfFileExists(FileName); }
        }

        static object Field(object owner, string name)
        {
            // Reads a public field by name, so one theory row can pick fileType, folderType and
            // the like.
            return owner.GetType().GetField(name).GetValue(owner);
        }

        [Fact]
        public void MainWindow_ListsTheFiles_AndOpensPropertiesOnlyForOneSelectedRow()
        {
            MimeTro main = new MimeTro(new[] { Ui.NewFile("app.exe"), Ui.NewFile("setup.cmd") });
            mainWindows.Add(main);
            main.Show();
            DataGridView grid = Ui.Get<DataGridView>(main, "FilesGrid");
            Button properties = Ui.Get<Button>(main, "PropertiesButton");
            Assert.Equal(new object[] { "app.exe", "setup.cmd" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[Constants.DATA_GRID_COLUMN_FILENAME].Value));

            grid.ClearSelection();
            grid.Rows[1].Selected = true;
            // Here the dialog opens modally; it has no msgbox_text field, so TextOfModal returns
            // its title, which quotes the selected row's name.
            Assert.Equal("\"setup.cmd\" Properties", Ui.TextOfModal("PropertiesForm", properties.PerformClick));

            grid.ClearSelection();
            // No selection, and below all rows selected, both give the same message instead of a
            // dialog.
            Assert.Equal("Please select a single row to start the task.", Ui.TextOfModal("MessageBoxForm", properties.PerformClick));
            grid.SelectAll();
            Assert.Equal("Please select a single row to start the task.", Ui.TextOfModal("MessageBoxForm", properties.PerformClick));
        }

        [Fact]
        public void NewFile_OpensWithDefaults_AndASavedEntryReopensWithItsValues()
        {
            Open(execute: true);
            // A new file starts with File Exists and Continue Execution on the check controls, and
            // with the device-level context.
            Assert.Equal("File Exists", Control<ComboBox>("PreExecutionComboBox").Text);
            Assert.Equal("Continue Execution", Control<ComboBox>("PreExecutionCheckFailure").Text);
            Assert.Equal("File Exists", Control<ComboBox>("PostExecutionComboBox").Text);
            Assert.True(Control<RadioButton>("DeviceLevel").Checked);

            SetPre(2, @"HKLM\Software\App", 2);
            Control<TextBox>("PreValueName").Text = "Version";
            Control<TextBox>("PreValueData").Text = "1.0";
            // Post check 4 is the process exit code, whose value goes in the same
            // PostExecutionPath box; action 1 is Exit Execution.
            SetPost(4, "3", 1);
            Control<CheckBox>("CommandLineArgumentCheck").Checked = true;
            Control<TextBox>("CommandLineArguments").Text = "/quiet";
            Control<RadioButton>("UserLevel").Checked = true;
            Assert.Null(Save());
            // Execute comes from the row's ticked box, not from any dialog control.
            Assert.True(Saved.Execute);

            // A second window and dialog on the same file name must load every saved value back.
            Open();
            Assert.True(Control<CheckBox>("PreExecutionCheckbox").Checked);
            Assert.Equal("Registry Exists", Control<ComboBox>("PreExecutionComboBox").Text);
            Assert.Equal(new[] { @"HKLM\Software\App", "Version", "1.0" }, new[] { "PreRegistryKey", "PreValueName", "PreValueData" }.Select(box => Control<TextBox>(box).Text));
            Assert.Equal("Skip Execution", Control<ComboBox>("PreExecutionCheckFailure").Text);
            Assert.Equal("Process Exit Code", Control<ComboBox>("PostExecutionComboBox").Text);
            Assert.Equal("3", Control<TextBox>("PostExecutionPath").Text);
            Assert.Equal("Exit Execution", Control<ComboBox>("PostExecutionCheckFailure").Text);
            Assert.Equal("/quiet", Control<TextBox>("CommandLineArguments").Text);
            Assert.True(Control<RadioButton>("UserLevel").Checked);
        }

        /// <summary>
        /// Two trailing spaces are added to each value; the saved field and the reloaded box both
        /// hold it trimmed, and all three types reload into PreExecutionPath.
        /// </summary>
        [Theory]
        [InlineData(0, "fileType", "FilePath", @"C:\Temp\app.exe", 2)]
        [InlineData(1, "folderType", "FolderPath", @"C:\Program Files\App", 1)]
        [InlineData(3, "serviceType", "ServiceName", "Spooler", 0)]
        public void PreExecutionCheck_IsSavedWithItsAction_AndReopens(int type, string check, string field, string value, int action)
        {
            Open();
            SetPre(type, value + "  ", action);
            Assert.Null(Save());
            object saved = Field(Saved.preCheck, check);
            Assert.Equal(value, Field(saved, field));
            Assert.Equal(action, Field(saved, "ActionOnCheckFailure"));

            Open();
            Assert.Equal(type, Control<ComboBox>("PreExecutionComboBox").SelectedIndex);
            Assert.Equal(value, Control<TextBox>("PreExecutionPath").Text);
            Assert.Equal(action, Control<ComboBox>("PreExecutionCheckFailure").SelectedIndex);
        }

        /// <summary>
        /// Each case is refused with its own message and leaves no entry: empty or whitespace
        /// values, a drive-relative path, a '|' in a folder path, a '&amp;' in a service name, and
        /// an unknown service.
        /// </summary>
        [Theory]
        [InlineData(0, "", "File path cannot be empty.")]
        [InlineData(0, "C:Temp", "File C:Temp doesn't exist.\nPlease select a valid file path.")]
        [InlineData(1, " ", "Folder path cannot be empty.")]
        [InlineData(1, @"C:\a|b", "Folder C:\\a|b doesn't exist.\nPlease select a valid folder path.")]
        [InlineData(3, "", "Service Name cannot be empty.")]
        [InlineData(3, "svc&co", "Service svc&co doesn't exist.\nPlease provide a valid service.")]
        [InlineData(3, "Spoooooler", "Service Spoooooler doesn't exist.\nPlease provide a valid service.")]
        [InlineData(2, "", "Registry Key cannot be empty.")]
        public void PreExecutionCheck_EmptyOrInvalid_ShowsItsMessageAndStoresNothing(int type, string text, string message)
        {
            Open();
            SetPre(type, text);
            Assert.Equal(message, Save());
            Assert.Null(Saved);
        }

        [Fact]
        public void RegistryCheck_KeepsDataOnlyWithAValueName_AndDropsAKeyWithForbiddenCharacters()
        {
            Open();
            // The key holds a '<'; data without a value name is refused first.
            SetPre(2, "HKLM\\Soft<ware");
            Control<TextBox>("PreValueData").Text = "1.0";
            Assert.Equal("ValueName cannot be empty!", Save());
            Assert.Null(Saved);

            Control<TextBox>("PreValueName").Text = "Version";
            // Once a value name is given the save goes through, but the key with '<' is stored as
            // null while the name and data are kept.
            Assert.Null(Save());
            RegistryType registry = Saved.preCheck.registryType;
            Assert.Null(registry.RegistryKey);
            Assert.Equal("Version", registry.ValueName);
            Assert.Equal("1.0", registry.ValueData);
        }

        /// <summary>
        /// Every post check type, registry included, is saved with action 1 and reopens on its type
        /// with Exit Execution.
        /// </summary>
        [Theory]
        [InlineData(0, "fileType", "FilePath", @"C:\Temp\done.txt")]
        [InlineData(1, "folderType", "FolderPath", @"C:\Program Files\App")]
        [InlineData(2, "registryType", "RegistryKey", @"HKLM\Software\App")]
        [InlineData(3, "serviceType", "ServiceName", "Spooler")]
        public void PostExecutionCheck_IsSavedWithItsAction(int type, string check, string field, string value)
        {
            Open();
            SetPost(type, value, 1);
            Assert.Null(Save());
            object saved = Field(Saved.postCheck, check);
            Assert.Equal(value, Field(saved, field));
            Assert.Equal(1, Field(saved, "ActionOnCheckFailure"));

            Open();
            Assert.Equal(type, Control<ComboBox>("PostExecutionComboBox").SelectedIndex);
            Assert.Equal("Exit Execution", Control<ComboBox>("PostExecutionCheckFailure").Text);
        }

        [Fact]
        public void ProcessExitCode_StartsAtZero_AndOnlyAValidNumberIsSaved()
        {
            Open();
            Control<CheckBox>("PostExecutionCheckbox").Checked = true;
            Control<ComboBox>("PostExecutionComboBox").SelectedIndex = 4;
            // Choosing the process exit code type fills the box with 0.
            Assert.Equal("0", Control<TextBox>("PostExecutionPath").Text);

            Control<TextBox>("PostExecutionPath").Text = "";
            Assert.Equal("Process Execution Exit Code cannot be empty", Save());
            // Letters and a five-digit value are both refused as not a valid number, and none of
            // the refused clicks stores an entry.
            foreach (string invalid in new[] { "abc", "10000" })
            {
                Control<TextBox>("PostExecutionPath").Text = invalid;
                Assert.Equal("Provided Process Execution Exit Code is not a valid number. Please provide a valid number.", Save());
            }
            Assert.Null(Saved);

            // Surrounding spaces are trimmed and a negative code is accepted; the failure box was
            // left at its default, Continue (0).
            Control<TextBox>("PostExecutionPath").Text = " -1 ";
            Assert.Null(Save());
            Assert.Equal(-1, Saved.postCheck.processExitCode.ExitCodeValue);
            Assert.Equal(0, Saved.postCheck.processExitCode.ActionOnCheckFailure);
        }

        [Fact]
        public void CommandLineArguments_AreSavedAsTyped_AndEmptyOnesAreRefused()
        {
            Open();
            Control<CheckBox>("CommandLineArgumentCheck").Checked = true;
            Control<TextBox>("CommandLineArguments").Text = "  ";
            Assert.Equal("Command line arguments cannot be empty.", Save());
            Assert.Null(Saved);

            // Unlike the check values, arguments are stored untrimmed with their inner spaces,
            // while whitespace alone was refused.
            Control<TextBox>("CommandLineArguments").Text = " /s  /q ";
            Assert.Null(Save());
            Assert.Equal(" /s  /q ", Saved.commandLineArguments.CommandLineArgument);
        }

        /// <summary>
        /// Global credentials, code 1, has its own test because of its warning.
        /// </summary>
        [Theory]
        [InlineData("DeviceLevel", 0)]
        [InlineData("UserLevel", 2)]
        public void ExecutionContext_IsSavedAsItsCode(string radioButton, int code)
        {
            Open();
            Control<RadioButton>(radioButton).Checked = true;
            Assert.Null(Save());
            Assert.Equal(code, Saved.ExecutionContext);
        }

        [Fact]
        public void GlobalCredentials_WithNoUsername_WarnsAndRaisesTheFlag()
        {
            Open();
            Control<RadioButton>("GlobalCredentials").Checked = true;
            // The warning still saves the entry, with context 1, and sets the main window's flag.
            Assert.Equal("EMail, Password and Customer ID are required for the operation to be executed. ProkiTag will be skipped in execution!!", Save());
            Assert.Equal(1, Saved.ExecutionContext);
            Assert.Equal(1, MimeTro.GlobalCredentialsIsCheckedFlag);

            // With a username set, the reopened dialog restores Global Credentials, and saving it
            // again shows nothing and lowers the flag to 0.
            PropertiesForm.username = "admin";
            Open();
            Assert.True(Control<RadioButton>("GlobalCredentials").Checked);
            Assert.Null(Save());
            Assert.Equal(0, MimeTro.GlobalCredentialsIsCheckedFlag);
        }

        [Fact]
        public void Reset_ClearsEveryFieldWithNoEntry_AndReloadsASavedOne()
        {
            Open();
            SetPre(1, @"C:\Temp");
            SetPost(3, "Spooler", 1);
            Control<CheckBox>("CommandLineArgumentCheck").Checked = true;
            Control<TextBox>("CommandLineArguments").Text = "/quiet";
            Control<RadioButton>("UserLevel").Checked = true;
            // With no saved entry, Reset unticks the boxes, empties the texts, sets the post check
            // back to index 0 and returns to device level.
            Control<Button>("ResetButton").PerformClick();
            Assert.DoesNotContain(new[] { "PreExecutionCheckbox", "PostExecutionCheckbox", "CommandLineArgumentCheck" }, box => Control<CheckBox>(box).Checked);
            Assert.All(new[] { "PreExecutionPath", "PostExecutionPath", "CommandLineArguments" }, box => Assert.Equal("", Control<TextBox>(box).Text));
            Assert.Equal(0, Control<ComboBox>("PostExecutionComboBox").SelectedIndex);
            Assert.True(Control<RadioButton>("DeviceLevel").Checked);

            // Once an entry exists, Reset reloads it instead: the folder check, its path, Continue
            // and device level, dropping the unsaved edits.
            SetPre(1, @"C:\Temp\Setup");
            Assert.Null(Save());
            Open();
            SetPre(0, @"C:\Other.exe", 1);
            Control<RadioButton>("UserLevel").Checked = true;
            Control<Button>("ResetButton").PerformClick();
            Assert.Equal("Folder Exists", Control<ComboBox>("PreExecutionComboBox").Text);
            Assert.Equal(@"C:\Temp\Setup", Control<TextBox>("PreExecutionPath").Text);
            Assert.Equal(0, Control<ComboBox>("PreExecutionCheckFailure").SelectedIndex);
            Assert.True(Control<RadioButton>("DeviceLevel").Checked);
        }

        [Fact]
        public void Cancel_DiscardsTheEdits()
        {
            Open();
            SetPre(0, @"C:\Temp\app.exe");
            // Cancel closes and disposes the dialog without storing the check.
            Control<Button>("CancelButton").PerformClick();
            Assert.True(dialog.IsDisposed);
            Assert.Null(Saved);
        }
    }
}
