using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LB4ModuleInfo;

namespace lorreviacom.Tests.ModuleInfo
{
    /// <summary>
    /// Runs LB4ModuleInfo as its Main does, on a UI thread of its own, and plays the user: it answers the
    /// message boxes FormBase shows (recording their text), picks the file the file dialogs are given and
    /// closes any other dialog (recording its title and labels).
    /// </summary>
    public sealed class ModuleInfoApp : IDisposable
    {
        const BindingFlags c_Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        readonly Thread m_Thread;
        readonly HashSet<Form> m_Handled = new HashSet<Form>();

        /// <summary>The form Main runs (null when it closed at once).</summary>
        public Form1 Form { get; private set; }
        /// <summary>Texts of the message boxes and dialogs seen, in order.</summary>
        public List<string> Messages { get; } = new List<string>();
        /// <summary>Answers to the next message boxes; OK (Yes) once empty.</summary>
        public Queue<DialogResult> Answers { get; } = new Queue<DialogResult>();
        /// <summary>The file the next file dialogs pick; null cancels them.</summary>
        public string DialogFile { get; set; }

        public ModuleInfoApp()
        {
            XDisplay.Ensure();
            MethodInfo wMain = typeof(Form1).Assembly.GetType("LB4ModuleInfo.Program").GetMethod("Main", c_Any);
            m_Thread = new Thread(() => wMain.Invoke(null, null)) { IsBackground = true };
            m_Thread.SetApartmentState(ApartmentState.STA);
            m_Thread.Start();
            // Shown has run once the status bar names the file (or the program has ended).
            Pump(() =>
            {
                if (!m_Thread.IsAlive) return true;
                Form = Form ?? Application.OpenForms.OfType<Form1>().FirstOrDefault();
                if (Form == null || !Form.IsHandleCreated) return false;
                try { return Text("StatusLabel1") != "toolStripStatusLabel1"; }
                catch (Exception e) when (e is InvalidOperationException || e is ObjectDisposedException) { return false; }
            });
        }

        /// <summary>Whether the program is still running.</summary>
        public bool Running { get { return m_Thread.IsAlive; } }

        /// <summary>A control of the form by its field name.</summary>
        public T Control<T>(string inName)
        {
            return (T)typeof(Form1).GetField(inName, c_Any).GetValue(Form);
        }

        /// <summary>Runs a function on the UI thread.</summary>
        public T Ui<T>(Func<T> inFunc)
        {
            return (T)Form.Invoke(inFunc);
        }

        /// <summary>The text of a control or status label, read on the UI thread.</summary>
        public string Text(string inName)
        {
            return Ui(() => Control<object>(inName) is ToolStripItem wItem ? wItem.Text : Control<Control>(inName).Text);
        }

        /// <summary>Sets the text of a control on the UI thread.</summary>
        public void SetText(string inName, string inText)
        {
            Ui(() => Control<Control>(inName).Text = inText);
        }

        /// <summary>Runs an event handler of the form (as a click does) and plays the user until it returns.</summary>
        public void Click(string inHandler)
        {
            MethodInfo wHandler = typeof(Form1).GetMethod(inHandler, c_Any);
            IAsyncResult wResult = Form.BeginInvoke((Action)(() => wHandler.Invoke(Form, new object[] { Form, EventArgs.Empty })));
            Pump(() => wResult.IsCompleted);
            Form.EndInvoke(wResult);
        }

        /// <summary>Waits, answering dialogs, until the condition holds.</summary>
        void Pump(Func<bool> inDone)
        {
            Stopwatch wWatch = Stopwatch.StartNew();
            while (!inDone())
            {
                if (wWatch.Elapsed.TotalSeconds > 30) throw new TimeoutException("LB4ModuleInfo did not answer; seen: " + string.Join(" | ", Messages));
                PlayUser();
                Thread.Sleep(20);
            }
        }

        void PlayUser()
        {
            Form[] wForms;
            try { wForms = Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return; }
            m_Handled.RemoveWhere(f => !f.Visible);
            foreach (Form wForm in wForms)
            {
                if (wForm == Form || !wForm.Visible || !wForm.IsHandleCreated || !m_Handled.Add(wForm)) continue;
                Type wType = wForm.GetType();
                if (wType.Name == "MessageBoxForm")
                {
                    Messages.Add((string)wType.GetField("msgbox_text", c_Any).GetValue(wForm));
                    DialogResult wAnswer = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                    MessageBoxButtons wButtons = (MessageBoxButtons)wType.GetField("msgbox_buttons", c_Any).GetValue(wForm);
                    if (wAnswer == DialogResult.OK && (wButtons == MessageBoxButtons.YesNo || wButtons == MessageBoxButtons.YesNoCancel)) wAnswer = DialogResult.Yes;
                    wForm.BeginInvoke((Action)(() => wForm.DialogResult = wAnswer));
                }
                else if (wType.Name == "DialogForm")
                {
                    FileDialog wDialog = new[] { "openFileDialog1", "openFileDialog2", "saveFileDialog1" }.Select(n => Control<FileDialog>(n))
                        .First(d => typeof(CommonDialog).GetField("form", c_Any).GetValue(d) == wForm);
                    string wFile = DialogFile;
                    wForm.BeginInvoke((Action)(() =>
                    {
                        if (wFile == null)
                        {
                            ((Button)typeof(FileDialog).GetField("cancelButton", c_Any).GetValue(wDialog)).PerformClick();
                            return;
                        }
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", c_Any).GetValue(wDialog)).Text = wFile;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", c_Any).GetValue(wDialog)).PerformClick();
                    }));
                }
                else
                {
                    Messages.Add("[" + wForm.Text + "] " + string.Join(" ", wForm.Controls.OfType<Label>().Select(l => l.Text)));
                    wForm.BeginInvoke((Action)(() => wForm.Close()));
                }
            }
        }

        /// <summary>Closes the program (discarding unsaved edits) and waits for it to end.</summary>
        public void Dispose()
        {
            if (m_Thread.IsAlive && Form != null)
            {
                try { Form.BeginInvoke((Action)(() => Form.Close())); }
                catch (InvalidOperationException) { }
                Answers.Clear();
                Pump(() => !m_Thread.IsAlive);
            }
        }
    }

    /// <summary>
    /// An X display for WinForms: the one DISPLAY names, else an Xvfb started here on a free display number,
    /// ending with its last client (this test process).
    /// </summary>
    static class XDisplay
    {
        static readonly object s_Lock = new object();

        public static void Ensure()
        {
            lock (s_Lock)
            {
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"))) return;
                for (int n = 90; n < 200; n++)
                {
                    if (File.Exists("/tmp/.X" + n + "-lock") || File.Exists("/tmp/.X11-unix/X" + n)) continue;
                    Process wXvfb = Process.Start(new ProcessStartInfo("Xvfb", ":" + n + " -nolisten tcp -terminate -screen 0 1024x768x24") { UseShellExecute = false });
                    AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { wXvfb.Kill(); } catch (Exception) { } };
                    for (int i = 0; i < 100 && !File.Exists("/tmp/.X11-unix/X" + n) && !wXvfb.HasExited; i++) Thread.Sleep(50);
                    if (wXvfb.HasExited) continue;
                    Environment.SetEnvironmentVariable("DISPLAY", ":" + n);
                    return;
                }
                throw new InvalidOperationException("no X display could be started (is Xvfb installed?)");
            }
        }
    }
}
