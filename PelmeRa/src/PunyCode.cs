/*
 * Converts labels between Unicode and Punycode. ToUnicode splits the input at its last hyphen into
 * basic characters and deltas, decodes each delta as a variable-length base-36 integer, and
 * inserts the resulting code point. ToASCII reverses this, writing the basic characters and then
 * deltas for the remaining code points in ascending order. Both share the threshold formula and
 * adapt, and both count positions in code points.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PelmeRa
{
  public static class Punycode
  {
    public static string ToUnicode(string input)
    {
      uint n = cInitialN, i = 0, bias = cInitialBias;
      string[] input_parts = splitInput(input);
      var output = new StringBuilder(input_parts[0]);
      var reader = new StringReader(input_parts[1]);
      while (reader.Peek() >= 0)
      {
        uint oldi = i, w = 1;
        // Digits are read least significant first; each later digit weighs (36 - t) times more,
        // and a digit below t ends the number.
        for (uint k = cBase; ; k += cBase)
        {
          int cInt = reader.Read();
          if (cInt < 0)
            throw new InvalidInputException();
          uint digit = charToDigit((char)cInt);
          i += digit * w;
          // Clamps k - bias to [1, 26]: with bias 72, k 36 and 72 give 1, while k 108 gives 26.
          uint t = k <= bias ? cTMin : k >= bias + cTMax ? cTMax : k - bias;
          if (digit < t)
            break;
          w *= (cBase - t);
        }
        // One more than the current length, because the new code point adds a slot.
        uint outputLength = (uint)codePointCount(output) + 1;
        bias = adapt(i - oldi, outputLength, oldi == 0);
        // i carries both the code point step and the position: length 4 with i 10 raises n by 2
        // and inserts at 2.
        n += i / outputLength;
        i %= outputLength;
        // n only grows from 128, so a smaller value means the addition wrapped.
        if (n < cInitialN)
          throw new InvalidInputException();
        output.Insert(utf16Index(output, (int)i), char.ConvertFromUtf32((int)n));
        i++;
      }
      return output.ToString();
    }
    public static string ToASCII(string s)
    {
      string lower = s.ToLowerInvariant();
      // Code points, so a character outside the basic multilingual plane counts as one, as in
      // ToUnicode.
      var points = new List<uint>();
      // Surrogate pairs become single values, so non-BMP characters count once.
      for (int j = 0; j < lower.Length; j += char.IsSurrogatePair(lower, j) ? 2 : 1)
        points.Add(char.IsSurrogatePair(lower, j) ? (uint)char.ConvertToUtf32(lower, j) : lower[j]);
      uint delta = 0, bias = cInitialBias;
      var ret = new StringBuilder(63);
      uint n = cInitialN;
      var cs = points.Where(c => c < cInitialN);
      uint b = (uint)cs.Count(), h = b;
      foreach (var c in cs)
        ret.Append((char)c);
      // The hyphen is written only when basic characters exist, matching splitInput's no-hyphen
      // case.
      if (ret.Length > 0)
        ret.Append('-');
      while (h < points.Count) {
        // The smallest code point not yet encoded; delta skips (m - n) values for each of the h +
        // 1 slots.
        uint m = points.Where(c => c >= n).Min();
        delta += (m - n) * (h + 1);
        n = m;
        foreach (uint c in points) {
          if (c < n)
            delta++;
          if (c == n) {
            uint q = delta, k = cBase, t;
            for (;; k += cBase) {
              t = k <= bias ? cTMin : k >= bias + cTMax ? cTMax : k - bias;
              if (q < t)
                break;
              // Emitted digits are always at least t, so a decoder keeps reading; the final digit
              // q is below t.
              ret.Append(digitToChar(t + (q - t) % (cBase - t)));
              q = (q - t) / (cBase - t);
            }
            ret.Append(digitToChar(q));
            bias = adapt(delta, h + 1, h == b);
            delta = 0;
            h++;
          }
        }
        n++;
        delta++;
      }
      return ret.ToString();
    }
    #region Parameter handling

    private static readonly uint cBase = 36;
    private static readonly uint cTMin = 1;
    private static readonly uint cTMax = 26;
    private static readonly uint cSkew = 38;
    private static readonly uint cDamp = 700;
    private static readonly uint cInitialBias = 72;
    private static readonly uint cInitialN = 128;

    private static uint adapt(uint delta, uint numpoints, bool firsttime)
    {
      // With delta 1000, one point and firsttime: 1000/700 = 1, plus 1/1 gives 2, the loop is
      // skipped, and 36*2/40 returns 1.
      delta = firsttime ? delta / cDamp : delta / 2;
      delta += delta / numpoints;
      uint k = 0;
      for (; delta > (cBase - cTMin) * cTMax / 2; k += cBase)
        delta /= cBase - cTMin;
      return k + (cBase - cTMin + 1) * delta / (delta + cSkew);
    }

    private static string[] splitInput(string input)
    {
      if (input.Any(c => c >= cInitialN))
        throw new InvalidInputException();
      // The last hyphen is used, because the basic part may itself contain hyphens.
      int i = input.LastIndexOf('-');
      if (i < 0)
        return new string[] { "", input };
      else
      {
        string basic = input.Substring(0, i);
        string deltas = input.Substring(i + 1);
        return new string[] {basic, deltas};
      }
    }
    #endregion
    #region Char Encoding

    /// <summary>
    /// Letters of either case map to 0-25 and digits to 26-35, so 'b' gives 1 and '3' gives 29.
    /// </summary>
    private static uint charToDigit(char c)
    {
      if (c < '0')
        throw new InvalidInputException();
      if (c <= '9')
        return 26u + c - '0';
      if (c < 'A')
        throw new InvalidInputException();
      if (c <= 'Z')
        return (uint)(c - 'A');
      if (c < 'a')
        throw new InvalidInputException();
      if (c <= 'z')
        return (uint)(c - 'a');
      throw new InvalidInputException();
    }

    private static char digitToChar(uint digit)
    {
      if (digit < 26)
        return (char) ('a' + digit);
      if (digit < cBase)
        return (char) ('0' + digit - 26);
      throw new InvalidInputException();
    }
    
    static string concatChars(IEnumerable<char> cs)
    {
      var sb = new StringBuilder();
      foreach (char c in cs) {
        sb.Append(c);
      }
      return sb.ToString();
    }

    private static bool isPairAt(StringBuilder sb, int idx)
    {
      return char.IsHighSurrogate(sb[idx]) && idx + 1 < sb.Length && char.IsLowSurrogate(sb[idx + 1]);
    }

    /// <summary>
    /// Converts a code point index to a UTF-16 index and stops at the end of the builder.
    /// </summary>
    private static int utf16Index(StringBuilder sb, int cp)
    {
      int idx = 0;
      for (; cp > 0 && idx < sb.Length; cp--)
        idx += isPairAt(sb, idx) ? 2 : 1;
      return idx;
    }

    private static int codePointCount(StringBuilder sb)
    {
      int count = 0;
      for (int idx = 0; idx < sb.Length; idx += isPairAt(sb, idx) ? 2 : 1)
        count++;
      return count;
    }
    #endregion
  }
}
