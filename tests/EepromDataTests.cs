/*
 * Checks EepromData round trips, checksum detection and the PGA309 register helpers without any
 * device. Sample fills every field with distinct values, and Bytes serializes the data through
 * getBinaryData. The tests then compare images after parsing, after string serialization or after
 * flipping one bit. The static constructor installs an unopened PgaReader before any test runs.
 */
using System.IO;
using BaseSensor_ns;
using Oblador.PGASensor;
using Oblador.PGASensor.Registers;
using Xunit;

namespace PgaCalibrator.Tests
{
    public class EepromDataTests
    {
        /// <summary>
        /// Runs once before the first test of the class, so every EepromData is built with a reader
        /// already in place.
        /// </summary>
        static EepromDataTests()
        {
            BaseMemory.setReader(new PgaReader());
        }

        /// <summary>
        /// Every field gets a non-default value, so a field lost in a round trip changes the
        /// compared bytes.
        /// </summary>
        private static EepromData Sample(bool is3D = false)
        {
            var d = new EepromData(is3D);
            d.Reg1.ZeroDAC = 0x7654;
            d.Reg2.GainDAC = 0x4321;
            d.Reg3.SetRegister(0x0A85);
            d.Reg4.SetRegister(0x2413);
            d.Reg5.SetRegister(0x1040);
            d.Reg6.SetRegister(0x0705);
            // Point i gets Index 100·i, zero 30000 + i and gain 20000 − i, so no two points are
            // alike.
            for (ushort i = 0; i < d.TempPoints.Length; i++)
                d.TempPoints[i] = new TempPoint { Index = (ushort)(100 * i), ZeroAdjustmentDAC = (ushort)(30000 + i), GainAdjustmentDAC = (ushort)(20000 - i) };
            d.TpNumber = 123456;
            d.SerialNumber = 42;
            d.PredvCalibr = true;
            // Only log entry 1 is set; the other entries keep their defaults.
            d.Log[1] = new BaseSensor_ns.LogPoint { Index = 900, ZeroAdjustmentDAC = 31000, GainAdjustmentDAC = 19000, SetNull = true };
            d.ConfigVersion = 3;
            d.DeviceType = DeviceType.OBLADOR15_052;
            d.R0 = 1.5M;
            d.VRef = 4.096M;
            d.Kexc = 0.83M;
            d.Nelin = 0.25M;
            d.Kkvz = 2000;
            d.firstkVz = 30000;
            d.zeroCount = 5;
            return d;
        }

        private static byte[] Bytes(EepromData d)
        {
            return ((MemoryStream)d.getBinaryData()).ToArray();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]   // nine temperature points
        public void ParsedImageIsWrittenBackWordForWord(bool is3D)
        {
            // The same is3D flag is used in both directions, because the flag changes the layout
            // (nine temperature points when true).
            var image = Bytes(Sample(is3D));
            var parsed = new EepromData(is3D);
            parsed.ParseThis(new MemoryStream(image));

            Assert.Equal(123456u, parsed.TpNumber);
            Assert.Equal(DeviceType.OBLADOR15_052, parsed.DeviceType);
            Assert.Equal(4.096M, parsed.VRef);
            // Writing back the parsed data must give the source image byte for byte. A null
            // checksum result means every sum matched.
            Assert.Equal(image, Bytes(parsed));
            Assert.Null(parsed.checkControlSum(true));
        }

        [Theory]
        [InlineData(0x0A, false, "1")]   // register 5 word
        [InlineData(0x14, false, "2")]   // a temperature point
        [InlineData(0x8A, true, "3")]    // the log
        [InlineData(0xD8, true, "4")]    // Kkvz in the user data
        public void BrokenChecksumIsReported(int offset, bool onlyExtended, string sum)
        {
            var image = Bytes(Sample());
            // XOR with 1 flips the lowest bit of one byte, which is enough to break the sum that
            // covers that byte.
            image[offset] ^= 0x01;
            // Parse takes no flag, so these offsets are in the default layout.
            var parsed = EepromData.Parse(new MemoryStream(image));

            // The message ends with the number of the failing sum. Sums 3 and 4 are checked only
            // when the argument is true, so with false they give null.
            Assert.EndsWith(sum, parsed.checkControlSum(true));
            if (onlyExtended)
                Assert.Null(parsed.checkControlSum(false));
            else
                Assert.EndsWith(sum, parsed.checkControlSum(false));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SerializedImageRestoresTheSameBinary(bool is3D)
        {
            var source = Sample(is3D);
            var copy = new EepromData(is3D);
            // Serialize produces a string that RestoreFromString loads into a fresh instance;
            // equal binaries show that no field was lost.
            copy.RestoreFromString(source.Serialize());

            Assert.Equal(Bytes(source), Bytes(copy));
        }

        [Fact]
        public void RegisterFourPacksItsFields()
        {
            var r = new Register4 { G0 = GO.Set3d6, GL = GL.Set42d67, InputMux = true, OS = CoarseOffsetAdjust.V_3, OWD = true };
            // These five settings pack to 0xBD13, and SetRegister of that word gives them back.
            // OWD is not checked on the way back.
            Assert.Equal(0xBD13, r.GetRegister());

            var back = new Register4();
            back.SetRegister(0xBD13);
            Assert.Equal(GO.Set3d6, back.G0);
            Assert.Equal(GL.Set42d67, back.GL);
            Assert.True(back.InputMux);
            Assert.Equal(CoarseOffsetAdjust.V_3, back.OS);
        }

        [Fact]
        public void GainIsChosenAsTheSmallestStepNotUnderTheWantedOne()
        {
            var gl = GL.Set4;
            // 40 falls between steps, so the next step up, 42.67, is returned and written to gl. 1
            // is below every step and gives the lowest, 4. 500 is above every step and gives the
            // highest, 128.
            Assert.Equal(42.67, ValueAttribute.SetEnumByValueMax(ref gl, 40));
            Assert.Equal(GL.Set42d67, gl);
            Assert.Equal(4.0, ValueAttribute.SetEnumByValueMax(ref gl, 1));
            Assert.Equal(128.0, ValueAttribute.SetEnumByValueMax(ref gl, 500));
            var os = CoarseOffsetAdjust.V0;
            // -2.4 lands on -3.0, the step further from zero.
            Assert.Equal(-3.0, ValueAttribute.SetEnumByValueMaxOne(ref os, -2.4));
        }
    }
}
