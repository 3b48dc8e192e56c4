using System;
using System.Globalization;

namespace RenveZa
{
    /// <summary>
    /// Checks a South African ID number: YYMMDD date of birth, four sequence digits, the
    /// citizenship digit, one more digit and the Luhn check digit.
    /// </summary>
    static class IdNoValidator
    {
        /// <summary>
        /// Sets message to the reason when the number is invalid, and leaves it "" when it is valid.
        /// </summary>
        public static bool IsIdNoValid(string id, ref string message)
        {
            message = "";
            DateTime dateOfBirth;

            if (id == null || id.Length != 13)
                message = "Must be 13 digits long.";
            else if (!IsDigits(id))
                message = "May only contain digits.";
            else if (!DateTime.TryParseExact(id.Substring(0, 6), "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateOfBirth))
                message = "The first six digits are not a valid date of birth.";
            else if (id[10] != '0' && id[10] != '1')
                message = "The citizenship digit must be 0 or 1.";
            else if (!HasValidCheckDigit(id))
                message = "The check digit is wrong.";

            return message == "";
        }

        private static bool IsDigits(string id)
        {
            foreach (char c in id)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Luhn: from the right, every second digit is doubled (less 9 when above 9), and the sum of
        /// all digits must be a multiple of 10.
        /// </summary>
        private static bool HasValidCheckDigit(string id)
        {
            int sum = 0;
            for (int i = 0; i < id.Length; i++)
            {
                int digit = id[id.Length - 1 - i] - '0';
                if (i % 2 == 1)
                {
                    digit *= 2;
                    if (digit > 9)
                        digit -= 9;
                }
                sum += digit;
            }
            return sum % 10 == 0;
        }
    }
}
