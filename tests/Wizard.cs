using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using _telveNiaNewUWF;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace telveNiaNewUWF.Tests
{
    /// <summary>
    /// One thin client for a test: a fresh host folder made by stubs/host, set up as stubs/run
    /// does, the real Form1, and a user who answers each dialog in turn.
    /// </summary>
    public sealed class Wizard : IDisposable
    {
        static readonly string Root = FindRoot();
        static readonly string SystemPath = Environment.GetEnvironmentVariable("PATH");
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "uwf-test-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Titles = new List<string>();
        public Form1 Form;
        readonly Queue<string> answers = new Queue<string>();
        readonly Dictionary<Form, int> seen = new Dictionary<Form, int>();
        readonly System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 50 };

        static Wizard()
        {
            // Mono's file dialogs open on the desktop when the folder they were last in is gone.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            // Mono reads the registry's folder once a process.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "uwf-test-registry-" + Process.GetCurrentProcess().Id));
        }

        public Wizard()
        {
            // The host's bin and stubs/bin first, before anything is started: the machine has a real shutdown.
            Environment.SetEnvironmentVariable("PATH", At("bin") + ":" + Path.Combine(Root, "stubs", "bin") + ":" + SystemPath);
            Process.Start(Path.Combine(Root, "stubs", "host"), Dir).WaitForExit();
            Environment.CurrentDirectory = Dir;
            Environment.SetEnvironmentVariable("UWF_STATE", Path.Combine(Dir, "uwf-state"));
            user.Tick += (s, e) => AnswerOpenDialog();
            user.Start();
        }

        /// <summary>Runs a test on a thread of its own, as a program's UI thread.</summary>
        public static void Run(Action<Wizard> test)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var wizard = new Wizard())
                    {
                        test(wizard);
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2)))
            {
                throw new TimeoutException("a dialog was left open");
            }
            if (failure != null)
            {
                throw new Exception(failure.Message, failure);
            }
        }

        /// <summary>Creates and shows Form1 as Program.Main does; its Load hides it to the tray.</summary>
        public void Start(params string[] answers)
        {
            Expect(answers);
            Form = new Form1();
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>The tray's Configuration item, then the tab named.</summary>
        public void Open(string tab)
        {
            Click("configurationToolStripMenuItem");
            Get<TabControl>("UWFControl").SelectedTab = Get<TabPage>(tab);
            Application.DoEvents();
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public string Text(string field)
        {
            return Get<Control>(field).Text;
        }

        public void Enter(string field, string text)
        {
            Get<Control>(field).Text = text;
        }

        public void Pick(string combo, int index)
        {
            Get<ComboBox>(combo).SelectedIndex = index;
        }

        public List<string> Items(string list)
        {
            return Get<ListBox>(list).Items.Cast<string>().ToList();
        }

        /// <summary>Clicks a button or a menu item; each answer given is used by the dialogs it opens.</summary>
        public void Click(string field, params string[] answers)
        {
            Expect(answers);
            object control = Get<object>(field);
            if (control is LinkLabel)
            {
                var link = (LinkLabel)control;
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            }
            else if (control is ToolStripItem)
            {
                ((ToolStripItem)control).PerformClick();
            }
            else
            {
                var button = (Button)control;
                Assert.True(button.CanSelect, field + " is not shown");
                button.PerformClick();
            }
            Application.DoEvents();
            Assert.Empty(this.answers);
        }

        void Expect(string[] answers)
        {
            foreach (string answer in answers)
            {
                this.answers.Enqueue(answer);
            }
        }

        // A message box gets the button of the answer's text; a file dialog gets the answer as its
        // file name. A dialog that no answer is left for, or that lacks the answer's button, is
        // closed, and Titles says so.
        void AnswerOpenDialog()
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
            {
                // A dialog is answered once it has been shown for a few ticks, as a user would.
                int ticks;
                seen.TryGetValue(dialog, out ticks);
                seen[dialog] = ++ticks;
                if (dialog == Form || !dialog.Visible || ticks != 4)
                {
                    continue;
                }
                if (answers.Count == 0)
                {
                    Titles.Add("unanswered: " + dialog.Text);
                    dialog.Close();
                    continue;
                }
                string answer = answers.Dequeue();
                Titles.Add(dialog.Text);
                List<Control> controls = All(dialog).ToList();
                if (answer.Contains("/"))
                {
                    controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = answer;
                    answer = dialog.Text.StartsWith("Save") ? "Save" : "Open";
                }
                Button button = controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                if (button == null)
                {
                    Titles.Add("no " + answer + ": " + dialog.Text);
                    dialog.Close();
                    continue;
                }
                // Posted, so that a dialog the click opens finds this timer free to answer it.
                dialog.BeginInvoke((Action)button.PerformClick);
            }
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child))
                {
                    yield return grandchild;
                }
            }
        }

        public string At(string name)
        {
            return Path.Combine(Dir, name);
        }

        /// <summary>A batch the program keeps in C:\Setup, which is a file of that name here.</summary>
        public string Batch(string name)
        {
            return File.ReadAllText(At(@"C:\Setup\" + name));
        }

        public string State(string name)
        {
            string file = At(Path.Combine("uwf-state", name));
            return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
        }

        public void SetState(string name, string value)
        {
            File.WriteAllText(At(Path.Combine("uwf-state", name)), value);
        }

        public string Launched
        {
            get { return State("launched.log") ?? ""; }
        }

        /// <summary>Makes a stand-in of stubs/bin take this long over the verb named, as a busy thin client would.</summary>
        public void Slow(string program, string verb, int seconds)
        {
            string script = At(Path.Combine("bin", program));
            File.WriteAllText(script, "#!/bin/sh\n[ \"$2\" = \"" + verb + "\" ] && sleep " + seconds + "\nexec \"" + Path.Combine(Root, "stubs", "bin", program) + "\" \"$@\"\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
        }

        /// <summary>Waits for a started batch to leave what it writes.</summary>
        public void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(done());
        }

        public void Dispose()
        {
            user.Stop();
            user.Dispose();
            if (Form != null)
            {
                Form.Dispose();
            }
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Dir, true);
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }
    }
}
