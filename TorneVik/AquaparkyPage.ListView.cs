/*
 * Runs the list view's refresh indicator around a load and builds the header cell shown above each
 * group of list items. Start and stop calls bracket a load. The header label binds to "Key", so
 * each group object in the list's source needs a Key property for its header to show text.
 */
using TorneVik.Services;
using TorneVik.Toolkit;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace TorneVik
{
    public partial class AquaparkyPage : ContentPage
    {
        #region methods

        /// <summary>
        /// Starts the loading animation
        /// </summary>
        private void StartLoadingAnimation()
        {
            strediskaListView.BeginRefresh();
            // Clearing the selection at the start of each load leaves no row highlighted while
            // items refresh.
            strediskaListView.SelectedItem = null;
        }

        /// <summary>
        /// Ends the loading animation
        /// </summary>
        private void StopLoadingAnimation()
        {
            strediskaListView.EndRefresh();
        }

        /// <summary>
        /// Builds the region group header of the list
        /// </summary>
        private DataTemplate CreateGroupHeaderTemplate()
        {
            // The factory runs once per header cell the list creates, so each group gets its own
            // views.
            return new DataTemplate(() =>
            {
                var headerBar = new BoxView
                {
                    BackgroundColor = (Color)Application.Current.Resources["App4Color"],
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                var headerLabel = new Label
                {
                    Style = (Style)Application.Current.Resources["labelStyleBig"],
                    FontAttributes = FontAttributes.Bold,
                    TextColor = (Color)Application.Current.Resources["App2Color"],
                    VerticalOptions = LayoutOptions.Center
                };
                headerLabel.SetBinding(Label.TextProperty, "Key");

                var headerContent = new Grid();
                // As a dynamic resource, the padding follows later changes to "defaultPadding" in
                // the application resources.
                headerContent.SetDynamicResource(Xamarin.Forms.Layout.PaddingProperty, "defaultPadding");
                headerContent.Children.Add(headerLabel);

                // Children added without a row or column share cell 0,0, so the bar fills the area
                // behind the label; the label is added later, so it draws on top.
                var headerGrid = new Grid();
                headerGrid.Children.Add(headerBar);
                headerGrid.Children.Add(headerContent);

                return new ViewCell { View = headerGrid };
            });
        }
        #endregion

    }
}
