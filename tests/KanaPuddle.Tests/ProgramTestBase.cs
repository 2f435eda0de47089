using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelvoTro.KanaPuddle.Tests
{
    /// <summary>
    /// Each test runs in a new working folder, where players.xml, the high score file and the
    /// program's .config (a copy of App.config) are written.
    /// </summary>
    public abstract class ProgramTestBase : IDisposable
    {
        protected readonly string folder;
        private readonly string previousFolder;

        static ProgramTestBase()
        {
            // A failed assertion inside a step then reaches the test instead of Mono's error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        protected ProgramTestBase()
        {
            folder = Path.Combine(Path.GetTempPath(), "KanaPuddle.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            previousFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            foreach (Form form in OpenForms())
                form.Dispose();

            Environment.CurrentDirectory = previousFolder;
            Directory.Delete(folder, true);
        }

        protected static string BinFolder
        {
            get { return Path.GetDirectoryName(typeof(ProgramTestBase).Assembly.Location); }
        }

        protected string ConfigFileName
        {
            get { return Path.Combine(folder, "KanaPuddle.exe.config"); }
        }

        /// <summary>
        /// Opens the program's App.config, copied into the working folder on the first call with
        /// the given kana font and rain drop order.
        /// </summary>
        protected Configuration OpenConfig(string kanaFont = "IPAGothic", params string[] rainDropsOrder)
        {
            if (!File.Exists(ConfigFileName))
            {
                string order = string.Empty;
                foreach (string name in rainDropsOrder)
                    order += "<add value=\"" + name + "\" />";

                string text = File.ReadAllText(Path.Combine(BinFolder, "KanaPuddle.config"))
                    .Replace("kanaFont=\"IPAGothic\"", "kanaFont=\"" + kanaFont + "\"")
                    .Replace("<rainDropsOrder />", "<rainDropsOrder>" + order + "</rainDropsOrder>");
                File.WriteAllText(ConfigFileName, text);
            }

            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = ConfigFileName;
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Builds the main window as Program.Main does, without running its message loop.
        /// </summary>
        internal FormKanaPuddle StartProgram()
        {
            return new FormKanaPuddle(OpenConfig(), KanaRepository.Create(), new RainDropProvider());
        }

        internal static KanaPuddlePresenter Presenter(FormKanaPuddle form)
        {
            return Field<KanaPuddlePresenter>(form, "presenter");
        }

        protected static T Field<T>(object target, string name)
        {
            return (T) target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        protected static void Call(object target, Type type, string method, params object[] arguments)
        {
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }

        protected static string MessageText(Form messageBox)
        {
            return Field<string>(messageBox, "msgbox_text");
        }

        protected static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            return forms;
        }

        /// <summary>
        /// Runs action, then the message queue; each modal window they open, message boxes
        /// included, is handed in turn to the next step, which must close it (a message box under
        /// Mono only by its DialogResult). Windows open before are left alone; one more than the
        /// steps is closed and fails the test. A step that opens a
        /// modal window itself handles it with a WhileModal of its own. Fails unless every step
        /// ran.
        /// </summary>
        protected static void WhileModal(Action action, params Action<Form>[] steps)
        {
            int next = 0;
            List<Form> seen = OpenForms();
            string unexpected = null;

            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form form in OpenForms())
                    {
                        if (form.Modal && form.Visible && !seen.Contains(form))
                        {
                            seen.Add(form);
                            if (next < steps.Length)
                            {
                                steps[next++](form);
                            }
                            else
                            {
                                unexpected = form.Text;
                                form.DialogResult = DialogResult.Cancel;
                            }
                            return;
                        }
                    }
                };
                timer.Start();
                action();

                // Events posted by the action, such as Shown, run while the queue is pumped.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (next < steps.Length && DateTime.Now < end)
                    Application.DoEvents();
            }

            Assert.Equal(steps.Length, next);
            Assert.Null(unexpected);
        }

        protected static Action<Form> Answer(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        /// <summary>
        /// Creates the player in the profile dialog opened from the menu, and selects it.
        /// </summary>
        internal static void ChoosePlayer(FormKanaPuddle form, string name)
        {
            WhileModal(() => Field<ToolStripMenuItem>(form, "menuItemSelectPlayer").PerformClick(),
                       dialog =>
                       {
                           Field<TextBox>(dialog, "textBoxNewProfile").Text = name;
                           Field<Button>(dialog, "buttonCreate").PerformClick();
                           Field<Button>(dialog, "buttonSelect").PerformClick();
                       });
        }

        internal static ToolStripItem RainDropItem(FormKanaPuddle form, string name)
        {
            foreach (ToolStripItem item in Field<ToolStripMenuItem>(form, "menuItemGame").DropDownItems)
            {
                if (item.Tag is IRainDrop && item.Text == name)
                    return item;
            }

            return null;
        }
    }
}
