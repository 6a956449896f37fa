/*
 * Tests PgaSensor's protocol text round trip and resetData without a device. NewSensor builds a
 * sensor with three distinct first-test rows, and Row prints a row as one string so rows can be
 * compared. A protocol record is a header and a data line split on spaces and slashes.
 * createSensorWith parses it, and FillCurrentSens copies the result into a sensor.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using BaseSensor_ns;
using Oblador.PGASensor;
using Xunit;

namespace PgaCalibrator.Tests
{
    [Collection("BaseMemory reader")]
    public class PgaSensorTests
    {
        /// <summary>
        /// A sensor with three different first-test rows; the reader is never opened.
        /// </summary>
        private static PgaSensor NewSensor(int index)
        {
            BaseMemory.setReader(new PgaReader());
            var s = new PgaSensor(index) { TpNumber = 4321, Pnommin = -0.1, Pnommax = 2.5, Nelin = 0.37m, DV = true, useNelin = true };
            for (int i = 0; i < 3; i++)
            {
                var r = s.FirstTestData[i];
                // For i = 0, 1, 2 the temperatures are -40, 20 and 80, and Rtp is 800.5, 1017.75
                // and 1249. Pizm gets thirds such as 2.7333, which a text round trip must not
                // alter.
                r.TemperatureValue = -40 + 60 * i; r.Rtp = 800.5f + 210.25f * i + 7 * i * i; r.U0 = -1.25f + 0.1f * i * i;
                r.U2 = 3.5f + i; r.U3 = 6.25f + i; r.U4 = 9.125f + i; r.Um = 12.7f - 0.3f * i * i;
                r.Pmin = 0.01f * i; r.P14 = 0.6f; r.P24 = 1.2f; r.P34 = 1.8f; r.Pizm = 2.4f + i / 3f;
            }
            return s;
        }

        private static string Row(FirstTestDataRow r)
        {
            // string.Join formats with the current culture, so the rows compare as printed text.
            return string.Join(",", r.TemperatureValue, r.Rtp, r.U0, r.U2, r.U3, r.U4, r.Um, r.Pmin, r.P14, r.P24, r.P34, r.Pizm);
        }

        [Fact]
        public void ProtocolRecord_RestoresFirstTestDataIntoTheSameRows()
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            // ru-RU writes decimals with a comma, so the round trip is tested where the separator
            // is not a point. The old culture is restored in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            try
            {
                var a = NewSensor(0);
                // Header and data lines as MainFormPresenter.SaveInProtocol writes and Restore splits them.
                var header = a.startWith + "  " + string.Format("{0}     {1} / {2}", a.TpNumber,
                    DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
                // Splitting on the slash as well removes the " / " between date and time in the
                // header.
                var sep = new[] { ' ', '/' };
                var strA = header.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                var strD = a.getStrData().Split(sep, StringSplitOptions.RemoveEmptyEntries);

                // b has index 3 and rows of its own, and b.Index is passed in, so the index must
                // stay 3.
                var b = new PgaSensor(3);
                var row0 = b.FirstTestData[0];
                var clone = b.createSensorWith(b.Index, 99, strA, strD);
                b.FillCurrentSens(clone);

                // FillCurrentSens copies values into the existing row objects rather than
                // replacing them.
                Assert.Same(row0, b.FirstTestData[0]);
                for (int i = 0; i < 3; i++)
                    Assert.Equal(Row(a.FirstTestData[i]), Row(b.FirstTestData[i]));
                Assert.Equal(new object[] { -0.1, 2.5, 0.37m, true, true, 3 }, new object[] { b.Pnommin, b.Pnommax, b.Nelin, b.DV, b.useNelin, b.Index });
                // The clone's time comes from the header, which was written from DateTime.Now, so
                // it must be within two minutes.
                Assert.True(Math.Abs((DateTime.Now - clone.dt).TotalMinutes) < 2);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void ProtocolRecord_ForeignOrCutLineThrowsFormatException()
        {
            var s = NewSensor(0);
            var strA = new[] { s.startWith, "4321", "14.12.2026", "10:00" };
            var strD = s.getStrData().Split(new[] { ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
            // Each of these must throw FormatException: a data line of unrelated tokens, a line
            // with token 7 removed, and a line whose token 9 is "1,5".
            Assert.Throws<FormatException>(() => s.createSensorWith(0, 1, strA, "А5517 1 2 3".Split(' ')));
            Assert.Throws<FormatException>(() => s.createSensorWith(0, 1, strA, strD.Where((t, i) => i != 7).ToArray()));
            strD[9] = "1,5";
            Assert.Throws<FormatException>(() => s.createSensorWith(0, 1, strA, strD));
        }

        [Fact]
        public void ResetData_KeepsWhatPriorCalcReadsAndClearsTheCalibration()
        {
            var s = NewSensor(0);
            var before = Row(s.FirstTestData[1]);
            // Calibration state is changed first so the test can see resetData clear it.
            s.Log[2].ZeroAdjustmentDAC = 500;
            s.PredvCalibr = true;
            s.V0 = 4.1;

            s.resetData();

            // The first-test row and the settings kept beside it survive. The log keeps its four
            // entries with cleared values, PredvCalibr goes false and V0 goes back to 0.
            Assert.Equal(before, Row(s.FirstTestData[1]));
            Assert.Equal(new object[] { 0.37m, true, true, 4321u }, new object[] { s.Nelin, s.DV, s.useNelin, s.TpNumber });
            Assert.Equal(new object[] { 4, (ushort)0, false, 0.0 }, new object[] { s.Log.Length, s.Log[2].ZeroAdjustmentDAC, s.PredvCalibr, s.V0 });
        }
    }
}
