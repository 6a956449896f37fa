using System;
using System.IO;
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
            var image = new byte[EepromData.EepromDataLength];
            for (int i = 0; i < image.Length; i++)
                image[i] = 0xFF;
            var data = (MemoryStream)s.getBinaryData();
            Array.Copy(data.ToArray(), image, data.Length);
            return image;
        }

        [Fact]
        public void ReadFillsTheSensorAndTheGrid()
        {
            using (var app = new Calibrator(Image(123456)))
            {
                app.Form.ReadAll(true);

                Assert.Empty(app.Messages);
                Assert.Equal(123456u, app.Sensor.TpNumber);
                Assert.Equal(3, app.Sensor.CoarseOffset);
                Assert.Equal(123456u, app.Table.Rows[0]["numTP"]);
            }
        }
    }
}
