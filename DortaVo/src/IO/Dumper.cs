using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using DortaVo.Extensions;

namespace DortaVo.IO
{
    /// <summary>
    /// Writes any value as indented tag-style text. In _log the lookup order is: custom functions
    /// (exact type first, then the first registered key the type is a subtype of), then value types
    /// and strings written inline, then the built-in handlers below, then public readable
    /// properties found by reflection.
    /// </summary>
    public static class Dumper
    {
        /// <summary>
        /// A class instance is expanded only while its level is at most this value. The root is
        /// level 0, so 7 expands levels 0 to 7; deeper instances print "Expand Limit Reached"
        /// instead of their properties.
        /// </summary>
        public static int MaximalLevelForClassDump = 7;
        /// <summary>
        /// Each handler receives the value, tag name, type, level and the recursive dumper to use
        /// for children. These are consulted before anything else, so they can replace even string
        /// and value-type output.
        /// </summary>
        private static readonly Dictionary<Type, Func<object, string, Type, int, Func<object, string, Type, int, string>, string>> CustomDump = new Dictionary<Type, Func<object, string, Type, int, Func<object, string, Type, int, string>, string>>();
        /// <summary>
        /// Built-in handlers are matched only on the exact type, after custom ones. A subclass such
        /// as an ArgumentException or a derived DataTable skips them and goes through property
        /// reflection.
        /// </summary>
        private static readonly Dictionary<Type, Func<object, string, Type, int, Func<object, string, Type, int, string>, string>> DefaultLogFunction = new Dictionary<Type, Func<object, string, Type, int, Func<object, string, Type, int, string>, string>>
        {
            {typeof(Hashtable), (data, name, type, level, logFunc) =>
            {
                var ht = data as Hashtable;
                if (ht == null)
                    return $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\">null</{name}>";

                // An empty table gets a self-closing tag and returns at once, so no closing tag
                // follows.
                var res = $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\" count=\"{ht.Count}\"{(ht.Count == 0 ? "/>" : ">")}";

                if (ht.Count == 0)
                {
                    return res;
                }

                // Keys that are not strings become null tag names. The type is passed as null, so
                // each value's runtime type is used and a null value prints as type "???".
                res = ht.Keys.Cast<object>().Aggregate(res, (current, xKey) => current + $"\n{logFunc(ht[xKey], xKey as string, null, level + 1)}");
                res += $"\n{Indenter.Repeat(level)}</{name}>";

                return res;
            }
            },
            {typeof(DataSet), (data, name, type, level, logFunc) =>
            {
                var ds = data as DataSet;
                if (ds == null)
                    return $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\">null</{name}>";

                var res = $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\" name=\"{ds.DataSetName}\" tableCount=\"{ds.Tables.Count}\"{(ds.Tables.Count == 0 ? "/>" : ">")}";

                if (ds.Tables.Count == 0)
                    return res;

                res += $"\n{Indenter.Repeat(level + 1)}<Tables>";
                foreach (DataTable table in ds.Tables)
                {
                    // Tables sit two levels below the set, inside a Tables wrapper one level below
                    // it.
                    res += $"\n{logFunc(table, table.TableName, typeof (DataTable), level + 2)}";
                }
                res += $"\n{Indenter.Repeat(level + 1)}</Tables>";

                res += $"\n{Indenter.Repeat(level)}</{name}>";
                return res;
            }
            },
            {typeof(DataTable), (data, name, type, level, logFunc) =>
            {
                var dt = data as DataTable;
                if (dt == null)
                    return $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\">null</{name}>";

                // Only column definitions are written here, not row values; Exporter.Export
                // renders the rows.
                var res = $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\" name=\"{dt.TableName}\" rowsCount=\"{dt.Rows.Count}\" columnsCount=\"{dt.Columns.Count}\">";

                res += $"\n{Indenter.Repeat(level + 1)}<Columns>";
                foreach (DataColumn column in dt.Columns)
                {
                    res += $"\n{logFunc(column, column.ColumnName, typeof (DataColumn), level + 2)}";
                }
                res += $"\n{Indenter.Repeat(level + 1)}</Columns>";

                res += $"\n{Indenter.Repeat(level)}</{name}>";
                return res;
            }
            },
            {typeof(DataColumn), (data, name, type, level, logFunc) =>
            {
                var dc = data as DataColumn;
                return dc != null ? $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\" name=\"{dc.ColumnName}\" dataType=\"{dc.DataType}\" />" : $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\">null</{name}>";
            }
            },
            {typeof(Exception), (data, name, type, level, logFunc) =>
            {
                var ex = data as Exception;

                // Message, StackTrace and Source are dumped as string children. This handler
                // separates lines with \r\n, whereas the other handlers use \n.
                return ex != null ? ($"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\">\r\n{logFunc(ex.Message, "Message", typeof (string), level+1)}\r\n{logFunc(ex.StackTrace, "StackTrace", typeof (string), level+1)}\r\n{logFunc(ex.Source, "Source", typeof (string), level+1)}\r\n{Indenter.Repeat(level)}</{name}>") : $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\">null</{name}>";}
            },
        };

        private static string _indenter;
        public static string Indenter
        {
            // A null value falls back to four spaces, so setting null restores the default prefix.
            get { return _indenter ?? "    "; }
            set { _indenter = value; }
        }

