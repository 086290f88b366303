namespace Boggle.Net.Views {
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using Model;

    /// <summary>
    /// Tells whether a cell's location (the first value) is on the traced play's path (the second).
    /// </summary>
    public sealed class PathContainsLocationConverter : IMultiValueConverter {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            var play = values[1] as AcceptablePlay;
            return (play != null) && (Array.IndexOf(play.Path, values[0]) >= 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
