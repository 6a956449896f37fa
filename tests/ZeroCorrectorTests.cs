using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseSensor_ns;
using CorrectZeroPGAU;
using Oblador.PGASensor;
using Xunit;

namespace PgaCalibrator.Tests
{
    /// <summary>
    /// The zero-correction program (003): Form2 with its Presenter2 against the PGA309 stand-in.
    /// Each test runs in a temp directory whose config.xml names the stand-in's port. A timer on
    /// the test thread answers the message boxes (Yes) and closes the Kkvz editor, so none blocks.
    /// </summary>
    [Collection("BaseMemory reader")]
    public class ZeroCorrectorTests : IDisposable
    {
        /// <summary>
        /// Binding flags for Form2's private event handlers.
        /// </summary>
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        private static readonly Assembly Program = typeof(Form2).Assembly;
        /// <summary>
        /// Written into the sensor as a file time; the label test compares its text with this
        /// value.
        /// </summary>
        private static readonly DateTime Calibrated = new DateTime(2024, 3, 15, 10, 30, 0);
        /// <summary>
        /// Saved before the constructor changes the process-wide current directory, and restored in
        /// Dispose.
        /// </summary>
        private readonly string oldDir = Environment.CurrentDirectory;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "zero-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Created lazily in Start so that it belongs to the test thread; disposed in Dispose.
        /// </summary>
        private System.Windows.Forms.Timer answer;
        /// <summary>
        /// Makes sure each dialog is answered only once, since HashSet.Add returns false for a form
        /// already handled.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// The last Kkvz editor the timer saw, kept so the test can still call it after the dialog
        /// has closed.
        /// </summary>
        private CorrectKkvzForm editor;
        private Form2 form;

        public ZeroCorrectorTests()
        {
            Directory.CreateDirectory(dir);
            // Relative paths such as config.xml now resolve into the temp directory.
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // The timer goes first so it no longer touches forms, then the form is disposed, and
            // the old directory is restored before the temp one is deleted.
            answer?.Dispose();
            form?.Dispose();
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Type OBLADOR15_052, factory zero 30000, point 0 at 30400 (+0.2 V), Kkvz 2000; the zero
        /// of the later points falls 2343.75 below point 0, rises 2343.75 above it and comes back.
        /// </summary>
        private static PgaSensor Sensor(uint tp, ushort zeroCount = 3)
        {
            BaseMemory.setReader(new PgaReader());
            var s = new PgaSensor(0) { TpNumber = tp, DeviceType = DeviceType.OBLADOR15_052, firstkVz = 30000, Kkvz = 2000, zeroCount = zeroCount, date = Calibrated.ToFileTime() };
            // Point 0 holds 30400, which is 400 above factory zero, and 400 / 2000 gives 0.2 V.
            // Points 1–4 and 13–16 hold -300, which wraps to 65236 in the ushort, and points 5–12
            // hold 300.
            for (int i = 0; i < 17; i++)
                s.TempPoints[i] = new TempPoint { Index = (ushort)(1000 + 500 * i), ZeroAdjustmentDAC = (ushort)(i == 0 ? 30400 : (short)(i <= 4 || i > 12 ? -300 : 300)), GainAdjustmentDAC = 0x4000 };
            return s;
        }

        private static byte[] Image(uint tp, ushort zeroCount = 3)
        {
            // ImageOf pads the sensor data with 0xFF to the full EEPROM length.
            return Pga309Device.ImageOf(Sensor(tp, zeroCount));
        }

        /// <summary>
        /// Starts the program as Program.Main and Form2.Shown do: config.xml, Form2, Presenter2, initSens.
        /// </summary>
        private Form2 Start(Pga309Device device)
        {
            if (answer == null)
            {
                // Made here, on the thread whose modal loops must tick it.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                // A WinForms timer ticks through the message loop of the thread that created it,
                // so it keeps ticking inside MessageBox and ShowDialog loops on this thread.
                answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, since closing a form changes
                    // Application.OpenForms.
                    foreach (var f in Application.OpenForms.Cast<Form>().ToList())
                        if ((f is CorrectKkvzForm || f.GetType().Name == "MessageBoxForm") && f.IsHandleCreated && answered.Add(f))
                        {
                            editor = f as CorrectKkvzForm ?? editor;
                            // Setting DialogResult on a modal form closes it; BeginInvoke does
                            // this after the tick has returned.
                            f.BeginInvoke((MethodInvoker)(() => f.DialogResult = DialogResult.Yes));
                        }
                };
                answer.Start();
            }
            File.WriteAllText("config.xml", "<config><item name=\"comPort\" value=\"" + device.PortName + "\" /></config>");
            // Start can run twice in one test, so the previous form is disposed first.
            form?.Dispose();
            form = new Form2();
            // The test keeps no reference to the presenter created here.
            Activator.CreateInstance(Program.GetType("CorrectZeroPGAU.Presenter2"), form);
            // Reading Handle creates the window handle if it does not exist yet.
            Assert.NotEqual(IntPtr.Zero, form.Handle); // Presenter2 shows results through View.Invoke
            form.initSens();
            return form;
        }

