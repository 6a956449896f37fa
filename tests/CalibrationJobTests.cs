/*
 * Runs the calibration steps of the presenter and main form through a Calibrator and checks what
 * they leave in the sensor, its log points, the presenter's table, the message texts and the chip.
 * A test usually fills the current sensor's first test data with Enter and queues bench readings
 * with Measure or app.Readings. It sets app.Dialog and app.Answer before the call that opens a
 * dialog or message box, then calls a presenter method by name through app.Call or a form handler
 * through Click. Those names are resolved by reflection when the test runs, so a renamed member
 * fails only then. AssertReadBack compares the sensor's image before and after a read from the
 * device.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseSensor_ns;
using Oblador.AnalogCalibrator;
using Oblador.PGASensor;
using Oblador.PGASensor.Registers;
using Xunit;

namespace PgaCalibrator.Tests
{
    /// <summary> Calibration jobs 12-20 on a blank stand-in, first sensor type МИДА-13 4-20 mA. </summary>
    [Collection("BaseMemory reader")]
    public class CalibrationJobTests
    {
        /// <summary> Rtp (Ом), U0, Um (мВ) of a bridge at -40, 20, 80 °C. </summary>
        private static readonly float[,] Bridge = { { 800, -0.5f, 28.7f }, { 1000, 0, 25 }, { 1200, 0.5f, 22.6f } };

        /// <summary>
        /// Fills whichever sensor is current, so after SelectSensor it fills the newly selected
        /// one, and returns that sensor object for later asserts.
        /// </summary>
        private static ISensor Enter(Calibrator app, uint tp, float shift = 0)
        {
            var s = app.Sensor;
            s.TpNumber = tp;
            for (int i = 0; i < 3; i++)
            {
                // Rows 0, 1 and 2 get -40, 20 and 80 °C, matching the rows of Bridge.
                s.FirstTestData[i].TemperatureValue = 60 * i - 40;
                s.FirstTestData[i].Rtp = Bridge[i, 0];
                // The shift is added to both U0 and Um, so the span Um − U0 is unchanged; with
                // shift 0.2, row 1 has U0 0.2 and Um 25.2.
                s.FirstTestData[i].U0 = Bridge[i, 1] + shift;
                s.FirstTestData[i].Um = Bridge[i, 2] + shift;
            }
            return s;
        }

        /// <summary>
        /// Readings are queued before the calls because U0 and Um of sensor 1 take them from
        /// app.Readings in order; the ratiometric test queues four, two per call.
        /// </summary>
        private static void Measure(Calibrator app, params float[] readings)
        {
            foreach (var r in readings)
                app.Readings.Enqueue(r);
            // U0 comes first so the first queued readings go to the zero.
            app.Call("U0", 1);
            app.Call("Um", 1);
        }

        /// <summary> F5 gives back all it reads (PgaReader.ReadAllEeprom skips 0x7C-0x7F, 0xAE-0xBB, 0xCC-0xD7). </summary>
        private static void AssertReadBack(Calibrator app)
        {
            // A function rather than an array, so the second call reads app.Sensor again after
            // ReadAll; the index filter drops the ranges the read skips, which would otherwise
            // differ.
            Func<byte[]> image = () => ((MemoryStream)app.Sensor.getBinaryData()).ToArray()
                .Where((b, i) => !(i >= 0x7C && i < 0x80 || i >= 0xAE && i < 0xBC || i >= 0xCC && i < 0xD8)).ToArray();
            var written = image();
            // ReadAll(true) reloads the sensor from the device, so equality shows every byte
            // outside the skipped ranges reached the chip.
            app.Form.ReadAll(true);
            Assert.Equal(written, image());
        }

        internal static T Field<T>(object o, string name)
        {
            // Only non-public instance fields of the runtime type are found; an unknown name gives
            // null from GetField and the call then throws.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        internal static void Click(Calibrator app, string handler)
        {
            // Invokes a private MainForm handler by name with a null sender and EventArgs.Empty.
            typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Form, new object[] { null, EventArgs.Empty });
        }

        /// <summary> Runs the window's messages for up to ms milliseconds, or until done. </summary>
        internal static void Pump(int ms, Func<bool> done = null)
        {
            // DoEvents lets background-worker callbacks and the Calibrator's timer run on this
            // thread; the 10 ms sleep keeps the loop from spinning. Reaching the deadline is not a
            // failure, the caller asserts afterwards.
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end && (done == null || !done());)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        internal static Control Find(Form f, string name)
        {
            // Searches nested controls too; no match throws on the [0] index.
            return f.Controls.Find(name, true)[0];
        }

        internal static void Press(Form f, params string[] buttons)
        {
            // Buttons are clicked in the given order, so "btnMeas0", "calcZero" measures before
            // calculating.
            foreach (var b in buttons)
                ((Button)Find(f, b)).PerformClick();
        }

        [Fact]
        public void ManualEditTpNumberAndDvStayWithTheirSensor()
        {
            using (var app = new Calibrator(null, 2))
            {
                app.Form.Show();
                var grid = Field<DataGridView>(app.Form, "dataGridView1");
                var tp = Field<TextBox>(app.Form, "textBox1");
                // Edit mode is switched on first, and the BeginEdit assert checks the cell then
                // accepts input.
                Field<ToolStripButton>(app.Form, "tsbEdit").PerformClick();
                // Column 2 of row 0 is U0 of the first test point, as the assert on
                // first.FirstTestData[0].U0 shows.
                grid.CurrentCell = grid[2, 0];
                Assert.True(grid.BeginEdit(true));
                grid.EditingControl.Text = "-0.5";
                grid.EndEdit();
                // Typed without validation; only the switch to sensor 1 can store it on the first
                // sensor.
                tp.Text = "5001";
                var first = app.Sensor;
                app.Call("SelectSensor", 1);
                tp.Text = "5002";
                // For the second sensor the text is committed by validation instead of by a
                // switch.
                app.Form.ValidateChildren();
                Field<CheckBox>(app.Form, "chbDV").Checked = true;
                // Switching away and back checks that DV stays with sensor 1, not only in the
                // check box.
                app.Call("SelectSensor", 0);
                app.Call("SelectSensor", 1);

                Assert.Equal(-0.5f, first.FirstTestData[0].U0);
                Assert.Equal(new[] { 5001u, 5002u }, new[] { first.TpNumber, app.Sensor.TpNumber });
                Assert.Equal(new[] { false, true }, new[] { first.DV || first.isChangedDV, app.Sensor.DV && app.Sensor.isChangedDV });
            }
        }

        [Fact]
        public void FirstTestDataShiftCorrectFillRecalcDvAndReset()
        {
            using (var app = new Calibrator())
            {
                var s = Enter(app, 4711);
                var row = s.FirstTestData[0];
                Func<double[]> u = () => new[] { Math.Round(row.U0, 3), Math.Round(row.Um, 3) };
                // Shifts row 0 by 0.25: U0 -0.5 becomes -0.25 and Um 28.7 becomes 28.95.
                app.Call("offsetZero", 0.25);
                app.Dialog = f => { Find(f, "tbLowD").Text = "1.1"; Press(f, "btnOK"); };
                app.Call("correctDData");
                Assert.Equal(1.1, Sets.Default.correctDLow);
                // Sets.Default outlives the Calibrator, so the factor is put back to 1 for later
                // tests.
                Sets.Default.correctDLow = 1;
                // correctDData scales the span of row 0 by 1.1: -0.25 + (28.95 + 0.25) × 1.1 =
                // 31.87.
                Assert.Equal(new[] { -0.25, 31.87 }, u());
                app.Call("fillTdata", 2);
                Assert.Equal(new[] { 500, -0.75f, 27.75f }, new[] { row.Rtp, row.U0, row.Um });
                // Moves row 0 from -40 to -20 °C, a third of the way toward row 1 at 20 °C; with
                // row 1 at Rtp 1000, U0 0.25, Um 25.25: 500 + 500/3 = 666.667, -0.75 + 1/3 =
                // -0.417, 27.75 − 2.5/3 = 26.917.
                app.Call("recalcTdata", -20.0, 50.0);
                Assert.Equal(new[] { 666.667, -0.417, 26.917 }, new[] { Math.Round(row.Rtp, 3) }.Concat(u()));
                // setDV(true) negates U0 and keeps the span: U0 0.417 and Um 0.417 + (26.917 +
                // 0.417) = 27.75.
                app.Call("setDV", true);
                Assert.Equal(new[] { 0.417, 27.75 }, u());
                app.Call("resetData");
                Assert.Equal(0, row.Um);
            }
        }

        [Fact]
        public void PriorCalcRefusesTooMuchGainThenWritesWhatF5ReadsBack()
        {
            using (var app = new Calibrator())
            {
                var s = Enter(app, 4711);
                // A span of only 1 mV needs too much gain, so PriorCalc refuses with one message
                // and leaves PredvCalibr false.
                for (int i = 0; i < 3; i++)
                    s.FirstTestData[i].Um = s.FirstTestData[i].U0 + 1;
                app.Call("PriorCalc");
                Assert.Contains("слишком большое усиление", Assert.Single(app.Messages));
                Assert.False(s.PredvCalibr);

                // Entering again on the same sensor brings back the Bridge spans, so this
                // PriorCalc succeeds.
                Enter(app, 4711);
                app.Call("PriorCalc");
                Assert.True(app.Form.isReadedSens(0) && app.Form.isCanCalcTempPoints());
                Assert.Equal(new[] { 5032, 42344 }, new int[] { s.Log[1].ZeroAdjustmentDAC, s.Log[1].GainAdjustmentDAC });
                Assert.Equal(work.PriorCalc, app.Log.getLastActions(1).Single().w);
                AssertReadBack(app);

                // With the nonlinearity on, Gf divides by the same bridge span as Gpga * G0.
                s = Enter(app, 4711, 1);
                s.useNelin = true;
                s.Nelin = 0.5m;
                app.Call("PriorCalc");
                Assert.Equal(new[] { 3487, 37837 }, new int[] { s.Log[1].ZeroAdjustmentDAC, s.Log[1].GainAdjustmentDAC });
            }
        }

        [Fact]
        public void U0AndUmOfARatiometricTypeAreScaledToTheSupply()
        {
            using (var app = new Calibrator())
            {
                // Index 5 of the sensor-type box is the OBLADOR15_057 calculator, as the next
                // assert checks.
                Field<ToolStripComboBox>(app.Form, "tscbSensorType").SelectedIndex = 5;
                Assert.Equal(DeviceType.OBLADOR15_057, app.Form.GetCalculator().deviceType);
                Measure(app, 4.9f, 0.6f, 5.0f, 4.4f);

                // V0 is the zero reading scaled from the measured supply to 5: 0.6 × 5 / 4.9 ≈
                // 0.6122.
                Assert.Equal(0.6 * 5 / 4.9, app.Sensor.V0, 5);
                // Um's supply reading is 5.0, so scaling leaves 4.4 unchanged in the Imax column.
                Assert.Equal(4.4, (double)app.Table.Rows[0]["Imax"], 5);
            }
        }

        [Fact]
        public void RangeAndZeroWithTheirRulesAndCancels()
        {
            using (var app = new Calibrator())
            {
                // Before the range is set, CalibrateZero only shows a message asking for it.
                app.Call("CalibrateZero", 1);
                Assert.Contains("настройку диапазона", Assert.Single(app.Messages));
                var s = Enter(app, 4711);
                app.Call("PriorCalc");
                // Equal zero and maximum give no gain, so calcD reports a calculation error.
                Measure(app, 10, 10);
                app.Call("calcD", 1);
                Assert.Contains("Ошибка в расчетах", app.Messages[1]);
                // A maximum of 5 against a zero of 4.3 gives an Um() error and a calculation
                // error, and the gain DAC keeps the value PriorCalc set.
                Measure(app, 4.3f, 5);
                app.Call("calcD", 1);
                Assert.Contains("Um() error", app.Messages[2]);
                Assert.Contains("Ошибка в расчетах", app.Messages[3]);
                Assert.Equal(42344, s.Log[1].GainAdjustmentDAC);
                Measure(app, 4.3f, 19.1f);
                app.Call("calcD", 1);
                Assert.Equal(48434, s.Log[1].GainAdjustmentDAC);
                // With OK answering the message box, a repeated calcD leaves SetRange cleared.
                app.Answer = DialogResult.OK;
                app.Call("calcD", 1);
                Assert.False(s.Log[1].SetRange);

                app.Call("calcD", 1);
                foreach (var r in new[] { 4.2f, 8.1f, 4.01f })
                    app.Readings.Enqueue(r);
                // Takes the three queued readings in order; the first table row keeps them in
                // columns 4 to 6.
                app.Call("CalibrateZero", 1);
                Assert.True(s.Log[1].SetRange && s.Log[1].SetNull);
                Assert.Equal(new[] { 4749, 1413 }, new int[] { s.Log[1].ZeroAdjustmentDAC, s.Kkvz });
                Assert.Equal(new object[] { 4.2, 8.1, 4.01 }, app.Table.Rows[0].ItemArray.Skip(4).Take(3));
                AssertReadBack(app);
                // A second CalibrateZero, still answered OK, leaves neither flag set once the chip
                // is read back.
                app.Call("CalibrateZero", 1);
                app.Form.ReadAll(true);
                Assert.False(app.Sensor.Log[1].SetNull || app.Sensor.Log[1].SetRange);

                // The zero shift of Step2 is inversely proportional to the output gain G0.
                Func<GO, int> shift = g => { ((PgaSensor)app.Sensor).Reg4.G0 = g; ((PgaCalculatorBase)app.Form.GetCalculator()).Step2(app.Sensor, 4.2, 1); return app.Sensor.dKVz; };
                // The ±1 tolerance covers rounding of the integer shifts.
                Assert.InRange(shift(GO.Set1) - 2 * shift(GO.Set2), -1, 1);
            }
        }

        [Fact]
        public void KPmaxTakesOnly0_8To1_1()
        {
            using (var app = new Calibrator())
            {
                // The dialog reads k when it runs, so changing k between clicks changes what is
                // typed.
                var k = "1.2";
                app.Dialog = f => { Find(f, "tbValue").Text = k; Press(f, "btnOK"); };
                Click(app, "tsmiKPmax_Click");
                Assert.Contains("от 0,8 до 1,1", Assert.Single(app.Messages));
                k = "0.9";
                Click(app, "tsmiKPmax_Click");

                // The nominal maximum output follows from k: 4 + 16 × 0.9 = 18.4.
                Assert.Equal(18.4, app.Form.GetCalculator().OUTmnom, 6);
                Assert.Equal(0.9, (double)app.Table.Rows[0]["k Pmax"]);
            }
        }

        [Fact]
        public void ZeroByTheLoopCurrentMovesTheFirstPoint()
        {
            using (var app = new Calibrator())
            {
                app.Call("View_calc0D");
                Assert.Contains("номер ТП", Assert.Single(app.Messages));
                var s = Enter(app, 4711);
                app.Call("PriorCalc");
                var before = s.TempPoints[0].ZeroAdjustmentDAC;
                // Calculating before any measurement gives two messages, for the missing zero and
                // maximum and for the missing zero.
                app.Dialog = f => Press(f, "btnCalc", "calcZero");
                app.Call("View_calc0D");
                Assert.Equal(new[] { "Сначало замерьте 0 и максимум", "Сначало замерьте 0" }, app.Messages.Skip(1));
                app.Readings.Enqueue(4.05f);
                app.Dialog = f => Press(f, "btnMeas0", "calcZero");
                app.Call("View_calc0D");

                // 4.05 lies 0.05 above 4, and the zero DAC of the first temperature point drops by
                // about 100.
                Assert.InRange(before - s.TempPoints[0].ZeroAdjustmentDAC, 100, 101);
                Assert.Equal(1, s.zeroCount);
                AssertReadBack(app);
            }
        }

        [Fact]
        public void GroupZeroByTheLoopCurrentMovesEachSensor()
        {
            using (var app = new Calibrator(null, 2))
            {
                // Group mode makes PriorCalc and View_calc0DGroup act on both sensors.
                Field<ToolStripButton>(app.Form, "tsbGroupMode").Checked = true;
                var s0 = Enter(app, 5001);
                app.Call("SelectSensor", 1);
                var s1 = Enter(app, 5002, 0.2f);
                app.Answer = DialogResult.Yes;
                app.Call("PriorCalc");
                var before = new[] { s0.TempPoints[0].ZeroAdjustmentDAC, s1.TempPoints[0].ZeroAdjustmentDAC };
                // Readings go to the sensors in order: 4.05 to sensor 0, 3.98 to sensor 1.
                app.Readings.Enqueue(4.05f);
                app.Readings.Enqueue(3.98f);
                app.Dialog = f => Press(f, "btnMeas0", "calcZero");
                app.Call("View_calc0DGroup");

                Assert.InRange(before[0] - s0.TempPoints[0].ZeroAdjustmentDAC, 100, 101);
                // Sensor 1 is 0.02 below 4 and moves the other way, in proportion to sensor 0:
                // 0.02 / 0.05 × 100 = 40.
                Assert.InRange(s1.TempPoints[0].ZeroAdjustmentDAC - before[1], 39, 40);
                Assert.Equal(new[] { 1, 1 }, new int[] { s0.zeroCount, s1.zeroCount });
            }
        }

        [Fact]
        public void ProtocolRestoresTheNewestInGroupAndThePickedInSingleMode()
        {
            // The settings class is reached by reflection; protocolURL points at a temp file and
            // is restored in finally.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(MainForm).Assembly
                .GetType("Oblador.AnalogCalibrator.Properties.Settings").GetProperty("Default").GetValue(null);
            var old = settings["protocolURL"];
            var path = Path.GetTempFileName();
            settings["protocolURL"] = path;
            try
            {
                using (var app = new Calibrator(null, 2))
                {
                    Field<ToolStripButton>(app.Form, "tsbGroupMode").Checked = true;
                    var s0 = Enter(app, 5001, 1);
                    var earlier = DateTime.Now.AddMinutes(-5);
                    // A record for TP 5001 dated five minutes earlier, holding the data with shift
                    // 1, so row 1 Um is 26.
                    File.WriteAllText(path, "PGA309-2  5001     " + earlier.ToShortDateString() + " / " + earlier.ToShortTimeString() + "\n" + s0.getStrData() + "\n");
                    Enter(app, 5001);
                    app.Call("SelectSensor", 1);
                    var s1 = Enter(app, 5002, 0.2f);
                    // Saves records for both sensors, newer than the file's first record.
                    app.Call("SaveInProtocol");
                    // Both Um values are cleared so Restore must bring them back.
                    s0.FirstTestData[1].Um = s1.FirstTestData[1].Um = 0;
                    app.Call("Restore");
                    // Group Restore takes the newest record of each TP, so sensor 0 gets 25, not
                    // the older 26.
                    Assert.Equal(new[] { 25f, 25.2f }, new[] { s0.FirstTestData[1].Um, s1.FirstTestData[1].Um });

                    Field<ToolStripButton>(app.Form, "tsbGroupMode").Checked = false;
                    app.Call("SelectSensor", 0);
                    // In single mode the picked record is used; index 0 is the earlier one, giving
                    // 26.
                    app.Dialog = f => { ((ListBox)Find(f, "lbRecords")).SelectedIndex = 0; Press(f, "btnOK"); };
                    app.Call("Restore");
                    Assert.Equal(26f, s0.FirstTestData[1].Um);
                }
            }
            finally
            {
                File.Delete(path);
                settings["protocolURL"] = old;
            }
        }

        [Fact]
        public void EditSensorWritesClockInversionAndNonlinearity()
        {
            using (var app = new Calibrator())
            {
                // Before a TP number is entered, the click gives a message naming number 0.
                Click(app, "tsmiEditSensor_Click");
                Assert.Contains("Номер датчика 0", Assert.Single(app.Messages));
                Enter(app, 4711);
                app.Call("PriorCalc");
                app.Dialog = f =>
                {
                    ((ComboBox)Find(f, "cbCLK_CFG")).SelectedIndex = 0;
                    ((CheckBox)Find(f, "chbNelin")).Checked = ((CheckBox)Find(f, "chbInputMux")).Checked = true;
                    Find(f, "tbNelin").Text = "0.4";
                    Find(f, "tbNelin").Text = "90"; // too large: refused
                    Press(f, "btnSaveInSens", "btnRecalcWriteTPoints");
                };
                Click(app, "tsmiEditSensor_Click");
                // Reading back checks that the settings reached the chip, not only the sensor
                // object.
                app.Form.ReadAll(true);

                Assert.Contains("записаны", app.Messages[1]);
                var s = (PgaSensor)app.Sensor;
                Assert.Equal(Oblador.PGASensor.Registers.CLK_CFG.AutoOn700Off, s.Reg5.CLK_CFG);
                Assert.True(s.Reg3.EXEN && s.Reg4.InputMux);
                Assert.Equal(0.4m, s.Nelin);

                // With the device stopped, the cursor taken right after pressing save must still
                // be the default one.
                app.Device.Stop();
                Cursor cursor = null;
                app.Dialog = f => { Press(f, "btnSaveInSens"); cursor = f.Cursor; };
                Click(app, "tsmiEditSensor_Click");
                Assert.Equal(Cursors.Default, cursor);
            }
        }
    }
}
