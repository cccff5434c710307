/*
 * A XAML markup extension that supplies the values of an enum type as a list, for example for an
 * ItemsSource. A nullable enum type adds a leading null entry, and an optional Filter drops
 * entries before the list is returned.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;

#endregion

namespace DortaVo.UI.Markup
{
    public class EnumBindingSourceExtension : MarkupExtension
    {
        private Type _enumType;
        
        public Type EnumType
        {
            get
            { return this._enumType; }
            set
            {
                // Setting the same type again does nothing. Any non-null type must be an enum or a
                // Nullable of one; otherwise ArgumentException is thrown and the old value stays.
                if (value == this._enumType)
                    return;

                if (null != value)
                {
                    Type enumType = Nullable.GetUnderlyingType(value) ?? value;
                    if (enumType.IsEnum == false)
                        throw new ArgumentException("Type must be for an Enum.");
                }

                this._enumType = value;
            }
        }

        public IFilter Filter
        {
            get;
            set;
        }
        
        public EnumBindingSourceExtension()
        {
        }

        public EnumBindingSourceExtension(Type enumType)
        {
            EnumType = enumType;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (null == this._enumType)
                throw new InvalidOperationException("The EnumType must be specified.");

            Type actualEnumType = Nullable.GetUnderlyingType(this._enumType) ?? this._enumType;
            Array enumValues = Enum.GetValues(actualEnumType);
            List<object> testEnumValues = enumValues.Cast<object>().ToList();

            // The two types differ only for a Nullable. Example: a Nullable of an enum with A and
            // B gives [null, A, B].
            if (actualEnumType != this._enumType)
            {
                testEnumValues.Insert(0, null);
            }

            // Filtering runs after the null is inserted, so Filter.Filter also receives null.
            if (Filter != null)
                testEnumValues = testEnumValues.Where(Filter.Filter).ToList();
            
            return testEnumValues;
        }
    }
}