        /// <summary>
        /// Searches all nested controls and takes the first match; an unknown name throws
        /// IndexOutOfRangeException.
        /// </summary>
        private Control Find(string name) { return form.Controls.Find(name, true)[0]; }

        /// <summary>
        /// The handler is invoked with a null sender.
        /// </summary>
        private void Raise(string handler, object args) { typeof(Form2).GetMethod(handler, Hidden).Invoke(form, new[] { null, args }); }

        /// <summary>
        /// What the stand-in holds now (read through the program's reader).
        /// </summary>
        private static PgaSensor Chip()
        {
            // The new sensor reads through whichever reader BaseMemory holds at that moment.
            var s = new PgaSensor(0);
            s.ReadAll(true);
            return s;
        }

        [Fact]
        public void GetZeros_RangeFollowsPointZeroSlopesAndFactoryZero()
        {
            var zeros = (double[])Program.GetType("CorrectZeroPGAU.PgaCalculator").GetMethod("getZeros").Invoke(null, new object[] { Sensor(1) });
            // Worked: (2343.75 − 30000) / 2000 = −13.828125 is the lowest zero, (30400 − 30000) /
            // 2000 = 0.2 the current one, and (65535 − 2343.75 − 30000) / 2000 = 16.595625 the
            // highest.
            Assert.Equal(new[] { (2343.75 - 30000) / 2000, 0.2, (65535 - 2343.75 - 30000) / 2000 }, zeros);
        }

        [Fact]
        public void Read_ShowsTpTypeZeroCountTimeAndRanges()
        {
            using (var device = Pga309Device.Start(Image(4321)))
            {
                Start(device).ReadAll();
                Assert.Equal("Номер ТП: 4321", Find("lbTPnum").Text);
                Assert.Equal("Тип датчика: МИДА15-052 (0.5-4.5 В)", Find("lbSensorType").Text);
                Assert.Equal("Количество обнулений: 3", Find("lbZeroCount").Text);
                Assert.Equal("Последнее обнуление: " + Calibrated, Find("lbLastZero").Text);
                // These bounds are getZeros' low and high values, rounded to three places.
                Assert.Equal("Возможная корректировка нуля: -13.828 +16.596 В", Find("lbZeroCorrect").Text);
                Assert.Equal("Текущая корректировка нуля: 0.200 В", Find("lbCurrentZeroCorrect").Text);
                Assert.Equal(0.5, form.OUT0nomReal); // the MIDA15-052 calculator was chosen
            }
        }

        [Fact]
        public void Read_OfSensorWithOver60000Corrections_IsRefused()
        {
            using (var device = Pga309Device.Start(Image(4321, 60001)))
            {
                // This image holds zeroCount 60001.
                Start(device).ReadAll();
                Assert.Equal("Номер ТП: ", Find("lbTPnum").Text); // ClearData
            }
        }

        [Fact]
        public void Correct_TypedValuesMoveZeroByKkvzTimesCorrection_CountAndDate()
        {
            using (var device = Pga309Device.Start(Image(4321)))
            {
                Start(device).ReadAll();
                // Current 0.4 and wanted 0.5 give a correction of 0.1 V, so the zero becomes 30400
                // + 2000 × 0.1 = 30600 and the label then shows (30600 − 30000) / 2000 = 0.300.
                // For this result, the comma in one box and the point in the other must both be
                // accepted.
                Find("tbCurrent").Text = "0,4";
                Find("tbNecessary").Text = "0.5";
                Raise("btnCorrect_Click", EventArgs.Empty);
                var chip = Chip();
                Assert.Equal(30400 + 2000 * 0.1, (double)chip.TempPoints[0].ZeroAdjustmentDAC);
                // The count rises from 3 to 4, and the date is set to the time of the write.
                Assert.Equal(4, chip.zeroCount);
                Assert.InRange(DateTime.FromFileTime(chip.date), DateTime.Now.AddMinutes(-1), DateTime.Now);
                Assert.Equal("Текущая корректировка нуля: 0.300 В", Find("lbCurrentZeroCorrect").Text);
            }
        }

        [Fact]
        public void Correct_OutsideTheRange_IsRefusedAndNothingWritten()
        {
            using (var device = Pga309Device.Start(Image(4321)))
            {
                Start(device).ReadAll();
                // 17 V ends above the range; 20 V passes 65535, where the ushort DAC would wrap.
                foreach (var correction in new[] { 17.0, 20.0 })
                {
                    // Worked: 0.2 + 17 = 17.2 V is above the top of 16.596, and 30400 + 2000 × 20
                    // = 70400 is above 65535.
                    form.AutoCorrectZero(correction);
                    Assert.Equal("Номер ТП: ", Find("lbTPnum").Text);
                    var chip = Chip();
                    Assert.Equal(30400, chip.TempPoints[0].ZeroAdjustmentDAC);
                    Assert.Equal(3, chip.zeroCount);
                }
            }
        }

