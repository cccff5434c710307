using DortaVo.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

namespace DortaVo.Extensions
{
    public static class DataTableExtension
    {
        #region Private Properties

        /// <summary>
        /// Keys are lower-case. Cell text is lower-cased and trimmed before lookup, so " TRUE " and
        /// "Vrai" both map.
        /// </summary>
        private static readonly Dictionary<string, bool> StringToBoolValues = new Dictionary<string, bool>
        {
            {"true", true},
            {"false", false},
            {"0", false},
            {"1", true},
            {"vrai", true},
            {"faux", false}
        };

        /// <summary>
        /// Keyed by property type and shared by every call. A non-null entry gets the raw cell
        /// value, DBNull included, and its result is assigned as is.
        /// </summary>
        private static readonly Dictionary<Type, Func<object, object>> CustomConverters =
            new Dictionary<Type, Func<object, object>>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Convert a <see cref="DataTable"/> in a <see cref="IEnumerable{T}"/> of the same type
        /// </summary>
        /// <param name="table"><see cref="DataTable"/> to convert</param>
        /// <param name="stringComparison">Precise how to compare property names to column names</param>
        /// <typeparam name="T">Type of the new <see cref="IEnumerable{T}"/> elems</typeparam>
        /// <returns></returns>
        public static IEnumerable<T> ToTypedEnumerable<T>(this DataTable table, StringComparison stringComparison = StringComparison.InvariantCulture) where T : new()
        {
            // Each row becomes a new T, in table order. Columns map by name to settable public
            // properties using stringComparison. A null table yields an empty list.
            var retour = new List<T>();
            if (table == null)
                return retour;

            var cols = table.Columns;
            var type = typeof (T);
            var props = type.GetProperties();

            #region DataTable to IEnumerable<T> Transform
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                var data = new T();

                #region Row's Item to Data
                for (var j = 0; j < cols.Count; j++)
                {
                    var column = cols[j];
                    var prop =
                        props.Where(p => p.Name.Equals(column.ColumnName, stringComparison))
                            .ToList();
                    // Several properties can match when the comparison ignores case (Id and ID).
                    // The one whose type equals the column type wins; otherwise the first one is
                    // used.
                    var mapped = prop.Count <= 1
                        ? prop.FirstOrDefault()
                        : prop.FirstOrDefault(info => info.PropertyType == column.DataType) ??
                          prop.FirstOrDefault();

                    // Columns with no matching property, or only a read-only one, are skipped.
                    if (mapped == null || mapped.SetMethod == null)
                        continue;
                    // A registered converter takes precedence over all the built-in handling
                    // below, null cells included.
                    var o = row.ItemArray[j];
                    // If we have one
                    // Then use our converter, or GIVE UP
                    if (CustomConverters.ContainsKey(mapped.PropertyType) && CustomConverters[mapped.PropertyType] != null)
                        mapped.SetValue(data, CustomConverters[mapped.PropertyType](o));
                    else
                    {
                        // We don't care about it, so we didn't created a converter for this type
                        if (o == null || o is DBNull)
                            continue;
                        
                        // The type are similar, so we bind them together
                        if (mapped.PropertyType.IsAssignableFrom(cols[j].DataType))
                        {
                            mapped.SetValue(data, o);
                            continue;
                        }

                        // A cell of another type is read through its text, e.g. an int cell into a string
                        // or long property.
                        var s = o.ToString();

                        // We have a string, if it's not containing string data, it may be numeric/whitespace..
                        if (mapped.PropertyType == typeof (string))
                        {
                            mapped.SetValue(data, s);
                            continue;
                        }

                        // It;s null or whitespace, not needed to convert it
                        if (s == null || s.IsNullOrWhiteSpace())
                            continue;

                        // Text that parses as a double is read as an OLE Automation date, as Excel
                        // stores them, e.g. 1.5 is noon on the day after serial 0. Other text goes
                        // through DateTime.TryParse with the current culture.
                        if (mapped.PropertyType == typeof(DateTime) || mapped.PropertyType == typeof(DateTime?))
                        {
                            // DateTime From Excel
                            double dt;
                            if (double.TryParse(s, out dt))
                            {
                                try
                                {
                                    // FromOADate throws outside its valid range. That failure is
                                    // reported as InvalidCastException carrying the cell text.
                                    var date = DateTime.FromOADate(dt);
                                    mapped.SetValue(data, date);
                                    continue;
                                }
                                catch (Exception)
                                {
                                    throw new InvalidCastException("Value '" + s + "' is not correct for a DateTime");
                                }
                            }
                            else
                            {
                                // Classic DateTime
                                DateTime dateTime;
                                if (DateTime.TryParse(s, out dateTime))
                                {
                                    mapped.SetValue(data, dateTime);
                                    continue;
                                }
                                throw new InvalidCastException("Value '" + s + "' is not correct for a DateTime");
                            }
                        }

                        // At this point, the data can be converted using a converter
                        var converter =
                            TypeDescriptor.GetConverter(mapped.PropertyType);
                        // IsValid swallows conversion failures, so text the type converter rejects
                        // falls through to the enum and bool handling below instead of throwing.
                        if (converter.IsValid(s))
                        {
                            // We'll try.
                            mapped.SetValue(data, converter.ConvertFromString(s));
                            continue;
                        }

                        // Then we'll try do do the job ourselves, as an Enum
                        if (mapped.PropertyType.IsEnum)
                        {
                            // With a string argument, IsDefined checks member names,
                            // case-sensitively.
                            if (Enum.IsDefined(mapped.PropertyType, s))
                            {
                                mapped.SetValue(data, Enum.ToObject(mapped.PropertyType, s));
                                continue;
                            }

                            int number;

                            // Numeric text must be a defined enum value; otherwise the exception
                            // names the type, the property and the enum. Text that is neither a
                            // name nor a number leaves the property unset.
                            if (int.TryParse(s, out number))
                            {
                                if (!Enum.IsDefined(mapped.PropertyType, Enum.ToObject(mapped.PropertyType, number)))
                                    throw new IndexOutOfRangeException(
                                        $"'{number}' can't be used for {type.KeywordOrName()}.{mapped.Name} ({mapped.PropertyType.KeywordOrName()})");
                                mapped.SetValue(data, Enum.ToObject(mapped.PropertyType, number));
                                continue;
                            }
                            continue;
                        }

                        // Now... bool. Will we do something custom ? Probably ...
                        if ((mapped.PropertyType == typeof (bool) || mapped.PropertyType == typeof (bool?)) &&
                            StringToBoolValues.ContainsKey(s.ToLower().Trim()))
                        {
                            mapped.SetValue(data, StringToBoolValues[s.ToLower().Trim()]);
                            continue;
                        }

                        // Text that no step above can handle aborts the whole call, so no list is
                        // returned.
                        throw new NotSupportedException($"Type of \"{cols[j]}\" not supported");
                    }
                }
                #endregion

                retour.Add(data);
            }
            #endregion

            return retour;
        }

        /// <summary>
        /// Change or add a custom converter for the <see cref="DataTable"/> converter
        /// </summary>
        /// <param name="converter"></param>
        /// <param name="canUpdate"></param>
        /// <typeparam name="T"></typeparam>
        public static void AddOrUpdateCustomConverter<T>(Func<object, object> converter, bool canUpdate = true)
        {
            var t = typeof(T);
            // With canUpdate false, an existing converter is kept. A null converter can still be
            // stored, and the mapper then ignores it.
            if (!canUpdate && CustomConverters.ContainsKey(t)) return;
            CustomConverters.AddOrUpdate(t, converter);
        }
        #endregion
    }
}
