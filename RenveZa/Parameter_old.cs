/*
 * Builds OleDb parameters and converts DateTime values to nullable ones, treating
 * DateTime.MinValue as no value and cutting off either the fractional seconds or the whole time of
 * day.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace RenveZa
{
    class Parameter_old
    { 
        public static OleDbParameter Get(string name, OleDbType dataType, object value, ParameterDirection direction, int size = 0)
        {
            OleDbParameter param = new OleDbParameter(name, dataType);

            // A size of 0 leaves the parameter's size unset.
            if (size != 0)
                param.Size = size;

            param.Value = value;
            param.Direction = ParameterDirection.Input;
            return param;
        }

        /// <summary>
        /// Example: 10:15:30.750 becomes 10:15:30, and the rebuilt value has
        /// DateTimeKind.Unspecified.
        /// </summary>
        public static DateTime? GetNormalizedDateTime(DateTime dateTime)
        {
            DateTime? normalizedDateTime = null;

            if (dateTime != DateTime.MinValue)
                normalizedDateTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);

            return normalizedDateTime;
        }

        /// <summary>
        /// Keeps only the date, so any time becomes midnight.
        /// </summary>
        public static DateTime? GetDateOnly(DateTime dateTime)
        {
            DateTime? dateOnly = null;

            if (dateTime != DateTime.MinValue)
                dateOnly = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);

            return dateOnly;
        }
    }
}
