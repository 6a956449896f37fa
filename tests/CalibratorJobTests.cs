using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Oblador.AnalogCalibrator;
using BaseSensor_ns;
using Oblador.PGASensor;
using Xunit;

namespace PgaCalibrator.Tests
{
    [Collection("BaseMemory reader")]
    public class CalibratorJobTests
    {
        /// <summary> A calibrated 240-byte image with valid checksums. </summary>
        internal static byte[] Image(uint tp)
        {
            BaseMemory.setReader(new PgaReader());
            var s = new PgaSensor(0) { TpNumber = tp, SerialNumber = 7, firstkVz = 30000, Kkvz = 2000, DeviceType = DeviceType.OBLADOR13 };
            for (int i = 0; i < 17; i++)
                s.TempPoints[i] = new TempPoint { Index = (ushort)(100 * i), ZeroAdjustmentDAC = (ushort)(i == 0 ? 30010 : 3), GainAdjustmentDAC = 0x4000 };
            s.Reg4.SetRegister(0x2403);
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
                Assert.Equal(3, app.Sensor.CoarseOffset);
                Assert.Equal(123456u, app.Table.Rows[0]["numTP"]);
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
                app.Answer = DialogResult.Ignore;
                app.Form.WriteAll();
                Assert.Contains("Нету номера ТП", app.Messages.First());

                app.Sensor.TpNumber = 5555;
                app.Sensor.Kkvz = 1999;
                app.Messages.Clear();
                app.Form.WriteAll();
                app.Form.ReadAll(true);

                Assert.Empty(app.Messages);
                Assert.Equal(5555u, app.Sensor.TpNumber);
                Assert.Equal(1999, app.Sensor.Kkvz);
            }
        }

        [Fact]
        public void GroupModeActsOnEveryEnabledSensor()
        {
            using (var app = new Calibrator(Image(777), sensors: 3))
            {
                var form = typeof(MainForm);
                app.Call("SelectSensor", 1);
                form.GetMethod("sensToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Form, new object[] { null, EventArgs.Empty });
                ((ToolStripButton)form.GetField("tsbGroupMode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(app.Form)).Checked = true;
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
                app.Form.dataToZero();

                Assert.Equal(0u, app.Sensor.TpNumber);
                Assert.Equal(0u, app.Table.Rows[0]["numTP"]);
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
                Assert.Equal("1234  0  0", app.Call("View_oneReadClick"));
            }
        }

        [Fact]
        public void SensorTypeMustMatchTheReadImage()
        {
            using (var app = new Calibrator(Image(4242)))
            {
                app.Form.ReadAll(true);
                var combo = (ToolStripComboBox)typeof(MainForm).GetField("tscbSensorType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(app.Form);
                combo.SelectedIndex = combo.Items.Cast<ICalculator>().ToList().FindIndex(c => c.deviceType == DeviceType.OBLADOR13);
                Assert.True(app.Form.isCanCalcTempPoints());
                combo.SelectedIndex = combo.Items.Cast<ICalculator>().ToList().FindIndex(c => c.deviceType == DeviceType.OBLADOR15_052);
                Assert.False(app.Form.isCanCalcTempPoints());
            }
        }
    }
}
