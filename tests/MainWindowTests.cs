using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GALRALIN;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives Form1 as Program.Main builds it. The dialogs that come up (progress windows aside)
    /// are answered from a queue: texts for the dialog's text boxes, then a button's text, or a
    /// file name for a file dialog; with the queue empty, the dialog's last button. The message
    /// boxes' texts are kept.
    /// </summary>
    public abstract class MainWindowTests : IDisposable
    {
        protected Form1 form;
        protected readonly Queue<string> answers = new Queue<string>();
        protected readonly List<string> asked = new List<string>();
        protected readonly List<string> told = new List<string>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        protected void show(bool simCheck)
        {
            // Mono posts the callbacks of every WindowsFormsSynchronizationContext (a
            // BackgroundWorker's completion among them) through one control, made on the first
            // thread that used one; the tests run on several threads: that control is made anew
            // on this test's thread.
            var invoker = new Control();
            invoker.CreateControl();
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, invoker);
            // Mono's file dialogs open in the folder last used, else on the desktop, and refuse a
            // file while that folder is missing (a message box the answering timer can't reach).
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            form = new Form1(simCheck, "en", null, null);
            form.Show();
            timer.Tick += answer;
            timer.Start();
        }

        public virtual void Dispose()
        {
            timer.Dispose();
            form?.Dispose();
        }

        void answer(object sender, EventArgs e)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is progressForm)).ToList())
            {
                asked.Add(dialog.Text);
                var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    told.Add((string)text.GetValue(dialog));
                var buttons = dialog.Controls.OfType<Button>().ToList();
                var boxes = new Queue<TextBoxBase>(dialog.Controls.OfType<TextBoxBase>().Where(b => b.Visible));
                string reply = answers.Count > 0 ? answers.Dequeue() : buttons.Last().Text;
                var fileName = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (fileName != null && !buttons.Any(b => b.Text == reply))
                {
                    fileName.Text = reply;
                    reply = buttons.Any(b => b.Text == "Save") ? "Save" : "Open";
                }
                while (!buttons.Any(b => b.Text == reply))
                {
                    boxes.Dequeue().Text = reply;
                    reply = answers.Dequeue();
                }
                buttons.First(b => b.Text == reply).PerformClick();
            }
        }

        protected T get<T>(string name)
        {
            return form == null ? default(T) : (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected void set(string name, object value)
        {
            typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        protected static void raise(Control control, string onEvent, EventArgs e)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>Clicks the menu item or button, answering the dialogs it brings up with the replies.</summary>
        protected void menu(string item, params string[] replies)
        {
            replying(replies, get<ToolStripItem>(item).PerformClick);
        }

        protected void click(string button, params string[] replies)
        {
            replying(replies, get<Button>(button).PerformClick);
        }

        void replying(string[] replies, Action act)
        {
            foreach (string reply in replies)
                answers.Enqueue(reply);
            act();
            Assert.Empty(answers);
        }
    }
}
