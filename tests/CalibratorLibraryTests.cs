using System.IO;
using BaseSensor_ns;
using Oblador.AnalogCalibrator;
using Oblador.PGASensor;
using Xunit;

namespace PgaCalibrator.Tests
{
    public class CalibratorLibraryTests
    {
        [Fact]
        public void SettingsAreSavedAndLoadedBack()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                var sets = new AppSettings(path);
                Assert.Equal("COM1", sets.PgaPortName);
                sets.PgaPortName = "/tmp/pga309-port";
                sets.ArmType = ArmType.Manual;
                sets.correct0Hi = 1.25;
                sets.Save();

                var loaded = new AppSettings(path);
                Assert.Equal("/tmp/pga309-port", loaded.PgaPortName);
                Assert.Equal(ArmType.Manual, loaded.ArmType);
                Assert.Equal(1.25, loaded.correct0Hi);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TemperaturePointsFollowTheFitOfTheLog()
        {
            BaseMemory.setReader(new PgaReader());
            var sensor = new PgaSensor(0);
            sensor.Log[0] = new BaseSensor_ns.LogPoint { Index = 100, ZeroAdjustmentDAC = 30000, GainAdjustmentDAC = 20000 };
            sensor.Log[1] = new BaseSensor_ns.LogPoint { Index = 500, ZeroAdjustmentDAC = 31000, GainAdjustmentDAC = 20400 };
            sensor.Log[2] = new BaseSensor_ns.LogPoint { Index = 900, ZeroAdjustmentDAC = 33000, GainAdjustmentDAC = 20800 };

            new ErrorCalc().CalcPoints(sensor, 17);

            var points = sensor.TempPoints;
            Assert.Equal(17, points.Length);
            Assert.Equal(20, points[0].Index);
            Assert.Equal(980, points[16].Index);
            Assert.InRange(points[0].ZeroAdjustmentDAC, 29919, 29920);
            Assert.InRange(points[0].GainAdjustmentDAC, 19919, 19920);
            Assert.InRange(points[1].ZeroAdjustmentDAC, 239, 240);
            Assert.InRange(points[1].GainAdjustmentDAC, 255, 256);
        }
    }
}
