using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Oblador.AnalogCalibrator.Views
{
    /// <summary>
    /// The work log: the last actions or those of one TP number, with the selected action's text
    /// and sensor data, and SeachLogForm to compare it with the other records of its TP.
    /// </summary>
    public partial class LogWorkForm : Form
    {
        private readonly LogWorker lw;
        private Func<List<LogWorkData>> query;

        public LogWorkForm(LogWorker lw)
        {
            InitializeComponent();
            this.lw = lw;
            dgvActions.Columns.Add("id", "Id");
            dgvActions.Columns["id"].Visible = false;
            dgvActions.Columns.Add("date", "Дата");
            dgvActions.Columns.Add("work", "Действие");
            dgvActions.Columns.Add("stateT", "T");
            dgvActions.Columns.Add("tpNum", "ТП");
            ShowActions(() => this.lw.getLastActions((int) nudCount.Value));
        }

        /// <summary>
        /// Presets the TP number box with the current sensor's number.
        /// </summary>
        public SensWorker sw
        {
            set
            {
                try
                {
                    tbTpNum.Text = value.Current.TpNumber.ToString();
                }
                catch
                {
                    // No sensor is selected; the box stays empty.
                }
            }
        }

        private void ShowActions(Func<List<LogWorkData>> q)
        {
            query = q;
            dgvActions.Rows.Clear();
            try
            {
                foreach (var a in q())
                    dgvActions.Rows.Add(a.id, a.date.ToString("dd.MM.yyyy HH:mm:ss"), a.w, a.st, a.tpNum);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            dgvActions_SelectionChanged(dgvActions, EventArgs.Empty);
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            ShowActions(() => lw.getLastActions((int) nudCount.Value));
        }

        private void btnByTp_Click(object sender, EventArgs e)
        {
            int tp;
            if (!int.TryParse(tbTpNum.Text.Trim(), out tp))
            {
                MessageBox.Show("Введите номер ТП", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ShowActions(() => lw.getActionsByNumTp(tp));
        }

        private void dgvActions_SelectionChanged(object sender, EventArgs e)
        {
            // Rows.Add raises this before the new row's values are set; ShowActions calls it again
            // once the list is filled.
            var id = dgvActions.CurrentRow?.Cells["id"].Value;
            tbAction.Text = tbSensData.Text = "";
            if (id == null)
                return;
            try
            {
                tbAction.Lines = lw.viewAction((int) id).Replace("\r\n", "\n").Split('\n');
                tbSensData.Lines = lw.viewSensData((int) id).Replace("\r\n", "\n").Split('\n');
            }
            catch (Exception ex)
            {
                tbAction.Text = ex.Message;
            }
        }

        private void btnCompare_Click(object sender, EventArgs e)
        {
            if (dgvActions.CurrentRow == null)
                return;
            try
            {
                new SeachLogForm(lw, (int) dgvActions.CurrentRow.Cells["tpNum"].Value,
                    (int) dgvActions.CurrentRow.Cells["id"].Value, 0).ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // SeachLogForm queried the log by TP number, which replaced LogWorker's cache that
            // viewAction reads; the list is queried again.
            ShowActions(query);
        }
    }
}
