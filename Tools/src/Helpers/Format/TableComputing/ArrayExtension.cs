using System;
using System.Collections.Generic;
using System.Text;

namespace Tools.Helpers.Format.TableComputing
{
    public static class ArrayExtension
    {
        /// <summary>
        /// Concatenate the string representation of each element of an array separated by commas
        /// </summary>
        /// <param name="array">The array to concatenate</param>
        public static string TableConcat(this System.Collections.IEnumerable array)
        {
            StringBuilder sb = new StringBuilder();

            // Items are neither quoted nor escaped, so an item that contains a comma cannot be
            // told apart from two items.
            foreach (object item in array)
            {
                // A null item formats as an empty string. For example, {1, null, 3} gives "1,,3",
                // and an empty sequence gives "".
                sb.AppendFormat("{0},", item);
            }

            // Remove trailing ','
            if (sb.Length > 0)
                sb.Remove(sb.Length - 1, 1);

            return sb.ToString();
        }

        /// <summary>
        /// Concatenate the string representation of each element of an array separated by commas
        /// </summary>
        /// <typeparam name="T">Array type</typeparam>
        /// <param name="array">The array to concatenate</param>
        public static string TableConcat<T>(this IEnumerable<T> array)
        {
            // This overload is chosen for any IEnumerable<T>, including string:
            // "abc".TableConcat() gives "a,b,c".
            StringBuilder sb = new StringBuilder();

            foreach (T item in array)
            {
                sb.AppendFormat("{0},", item);
            }

            // Remove trailing ','
            if (sb.Length > 0)
                sb.Remove(sb.Length - 1, 1);

            return sb.ToString();
        }
    }
}
