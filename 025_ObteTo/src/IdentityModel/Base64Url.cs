namespace IdentityModel
{
  using System;
  using System.Runtime.InteropServices;

  [ComVisible(true)]
  public static class Base64Url
  {
    /// <summary>Encodes the specified arg.</summary>
    /// <param name="arg">The argument.</param>
    /// <returns></returns>
    public static string Encode(byte[] arg)
    {
      // Standard Base64 with the padding dropped and '+' and '/' swapped for '-' and '_'. For
      // example, bytes {0xFB,0xFF} give "+/8=" and then "-_8".
      return Convert.ToBase64String(arg).Split('=')[0].Replace('+', '-').Replace('/', '_');
    }

    /// <summary>Decodes the specified arg.</summary>
    /// <param name="arg">The argument.</param>
    /// <returns></returns>
    /// <exception cref="System.Exception">Illegal base64url string!</exception>
    public static byte[] Decode(string arg)
    {
      var s = arg;
      s = s.Replace('-', '+');
      s = s.Replace('_', '/');
      // Restores padding. A length with remainder 1 can never come from valid base64 and is
      // rejected.
      switch (s.Length % 4)
      {
        case 0: break;
        case 2: s += "=="; break;
        case 3: s += "="; break;
        default: throw new Exception("Illegal base64url string!");
      }
      return Convert.FromBase64String(s);
    }
  }
}
