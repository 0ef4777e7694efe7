using System;

namespace Chinook.Core.Helpers
{
    public static class DataHelper
    {
        /// <summary>
        /// Converts value to T, or gives defaultValue when value is null or cannot be converted.
        /// </summary>
        public static T? ParseNullable<T>(object value, T defaultValue) where T : struct
        {
            try
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return defaultValue;
            }
        }
    }
}