        /// <summary>
        /// Used to from a variable from its value. Object is the type of the variable, string is its name, Type is its type, int is the warping level (use by Dump)
        /// </summary>
        /// <param name="dumpFunction"></param>
        /// <param name="overrideIfExists">will override in there is already a dump method associated to this type</param>
        public static void AddCustomDumpFunction<T>(Func<object, string, Type, int, Func<object, string, Type, int, string>, string> dumpFunction, bool overrideIfExists = false)
        {
            // Without overrideIfExists an existing registration is kept and the call does nothing.
            if (!overrideIfExists && Dumper.CustomDump.ContainsKey(typeof(T)))
                return;
            CustomDump.AddOrUpdate(typeof(T), dumpFunction);
        }

        public static bool RemoveCustomDumpFunction<T>()
        {
            // Returns false when nothing is registered for T.
            return Dumper.CustomDump.ContainsKey(typeof(T)) ? Dumper.CustomDump.Remove(typeof(T)) : false;
        }

        public static string DumpToFile(object data, string rootName, string directory, string dumpName = null)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // Two dumps in the same second with the same dumpName get the same path, and
            // WriteAllText overwrites the first one.
            var path = Path.Combine(directory, $"{DateTime.Now:yyyy-MM-dd_HH-mm-ss}{(dumpName.IsNullOrWhiteSpace() ? string.Empty : "_" + dumpName)}.dump");
            File.WriteAllText(path, Dump(data, rootName));
            return path;
        }

        /// <summary>
        /// provide a fully explicit log of an instance, by seeking and automatically iterate over the whole hierarchy
        /// </summary>
        /// <param name="data">the instance to log</param>
        /// <param name="rootName">the root name of the log (if needed because where in a recursive call like in lists), use null if no special reason to change it)</param>
        /// <returns></returns>
        public static string Dump(object data, string rootName)
        {
            // rootName becomes the outermost tag name.
            return _log(data, rootName);
        }

        /// <summary>
        /// Log the content of this instance/value and every subclass instances and list items it is composed of. Support recursive definition with the MaximalLevelForClassDump static propertie to locked in case of infinite recursive definition.
        /// </summary>
        /// <param name="data">the instance to log</param>
        /// <param name="name">the root name of the log (if needed because where in a recursive call like in lists), use null if no special reason to change it)</param>
        /// <param name="type">the type of the instance to log, null if no special reason to change it)</param>
        /// <param name="level">used to automatize the indentation of the log and the recursive call system. Not mean to be use without comprehension</param>
        /// <returns></returns>
        private static string _log(object data, string name, Type type = null, int level = 0)
        {
            // Without a declared type the runtime type is used; a null value then has no type to
            // report and prints "???".
            if (type == null)
            {
                if (data == null)
                    return $"{Indenter.Repeat(level)}<{name} type=\"???\">null</{name}>";
                type = data.GetType();
            }

            // A null of a class type prints as null here. A null string falls through and prints
            // an empty element body.
            if (data == null && type.IsClass && type != typeof(string))
            {
                return $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\">null</{name}>";
            }

            // A registered null function makes the result a null string, because of ?.Invoke.
            if (Dumper.CustomDump.ContainsKey(type))
                return Dumper.CustomDump[type]?.Invoke(data, name, type, level, _log);

            // When several registered keys match, whichever the dictionary enumerates first wins.
            var compatibleType = Dumper.CustomDump.Keys.FirstOrDefault(registeredType => type.IsSubTypeOf(registeredType));
            if (compatibleType != null)
            {
                return Dumper.CustomDump[compatibleType]?.Invoke(data, name, type, level, _log);
            }


            // Structs and enums are written through ToString and are never expanded. Properties
            // declared with an interface type also land here, since IsClass is false for
            // interfaces.
            if (!type.IsClass || type == typeof(string))
            {
                return $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\">{data}</{name}>";
            }

            if (Dumper.DefaultLogFunction.ContainsKey(type))
            {
                return Dumper.DefaultLogFunction[type]?.Invoke(data, name, type, level, _log);
            }

            var res = $"{Indenter.Repeat(level)}<{name} type=\"{type.KeywordOrName()}\">";

            // Past the limit the element closes on the same line.
            if (Dumper.MaximalLevelForClassDump < level)
                res += $" Expand Limit Reached </{name}>";
            else
            {
                List<System.Reflection.PropertyInfo> p = null;
                try
                {
                    // GetProperties() returns public static and instance properties; sorting by
                    // name keeps the output order stable between runs.
                    p = type
                            .GetProperties()
                            .Where(info => info.GetMethod != null)
                            .OrderBy(info => info.Name)
                            .ToList();
                }
                catch (Exception e)
                {
                    res += $"\n{Indenter.Repeat(level + 1)}<ERROR> Unable to seek the properties : {e.Message}</ERROR>";
                }

                if (p != null) foreach (var info in p)
                    {
                        try
                        {
                            // Each property is guarded on its own, so a throwing getter or an
                            // indexer (which needs arguments) produces one "Cannot retrieve value"
                            // entry without aborting the rest.
                            var val = info.GetValue(data);
                            // The declared property type is passed, not the runtime type. A
                            // derived instance therefore has only the declared type's properties
                            // listed, and custom lookup uses the declared type.
                            res += $"\n{_log(val, info.Name, info.PropertyType, level + 1)}";
                        }
                        catch (Exception e)
                        {
                            res += $"\n{Indenter.Repeat(level + 1)}<{info.Name} type=\"{info.PropertyType.KeywordOrName()}\"> Cannot retrieve value : {e.Message} </{info.Name}>";
                        }
                    }
                res += $"\n{Indenter.Repeat(level)}</{name}>";
            }


            return res;
        }


    }
}
