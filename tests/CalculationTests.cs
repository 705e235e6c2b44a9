/*
 * Checks the singular value decomposition in two ways. One way runs a test case through the Run
 * Form and reads the singular values and the rebuild check back from the shown text. The other
 * calls Module1.CSVD directly on three matrices. Check asserts that s is non-negative and
 * decreasing, that u * s * Conj(Tran(v)) rebuilds a to within 1e-12, and that u and v are unitary.
 * It returns s so each caller can test the smallest value.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Numerics;
using Xunit;

namespace MyNamespace.Tests
{
  public class CalculationTests : ProgramTest
  {
    // The expected singular values come from mpmath's svd_c at 30 digits, on the matrices of
    // Module1.Algo358F.
    [Theory]
    [InlineData(1, 5.74895833851, 4.38163834195, 2.39806660924)]
    [InlineData(2, 6.16748211541, 4.72634145669, 2.7611339683)]
    public void RunShowsTheSingularValuesAndANearZeroCheck(int it, double s1, double s2, double s3)
    {
      StartRun(it);
      string[] lines = Global.runTextOut.Text.Split('\n');
      Assert.Contains(lines, l => l.StartsWith("Test Case " + it + ":"));
      // The values are on the line right after the "Singular values s:" heading; their fields are
      // fixed width, so splitting on spaces leaves only the numbers.
      double[] s = Numbers(lines[Array.IndexOf(lines, "Singular values s:") + 1]);
      // The run prints six decimals, so Near's 1e-6 leaves room for the last printed digit's
      // rounding.
      Assert.Equal(new[] { s1, s2, s3 }, s, new Near(1e-6));
      string check = lines.Single(l => l.StartsWith("Largest |a - u * s * Conj(Tran(v))| = "));
      // The text after '=' is in 0.000E+00 form, which double.Parse reads under the invariant
      // culture.
      Assert.InRange(Numbers(check.Split('=')[1])[0], 0.0, 1e-12);
    }

    [Fact]
    public void TypedInputRunsOnlyTestCaseOneOrTwo()
    {
      StartRun(1);
      string shown = Global.runTextOut.Text;
      foreach (string st in new[] { "InputText: 3\n", "InputText: x\n", "InputText: \n" })
        Global.runTextIn.Text = st;
      Assert.Equal(shown, Global.runTextOut.Text);

      Global.runTextIn.Text = "InputText: 2\n";
      Assert.StartsWith(shown, Global.runTextOut.Text);
      Assert.Contains("Test Case 2:", Global.runTextOut.Text);
    }

    [Fact]
    public void CsvdGivesUnitaryFactorsAndOrderedValuesThatRebuildA()
    {
      Complex i = Complex.ImaginaryOne;
      // This matrix is 4 by 3, so CSVD also works through rows below the last column.
      Complex[,] full = { { 2, 1 - i, 3 * i }, { -1, 4 + i, 0 }, { i, 2, 1 + 2 * i }, { 5 - i, -i, 1 } };
      // Third column = first + i * second: rank 2.
      Complex[,] rank2 = { { 1, i, 0 }, { 2 + i, 1, 2 + 2 * i }, { 0, 3, 3 * i }, { -i, 1 - i, 1 } };
      // A zero first column: no reflection to make there.
      Complex[,] zeroColumn = { { 0, 1, 2 * i }, { 0, 3 - i, 1 }, { 0, i, 4 } };

      // Full has rank 3, so its third value stays clear of zero; the other two have rank at most
      // 2, so theirs must vanish.
      Assert.True(Check(full)[2] > 0.1);
      Assert.InRange(Check(rank2)[2], 0.0, 1e-12);
      Assert.InRange(Check(zeroColumn)[2], 0.0, 1e-12);
    }

    private static double[] Check(Complex[,] a)
    {
      int m = a.GetLength(0), n = a.GetLength(1);
      Module1.CSVD(a, out double[] s, out Complex[,] u, out Complex[,] v);
      // Besides non-negativity, each value after the first must not exceed the one before it.
      for (int k = 0; k < n; k++)
        Assert.True(s[k] >= 0 && (k == 0 || s[k] <= s[k - 1]));
      for (int r = 0; r < m; r++)
        for (int c = 0; c < n; c++)
        {
          Complex t = a[r, c];
          // Conj(v[c, k]) is element (k, c) of Conj(Tran(v)), so t ends as a[r, c] minus the
          // rebuilt element.
          for (int k = 0; k < n; k++) t -= u[r, k] * s[k] * Complex.Conjugate(v[c, k]);
          Assert.InRange(t.Magnitude, 0.0, 1e-12);
        }
      Unitary(u);
      Unitary(v);
      return s;
    }

    private static void Unitary(Complex[,] q)
    {
      int n = q.GetLength(0);
      for (int j = 0; j < n; j++)
        for (int k = 0; k < n; k++)
        {
          Complex t = j == k ? -1 : 0;
          for (int r = 0; r < n; r++) t += Complex.Conjugate(q[r, j]) * q[r, k];
          Assert.InRange(t.Magnitude, 0.0, 1e-12);
        }
    }

    private static double[] Numbers(string line)
    {
      return line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                 .Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
    }

    private class Near : System.Collections.Generic.IEqualityComparer<double>
    {
      private readonly double tol;
      public Near(double tol) { this.tol = tol; }
      public bool Equals(double x, double y) { return Math.Abs(x - y) <= tol; }
      public int GetHashCode(double x) { return 0; }
    }
  }
}
