/*
 * The calculation that the Run Form starts: CSVD, the complex singular value decomposition of ACM
 * Algorithm 358 (Businger and Golub), and Algo358F, which builds the fixed matrix of test case 1
 * or 2, decomposes it and writes a, s, u, v and the check through Global's writers, so that the
 * log records them too.
 */
using System;
using System.Globalization;
using System.Numerics;
using MyNamespace;

public static partial class Module1
{
  ///<summary>
  ///Decomposes the m by n complex matrix a (m >= n) as a = u * s * Conj(Tran(v)): u is m by m
  ///and v n by n, both unitary; s holds the n singular values, non-negative and decreasing.
  ///</summary>
  public static void CSVD( Complex[,] a, out double[] s, out Complex[,] u, out Complex[,] v )
  {
    int m = a.GetLength( 0 ), n = a.GetLength( 1 );
    Complex[,] w = (Complex[,])a.Clone();
    double[] d = new double[n];
    double[] e = new double[n];  //e[i] is the element above d[i]; e[0] stays 0.
    double anorm = 0.0;
    u = Identity( m );
    v = Identity( n );

    //Householder reduction to a real bidiagonal matrix, keeping a = u * w * Conj(Tran(v)).
    for( int k = 0; k < n; k++ )
    {
      //From the left: zero w below w[k,k], then turn w[k,k] real by a phase of row k.
      Complex[] x = new Complex[m - k];
      for( int i = k; i < m; i++ ) x[i - k] = w[i, k];
      Complex[] h = House( x );
      if( h != null )
      {
        for( int j = k; j < n; j++ )
        {
          Complex t = Complex.Zero;
          for( int i = k; i < m; i++ ) t += Complex.Conjugate( h[i - k] ) * w[i, j];
          for( int i = k; i < m; i++ ) w[i, j] -= 2.0 * h[i - k] * t;
        }
        ReflectColumns( u, h, k );
        Complex c = w[k, k] / w[k, k].Magnitude;
        for( int j = k; j < n; j++ ) w[k, j] *= Complex.Conjugate( c );
        for( int i = 0; i < m; i++ ) u[i, k] *= c;
      }
      d[k] = w[k, k].Real;
      if( k == n - 1 ) break;

      //From the right: zero w right of w[k,k+1], then turn w[k,k+1] real by a phase of column k+1.
      Complex[] y = new Complex[n - k - 1];
      for( int j = k + 1; j < n; j++ ) y[j - k - 1] = Complex.Conjugate( w[k, j] );
      h = House( y );
      if( h != null )
      {
        for( int i = k; i < m; i++ )
        {
          Complex t = Complex.Zero;
          for( int j = k + 1; j < n; j++ ) t += w[i, j] * h[j - k - 1];
          for( int j = k + 1; j < n; j++ ) w[i, j] -= 2.0 * t * Complex.Conjugate( h[j - k - 1] );
        }
        ReflectColumns( v, h, k + 1 );
        Complex c = Complex.Conjugate( w[k, k + 1] / w[k, k + 1].Magnitude );
        for( int i = k; i < m; i++ ) w[i, k + 1] *= c;
        for( int i = 0; i < n; i++ ) v[i, k + 1] *= c;
      }
      e[k + 1] = w[k, k + 1].Real;
    }
    for( int i = 0; i < n; i++ ) anorm = Math.Max( anorm, Math.Abs( d[i] ) + Math.Abs( e[i] ) );

    //QR iterations with shifts on the bidiagonal, from its last value up.
    double tol = 1.0e-15 * anorm;
    for( int k = n - 1; k >= 0; k-- )
    {
      for( int its = 0; its < 75; its++ )
      {
        //Find the block l..k: e[l] negligible splits it off; a negligible d[l-1] has e[l] cancelled.
        int l;
        bool cancel = false;
        for( l = k; l > 0; l-- )
        {
          if( Math.Abs( e[l] ) <= tol ) break;
          if( Math.Abs( d[l - 1] ) <= tol ) { cancel = true; break; }
        }
        if( cancel )
        {
          double c = 0.0, sn = 1.0;
          for( int i = l; i <= k; i++ )
          {
            double f = sn * e[i];
            e[i] = c * e[i];
            if( Math.Abs( f ) <= tol ) break;
            double g = d[i], r = Hypot( f, g );
            d[i] = r;
            c = g / r;
            sn = -f / r;
            Rotate( u, l - 1, i, c, sn );
          }
        }
        double z = d[k];
        if( l == k )
        {
          //Converged: make the value non-negative.
          if( z < 0.0 )
          {
            d[k] = -z;
            for( int i = 0; i < n; i++ ) v[i, k] = -v[i, k];
          }
          break;
        }
        //Shift from the trailing 2 by 2 block, then one implicit QR sweep over l..k.
        double xl = d[l], yk = d[k - 1], gk = e[k - 1], hk = e[k];
        double fs = ( ( yk - z ) * ( yk + z ) + ( gk - hk ) * ( gk + hk ) ) / ( 2.0 * hk * yk );
        double gs = Hypot( fs, 1.0 );
        fs = ( ( xl - z ) * ( xl + z ) + hk * ( yk / ( fs + ( fs >= 0.0 ? gs : -gs ) ) - hk ) ) / xl;
        double cs = 1.0, ss = 1.0;
        for( int j = l; j < k; j++ )
        {
          int i = j + 1;
          double g = e[i], yi = d[i], hh = ss * g;
          g = cs * g;
          double r = Hypot( fs, hh );
          e[j] = r;
          cs = fs / r;
          ss = hh / r;
          fs = xl * cs + g * ss;
          g = g * cs - xl * ss;
          hh = yi * ss;
          yi *= cs;
          Rotate( v, j, i, cs, ss );
          r = Hypot( fs, hh );
          d[j] = r;
          if( r != 0.0 )
          {
            cs = fs / r;
            ss = hh / r;
          }
          fs = cs * g + ss * yi;
          xl = cs * yi - ss * g;
          Rotate( u, j, i, cs, ss );
        }
        e[l] = 0.0;
        e[k] = fs;
        d[k] = xl;
      }
    }

    //Decreasing order, with the columns of u and v.
    for( int i = 0; i < n - 1; i++ )
    {
      int big = i;
      for( int j = i + 1; j < n; j++ ) if( d[j] > d[big] ) big = j;
      if( big == i ) continue;
      double t = d[i]; d[i] = d[big]; d[big] = t;
      SwapColumns( u, i, big );
      SwapColumns( v, i, big );
    }
    s = d;
  }

