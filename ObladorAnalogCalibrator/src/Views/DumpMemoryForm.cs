/*
 * Shows a byte stream as a hex dump of 16-bit words and can export it as decimal bytes. If dump is
 * still null when the form appears, a zero-filled stream of the EEPROM data length is used
 * instead.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Oblador.AnalogCalibrator.Views
{
    public partial class DumpMemoryForm : Form
    {
        #region Свойства

        public Stream dump { get; set; }

        #endregion

        public DumpMemoryForm()
        {
            InitializeComponent();
        }

        private void tsmiExport_Click(object sender, EventArgs e)
        {
            var sfd = new SaveFileDialog();
            sfd.FileName = "Data";
            sfd.DefaultExt = ".txt";
            sfd.Filter = "Text documents (.txt)|*.txt";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                var siw = new StreamWriter(sfd.FileName);
                // Displaying the dump leaves the position at the end, so export must rewind first.
                dump.Position = 0;
                for (int i = 0; i < dump.Length; i++)
                    siw.Write(dump.ReadByte().ToString() + " ");
                siw.Close();
            }

            DialogResult = DialogResult.OK;
        }

        private void DumpMemoryForm_Shown(object sender, EventArgs e)
        {
            if (dump == null)
                dump = new MemoryStream(new byte[Oblador.PGASensor.EepromData.EepromDataLength]);
            var br = new BinaryReader(dump);
            dump.Position = 0;
            int i = 0;
            while (dump.Position != dump.Length)
            {
                // i counts words, not bytes, so the ninth word starts a row labelled 0008.
                if (i%8 == 0)
                {
                    rtb.SelectionFont = new Font(rtb.Font, FontStyle.Bold);
                    rtb.AppendText(i.ToString("X4") + ": "); // номер ячейки шестнадцатеричный
                    rtb.SelectionFont = new Font(rtb.Font, FontStyle.Regular);
                }

                // BinaryReader reads little-endian, so bytes 34 12 show as 1234. Each pass takes
                // two bytes, so the loop stops exactly at Length only when the length is even.
                rtb.AppendText(string.Format("{0:X4} ", br.ReadUInt16()));
                if (++i%8 == 0)
                    rtb.AppendText("\r\n");
            }
        }
    }
}
