using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BaseSensor_ns;

namespace Oblador.AnalogCalibrator.Views
{
    /// <summary>
    /// Lets the operator pick one of several protocol records of the same TP number; OK fills it
    /// into the target sensor. The newest record is preselected.
    /// </summary>
    public partial class RestoreForm : Form
    {
        private readonly List<ISensor> candidates;
        private readonly ISensor target;

        public RestoreForm(List<ISensor> candidates, ISensor target)
        {
            InitializeComponent();
            this.candidates = candidates;
            this.target = target;
            Text = "Восстановление из протокола, ТП " + target.TpNumber;
            foreach (var c in candidates)
                lbRecords.Items.Add(c.dt.ToString("dd.MM.yyyy HH:mm") + "   " + string.Join("   ",
                    c.FirstTestData.Select(r => string.Format("T {0:F1}: U0 {1:F3} Um {2:F3}", r.TemperatureValue, r.U0, r.Um))));
            lbRecords.SelectedIndex = Enumerable.Range(0, candidates.Count).OrderByDescending(i => candidates[i].dt).First();
        }

        /// <summary>
        /// Restore calls this from the progress worker's thread; the dialog is then shown on the
        /// thread of the main window.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            var main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main != null && main.InvokeRequired)
                return (DialogResult) main.Invoke(new Func<DialogResult>(() => base.ShowDialog()));
            return base.ShowDialog();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lbRecords.SelectedIndex < 0)
                return;
            target.FillCurrentSens(candidates[lbRecords.SelectedIndex]);
            DialogResult = DialogResult.OK;
        }
    }
}
