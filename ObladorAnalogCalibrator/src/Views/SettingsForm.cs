using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Oblador.AnalogCalibrator.Views
{
    public partial class SettingsForm : Form
    {
        public SettingsForm()
        {
            InitializeComponent();
            // Under Mono the list holds no pseudo-terminals, so a port name can also be typed.
            cbPgaPort.Items.AddRange(SerialPort.GetPortNames());
            cbAgilentPort.Items.AddRange(SerialPort.GetPortNames());
            cbArmType.SelectedIndex = (int) Sets.Default.ArmType;
            cbPgaPort.Text = Sets.Default.PgaPortName;
            cbAgilentPort.Text = Sets.Default.AgilentSets.PortName;
            chbSaveToDb.Checked = Sets.Default.SaveToDb;
            chbEmulator.Checked = Sets.Default.Emulator;
        }

        /// <summary>
        /// Only preselects the bench type in the list; the settings change on OK.
        /// </summary>
        public ArmType SelectedArmType
        {
            set { cbArmType.SelectedIndex = (int) value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sets.Default.ArmType = (ArmType) cbArmType.SelectedIndex;
            Sets.Default.PgaPortName = cbPgaPort.Text.Trim();
            Sets.Default.AgilentSets.PortName = cbAgilentPort.Text.Trim();
            Sets.Default.SaveToDb = chbSaveToDb.Checked;
            Sets.Default.Emulator = chbEmulator.Checked;
            Sets.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
