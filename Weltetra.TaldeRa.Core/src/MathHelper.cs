using System;
using System.Linq;

namespace Weltetra.TaldeRa.Core
{
    public static class MathHelper
    {
        /// <summary>
        /// Float carries about seven significant digits, so the float default is much coarser than
        /// the double one.
        /// </summary>
        public const float DefaultEpsilonFloat = 0.00001F;
        public const double DefaultEpsilon = 0.00000001;

        #region common functions

        private static Func<double, double> PowFunc = x => x * x;

        /// <summary>
        /// Returns true if the values are nearly equal.
        /// </summary>
        /// <param name="n1">The n1.</param>
        /// <param name="n2">The n2.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns></returns>
        public static bool NearlyEqAbs(float n1, float n2, float epsilon = DefaultEpsilonFloat)
        {
            // The tolerance is absolute and the test is strict: a difference equal to epsilon
            // counts as not equal. NaN never compares equal. Because the tolerance does not scale
            // with magnitude, 1000000f and 1000000.1f count as different.
            return
                Math.Abs(n1 - n2) < epsilon;
        }

        /// <summary>
        /// Returns true if the values are nearly equal.
        /// </summary>
        /// <param name="n1">The n1.</param>
        /// <param name="n2">The n2.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns></returns>
        public static bool NearlyEqAbs(double n1, double n2, double epsilon = DefaultEpsilon)
        {
            return
                Math.Abs(n1 - n2) < epsilon;
        }

        /// <summary>
        /// Clamps the specified integer between the specified min and max values.
        /// </summary>
        /// <param name="num">The num.</param>
        /// <param name="min">The min.</param>
        /// <param name="max">The max.</param>
        /// <returns>Clamped number</returns>
        public static int Clamp(int num, int min, int max)
        {
            // Min is applied last, so min wins when min > max. Clamp(5, 0, 3) is 3, and Clamp(5,
            // 4, 2) is 4.
            return
                Math.Max(Math.Min(num, max), min);
        }

        /// <summary>
        /// Clamps the specified number between the specified min and max values.
        /// </summary>
        /// <param name="num">The num.</param>
        /// <param name="min">The min.</param>
        /// <param name="max">The max.</param>
        /// <returns>Clamped number</returns>
        public static float Clamp(float num, float min, float max)
        {
            return
                Math.Max(Math.Min(num, max), min);
        }

        /// <summary>
        /// Clamps the specified number between the specified min and max values.
        /// </summary>
        /// <param name="num">The num.</param>
        /// <param name="min">The min.</param>
        /// <param name="max">The max.</param>
        /// <returns>Clamped number</returns>
        public static double Clamp(double num, double min, double max)
        {
            return
                Math.Max(Math.Min(num, max), min);
        }

        /// <summary>
        /// Linearly interpolates the specified values by given amount.
        /// </summary>
        /// <param name="value1">The value1.</param>
        /// <param name="value2">The value2.</param>
        /// <param name="amount">The amount.</param>
        /// <returns>Interpolated number</returns>
        public static float Lerp(float value1, float value2, float amount)
        {
            // Amount is not clamped. Lerp(2, 6, 0.25) is 3, and Lerp(2, 6, 1.5) extrapolates to 8.
            return
                value1 + (value2 - value1) * amount;
        }

        /// <summary>
        /// Linearly interpolates the specified values by given amount.
        /// </summary>
        /// <param name="value1">The value1.</param>
        /// <param name="value2">The value2.</param>
        /// <param name="amount">The amount.</param>
        /// <returns>Interpolated number</returns>
        public static double Lerp(double value1, double value2, double amount)
        {
            return
                value1 + (value2 - value1) * amount;
        }

        #endregion

        #region vector functions

        /// <summary>
        /// Get length of vector.
        /// </summary>
        /// <param name="vec"></param>
        /// <returns></returns>
        public static double VecLength(double[] vec)
        {
             // This is the Euclidean length: {3, 4} gives 5, and an empty array gives 0.
             var lengthSquare= 0.0;
             for(int i=0; i< vec.Length; i++)
             {
                 lengthSquare += vec[i] * vec[i];
             }
            return Math.Sqrt(lengthSquare);
        }

        /// <summary>
        /// Get Vectors Dot.
        /// </summary>
        /// <param name="vec1"></param>
        /// <param name="vec2"></param>
        /// <returns></returns>
        public static double VecDot(double[] vec1, double[] vec2)
        {
            if (vec1 == null)
                throw new ArgumentNullException("vec1");
            if (vec2 == null)
                throw new ArgumentNullException("vec2");
            if (vec1.Length != vec2.Length)
                throw new ArgumentException("vec1.Length != vec2.Length");

            // The dot product is the sum of pairwise products, so {1, 2}·{3, 4} is 11.
            var ret = 0.0;
            for (int i = 0; i < vec1.Length; i++)
            {
                ret += vec1[i] * vec2[i];
            }
            return ret;
        }

        /// <summary>
        /// Normalize vector.
        /// </summary>
        /// <param name="vec1"></param>
        /// <param name="length">Original vector length.</param>
        /// <returns></returns>
        public static double[] VecNormalize(double[] vec1, out double length)
        {
            if (vec1 == null)
                throw new ArgumentNullException("vec1");

            length = VecLength(vec1);
            var ret= new double[vec1.Length];
            // A zero-length vector yields an all-zero array of the same size instead of dividing
            // by zero. The input is never modified. For example, {3, 4} gives {0.6, 0.8} with
            // length 5.
            if (length != 0)
            {
                for (int i = 0; i < vec1.Length; i++)
                {
                    ret[i] = vec1[i] / length;
                }
            }
            return ret;
        }

        /// <summary>
        /// Get Normalized Vector.
        /// </summary>
        /// <param name="vec1"></param>
        /// <returns></returns>
        public static double[] VecNormalize(double[] vec1)
        {
            double len;
            // The original length is discarded. Call the overload with the out parameter to keep
            // it.
            return VecNormalize(vec1, out len);
        }

        #endregion
    }
}
