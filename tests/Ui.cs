using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share Files.filesnew and one display: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelmeTor.Tests
{
    /// <summary>
    /// Reaches the forms' own controls, and reads and closes the modal windows they open.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs the action and returns the text of the modal form of that type that it opens (the
        /// message of a message box), closing it; null when none opens.
        /// </summary>
        public static string TextOfModal(string typeName, Action action)
        {
            string text = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName);
                    if (form == null)
                    {
                        return;
                    }
                    timer.Stop();
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    text = message != null ? (string)message.GetValue(form) : form.Text;
                    form.Close();
                };
                timer.Start();
                action();
            }
            return text;
        }

        public static string NewFile(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "selmetor-tests");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, "echo test");
            return path;
        }
    }
}
