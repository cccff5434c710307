using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace DortaVo.Extensions
{
    public static class SqlDataReaderExtension
    {
        /// <summary>
        /// Pairs a settable property with the ordinal of the reader column it is filled from.
        /// </summary>
        internal class ReaderProperty
        {
            public PropertyInfo Info { get; set; }
            public string Name => Info?.Name;
            public int Ordinal { get; set; }
        }

        public static List<T> GetAll<T>(this DbDataReader reader, bool disposeAtEnd = false) where T : new()
        {
            // Read-only properties are left out, since they cannot receive a value.
            var props = typeof(T).GetProperties().Where(info => info.SetMethod != null).ToArray();
            var propList = new List<ReaderProperty>();
            var columnNames = new List<string>();

            for (var i = 0; i < reader.FieldCount; i++)
            {
                // Column names are lower-cased so that matching against property names ignores
                // case.
                columnNames.Add(reader.GetName(i).ToLower());
            }
            foreach (var propertyInfo in props)
            {
                if(columnNames.All(s => s != propertyInfo.Name.ToLower()))
                    continue;

                propList.Add(new ReaderProperty
                {
                    Info = propertyInfo,
                    Ordinal = reader.GetOrdinal(propertyInfo.Name)
                });
            }
            
            var retour = new List<T>();
            // Consumes every remaining row, leaving the reader at its end. It is disposed only
            // when disposeAtEnd is set, even when a row fails.
            try
            {
                while (reader.Read())
                {
                    var data = new T();
                    foreach (var readerProperty in propList)
                    {
                        // The value is assigned as read, with no conversion, so the column's CLR type
                        // must be assignable to the property. A database null becomes null.
                        readerProperty.Info.SetValue(data, reader.IsDBNull(readerProperty.Ordinal) ? null : reader.GetValue(readerProperty.Ordinal));
                    }
                    retour.Add(data);
                }
            }
            finally
            {
                if (disposeAtEnd)
                    reader.Dispose();
            }

            return retour;
        }
    }
}
