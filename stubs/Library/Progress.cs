// Stand-in for the maker's shared library, namespace AddinExpress.AddIns.Templates: the progress
// dialogue that runs a long task on a worker thread. That library cannot be had; this is a small
// working replacement written from the add-in's calls.
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace AddinExpress.AddIns.Templates
{
    /// <summary>A task run by ProgressForm.DialogExecuteThread.</summary>
    public delegate void ProgressMethod(ProgressValueArgs e);

    /// <summary>What a task and its progress dialogue share.</summary>
    public class ProgressValueArgs
    {
        /// <summary>The object handed to DialogExecuteThread for the task.</summary>
        public object DataObj { get; set; }

        /// <summary>The line the task shows in the dialogue.</summary>
        public string Text { get; set; }

        /// <summary>Set when the user cancels; the task stops at its next check.</summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A modal dialogue with the task's text, a progress bar and a Cancel button, shown while the
    /// task runs on a worker thread. It closes itself when the task ends.
    /// </summary>
    public class ProgressForm : Form
    {
        private readonly ProgressValueArgs args;
        private readonly Label label;
        private readonly Button buttonCancel;
        private readonly System.Windows.Forms.Timer timer;
        private Thread worker;
        private Exception error;

        private ProgressForm(ProgressValueArgs args, string title)
        {
            this.args = args;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);

            label = new Label { Location = new Point(12, 12), Size = new Size(336, 20), AutoEllipsis = true };
            ProgressBar bar = new ProgressBar { Location = new Point(12, 38), Size = new Size(336, 20), Style = ProgressBarStyle.Marquee };
            buttonCancel = new Button { Text = "Cancel", Location = new Point(273, 72), Size = new Size(75, 26) };
            buttonCancel.Click += (s, e) => { this.args.Cancel = true; buttonCancel.Enabled = false; };
            Controls.AddRange(new Control[] { label, bar, buttonCancel });
            CancelButton = buttonCancel;

            timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += onTick;
        }

        /// <summary>
        /// Runs method with a ProgressValueArgs holding dataObj. With showDialog the method runs on
        /// a worker thread behind the modal dialogue titled title; otherwise it runs directly. An
        /// exception of the method reaches the caller either way.
        /// </summary>
        public static void DialogExecuteThread(ProgressMethod method, bool showDialog, object dataObj, string title)
        {
            ProgressValueArgs args = new ProgressValueArgs { DataObj = dataObj, Text = string.Empty };
            if (!showDialog)
            {
                method(args);
                return;
            }

            using (ProgressForm form = new ProgressForm(args, title))
            {
                form.worker = new Thread(() =>
                {
                    try
                    {
                        method(args);
                    }
                    catch (Exception ex)
                    {
                        form.error = ex;
                    }
                });
                form.worker.IsBackground = true;
                form.worker.Start();
                form.timer.Start();
                form.ShowDialog();
                form.timer.Stop();
                form.worker.Join();
                if (form.error != null)
                    ExceptionDispatchInfo.Capture(form.error).Throw();
            }
        }

        private void onTick(object sender, EventArgs e)
        {
            label.Text = args.Text;
            if (!worker.IsAlive)
                Close();
        }

        /// <summary>Closing the dialogue while the task runs cancels the task instead.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (worker.IsAlive)
            {
                args.Cancel = true;
                buttonCancel.Enabled = false;
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }
}