  //The unit vector h of the reflection I - 2*h*Conj(Tran(h)) that takes x to a multiple of its
  //first unit vector; null when x is zero.
  private static Complex[] House( Complex[] x )
  {
    double norm = 0.0;
    for( int i = 0; i < x.Length; i++ ) norm = Hypot( norm, x[i].Magnitude );
    if( norm == 0.0 ) return null;
    Complex[] h = (Complex[])x.Clone();
    h[0] += ( x[0] == Complex.Zero ? Complex.One : x[0] / x[0].Magnitude ) * norm;
    double hn = 0.0;
    for( int i = 0; i < h.Length; i++ ) hn = Hypot( hn, h[i].Magnitude );
    for( int i = 0; i < h.Length; i++ ) h[i] /= hn;
    return h;
  }

  //q := q * (I - 2*h*Conj(Tran(h))) on the columns from k on.
  private static void ReflectColumns( Complex[,] q, Complex[] h, int k )
  {
    for( int r = 0; r < q.GetLength( 0 ); r++ )
    {
      Complex t = Complex.Zero;
      for( int j = 0; j < h.Length; j++ ) t += q[r, k + j] * h[j];
      for( int j = 0; j < h.Length; j++ ) q[r, k + j] -= 2.0 * t * Complex.Conjugate( h[j] );
    }
  }

  private static void Rotate( Complex[,] q, int i, int j, double c, double s )
  {
    for( int r = 0; r < q.GetLength( 0 ); r++ )
    {
      Complex x = q[r, i], z = q[r, j];
      q[r, i] = x * c + z * s;
      q[r, j] = z * c - x * s;
    }
  }

