/*
 * Checks the main form's jobs on a Pga309Device loaded with a prepared image: whole-image read and
 * write, group mode, erasing, zero reset, one-shot and automatic reads, type matching, settings,
 * dump, info, both logs, offline temperature points, statistics and closing. Image builds that
 * image with BaseMemory's reader set, and the Calibrator hands it to the device, so a read returns
 * the values set in Image. Field, Click, Find, Press and Pump come from CalibrationJobTests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Oblador.AnalogCalibrator;
using Oblador.AnalogCalibrator.Views;
using BaseSensor_ns;
using Oblador.PGASensor;
using Xunit;
using static PgaCalibrator.Tests.CalibrationJobTests;
using LogPoint = BaseSensor_ns.LogPoint;

namespace PgaCalibrator.Tests
{
    /// <summary>
    /// Shares the collection of CalibrationJobTests, so tests of both classes run one after
    /// another.
    /// </summary>
    [Collection("BaseMemory reader")]
    public class CalibratorJobTests
    {
        /// <summary> A calibrated 240-byte image with valid checksums. </summary>
        internal static byte[] Image(uint tp)
        {
            // Image runs before a Calibrator exists, as its argument, so it sets the static reader
            // itself before building the sensor.
            BaseMemory.setReader(new PgaReader());
            // firstkVz 30000 is what ResetZero puts back; OBLADOR13 is the type the sensor-type
            // test matches.
            var s = new PgaSensor(0) { TpNumber = tp, SerialNumber = 7, firstkVz = 30000, Kkvz = 2000, DeviceType = DeviceType.OBLADOR13 };
            for (int i = 0; i < 17; i++)
                s.TempPoints[i] = new TempPoint { Index = (ushort)(100 * i), ZeroAdjustmentDAC = (ushort)(i == 0 ? 30010 : 3), GainAdjustmentDAC = 0x4000 };
            // Reg4 raw value 0x2403, which the info test shows in binary and hex.
            s.Reg4.SetRegister(0x2403);
            // The sensor log test finds this point in its second row.
            s.Log[1] = new LogPoint { Index = 500, ZeroAdjustmentDAC = 31000, GainAdjustmentDAC = 20400, SetRange = true };
            return Pga309Device.ImageOf(s);
        }

        [Fact]
        public void ReadFillsTheSensorTheGridAndTheWorkLog()
        {
            using (var app = new Calibrator(Image(123456)))
            {
                app.Form.ReadAll(true);

                Assert.Empty(app.Messages);
                Assert.Equal(123456u, app.Sensor.TpNumber);
                // readNumTp gives the TP number as an int.
                Assert.Equal(123456, app.Sensor.readNumTp());
                Assert.Equal(3, app.Sensor.CoarseOffset);
                Assert.Equal(123456u, app.Table.Rows[0]["numTP"]);
                // The newest work log entry is the read, with its TP number.
                var logged = app.Log.getLastActions(1).Single();
                Assert.Equal(work.ReadAll, logged.w);
                Assert.Equal(123456, logged.tpNum);
            }
        }

        [Fact]
        public void WriteRefusesTpZeroAndWritesTheWholeImage()
        {
            using (var app = new Calibrator(sensors: 2))
            {
                Assert.Equal(2, app.Table.Rows.Count);
                // Message boxes are answered Ignore.
                app.Answer = DialogResult.Ignore;
                app.Form.WriteAll();
                Assert.Contains("Нету номера ТП", app.Messages.First());

                app.Sensor.TpNumber = 5555;
                app.Sensor.Kkvz = 1999;
                // Cleared so the next empty check covers only the second write and read.
                app.Messages.Clear();
                app.Form.WriteAll();
                app.Form.ReadAll(true);

                Assert.Empty(app.Messages);
                Assert.Equal(5555u, app.Sensor.TpNumber);
                Assert.Equal(1999, app.Sensor.Kkvz);

                // The whole image written becomes what later changes are written against.
                app.Sensor.Kkvz = 1500;
                app.Form.WriteAll();
                app.Sensor.Kkvz = 1999;
                // Against the 1500 baseline, 1999 counts as a change and is written, so the read
                // gives 1999.
                app.Sensor.WriteAllChanges();
                app.Form.ReadAll(true);
                Assert.Equal(1999, app.Sensor.Kkvz);
            }
        }

        [Fact]
        public void GroupModeActsOnEveryEnabledSensor()
        {
            using (var app = new Calibrator(Image(777), sensors: 3))
            {
                var form = typeof(MainForm);
                // Sensor 1 is selected before its menu item is clicked, which leaves it out of the
                // group read.
                app.Call("SelectSensor", 1);
                form.GetMethod("sensToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Form, new object[] { null, EventArgs.Empty });
                ((ToolStripButton)form.GetField("tsbGroupMode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(app.Form)).Checked = true;
                // One device serves every sensor, so sensors 0 and 2 read 777 and sensor 1 keeps
                // TP 0.
                app.Form.ReadAll(true);

                Assert.Equal(new[] { 777u, 0u, 777u }, app.Table.Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToUInt32(r["numTP"])));
            }
        }

        [Fact]
        public void ClearMemoryErasesTheChip()
        {
            using (var app = new Calibrator(Image(4242)))
            {
                app.Form.ReadAll(true);
                // Erases the chip and clears the TP number in the sensor and the table.
                app.Form.dataToZero();

                Assert.Equal(0u, app.Sensor.TpNumber);
                Assert.Equal(0u, app.Table.Rows[0]["numTP"]);
                // The erased chip reads back -1 as TP number and 0xFFFF as kVz.
                Assert.Equal(-1, app.Sensor.readNumTp());
                Assert.Equal(0xFFFF, ((PgaSensor)app.Sensor).readkVz());
            }
        }

        [Fact]
        public void ResetZeroPutsTheFactoryZeroBack()
        {
            using (var app = new Calibrator(Image(4242)))
            {
                app.Form.ReadAll(true);
                // OK confirms the reset.
                app.Answer = DialogResult.OK;
                app.Form.ResetZero();

                Assert.Contains("Восстановление нуля прошло успешно", app.Messages);
                Assert.Equal(30000, ((PgaSensor)app.Sensor).readkVz());
            }
        }

        [Fact]
        public void OneReadShowsTheLiveRegisters()
        {
            using (var app = new Calibrator(Image(4242), tIndex: 1234))
            {
                // The tIndex 1234 given to the device is the first of the three values shown.
                Assert.Equal("1234  0  0", app.Call("View_oneReadClick"));

                // Auto read switched off and on again before its loop has ended goes on reading.
                app.Form.Show();
                var auto = Field<ToolStripButton>(app.Form, "tsbAutoRead");
                var box = Field<ToolStripTextBox>(app.Form, "tstbADCdata");
                // Switching on, off and on quickly means the second start finds the loop still
                // running.
                auto.Checked = true;
                auto.Checked = false;
                auto.Checked = true;
                Pump(1500);
                // Cleared so the wait below sees only new text, showing the loop still reads.
                box.Text = "";
                Pump(3000, () => box.Text != "");
                Assert.Equal("1234  0  0", box.Text);
                auto.Checked = false;
                // Waits for the worker to end before Dispose.
                Pump(3000, () => !Field<System.ComponentModel.BackgroundWorker>(app.Form, "bwAutoRead").IsBusy);
            }
        }

        [Fact]
        public void SensorTypeMustMatchTheReadImage()
        {
            using (var app = new Calibrator(Image(4242)))
            {
                app.Form.ReadAll(true);
                // The combo's items are the calculators, so an index is found by device type.
                var combo = (ToolStripComboBox)typeof(MainForm).GetField("tscbSensorType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(app.Form);
                combo.SelectedIndex = combo.Items.Cast<ICalculator>().ToList().FindIndex(c => c.deviceType == DeviceType.OBLADOR13);
                // OBLADOR13 matches the type in the image, so temperature points can be
                // calculated; OBLADOR15_052 does not.
                Assert.True(app.Form.isCanCalcTempPoints());
                combo.SelectedIndex = combo.Items.Cast<ICalculator>().ToList().FindIndex(c => c.deviceType == DeviceType.OBLADOR15_052);
                Assert.False(app.Form.isCanCalcTempPoints());
            }
        }

        [Fact]
        public void SettingsAreSavedAndUsedAndAnUnreachableAgilentFallsBackToTheManualBench()
        {
            using (var app = new Calibrator())
            using (var other = Pga309Device.Start(Image(999)))
            {
                int shown = 0;
                app.Dialog = f =>
                {
                    // Only the first dialog, the settings, is filled in; the later one is left
                    // open and so cancelled.
                    if (shown++ > 0) return;
                    ((ComboBox)Find(f, "cbArmType")).SelectedIndex = (int)ArmType.Agilent;
                    // Points the PGA port at the second device, which holds TP 999.
                    Find(f, "cbPgaPort").Text = other.PortName;
                    Press(f, "btnOK");
                };
                app.Answer = DialogResult.No;
                Field<ToolStripMenuItem>(app.Form, "настройкаToolStripMenuItem").PerformClick();
                // TP 999 shows that the new port setting is in use.
                app.Form.ReadAll(true);

                var config = File.ReadAllText(Path.Combine(Application.StartupPath, "config.xml"));
                Assert.Contains("<ArmType>Agilent</ArmType>", config);
                Assert.Contains(other.PortName, config);
                // Agilent cannot be initialised, which gives a message, a second dialog and a fall
                // back to the manual bench.
                Assert.Contains("Проблемы с инициализацией Agilent", app.Messages[0]);
                Assert.Equal(2, shown);
                Assert.Equal(ArmType.Manual, Sets.Default.ArmType);
                Assert.Equal(999u, app.Sensor.TpNumber);
            }
        }

        [Fact]
        public void DumpShowsTheReadImageAndExportsItsBytes()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            var image = Image(4242);
            string shown = null;
            using (var app = new Calibrator(image))
            {
                app.Form.ReadAll(true);
                app.Dialog = f =>
                {
                    // The dump form comes first; its export opens a file dialog, handled below.
                    if (f is DumpMemoryForm)
                    {
                        shown = Find(f, "rtb").Text;
                        Field<ToolStripMenuItem>(f, "tsmiExport").PerformClick();
                        return;
                    }
                    // The file dialog form keeps its FileDialog in the private field owner; the
                    // file name and the save button are reached through private FileDialog fields.
                    var dialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
                };
                Click(app, "tsmiDumpMemory_Click");
            }
            try
            {
                // The dump starts with "0000: " and eight 16-bit words, low byte first: bytes
                // 0x34, 0x12 give "1234".
                Assert.StartsWith("0000: " + string.Join(" ", Enumerable.Range(0, 8).Select(w => (image[2 * w] | image[2 * w + 1] << 8).ToString("X4"))), shown);
                // The export is decimal bytes separated by spaces; only the first 0x7C are
                // compared, since the read skips 0x7C to 0x7F.
                Assert.Equal(image.Take(0x7C).Select(b => b.ToString()), File.ReadAllText(file).Split(' ').Take(0x7C));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void InfoShowsTheReadSensor()
        {
            using (var app = new Calibrator(Image(4242)))
            {
                app.Form.ReadAll(true);
                Click(app, "tsmiInfo_Click");
                var info = Find(Field<PgaInfo>(app.Form, "infoForm"), "tbInfo").Text;
                Assert.Contains("Номер ТП - 4242", info);
                Assert.Contains("Значение регистра - b0010 0100 0000 0011 (0x2403)", info);
            }
        }

        [Fact]
        public void SensorLogListsTheFourLogPointsOfTheReadSensor()
        {
            using (var app = new Calibrator(Image(4242)))
            {
                app.Form.ReadAll(true);
                string[][] rows = null;
                app.Dialog = f => rows = ((DataGridView)Find(f, "dgvLog")).Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray()).ToArray();
                Click(app, "tsbSensLog_Click");
                Assert.Equal(4, rows.Length);
                // Row 1 is Log[1] of Image: number, index, both DACs and the two flags as "-" and
                // "+".
                Assert.Equal(new[] { "1", "500", "31000", "20400", "-", "+" }, rows[1]);
            }
        }

        [Fact]
        public void WorkLogFindsTheActionsOfATpNumber()
        {
            using (var app = new Calibrator(Image(4242)))
            {
                app.Form.ReadAll(true);
                // Read then write give two work log entries for 4242.
                app.Form.WriteAll();
                var found = new System.Collections.Generic.List<string[]>();
                app.Dialog = f =>
                {
                    foreach (var tp in new[] { "4242", "999999" })
                    {
                        Find(f, "tbTpNum").Text = tp;
                        Press(f, "btnByTp");
                        found.Add(((DataGridView)Find(f, "dgvActions")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["work"].Value + " " + r.Cells["tpNum"].Value).ToArray());
                    }
                };
                Click(app, "tsmiLogWork_Click");

                // The newer WriteAll is listed first; an unknown TP finds nothing.
                Assert.Equal(new[] { "WriteAll 4242", "ReadAll 4242" }, found[0]);
                Assert.Empty(found[1]);
            }
        }

        [Fact]
        public void TemperaturePointsAreCalculatedFromTheLogOffline()
        {
            using (var app = new Calibrator())
            {
                var log = app.Sensor.Log;
                log[0] = new LogPoint { Index = 100, ZeroAdjustmentDAC = 30000, GainAdjustmentDAC = 20000 };
                log[1] = new LogPoint { Index = 500, ZeroAdjustmentDAC = 31000, GainAdjustmentDAC = 20400 };
                log[2] = new LogPoint { Index = 900, ZeroAdjustmentDAC = 33000, GainAdjustmentDAC = 20800 };
                Click(app, "tsmiCalcTPoints_Click");
                // The form is not modal, so the Dialog hook skips it; the test finds it among the
                // open forms and disposes it.
                using (var f = Application.OpenForms.OfType<CalcTPointsForm>().Single())
                {
                    Find(f, "tbPointsCount").Text = "17";
                    Press(f, "btnCalc");
                    var rows = ((DataGridView)Find(f, "dataGridView1")).Rows.Cast<DataGridViewRow>()
                        .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToInt32(c.Value)).ToArray()).ToArray();

                    Assert.Equal(17, rows.Length);
                    Assert.Equal(20, rows[0][0]);
                    Assert.Equal(980, rows[16][0]);
                    // Row 0 at index 20 lies on a parabola through the three zero values: 30000 −
                    // 2.5 × 80 + 0.003125 × 80 × 480 = 29920; the gains lie on a line of slope 1,
                    // giving 19920.
                    Assert.InRange(rows[0][1], 29919, 29920);
                    Assert.InRange(rows[0][2], 19919, 19920);
                    Assert.InRange(rows[1][1], 239, 240);
                    Assert.InRange(rows[1][2], 255, 256);
                }
            }
        }

        [Fact]
        public void StatisticsShowTheSpreadOfTheLiveTemperatureReading()
        {
            using (var app = new Calibrator(tIndex: 1500))
            {
                string result = null;
                app.Dialog = f =>
                {
                    ((NumericUpDown)Find(f, "nudCount")).Value = 3;
                    Press(f, "btnStart");
                    result = Find(f, "tbResult").Text;
                };
                Click(app, "tsbStatistic_Click");

                // Every reading is 1500, so the values are 1500, 1500, 1500.00 and 0.000; the
                // pattern accepts a comma or a point as decimal separator.
                Assert.Matches(@"TIndex\s+1500\s+1500\s+1500[.,]00\s+0[.,]000", result);
            }
        }

        [Fact]
        public void CloseAsksAboutAnUnsavedProtocolAndKeepsTheSettings()
        {
            using (var app = new Calibrator(null, 2))
            {
                app.Form.Show();
                Field<ToolStripButton>(app.Form, "tsbGroupMode").Checked = true;
                // The offset leaves an unsaved protocol, which Close asks about; No keeps the form
                // open.
                app.Call("offsetZero", 0.25);
                app.Messages.Clear();
                app.Answer = DialogResult.No;
                app.Form.Close();
                Assert.Contains("несохраненный протокол", Assert.Single(app.Messages));
                Assert.True(app.Form.Visible);

                // Set to 1 so the assert below shows closing stores the form's own count of 2 and
                // group mode.
                Sets.Default.SensorsCount = 1;
                app.Answer = DialogResult.Yes;
                app.Form.Close();
                Assert.False(app.Form.Visible);
                Assert.Equal(2, Sets.Default.SensorsCount);
                Assert.True(Sets.Default.groupMode);
            }
        }
    }
}
