// Stand-in for the maker's ObladorMath library (not in this repository): linear least squares.
using System;

namespace ObladorMath
{
    /// <summary>
    /// Finds the coefficients c that minimise |a·c - y| for a design matrix a (one row per point,
    /// one column per coefficient), by Householder QR.
    /// </summary>
    public class LeastSquares
    {
        public LeastSquares(double[] y, double[,] a)
        {
            int m = a.GetLength(0);
            int n = a.GetLength(1);
            if (y.Length != m || m < n)
                throw new ArgumentException("Метод наименьших квадратов: точек меньше, чем коэффициентов, или размеры не совпадают");
            var r = (double[,])a.Clone();
            var b = (double[])y.Clone();
            var v = new double[m];
            for (int k = 0; k < n; k++)
            {
                double norm = 0, original = 0;
                for (int i = k; i < m; i++) norm += r[i, k] * r[i, k];
                for (int i = 0; i < m; i++) original += a[i, k] * a[i, k];
                norm = Math.Sqrt(norm);
                if (norm <= 1e-12 * Math.Sqrt(original))
                    throw new ArgumentException("Метод наименьших квадратов: столбцы матрицы линейно зависимы");
                // Reflection H = I - 2·v·vᵀ/(vᵀv) that turns column k below the diagonal into zeros.
                double alpha = r[k, k] > 0 ? -norm : norm;
                for (int i = k; i < m; i++) v[i] = r[i, k];
                v[k] -= alpha;
                double vv = 0;
                for (int i = k; i < m; i++) vv += v[i] * v[i];
                for (int j = k; j < n; j++)
                {
                    double s = 0;
                    for (int i = k; i < m; i++) s += v[i] * r[i, j];
                    s = 2 * s / vv;
                    for (int i = k; i < m; i++) r[i, j] -= s * v[i];
                }
                double t = 0;
                for (int i = k; i < m; i++) t += v[i] * b[i];
                t = 2 * t / vv;
                for (int i = k; i < m; i++) b[i] -= t * v[i];
            }
            Coefficients = new double[n];
            for (int k = n - 1; k >= 0; k--)
            {
                double s = b[k];
                for (int j = k + 1; j < n; j++) s -= r[k, j] * Coefficients[j];
                Coefficients[k] = s / r[k, k];
            }
        }

        /// <summary>
        /// One per column of a, in column order.
        /// </summary>
        public double[] Coefficients { get; private set; }
    }
}
