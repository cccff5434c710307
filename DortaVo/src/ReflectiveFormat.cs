/*
 * Fills a template with values read by reflection from an object's public properties, in the forms
 * {Prop}, {Prop:format} and {Prop.Sub.Path} with an optional :format. Exec first swaps each
 * placeholder for a fresh braced GUID token and stores its text, then substitutes all the tokens
 * at the end. Get walks dotted paths recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DortaVo.Extensions;

namespace DortaVo
{
    public static class ReflectiveFormat
    {
        /// <summary>
        /// Format string using any nested property
        /// </summary>
        /// <param name="format">Format to use</param>
        /// <param name="obj">Object from which we will get values</param>
        /// <param name="allowNull">If null values are allowed, they will be shown as empty text, otherwise as default value of the given type</param>
        /// <returns>Formatted string</returns>
        public static string Exec(string format, object obj, bool allowNull = true)
        {
            PropertyInfo[] infos = obj.GetType().GetProperties();
            Dictionary<string, string> replacements = new Dictionary<string, string>();

            foreach (var info in infos)
            {
                if (format.Contains("{" + info.Name + "}")) //format simple: {Prop}
                {
                    string key = Guid.NewGuid().ToString("B");
                    // A null value is stored as null, and string.Replace with null deletes the
                    // token, so the placeholder becomes empty text.
                    replacements.Add(key, info.GetValue(obj)?.ToString());
                    format = format.Replace("{" + info.Name + "}", key);
                }

                while (format.Contains("{" + info.Name + ":"))
                {
                    string after = format.After("{" + info.Name + ":");
                    // Without a closing brace the loop stops and leaves the text as written.
                    if (after.Contains("}")) //format with definition {property:definition}
                    {
                        string key = Guid.NewGuid().ToString("B");
                        string before = after.Before("}");
                        replacements.Add(key, ("{0:" + before + "}").ExecFormat(info.GetValue(obj)));

                        format = format.Replace("{" + info.Name + ":" + before + "}", key);
                    }
                    else
                        break;
                }
                while (format.Contains("{" + info.Name + ".") && format.After("{" + info.Name + ".").Contains("}"))
                {
                    // For "{Owner.City:X}", p becomes "City:X", which splits into def "X" and p
                    // "City"; Get then resolves "Owner.City".
                    var p = format.After("{" + info.Name + ".").Before("}");
                    var placeholder = "{" + info.Name + "." + p + "}";
                    string def = string.Empty;
                    if (p.Contains(":"))
                    {
                        def = p.After(":");
                        p = p.Before(":");
                    }
                    var val = Get(obj, obj.GetType(), info.Name + "." + p, allowNull);
                    string key = Guid.NewGuid().ToString("B");
                    if (def != string.Empty)
                    {
                        replacements.Add(key, ("{0:" + def + "}").ExecFormat(val));
                    }
                    else
                    {
                        replacements.Add(key, val?.ToString());
                    }
                    format = format.Replace(placeholder, key);
                }
            }

            // Values go in only after every property has been scanned, so inserted text is never
            // read as a placeholder for a later property.
            foreach (var kvp in replacements)
            {
                format = format.Replace(kvp.Key, kvp.Value);
            }

            return format;
        }

        //Get property by string
        private static object Get(object src, Type srcType, string propertyPath, bool allowNull)
        {
            if (propertyPath.Contains("."))
            {
                string prop1 = propertyPath.Before(".");
                var inner = Get(src, srcType, prop1, allowNull);
                if (inner == null)
                {
                    if (allowNull)
                        return null;
                    // When nulls are not allowed, the unresolved path itself is returned as text.
                    return propertyPath;
                }
                if (srcType.GetProperty(prop1) != null)
                    return Get(inner, inner.GetType(), propertyPath.After("."), allowNull);
                // An unknown first segment comes back from Get as its own name, and that text is
                // returned.
                return inner;
            }
            var info = srcType.GetProperty(propertyPath);

            if (info == null)
            {
                // An unknown property yields its own name, so the output shows the path instead of
                // failing.
                return propertyPath;
            }

            if (src == null)
            {
                if (allowNull)
                    return null;
                // With no object to read, the property type's default stands in, for example 0 for
                // an int.
                return info.PropertyType.GetDefault();
            }
            return info.GetValue(src);
        }
    }
}
