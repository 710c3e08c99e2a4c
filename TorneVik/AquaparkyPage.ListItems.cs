/*
 * Fetches an aquapark list for a given longitude and latitude and builds, in code, the row
 * template that shows each entry. RefreshListView marks the list as updating and calls the
 * location API. When data comes back, it either moves rows or updates their values, depending on
 * what ListViewDB.CheckDataDifference returns, then stores the new list and clears the updating
 * state. CreateAquaparkCell builds each row from a name label, an operation-status line, icon and
 * value tag pairs, and an optional image. It relies on AddTagLabels, CreateListLabel,
 * GetListSpacing and FindListResource, which looks in page resources before application resources.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Diagnostics;
using Xamarin.Essentials;
using Plugin.GoogleAnalytics;

namespace TorneVik
{
    public partial class AquaparkyPage : ContentPage
    {
        #region ---- HANDLING GEO-POSITION ----

        /// <summary>
        /// Async void: callers cannot await it; a failure is written to the debug output and
        /// clears the updating indicator.
        /// </summary>
        private async void RefreshListView(double geoLong, double geoLat)
        {
            // The indicator is set before the try block, and both the success path and the catch
            // block call FinishListViewUpdating, so a thrown exception still clears it.
            ListViewUIFunc.IndicateListViewUpdating(m_pStackListView);

            try
            {
                // Both parameter names come first and their values follow in the same order:
                // longitude name, latitude name, longitude value, latitude value. Keep the two
                // halves aligned when adding parameters.
                List<object> pApiParam = new List<object>();
                pApiParam.Add(APIDefinition.APIParameterNames.ApiParam_Longitude);
                pApiParam.Add(APIDefinition.APIParameterNames.ApiParam_Latitude);
                pApiParam.Add(geoLong);
                pApiParam.Add(geoLat);

                List<LocInfo.ListItemAquapark> pAquaparkList = await LocInfo.ClsAPILocInfo.GetAquapark(APIDefinition.APIDefine_HTTP_GET, APIDefinition.APIMethodNames.ApiMethod_locationsummeraquapark, pApiParam);

                // A null result leaves the displayed rows and ListViewDB.Aquapark_list untouched,
                // though the updating indicator is still cleared below.
                if (pAquaparkList != null)
                {
                    // A non-null list of positions sends control to the row-moving branch, and
                    // null sends it to an in-place value update.
                    List<int> _changedDataPosition = ListViewDB.CheckDataDifference(pAquaparkList);

                    if (_changedDataPosition != null)
                    {
                        ListViewUIFunc.ChangeListItemPosition(m_pStackListView, m_pGridFirstData, m_pCustomListView, _changedDataPosition);
                        // Aquapark_list is replaced in both branches, only after the UI call for
                        // that branch has run.
                        ListViewDB.Aquapark_list = pAquaparkList;
                    }
                    else
                    {
                        ListViewUIFunc.ChangeListItemValue(m_pStackListView, m_pGridFirstData, m_pCustomListView, pAquaparkList);
                        ListViewDB.Aquapark_list = pAquaparkList;
                    }
                }

                ListViewUIFunc.FinishListViewUpdating(m_pStackListView);
            }
            catch (Exception e)
            {
                // Only the exception message is written out; the stack trace and the exception
                // type are dropped.
                Debug.WriteLine("error - " + e.Message);
                ListViewUIFunc.FinishListViewUpdating(m_pStackListView);
            }
        }

        #endregion

        #region ---- LIST ITEM TEMPLATE ----

        private ViewCell CreateAquaparkCell()
        {
            // One converter instance drives visibility for every tag label, the image frame and
            // the image itself, all keyed by the bound value.
            IValueConverter visibilityConverter = (IValueConverter)FindListResource("n2b");

            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // The second column's width is bound to Image through the "n2w" converter, so its size
            // follows each row's image value instead of being fixed.
            ColumnDefinition imageColumn = new ColumnDefinition();
            imageColumn.SetBinding(ColumnDefinition.WidthProperty, new Binding("Image", converter: (IValueConverter)FindListResource("n2w")));
            grid.ColumnDefinitions.Add(imageColumn);

            // Name, operation line and tags stack vertically in the star-sized first column, which
            // takes the width the image column leaves.
            StackLayout stackInfo = new StackLayout { VerticalOptions = LayoutOptions.Center };
            stackInfo.SetDynamicResource(Xamarin.Forms.Layout.PaddingProperty, "listPadding");

            Label labelName = new Label
            {
                Style = (Style)FindListResource("labelStyleBig"),
                FontAttributes = FontAttributes.Bold,
                TextColor = (Color)FindListResource("App1Color"),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            labelName.SetBinding(Label.TextProperty, "Name");
            stackInfo.Children.Add(labelName);

            // The negative top margin pulls the operation line up toward the bold name label.
            StackLayout stackOperation = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, -2, 0, 1),
                Spacing = GetListSpacing()
            };

            Label labelOperationIcon = CreateListLabel(true);
            labelOperationIcon.FontFamily = "FA-S";
            // The same Operation_code path feeds two converters, one producing the glyph text and
            // one its color, so the icon and its color change together.
            labelOperationIcon.SetBinding(Label.TextProperty, new Binding("Loc_info_summer.Operation_code", converter: (IValueConverter)FindListResource("o2i")));
            labelOperationIcon.SetBinding(Label.TextColorProperty, new Binding("Loc_info_summer.Operation_code", converter: (IValueConverter)FindListResource("o2c")));
            stackOperation.Children.Add(labelOperationIcon);

            Label labelRow = CreateListLabel(false);
            labelRow.Margin = new Thickness(0, -2, 0, 0);
            labelRow.SetBinding(Label.TextProperty, "TagRowSummer");
            stackOperation.Children.Add(labelRow);

            stackInfo.Children.Add(stackOperation);

            StackLayout stackTags = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(1, -1, 0, 0),
                Spacing = GetListSpacing()
            };

            // Each call adds two labels, an icon and its value, hidden or shown together by the
            // same tag path, so these five calls add ten labels in this order.
            AddTagLabels(stackTags, "IconTemp", "TagTemps", visibilityConverter);
            AddTagLabels(stackTags, "IconPool", "TagPools", visibilityConverter);
            AddTagLabels(stackTags, "IconHike", "TagHike", visibilityConverter);
            AddTagLabels(stackTags, "IconBike", "TagBikes", visibilityConverter);
            AddTagLabels(stackTags, "IconLift", "TagLiftsSummer", visibilityConverter);

            stackInfo.Children.Add(stackTags);
            grid.Children.Add(stackInfo);

            Frame frameImage = new Frame
            {
                Margin = new Thickness(0, 8, 15, 10),
                CornerRadius = 5,
                Padding = new Thickness(0),
                IsClippedToBounds = true,
                WidthRequest = 100,
                HeightRequest = 75
            };
            // Placing the frame in column 1 puts the image in the converter-sized column, to the
            // right of the text.
            Grid.SetColumn(frameImage, 1);
            frameImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("Image", converter: visibilityConverter));

            Image image = new Image
            {
                Aspect = Aspect.Fill,
                WidthRequest = 100,
                HeightRequest = 75
            };
            image.SetBinding(Image.SourceProperty, "Image");
            image.SetBinding(VisualElement.IsVisibleProperty, new Binding("Image", converter: visibilityConverter));
            frameImage.Content = image;

            grid.Children.Add(frameImage);

            return new ViewCell { View = grid };
        }

        private void AddTagLabels(StackLayout stack, string iconKey, string tagPath, IValueConverter visibilityConverter)
        {
            Label labelIcon = CreateListLabel(true);
            // The icon glyph is a fixed resource string read once when the cell is built, not a
            // binding. Only its visibility follows the row data.
            labelIcon.Text = (string)FindListResource(iconKey);
            labelIcon.FontFamily = "FA-S";
            labelIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(tagPath, converter: visibilityConverter));
            stack.Children.Add(labelIcon);

            Label labelValue = CreateListLabel(true);
            labelValue.Margin = new Thickness(0, -2, 0, 0);
            labelValue.SetBinding(Label.TextProperty, tagPath);
            labelValue.SetBinding(VisualElement.IsVisibleProperty, new Binding(tagPath, converter: visibilityConverter));
            stack.Children.Add(labelValue);
        }

        /// <summary>
        /// With centered true, both the label's placement and its text are centered vertically.
        /// With false, the style's own alignment stays.
        /// </summary>
        private Label CreateListLabel(bool centered)
        {
            Label label = new Label
            {
                Style = (Style)FindListResource("labelStyleList"),
                LineBreakMode = LineBreakMode.NoWrap
            };

            if (centered)
            {
                label.VerticalOptions = LayoutOptions.Center;
                label.VerticalTextAlignment = TextAlignment.Center;
            }

            return label;
        }

        /// <summary>
        /// Returns the platform's spacing constant on Android or iOS and 0 on any other platform.
        /// </summary>
        private static double GetListSpacing()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return GlobalResources.SPACING_ANDROID;
                case Device.iOS:
                    return GlobalResources.SPACING_IOS;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Page resources win over application resources for the same key, and null is returned
        /// when neither holds it.
        /// </summary>
        private object FindListResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            return null;
        }

        #endregion
    }
}
