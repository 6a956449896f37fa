// Stand-in for the maker's Oblador.Controls library (not in this repository): runs a piece of work
// on a background thread while a small modal progress window keeps the UI thread pumping.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Oblador.Controls
{
    /// <summary>
    /// How RunProgressWork ended. The callers name "the work threw" three ways; all three are the
    /// same value.
    /// </summary>
    public enum ProgressWorkResult
    {
        Completed,
        Fail,
        COMPLETED_WITH_ERROR = Fail,
        Exeption = Fail
    }

    public class ProgressWorker
    {
        private Form window;
        private ProgressBar bar;
        private Label stateLabel;

        public ProgressWorker()
        {
            Style = ProgressBarStyle.Blocks;
            startPosition = FormStartPosition.CenterParent;
        }

        public ProgressBarStyle Style { get; set; }
        public bool WorkerSupportsCancellation { get; set; }
        public Form OwnerForm { get; set; }
        public FormStartPosition startPosition { get; set; }
        public int positionTop { get; set; }
        public int positionLeft { get; set; }

        /// <summary>
        /// The exception the last work threw, or null.
        /// </summary>
        public Exception Error { get; private set; }

        /// <summary>
        /// Call from the UI thread. Returns when the work has ended; the window cannot be closed
        /// before that.
        /// </summary>
        public ProgressWorkResult RunProgressWork(DoWorkEventHandler work, string caption)
        {
            Error = null;
            var args = new DoWorkEventArgs(null);
            var result = ProgressWorkResult.Completed;
            bool done = false;
            Form owner = OwnerForm != null && OwnerForm.IsHandleCreated && OwnerForm.Visible ? OwnerForm : null;
            using (Form form = CreateWindow(caption, owner))
            {
                form.FormClosing += (s, e) => e.Cancel = !done;
                form.Shown += (s, e) => new Thread(() =>
                    {
                        try
                        {
                            work(this, args);
                        }
                        catch (Exception ex)
                        {
                            Error = ex;
                            result = ProgressWorkResult.Fail;
                        }
                        done = true;
                        form.BeginInvoke((MethodInvoker)form.Close);
                    }) { IsBackground = true }.Start();
                window = form;
                form.ShowDialog(owner);
                window = null;
            }
            return result;
        }

        /// <summary>
        /// Called from the work: moves the bar to percent and shows state as text.
        /// </summary>
        public void ReportProgress(int percent, object state)
        {
            Form form = window;
            if (form == null || !form.IsHandleCreated) return;
            form.BeginInvoke((MethodInvoker)(() =>
                {
                    bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, percent));
                    if (state != null) stateLabel.Text = state.ToString();
                }));
        }

        private Form CreateWindow(string caption, Form owner)
        {
            var form = new Form
                {
                    Text = caption,
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    ControlBox = false,
                    ShowInTaskbar = false,
                    ClientSize = new Size(320, 64),
                    StartPosition = owner == null && startPosition == FormStartPosition.CenterParent
                                        ? FormStartPosition.CenterScreen : startPosition,
                    Location = new Point(positionLeft, positionTop)
                };
            stateLabel = new Label { Left = 10, Top = 8, Width = 300, Height = 18 };
            bar = new ProgressBar { Left = 10, Top = 30, Width = 300, Height = 22, Style = Style };
            form.Controls.Add(stateLabel);
            form.Controls.Add(bar);
            return form;
        }
    }
}
