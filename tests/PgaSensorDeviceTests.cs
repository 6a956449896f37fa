using System;
using System.IO;
using BaseSensor_ns;
using Oblador.PGASensor;
using Xunit;

namespace PgaCalibrator.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel. This matters because each of them
    /// replaces the static BaseMemory reader.
    /// </summary>
    [Collection("BaseMemory reader")]
    public class PgaSensorDeviceTests
    {
        [Fact]
        public void CheckControlSum_AfterReadingGoodAndCorruptedImage()
        {
            var image = CalibratorJobTests.Image(4321);
            using (var device = Pga309Device.Start(image))
            {
                device.OpenReader();
                var s = new PgaSensor(0);
                s.ReadAll(true);
                Assert.Null(s.checkControlSum(true));
            }
            // Changes only the local array; the first device is already stopped, and the second
            // one starts with the altered copy.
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
