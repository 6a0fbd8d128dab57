/*
 * Declares the calls a mesh deformer answers to (deforming, updating, drawing, moving and mouse
 * handling), and lets a property grid expand such an object.
 */
using System;
using System.ComponentModel;

namespace MyGeometry
{
    [TypeConverter(typeof(DeformerConverter))]
    public interface Deformer
    {
        void Deform();
        void Update();
        void Display();
        void Move();
        void MouseDown();
        void MouseUp();
    }

    public class DeformerConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Deformer))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// A deformer shown as text uses its own ToString; every other case goes to the base
        /// converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Deformer)
            {
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
