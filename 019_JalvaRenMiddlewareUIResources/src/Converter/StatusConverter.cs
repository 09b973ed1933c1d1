/*
 * Maps a status string to one of two styles loaded from the library's shared resource dictionary,
 * for one-way bindings only.
 */
namespace JalvaRen.Middleware.UI.Resources.Converter
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class StatusConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value throws on this cast, while null passes and ends up with the
            // stopped style.
            var status = (string)value;
            Style style = new Style();
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            //应用程序中不存在任何浏览上下文的资源词典，需要指定 UriKind.RelativeOrAbsolute  
            resourceDictionary.Source = new Uri("pack://application:,,,/JalvaRen.Middleware.UI.Resources;component/XamlDictionary/UiXamlDictionary.xaml", UriKind.RelativeOrAbsolute);

            // Only an exact match with this literal selects the running style; any other text gets
            // the stopped style, and a missing key yields null.
            if (status == "运行中")
            {
                style = resourceDictionary["WCFStatusRunning"] as Style;
            }
            else
            {
                style = resourceDictionary["WCFStatusStop"] as Style;
            }
            return style;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
