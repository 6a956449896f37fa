using System;
using System.IO;
using Xunit;

namespace PgaCalibrator.Tests
{
    /// <summary>
    /// PgaReader's jobs over a pty against the PGA309 stand-in.
    /// </summary>
    public class PgaReaderTests
    {
        private const int Size = 0xF0;

        /// <summary>
        /// Words ReadAllEeprom does not read (it has no address for them in its list).
        /// </summary>
        private static bool Unread(int a)
        {
            return a == 0x7C || a == 0x7E || (a >= 0xAE && a <= 0xBA) || (a >= 0xCC && a <= 0xD6) || a >= 0xE8;
        }

        private static void AssertImage(byte[] expected, Stream actual)
        {
            var got = ((MemoryStream)actual).ToArray();
            Assert.Equal(Size, got.Length);
            for (var a = 0; a < Size; a += 2)
                if (!Unread(a))
                    Assert.True(expected[a] == got[a] && expected[a + 1] == got[a + 1], "word 0x" + a.ToString("X2"));
        }

        [Fact]
        public void EepromImage_WrittenWholeAndByChanges_ReadsBack()
        {
            var image = new byte[Size];
            for (var i = 0; i < Size; i++)
                image[i] = (byte)(i * 7 + 3);

            using (var device = Pga309Device.Start())
            {
                var reader = device.OpenReader();
                reader.WriteEeprom(new MemoryStream(image), 0, Size);
                AssertImage(image, reader.ReadAllEeprom(Size));

                // Only words that differ between the two streams are written: 0x40 is the same in
                // both, so the chip keeps its own word there.
                var original = (byte[])image.Clone();
                original[0x40] = 0x11;
                var changed = (byte[])original.Clone();
                changed[0x12] = 0xA5;
                changed[0xDB] = 0x5A;
                Assert.Equal(2, reader.WriteMemoryChanges(new MemoryStream(changed), new MemoryStream(original), 0, Size));

                changed[0x40] = image[0x40];
                AssertImage(changed, reader.ReadAllEeprom(Size));
            }
        }
    }
}
