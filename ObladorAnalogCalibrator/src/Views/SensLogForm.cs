using System.Windows.Forms;
using BaseSensor_ns;

namespace Oblador.AnalogCalibrator.Views
{
    /// <summary>
    /// One row per LogPoint; points 0, 1 and 2 are those of the T0, T1 and T2 buttons of the main
    /// window.
    /// </summary>
    public partial class SensLogForm : Form
    {
        public SensLogForm(LogPoint[] log, uint tpNumber)
        {
            InitializeComponent();
            Text = "Журнал датчика, ТП " + tpNumber;
            dgvLog.Columns.Add("n", "Точка");
            dgvLog.Columns.Add("index", "Индекс T");
            dgvLog.Columns.Add("zero", "Zero DAC");
            dgvLog.Columns.Add("gain", "Gain DAC");
            dgvLog.Columns.Add("setNull", "0 настроен");
            dgvLog.Columns.Add("setRange", "D настроен");
            if (log == null)
                return;
            for (int i = 0; i < log.Length; i++)
                dgvLog.Rows.Add(i, log[i].Index, log[i].ZeroAdjustmentDAC, log[i].GainAdjustmentDAC,
                    log[i].SetNull ? "+" : "-", log[i].SetRange ? "+" : "-");
        }
    }
}
