// Stand-in for the MethodicDescriptionLib library: turns a text into the characters that print
// it as a Code 128 barcode with a Code 128 font. The characters follow the layout of the common
// free Code 128 fonts: symbol values 0-94 are the characters 32-126 and values 95-106 the
// characters 195-206 (Code B 200, Start B 204, Start C 205, Stop 206).
using System;
using System.Collections.Generic;
using System.Text;

namespace MethodicDescriptionLib.Publication;

public static class Code128 {
    private const int CodeB = 100;
    private const int StartB = 104;
    private const int StartC = 105;
    private const int Stop = 106;

    /// <summary>
    /// A string of two or more digits is set in Code C (two digits a symbol; an odd last digit
    /// switches to Code B); any other text in Code B, which takes the characters 32-126. The
    /// result is the start symbol, the data, the check symbol and the stop symbol.
    /// </summary>
    public static string Encode(string text) {
        var symbols = new List<int>();
        if (text.Length >= 2 && IsDigits(text)) {
            symbols.Add(StartC);
            int i = 0;
            for (; i + 1 < text.Length; i += 2)
                symbols.Add((text[i] - '0') * 10 + (text[i + 1] - '0'));
            if (i < text.Length) {
                symbols.Add(CodeB);
                symbols.Add(text[i] - 32);
            }
        }
        else {
            symbols.Add(StartB);
            foreach (char c in text) {
                if (c < 32 || c > 126)
                    throw new ArgumentException(string.Format("Character '{0}' cannot be set in Code 128 B.", c), nameof(text));
                symbols.Add(c - 32);
            }
        }

        // The check symbol: the start value plus each data value times its position, modulo 103.
        int check = symbols[0];
        for (int i = 1; i < symbols.Count; i++)
            check += symbols[i] * i;
        symbols.Add(check % 103);
        symbols.Add(Stop);

        var result = new StringBuilder(symbols.Count);
        foreach (int symbol in symbols)
            result.Append((char)(symbol < 95 ? symbol + 32 : symbol + 100));
        return result.ToString();
    }

    private static bool IsDigits(string text) {
        foreach (char c in text)
            if (c < '0' || c > '9')
                return false;
        return true;
    }
}
