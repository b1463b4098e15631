using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TextToolkit.Tests
{
    /// <summary>
    /// Answers the message boxes that a job shows while it runs, so that a test never waits on a modal window,
    /// and keeps their texts. Other modal forms (the progress form) close themselves when their work ends.
    /// Use: <c>using (var boxes = new ModalWindows(DialogResult.Yes)) { ...job...; } boxes.Texts</c>.
    /// </summary>
    public sealed class ModalWindows : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly DialogResult answer;

        public readonly List<string> Texts = new List<string>();

        public ModalWindows(DialogResult answer = DialogResult.OK)
        {
            this.answer = answer;
            timer.Tick += (s, e) => CloseMessageBoxes();
            timer.Start();
        }

        private void CloseMessageBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form.GetType().Assembly != typeof(Form).Assembly || !form.Visible)
                    continue;
                FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                lock (Texts)
                    Texts.Add(field != null ? (string)field.GetValue(form) : form.Text);
                form.BeginInvoke(new Action(() => form.DialogResult = answer));
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
