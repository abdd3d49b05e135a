/*
 * Wraps single arithmetic, comparison, shift and conversion operators on int, uint, long, ulong,
 * float and double as static methods. It also offers float wrappers over System.Math and two
 * helpers that scale a uint by a float. The methods share no state and can be called in any order.
 * Each result is what the wrapped C# operator or cast yields, including its exceptions.
 */
using System;

namespace Eclr
{
  /// <summary>
  /// Emulation of arithmetic, comparison and conversion operations.
  /// </summary>
  public static class Emu
  {
    /// <summary>
    /// In the default unchecked context integer overflow wraps, so add(int.MaxValue, 1) returns
    /// int.MinValue.
    /// </summary>
    public static int add(int a, int b) { return (a + b); }
    public static long addl(long a, long b) { return (a + b); }
    public static int sub(int a, int b) { return (a - b); }
    public static long subl(long a, long b) { return (a - b); }
    public static int mul(int a, int b) { return (a * b); }
    public static uint mulu(uint a, uint b) { return (a * b); }
    /// <summary>
    /// Integer division truncates toward zero, so div(-7, 2) is -3, and a zero divisor throws
    /// DivideByZeroException; rem keeps the sign of a, so rem(-7, 2) is -1.
    /// </summary>
    public static int div(int a, int b) { return (a / b); }
    public static uint divu(uint a, uint b) { return (a / b); }
    public static int rem(int a, int b) { return (a % b); }
    public static uint remu(uint a, uint b) { return (a % b); }
    public static long divl(long a, long b) { return (a / b); }
    public static ulong divul(ulong a, ulong b) { return (a / b); }
    public static long reml(long a, long b) { return (a % b); }
    public static ulong remul(ulong a, ulong b) { return (a % b); }
    public static long mull(long a, long b) { return (a * b); }
    public static ulong mulul(ulong a, ulong b) { return (a * b); }
    /// <summary>
    /// int.MinValue has no positive counterpart, so neg(int.MinValue) returns int.MinValue when
    /// unchecked.
    /// </summary>
    public static int neg(int a) { return (-a); }
    public static long negl(long a) { return (-a); }
    /// <summary>
    /// Shift counts are masked to the low 5 bits for 32-bit values and the low 6 bits for 64-bit
    /// values, so shl(1, 33) is 2.
    /// </summary>
    public static uint shl(uint a, ushort shift) { return (a << shift); }
    public static ulong shll(ulong a, ushort shift) { return (a << shift); }
    /// <summary>
    /// shr and shrl copy the sign bit in, so shr(-8, 1) is -4; shru and shrul fill with zeros, so
    /// shru(0xFFFFFFF8, 1) is 0x7FFFFFFC.
    /// </summary>
    public static int shr(int a, ushort shift) { return (a >> shift); }
    public static long shrl(long a, ushort shift) { return (a >> shift); }
    public static uint shru(uint a, ushort shift) { return (a >> shift); }
    public static ulong shrul(ulong a, ushort shift) { return (a >> shift); }
    public static bool ceq(int a, int b) { return (a == b); }
    public static bool ceql(long a, long b) { return (a == b); }
    public static bool cgt(int a, int b) { return (a > b); }
    /// <summary>
    /// The same bits compare differently as unsigned: cgtu(0xFFFFFFFF, 1) is true, while cgt(-1, 1)
    /// is false.
    /// </summary>
    public static bool cgtu(uint a, uint b) { return (a > b); }
    public static bool cgtl(long a, long b) { return (a > b); }
    public static bool cgtul(ulong a, ulong b) { return (a > b); }
    public static bool clt(int a, int b) { return (a < b); }
    public static bool cltu(uint a, uint b) { return (a < b); }
    public static bool cltl(long a, long b) { return (a < b); }
    public static bool cltul(ulong a, ulong b) { return (a < b); }
    public static float addf(float a, float b) { return (a + b); }
    public static float subf(float a, float b) { return (a - b); }
    public static float mulf(float a, float b) { return (a * b); }
    /// <summary>
    /// Floating division and remainder never throw: divf(1, 0) is positive infinity and remf(1, 0)
    /// is NaN.
    /// </summary>
    public static float divf(float a, float b) { return (a / b); }
    public static float remf(float a, float b) { return (a % b); }
    public static float negf(float a) { return (-a); }
    public static double addd(double a, double b) { return (a + b); }
    public static double subd(double a, double b) { return (a - b); }
    public static double muld(double a, double b) { return (a * b); }
    public static double divd(double a, double b) { return (a / b); }
    public static double remd(double a, double b) { return (a % b); }
    public static double negd(double a) { return (-a); }
    /// <summary>
    /// Any comparison with NaN is false, so ceqf(NaN, NaN) returns false.
    /// </summary>
    public static bool ceqf(float a, float b) { return (a == b); }
    public static bool cgtf(float a, float b) { return (a > b); }
    public static bool cltf(float a, float b) { return (a < b); }
    public static bool ceqd(double a, double b) { return (a == b); }
    public static bool cgtd(double a, double b) { return (a > b); }
    public static bool cltd(double a, double b) { return (a < b); }
    /// <summary>
    /// Conversions to float round to 24 significant bits, so ci4f(16777217) returns 16777216.
    /// </summary>
    public static float ci4f(int a) { return (a); }
    public static float cu4f(uint a) { return (a); }
    public static float ci8f(long a) { return (a); }
    public static float cu8f(ulong a) { return (a); }
    /// <summary>
    /// Float and double to integer casts truncate toward zero, so cfi4(-2.9f) is -2; out-of-range
    /// values give an unspecified result when unchecked.
    /// </summary>
    public static int cfi4(float a) { return ((int)a); }
    public static uint cfu4(float a) { return ((uint)a); }
    public static long cfi8(float a) { return ((long)a); }
    public static ulong cfu8(float a) { return ((ulong)a); }
    public static double ci4d(int a) { return (a); }
    public static double cu4d(uint a) { return (a); }
    public static double ci8d(long a) { return (a); }
    public static double cu8d(ulong a) { return (a); }
    public static int cdi4(double a) { return ((int)a); }
    public static uint cdu4(double a) { return ((uint)a); }
    public static long cdi8(double a) { return ((long)a); }
    public static ulong cdu8(double a) { return ((ulong)a); }
    public static double cfd(float a) { return (a); }
    public static float cdf(double a) { return ((float)a); }
    /// <summary>
    /// Each math wrapper widens to double, calls System.Math and narrows the result back to float.
    /// </summary>
    public static float Sin(float a) { return ((float)System.Math.Sin(a)); }
    public static float Cos(float a) { return ((float)System.Math.Cos(a)); }
    public static float Tan(float a) { return ((float)System.Math.Tan(a)); }
    public static float Asin(float a) { return ((float)System.Math.Asin(a)); }
    public static float Acos(float a) { return ((float)System.Math.Acos(a)); }
    public static float Atan(float a) { return ((float)System.Math.Atan(a)); }
    public static float Exp(float a) { return ((float)System.Math.Exp(a)); }
    public static float Log(float a) { return ((float)System.Math.Log(a)); }
    public static float Log10(float a) { return ((float)System.Math.Log10(a)); }
    public static float Sqrt(float a) { return ((float)System.Math.Sqrt(a)); }
    public static float Pow(float a, float b) { return ((float)System.Math.Pow(a, b)); }
    public static float PowU4(float a, uint b) { return ((float)System.Math.Pow(a, b)); }
    public static float PowI4(float a, int b) { return ((float)System.Math.Pow(a, b)); }
    /// <summary>
    /// Computes in double and adds 0.5 before the truncating cast, which rounds halves up for
    /// non-negative results: U4mulF(10, 0.25f) is 3 and U4divF(7, 2f) is 4.
    /// </summary>
    public static uint U4mulF(uint a, float b) { return ((uint)((double)a * b + 0.5)); }
    public static uint U4divF(uint a, float b) { return ((uint)((double)a / b + 0.5)); }
  }
}
