// Stand-in for UnityScript's runtime library (UnityScript.Lang), which can't be had here: the one built-in that the game calls.
using System;
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        // As JavaScript's parseFloat: the number at the start of the string, read in the current culture, else NaN.
        public static float parseFloat(string s)
        {
            s = s.TrimStart();
            for (var length = s.Length; length > 0; length--)
                if (float.TryParse(s.Substring(0, length), NumberStyles.Float, CultureInfo.CurrentCulture, out var number))
                    return number;
            return float.NaN;
        }
    }
}
