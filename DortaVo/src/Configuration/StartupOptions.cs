using System;
using System.Linq;
using System.Reflection;

namespace DortaVo.Configuration
{
    /// <summary>
    /// Marks a property of a <see cref="StartupOptions"/> with its command line key. A key ending
    /// in '=' takes a value ("--file=a.txt"); any other key is a flag ("--force").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OptionKeyAttribute : Attribute
    {
        public string Key { get; }

        public OptionKeyAttribute(string key) => Key = key;
    }

    /// <summary>
    /// Options read from a program's arguments into the marked properties of a subclass.
    /// </summary>
    public abstract class StartupOptions
    {
        /// <summary>
        /// A value is converted to the property's type through Wololo; a flag is true when
        /// present. Absent options keep their defaults, and unmarked arguments are ignored.
        /// </summary>
        public static T Parse<T>(string[] args) where T : StartupOptions, new()
        {
            var options = new T();
            foreach (var property in typeof(T).GetProperties())
            {
                var key = property.GetCustomAttribute<OptionKeyAttribute>()?.Key;
                if (key == null)
                    continue;
                if (key.EndsWith("="))
                {
                    var argument = args.FirstOrDefault(arg => arg.StartsWith(key, StringComparison.Ordinal));
                    if (argument != null && Wololo.TryConvert(argument.Substring(key.Length), property.PropertyType, out var value))
                        property.SetValue(options, value);
                }
                else if (args.Contains(key))
                    property.SetValue(options, true);
            }
            return options;
        }
    }
}
