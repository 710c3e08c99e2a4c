using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TorneVik.RESX;
using Xamarin.Forms;

namespace TorneVik
{
    /// <summary>
    /// Shows the nearest list: the first, nearest row in its own grid, the others in a stack
    /// below it, each row the name and the distance bound to its ListItemAquapark.
    /// </summary>
    public static class ListViewUIFunc
    {
        /// <summary>
        /// Shows the updating indicator of the stack.
        /// </summary>
        public static void IndicateListViewUpdating(StackLayout pStack)
        {
            SetIndicator(pStack, true);
        }

        /// <summary>
        /// Hides the updating indicator of the stack.
        /// </summary>
        public static void FinishListViewUpdating(StackLayout pStack)
        {
            SetIndicator(pStack, false);
        }

        /// <summary>
        /// Moves each shown row to its new position (positions[i] is where row i goes; row 0 is
        /// the first grid).
        /// </summary>
        public static void ChangeListItemPosition(StackLayout pStack, Grid pGridFirstData, StackLayout pCustomListView, List<int> positions)
        {
            List<object> shown = new List<object> { pGridFirstData.BindingContext };
            shown.AddRange(pCustomListView.Children.Select(c => c.BindingContext));
            if (shown.Count != positions.Count)
                return;

            object[] moved = new object[shown.Count];
            for (int i = 0; i < shown.Count; i++)
                moved[positions[i]] = shown[i];

            pGridFirstData.BindingContext = moved[0];
            for (int i = 1; i < moved.Length; i++)
                pCustomListView.Children[i - 1].BindingContext = moved[i];
        }

        /// <summary>
        /// Shows the rows of the new list: its first in the first grid, the others below.
        /// </summary>
        public static void ChangeListItemValue(StackLayout pStack, Grid pGridFirstData, StackLayout pCustomListView, List<LocInfo.ListItemAquapark> pNewList)
        {
            if (pGridFirstData.Children.Count == 0)
                AddRowLabels(pGridFirstData, "labelStyleBig");
            pGridFirstData.BindingContext = pNewList.FirstOrDefault();
            pGridFirstData.IsVisible = pNewList.Count > 0;

            pCustomListView.Children.Clear();
            foreach (LocInfo.ListItemAquapark item in pNewList.Skip(1))
            {
                Grid row = new Grid { BindingContext = item };
                AddRowLabels(row, "labelStyleList");
                pCustomListView.Children.Add(row);
            }
        }

        private static void SetIndicator(StackLayout pStack, bool show)
        {
            ActivityIndicator indicator = pStack.Children.OfType<ActivityIndicator>().FirstOrDefault();
            if (indicator != null)
            {
                indicator.IsRunning = show;
                indicator.IsVisible = show;
            }
        }

        private static void AddRowLabels(Grid row, string style)
        {
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            Label labelName = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            labelName.SetDynamicResource(VisualElement.StyleProperty, style);
            labelName.SetBinding(Label.TextProperty, "Name");
            row.Children.Add(labelName);

            Label labelDistance = new Label { HorizontalTextAlignment = TextAlignment.End };
            labelDistance.SetDynamicResource(VisualElement.StyleProperty, style);
            labelDistance.SetBinding(Label.TextProperty, new Binding("Distance", converter: new DistanceConverter()));
            Grid.SetColumn(labelDistance, 1);
            row.Children.Add(labelDistance);
        }

        /// <summary>
        /// Distance in km as "12.3 km".
        /// </summary>
        private class DistanceConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value is double d ? string.Format(CultureInfo.InvariantCulture, "{0:0.0} {1}", d, AppResources.txtDistanceKm) : null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotImplementedException();
            }
        }
    }
}
