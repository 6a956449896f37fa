/*
 * Turns three logged calibration points of a PgaSensor into a denser temperature table stored in
 * data.TempPoints. CalcPoints fits quadratic curves of the gain and zero DAC values against the
 * logged index. It then samples those curves over a range widened by ten percent on each side.
 * Calculate builds the least-squares fit and Calc evaluates it, and CalcPoints is the only caller
 * of either private helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BaseSensor_ns;
using log4net;
using ObladorMath;

namespace Oblador.AnalogCalibrator
{
    public abstract class CalculatorBase
    {
        protected static readonly ILog LOG = LogManager.GetLogger(typeof (PgaCalculatorBase));

        protected DeviceType DeviceType;

        protected CalculatorBase() {}

        public DeviceType deviceType
        {
            get { return DeviceType; }
        }

        /// <summary>
        /// Needs data.Log to hold at least three entries, and only the first three are read.
        /// Example: indices 10, 20 and 30 with tempPointCount 5 give delta 20, a range of 8 to 32,
        /// dt 6 and sample points 8, 14, 20, 26 and 32.
        /// </summary>
        public void CalcPoints(PgaSensor data, int tempPointCount)
        {
            var GainAdjustmentDAC = new double[3];
            var ZeroAdjustmentDAC = new double[3];
            var points = new double[3];
            for (int i = 0; i < 3; i++)
            {
                GainAdjustmentDAC[i] = data.Log[i].GainAdjustmentDAC;
                ZeroAdjustmentDAC[i] = data.Log[i].ZeroAdjustmentDAC;
                points[i] = data.Log[i].Index;
            }

            double[] GainCoef = Calculate(points, GainAdjustmentDAC);
            double[] ZeroCoef = Calculate(points, ZeroAdjustmentDAC);

            double min = points.Min();
            double max = points.Max();
            double delta = max - min;
            min -= delta*0.1;
            double dt = ((max + delta*0.1) - min)/(tempPointCount - 1);
            points = new double[tempPointCount];
            GainAdjustmentDAC = new double[tempPointCount];
            ZeroAdjustmentDAC = new double[tempPointCount];
            for (int i = 0; i < tempPointCount; i++)
            {
                points[i] = Math.Round(min + dt*i);
                GainAdjustmentDAC[i] = Calc(GainCoef, points[i]);
                ZeroAdjustmentDAC[i] = Calc(ZeroCoef, points[i]);
            }

            // The first entry keeps absolute DAC values. Each later entry stores the change in DAC
            // per index unit since the previous point, multiplied by 256, so a rise of 3 over 6
            // index units is stored as 128.
            var temppoints = new TempPoint[tempPointCount];
            temppoints[0].Index = (ushort) points[0];
            temppoints[0].GainAdjustmentDAC = (ushort) GainAdjustmentDAC[0];
            temppoints[0].ZeroAdjustmentDAC = (ushort) ZeroAdjustmentDAC[0];
            for (int i = 1; i < tempPointCount; i++)
            {
                temppoints[i].Index = (ushort) points[i];
                temppoints[i].GainAdjustmentDAC =
                    (ushort) (256*(GainAdjustmentDAC[i] - GainAdjustmentDAC[i - 1])/(points[i] - points[i - 1]));
                temppoints[i].ZeroAdjustmentDAC =(ushort) (256*(ZeroAdjustmentDAC[i] - ZeroAdjustmentDAC[i - 1])/ (points[i] - points[i - 1]));
            }
            data.TempPoints =temppoints;
        }

        private static double[] Calculate(double[] x, double[] y)
        {
            int m = x.Length; //кол. точек
            int n = 3; //степень кривой
            // Each row is 1, x and x squared, so the coefficients come back ordered by ascending
            // power, which is the order Calc relies on.
            var a = new double[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    a[i, j] = Math.Pow(x[i], j);
                }
            }
            return new LeastSquares(y, a).Coefficients;
        }

        private static double Calc(double[] c, double x)
        {
            double res = 0;
            for (int i = 0; i < c.Length; i++)
            {
                res += c[i]*Math.Pow(x, i);
            }
            return res;
        }

        protected string ArrayToString(IEnumerable<double> array)
        {
            return array.Aggregate(new StringBuilder(), (sb, v) => sb.Append(v).Append(" ")).ToString();
        }
    }
}
