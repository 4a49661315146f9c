/*
 * Turns the icon name given as the converter parameter into a WPF BitmapSource of that
 * System.Drawing.SystemIcons icon. The bound value is ignored, and converting back is unsupported.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Drawing;

namespace Extensions.SharedComponents
{
    [ValueConversion(typeof(string), typeof(BitmapSource))]
    public class SystemIconConverter : IValueConverter
    {
        public object Convert(object value, Type type, object parameter, CultureInfo culture)
        {
            // The name must match a public static SystemIcons property; for example, "Warning"
            // gives SystemIcons.Warning. An unknown or null name throws. Int32Rect.Empty takes the
            // whole icon.
            return Imaging.CreateBitmapSourceFromHIcon(
                ((Icon)typeof(SystemIcons).GetProperty(parameter.ToString(), BindingFlags.Static | BindingFlags.Public).GetValue(null, null)).Handle,
                System.Windows.Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }

        public object ConvertBack(object value, Type type, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