        [Fact]
        public void Correct_OfAnotherSensorOnTheAdapter_IsRefused()
        {
            using (var first = Pga309Device.Start(Image(4321)))
            using (var other = Pga309Device.Start(Image(9999)))
            {
                Start(first).ReadAll();
                // The other sensor is now on the adapter: the program's one reader talks to it.
                Program.GetType("CorrectZeroPGAU.Factory").GetMethod("GetReader", new[] { typeof(string) }).Invoke(null, new object[] { other.PortName });
                // The chip now holds TP 9999 instead of the 4321 read earlier, so the check fails.
                Assert.False(form.checkNumTp());
                form.AutoCorrectZero(0.1);
                var chip = Chip();
                // Reading the other chip back shows it untouched: still 9999, zero 30400 and count
                // 3.
                Assert.Equal(9999u, chip.TpNumber);
                Assert.Equal(30400, chip.TempPoints[0].ZeroAdjustmentDAC);
                Assert.Equal(3, chip.zeroCount);
            }
        }

        [Fact]
        public void ResetZero_PutsFactoryZeroBack()
        {
            using (var device = Pga309Device.Start(Image(4321)))
            {
                Start(device).ReadAll();
                // Factory zero is firstkVz, 30000, so the correction shown becomes 0.000.
                form.ResetZero();
                Assert.Equal(30000, Chip().TempPoints[0].ZeroAdjustmentDAC);
                Assert.Equal("Текущая корректировка нуля: 0.000 В", Find("lbCurrentZeroCorrect").Text);
            }
        }

        [Fact]
        public void KeysKKVZ_OpenKkvzEditor_NewKkvzIsWritten()
        {
            using (var device = Pga309Device.Start(Image(4321)))
            {
                Start(device).ReadAll();
                // The four keys K, K, V, Z in turn open the Kkvz editor as a modal dialog; the
                // timer stores it in editor and closes it with Yes.
                foreach (var key in new[] { Keys.K, Keys.K, Keys.V, Keys.Z })
                    Raise("Form2_KeyDown", new KeyEventArgs(key));
                // The editor still reports the 2000 read from the chip, and Chip shows that
                // writeKkvz reached the chip.
                Assert.Equal(2000, editor.getKkvz());
                editor.writeKkvz(2500);
                Assert.Equal(2500, Chip().Kkvz);
            }
        }

        [Fact]
        public void Supply12VAndMeasuredValue_SetDtrRts_And12VIsOfferedAgainAfterRestart()
        {
            using (var device = Pga309Device.Start(Image(4321)))
            {
                Start(device);
                ((ComboBox)Find("cbUp")).SelectedIndex = 1; // the warning is answered Yes
                ((ComboBox)Find("cbOutput")).SelectedIndex = 0;
                // With these two choices, getStateOfCD gives true and then false.
                Assert.Equal(new[] { true, false }, form.getStateOfCD());

                // The second Start reuses the same device. DTR is forced low, as on a freshly
                // opened port, and the Shown handler must still select index 1 again.
                Start(device).setDTR(false); // a port opened anew has DTR low
                Raise("Form2_Shown", EventArgs.Empty);
                Assert.Equal(1, ((ComboBox)Find("cbUp")).SelectedIndex);
                Assert.True(form.getStateOfCD()[0]);
            }
        }

        [Fact]
        public void ChosenPort_IsReadAndWrittenBackToConfigOnClose()
        {
            using (var first = Pga309Device.Start(Image(4321)))
            using (var other = Pga309Device.Start(Image(9999)))
            {
                var ports = (ComboBox)Start(first).Controls.Find("cbComPort", true)[0];
                // The other device's port is added to the list and selected, so ReadAll talks to
                // sensor 9999.
                ports.SelectedIndex = ports.Items.Add(other.PortName);
                form.ReadAll();
                Assert.Equal("Номер ТП: 9999", Find("lbTPnum").Text);
                // The closing handler writes the selected port back into config.xml.
                Raise("Form2_FormClosing_1", null);
                Assert.Contains("value=\"" + other.PortName + "\"", File.ReadAllText("config.xml"));

                // Without config.xml the program starts and closes, showing both errors.
                File.Delete("config.xml");
                form.Dispose();
                // The new Form2 has no presenter and no config, so comPort stays null and closing
                // it writes no config.xml. The timer answers the message boxes it raises.
                form = new Form2();
                Assert.Null(form.comPort);
                Raise("Form2_FormClosing_1", null);
                Assert.False(File.Exists("config.xml"));
            }
        }
    }
}
