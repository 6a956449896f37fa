using System;
using System.IO;
using BaseSensor_ns;
using Oblador.PGASensor;
using Xunit;

namespace PgaCalibrator.Tests
{
    [Collection("BaseMemory reader")]
    public class PgaSensorDeviceTests
    {
        /// <summary>
        /// A 240-byte EEPROM image with valid checksums: point 0 zero 0x1000, factory zero (word
        /// 0xDA) 0x1234.
        /// </summary>
        private static byte[] GoodImage()
        {
            BaseMemory.setReader(new PgaReader());
            var s = new PgaSensor(0) { TpNumber = 4321, SerialNumber = 7, firstkVz = 0x1234, Kkvz = 2000 };
            for (int i = 0; i < 17; i++)
                s.TempPoints[i] = new TempPoint { Index = (ushort)(100 * i), ZeroAdjustmentDAC = (ushort)(i == 0 ? 0x1000 : 3), GainAdjustmentDAC = 0x4000 };
            var image = new byte[EepromData.EepromDataLength];
            for (int i = 0; i < image.Length; i++)
                image[i] = 0xFF;
            var data = (MemoryStream)s.getBinaryData();
            Array.Copy(data.ToArray(), image, data.Length);
            return image;
        }

        [Fact]
        public void RecoveryZero_WritesFactoryZeroIntoPointZero()
        {
            using (var device = Pga309Device.Start(GoodImage()))
            {
                device.OpenReader();
                var s = new PgaSensor(0);
                s.ReadAll(true);

                Assert.True(s.recoveryZero());
                Assert.Equal(0x1234, s.TempPoints[0].ZeroAdjustmentDAC);
                Assert.Equal(0x1234, s.readkVz());
            }
        }

        [Fact]
        public void CheckControlSum_AfterReadingGoodAndCorruptedImage()
        {
            var image = GoodImage();
            using (var device = Pga309Device.Start(image))
            {
                device.OpenReader();
                var s = new PgaSensor(0);
                s.ReadAll(true);
                Assert.Null(s.checkControlSum(true));
            }
            image[0x20] ^= 0x01; // a word of temperature point 2
            using (var device = Pga309Device.Start(image))
            {
                device.OpenReader();
                var s = new PgaSensor(0);
                Assert.Throws<ApplicationException>(() => s.ReadAll(true));
                Assert.Equal("Ошибка контрольной суммы 2", s.checkControlSum(true));
            }
        }
    }
}
