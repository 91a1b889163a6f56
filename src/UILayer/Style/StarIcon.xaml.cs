/*
 * A star icon whose fill is scaled horizontally to show a fractional value. Value is a double
 * dependency property with a default of 1.0. On construction and on every change, it is converted
 * to a horizontal scale between 0 and 1 on the fill path's layout transform.
 */
using GalreLia.UILayer.Style;
using System;
using System.Windows;
using System.Windows.Media;

namespace GalreLia.UILayer.Style
{
    public partial class StarIcon: IconBase
    {
        private ScaleTransform _transform;

        public StarIcon()
            : base()
        {
            InitializeComponent();

            RegisterActivePath(pBorderActive, "Star");
            RegisterInactivePath(pBorderInactive, "Star");

            Type = "Star";

            _UpdateDisplay();

            // The change callback does not run for the default value, so the initial scale is
            // applied here.
            _UpdateValue(Value);
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register
        (
            name: "Value",
            propertyType: typeof(double),
            ownerType: typeof(StarIcon),
            typeMetadata: new UIPropertyMetadata
            (
                1.0,
                _ValueChangedCallback
            )
        );

        private static void _ValueChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var si = (StarIcon)obj;
            
            si._UpdateValue((double)args.NewValue);
        }

        public double Value
        {
            get
            {
                return (double)GetValue(ValueProperty);
            }

            set
            {
                SetValue(ValueProperty, value);
            }
        }

        private void _UpdateValue(double value)
        {
            // Scale is (70·v + 15 + 30·(int)v) / 500, clamped to 0..1. For v = 1.0 this gives (70
            // + 15 + 30) / 500 = 0.23. For v = 0.5 it gives (35 + 15 + 0) / 500 = 0.1. For v = 5
            // it gives 515 / 500 = 1.03, which is clamped to 1.
            var offset = (70) * value;
            offset += 15;
            offset += 30 * (int)value;
            offset /= 500;

            if (offset < 0)
            {
                offset = 0;
            }

            if (offset > 1)
            {
                offset = 1;
            }

            // The transform is created once and then changed in place, so pFill keeps the same
            // LayoutTransform object.
            if (_transform == null)
            {
                _transform = new ScaleTransform(offset, 1);
                
                pFill.LayoutTransform = _transform;
            }
            else
            {
                _transform.ScaleX = offset;
                _transform.ScaleY = 1;
            }
        }
    }
}
