/*
 * Marks a property with a format string, which FormattableAccess.GetPropertyValue passes to
 * IFormattable.ToString along with the provider.
 */
using System;

namespace Tools.Helpers.Format
{
    [AttributeUsage(AttributeTargets.Property)]
    public class FormattableAttribute : Attribute
    {
        /// <summary>
        /// Stays empty unless the one-argument constructor sets it.
        /// </summary>
        private string _Format = string.Empty;

        public FormattableAttribute()
        {

        }

        public FormattableAttribute(string format)
        {
            _Format = format;
        }

        public string Format
        {
            get { return _Format; }
        }
    }
}
