using System;
using System.Linq;
using System.Reflection;

namespace DortaVo.Extensions
{
    public static class PropertyInfoExtensions
    {
        /// <summary>
        /// Searches for the specified custom attribute type from the PropertyInfo. 
        /// MetadataType considered.
        /// </summary>
        /// <typeparam name="TAttribute">Attribute type to search</typeparam>
        /// <typeparam name="TContainer">Container used to look for metadataType</typeparam>
        /// <param name="propertyInfo">PropertyInfo to search from</param>
        /// <param name="inherit">If true, also search for inherited properties</param>
        /// <returns>The custom attribute found, otherwise null</returns>
        public static TAttribute GetCustomAttributesByType<TAttribute, TContainer>(this PropertyInfo propertyInfo, bool inherit) where TAttribute : class
        {
            // An attribute on the property itself wins. Only when there is none is TContainer's
            // [MetadataType] class searched for a property with the same name. Returns null when
            // neither has one.
            var type = typeof(TAttribute);
            var atts = propertyInfo.GetCustomAttributes(type, inherit);
            // When several matching attributes are applied, only the first is returned.
            if (atts.Any())
                return (TAttribute)atts.First();

            var mdAtt = typeof(TContainer).GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.MetadataTypeAttribute), true).FirstOrDefault() as System.ComponentModel.DataAnnotations.MetadataTypeAttribute;
            var metadataType = mdAtt?.MetadataClassType;
            if (metadataType == null)
                return default(TAttribute);

            var mdProp = metadataType.GetProperty(propertyInfo.Name);
            if (mdProp == null)
                return default(TAttribute);

            // The metadata property is always searched with inherit true, whatever value was
            // passed.
            var atts1 = mdProp.GetCustomAttributes(type, true);
            return atts1.Any() ? (TAttribute)atts1.First() : default(TAttribute);
        }

        /// <summary>
        /// Searches for the specified custom attribute type from the PropertyInfo. 
        /// MetadataType considered.
        /// </summary>
        /// <typeparam name="TAttribute">Attribute type to search</typeparam>
        /// <param name="propertyInfo">PropertyInfo to search from</param>
        /// <param name="type">Type to search from</param>
        /// <param name="inherit">If true, also search for inherited properties</param>
        /// <returns>The custom attribute found, otherwise null</returns>
        public static TAttribute GetCustomAttributesByType<TAttribute>(this PropertyInfo propertyInfo, Type type, bool inherit) where TAttribute : class
        {
            var tType = typeof(TAttribute);

            // Unlike the TContainer overload, the container type is passed in, and a null property
            // returns null instead of throwing.
            if (propertyInfo == null)
                return default(TAttribute);

            var atts = propertyInfo.GetCustomAttributes(tType, inherit);
            if (atts.Any())
                return (TAttribute)atts.First();

            // A null type throws here, but only when the property itself carries no matching
            // attribute.
            var mdAtt = type.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.MetadataTypeAttribute), true).FirstOrDefault() as System.ComponentModel.DataAnnotations.MetadataTypeAttribute;
            var metadataType = mdAtt?.MetadataClassType;
            if (metadataType == null)
                return default(TAttribute);

            var mdProp = metadataType.GetProperty(propertyInfo.Name);
            if (mdProp == null)
                return default(TAttribute);

            var atts1 = mdProp.GetCustomAttributes(tType, true);
            return atts1.Any() ? (TAttribute)atts1.First() : default(TAttribute);
        }
    }
}
