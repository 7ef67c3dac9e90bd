// Stand-in for the MethodicDescriptionLib library: the check sum of a reagent kit barcode and
// the decoding of the set of barcodes that comes with one kit (serie). The format is this
// stand-in's own plain one, not the format of any maker's kits.
//
// A barcode is a string of digits:  N I <payload> C
//   N  one digit 1-9: how many barcodes the kit's set has;
//   I  one digit 1-N: which one of the set this is (the set may be scanned in any order);
//   C  the check digit: the Luhn (mod 10) digit of everything before it, so that the Luhn sum of
//      the whole barcode is a multiple of 10 and BarcodeControlSum gives 0.
// The payloads, joined in the order I = 1..N, hold these fields one after the other
// (LL is a two-digit count of the digits that follow it):
//   methodic id       LL (01-18) + digits                        -> IdMethodic, a long
//   expiry date       8 digits, YYYYMMDD                          -> ExpirationDate, a DateTime
//   serie (lot)       LL (01-99) + digits, kept as written        -> Serie, a string
//   and then, for each serie-valued configurable parameter of the methodic, in their order:
//   parameter value   S D LL (01-28) + digits, the value without its decimal point;
//                     S is the sign (0 plus, 1 minus), D the number of decimals (0-9)
//                                                                 -> None, a double
// No digit may follow the last parameter value.
//
// Example: methodic 42, expiry 31.03.2026, serie 1507 and the parameters 1.25 and -0.5 give the
// fields 0242 20260331 041507 0203125 11015; spread over a set of two barcodes, these read
//   210242202603310413   225070203125110153
using System;
using System.Collections.Generic;
using System.Globalization;
using MethodicDescriptionLib.Enums;

namespace MethodicDescriptionLib.Publication;

public static class BarcodeConfiguration {
    /// <summary>
    /// The Luhn sum of the barcode's digits, modulo 10: 0 for a barcode whose check digit fits.
    /// A barcode that is empty or holds anything but digits gives -1.
    /// </summary>
    public static int BarcodeControlSum(string barcode) {
        if (string.IsNullOrEmpty(barcode))
            return -1;
        int sum = 0;
        for (int i = 0; i < barcode.Length; i++) {
            char c = barcode[barcode.Length - 1 - i];
            if (c < '0' || c > '9')
                return -1;
            int digit = c - '0';
            // Every second digit from the right, starting left of the check digit, is doubled.
            if (i % 2 == 1) {
                digit *= 2;
                if (digit > 9)
                    digit -= 9;
            }
            sum += digit;
        }
        return sum % 10;
    }

    /// <summary>
    /// Decodes a kit's whole set of barcodes: the methodic id, the expiry date and the serie,
    /// then <paramref name="count"/> parameter values. Throws FormatException when a barcode is
    /// not valid, the set is incomplete, or the fields do not fill the barcodes exactly.
    /// </summary>
    public static BarcodeValue[] GetValues(string[] barcodes, int count) {
        if (barcodes == null || barcodes.Length == 0)
            throw new FormatException("No barcode given.");

        string[] payloads = new string[barcodes.Length];
        foreach (string barcode in barcodes) {
            if (barcode == null || barcode.Length < 3 || BarcodeControlSum(barcode) != 0)
                throw new FormatException(string.Format("\"{0}\" is not a valid barcode.", barcode));
            int setSize = barcode[0] - '0';
            int index = barcode[1] - '0';
            if (setSize != barcodes.Length)
                throw new FormatException(string.Format("Barcode \"{0}\" belongs to a set of {1}, {2} were given.", barcode, setSize, barcodes.Length));
            if (index < 1 || index > setSize || payloads[index - 1] != null)
                throw new FormatException(string.Format("Barcode \"{0}\" has a wrong or repeated place in its set.", barcode));
            payloads[index - 1] = barcode.Substring(2, barcode.Length - 3);
        }

        var reader = new FieldReader(string.Concat(payloads));
        var values = new List<BarcodeValue>(count + 3);
        values.Add(new BarcodeValue(BarcodeValueSystemType.IdMethodic,
            long.Parse(reader.Take(reader.Length(18)), NumberStyles.None, CultureInfo.InvariantCulture)));
        values.Add(new BarcodeValue(BarcodeValueSystemType.ExpirationDate,
            DateTime.ParseExact(reader.Take(8), "yyyyMMdd", CultureInfo.InvariantCulture)));
        values.Add(new BarcodeValue(BarcodeValueSystemType.Serie, reader.Take(reader.Length(99))));
        for (int i = 0; i < count; i++) {
            int sign = reader.Digit();
            if (sign > 1)
                throw new FormatException(string.Format("Parameter value {0} has no valid sign.", i + 1));
            int decimals = reader.Digit();
            decimal value = decimal.Parse(reader.Take(reader.Length(28)), NumberStyles.None, CultureInfo.InvariantCulture);
            for (int d = 0; d < decimals; d++)
                value /= 10m;
            if (sign == 1 && value != 0m)
                value = -value;
            values.Add(new BarcodeValue(BarcodeValueSystemType.None, (double)value));
        }
        if (!reader.AtEnd)
            throw new FormatException(string.Format("The barcodes hold more than {0} parameter values.", count));
        return values.ToArray();
    }

    /// <summary>Reads the fields off the joined payloads from left to right.</summary>
    private class FieldReader {
        private readonly string digits;
        private int position;

        public FieldReader(string digits) {
            this.digits = digits;
        }

        public bool AtEnd => position == digits.Length;

        public string Take(int length) {
            if (position + length > digits.Length)
                throw new FormatException("The barcodes end inside a field.");
            string field = digits.Substring(position, length);
            position += length;
            return field;
        }

        public int Digit() => Take(1)[0] - '0';

        /// <summary>A two-digit length from 1 to <paramref name="max"/>.</summary>
        public int Length(int max) {
            int length = int.Parse(Take(2), NumberStyles.None, CultureInfo.InvariantCulture);
            if (length < 1 || length > max)
                throw new FormatException(string.Format("A field length of {0} is out of 1 to {1}.", length, max));
            return length;
        }
    }
}
