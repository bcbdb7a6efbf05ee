// Stand-in for the not-served library ACoM.Crypt: only Base64.decode, which frmSerial calls.
// It hands on to Convert.FromBase64String.
using System;

namespace ACoM.Crypt.util.encoders
{
  public static class Base64
  {
    public static byte[] decode(string data)
    {
      return Convert.FromBase64String(data);
    }
  }
}
