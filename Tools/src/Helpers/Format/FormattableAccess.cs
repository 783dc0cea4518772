using System;
using System.Globalization;
using System.Reflection;

namespace Tools.Helpers.Format
{
    public static class FormattableAccess
    {
        /// <summary>
        /// Get the value of a property of the object 'obj' with the FormattableAttribute applied on it
        /// </summary>
        /// <param name="obj">Object on which we want the value</param>
        /// <param name="property">Property name</param>
        /// <param name="provider">Culture</param>
        public static string GetPropertyValue(object obj, string property, IFormatProvider provider)
        {
            Type t = obj.GetType();

            // Only public properties are searched, and the name match is case-sensitive.
            foreach (PropertyInfo info in t.GetProperties())
            {
                if (info.Name == property)
                {
                    object[] attrs = info.GetCustomAttributes(typeof(FormattableAttribute), true);

                    // A property that exists without the attribute throws
                    // InvalidOperationException. A property that does not exist throws
                    // ArgumentOutOfRangeException at the end.
                    if (attrs.Length == 0)
                    {
                        throw new InvalidOperationException(string.Format("FormattableAttribute non définit pour la propriété {0}", info.Name));
                    }

                    if (attrs.Length > 0)
                    {
                        foreach (var attr in attrs)
                        {
                            if (attr is FormattableAttribute fAttr)
                            {
                                // The property needs a public getter.
                                MethodInfo getter = info.GetGetMethod();

                                object propertyValue = getter.Invoke(obj, null);

                                if (propertyValue is IFormattable formattable)
                                {
                                    // The attribute's format and the provider apply only to
                                    // IFormattable values.
                                    return formattable.ToString(fAttr.Format, provider);
                                }
                                else
                                {
                                    // Other values use their plain ToString, and the format and
                                    // provider are ignored. A null value gives an empty string.
                                    return propertyValue == null ? string.Empty : propertyValue.ToString();
                                }
                            }
                        }
                    }
                }
            }

            throw new ArgumentOutOfRangeException(string.Format("La propriété {0} n'existe pas pour l'objet {1}", property, obj.GetType().ToString()));
        }

        /// <summary>
        /// Get the value of a property of the object 'o' with the FormattableAttribute applied on it, using the current culture as culture provider
        /// </summary>
        /// <param name="o">Object on which we want the value</param>
        /// <param name="property">Property name</param>
        public static string GetPropertyValue(object o, string property)
        {
            // The culture is read at call time, so it follows the calling thread's current
            // culture.
            return GetPropertyValue(o, property, CultureInfo.CurrentCulture);
        }
    }
}