  private static void SwapColumns( Complex[,] q, int i, int j )
  {
    for( int r = 0; r < q.GetLength( 0 ); r++ )
    {
      Complex t = q[r, i]; q[r, i] = q[r, j]; q[r, j] = t;
    }
  }

  private static double Hypot( double a, double b )
  {
    double x = Math.Abs( a ), y = Math.Abs( b );
    if( x < y ) { double t = x; x = y; y = t; }
    if( x == 0.0 ) return 0.0;
    y /= x;
    return x * Math.Sqrt( 1.0 + y * y );
  }

  private static Complex[,] Identity( int n )
  {
    Complex[,] q = new Complex[n, n];
    for( int i = 0; i < n; i++ ) q[i, i] = Complex.One;
    return q;
  }

  ///<summary>
  ///Test case it (1: 3 by 3, 2: 5 by 3): writes a, its singular values s, u, v and the largest
  ///absolute element of a - u * s * Conj(Tran(v)).
  ///</summary>
  public static void Algo358F( int it )
  {
    Complex[,] a;
    if( it == 1 )
    {
      a = new Complex[,] {
        { new Complex( 1, 2 ), new Complex( 2, -1 ), new Complex( 0, 1 ) },
        { new Complex( 3, 0 ), new Complex( 1, 1 ), new Complex( 2, -2 ) },
        { new Complex( 0, -1 ), new Complex( 4, 1 ), new Complex( 1, 3 ) } };
    }
    else
    {
      a = new Complex[,] {
        { new Complex( 1, 1 ), new Complex( 2, 0 ), new Complex( 0, -1 ) },
        { new Complex( 0, 2 ), new Complex( 1, -1 ), new Complex( 3, 1 ) },
        { new Complex( 2, -1 ), new Complex( 0, 3 ), new Complex( 1, 0 ) },
        { new Complex( 1, 0 ), new Complex( 1, 1 ), new Complex( 2, 2 ) },
        { new Complex( 3, 2 ), new Complex( 0, -2 ), new Complex( 1, -1 ) } };
    }
    int m = a.GetLength( 0 ), n = a.GetLength( 1 );
    double[] s;
    Complex[,] u, v;
    CSVD( a, out s, out u, out v );

    Global.WriteDLn( "Test Case " + it + ": the " + m + " by " + n + " complex matrix a" );
    WriteMatrix( "a", a );
    Global.WriteDLn( "Singular values s:" );
    string st = "";
    for( int i = 0; i < n; i++ ) st += String.Format( CultureInfo.InvariantCulture, "{0,12:F6}", s[i] );
    Global.WriteLn( st );
    WriteMatrix( "u", u );
    WriteMatrix( "v", v );

    double err = 0.0;
    for( int i = 0; i < m; i++ )
    {
      for( int j = 0; j < n; j++ )
      {
        Complex t = a[i, j];
        for( int k = 0; k < n; k++ ) t -= u[i, k] * s[k] * Complex.Conjugate( v[j, k] );
        err = Math.Max( err, t.Magnitude );
      }
    }
    Global.WriteDLn( "Largest |a - u * s * Conj(Tran(v))| = " + err.ToString( "0.000E+00", CultureInfo.InvariantCulture ) );
  }

  //Writes q under its name, a row a line; a row of more than four elements goes on below.
  private static void WriteMatrix( string name, Complex[,] q )
  {
    Global.WriteDLn( name + ":" );
    for( int i = 0; i < q.GetLength( 0 ); i++ )
    {
      string st = "";
      for( int j = 0; j < q.GetLength( 1 ); j++ )
      {
        if( j > 0 && j % 4 == 0 )
        {
          Global.WriteLn( st );
          st = "";
        }
        st += String.Format( CultureInfo.InvariantCulture, "  {0,8:F4}{1:+0.0000;-0.0000}i", q[i, j].Real, q[i, j].Imaginary );
      }
      Global.WriteLn( st );
    }
  }
}//End of Module1 partial definition.
//End of source file.
