/*
 * Fills a summer resort tab from the Toolkit.HiLocation set as its BindingContext: weekday boxes,
 * service markers, pool icon, lift and peak text, webcam and map images, and current weather. Each
 * time the page appears, OnAppearing waits briefly on a background thread and then runs LoadPage,
 * which reads the location data there and hands every control change to the main thread through
 * MainThread.BeginInvokeOnMainThread. The WeatherLoaded field lasts across appearances, so the
 * weather request is repeated until one succeeds and is skipped after that. Back presses close the
 * map overlay first, and tapping the icon switches the parent TabbedPage to its
 * StrediskoSummerTab3 tab.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Resources;
using Plugin.GoogleAnalytics;
using static TorneVik.SummerList;
using Xamarin.Essentials;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StrediskoSummerTab2 : ContentPage
    {
        public StrediskoSummerTab2()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Always returns true, so the platform's own back handling never runs: a visible mapGrid
        /// is hidden and the page stays, otherwise the page pops itself from the navigation stack.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (mapGrid.IsVisible)
            {
                mapGrid.IsVisible = false;
                return true;
            }
            Navigation.PopAsync();
            return true;
        }

        /// <summary>
        /// Set only after a weather response has been read and its display queued, and never reset
        /// in this class, so later appearances of the same page instance skip the network call.
        /// </summary>
        bool WeatherLoaded;

        /// <summary>
        /// Runs on every appearance, so LoadPage must tolerate being repeated; the work runs on a
        /// thread-pool task, which is why LoadPage never touches controls directly.
        /// </summary>
        protected override async void OnAppearing()
        {
            // Do page loading stuff first
            await Task.Run(async () =>
            {
                await Task.Delay(300);
                await LoadPage();
            });
        }

        /// <summary>
        /// Sections run in a fixed order and most sit in their own try block, so a failure in one
        /// section leaves the remaining sections to run.
        /// </summary>
        private async Task LoadPage()
        {
            GoogleAnalytics.Current.Tracker.SendView("ResortPage - Stredisko");

            // The BindingContext has to be set before the page appears; the cast gives null for
            // any other type.
            var selected = BindingContext as Toolkit.HiLocation;

            try
            {
                if (selected.Loc_info_summer.Operation_code_days != null) //if operation days is not null
                {
                    // Expects at least seven comma-separated flags starting with index 0 =
                    // ponShape. For example, "1,0,1,1,0,0,1" colours ponShape, strShape, stvShape
                    // and nedShape; a shorter list throws inside the loop and the catch leaves the
                    // boxes already coloured.
                    var oc_split = selected.Loc_info_summer.Operation_code_days.Split(','); //store splitted values from string to array
                    // Read once on the background thread, then captured by each queued lambda.
                    Color bcl = ((Color)Application.Current.Resources["App10Color"]); //get boxview color from resource file
                    for (int i = 0; i < 7; i++)
                    {
                        // Only the exact string "1" counts as open; values with spaces such as "
                        // 1" do not match.
                        if (oc_split[i] == "1")
                        {
                            switch (i)
                            {
                                case 0:
                                    // Each case repeats the same pattern: copy the field to a
                                    // local, check it for null, then set the colour on the main
                                    // thread.
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        BoxView p = ponShape;
                                        if (p != null) p.BackgroundColor = bcl;
                                    });
                                    break;
                                case 1:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        BoxView u = utoShape;
                                        if (u != null) u.BackgroundColor = bcl;
                                    });
                                    break;
                                case 2:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        BoxView s = strShape;
                                        if (s != null) s.BackgroundColor = bcl;
                                    });
                                    break;

                                case 3:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        BoxView s = stvShape;
                                        if (s != null) s.BackgroundColor = bcl;
                                    });
                                    break;

                                case 4:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        BoxView p = piaShape;
                                        if (p != null) p.BackgroundColor = bcl;
                                    });
                                    break;

                                case 5:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        BoxView s = sobShape;
                                        if (s != null) s.BackgroundColor = bcl;
                                    });
                                    break;

                                case 6:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        BoxView n = nedShape;
                                        if (n != null) n.BackgroundColor = bcl;
                                    });
                                    break;
                            }
                        }

                    }
                }
            }
            catch
            {
                //not important
            }

            try
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The result of SetActiveDays is read on the main thread inside the lambda,
                    // not on the background thread like the loop above.
                    var on_weekdays = SetActiveDays(selected.Loc_info_summer.Operation_code_days);
                    // "x" is shown when none of the Skipping days contains "1", and "--"
                    // otherwise; Parking and GastroOpen below follow the same rule for gridtb3 and
                    // gridtb4.
                    if (!on_weekdays.Skipping.Contains("1"))
                        gridtb2.Text = "x";
                    else
                        gridtb2.Text = "--";

                    if (!on_weekdays.Parking.Contains("1"))
                        gridtb3.Text = "x";
                    else
                        gridtb3.Text = "--";

                    if (!on_weekdays.GastroOpen.Contains("1"))
                        gridtb4.Text = "x";
                    else
                        gridtb4.Text = "--";
                });
            }
            catch
            {
                //not important
            }


            // A null or "0" pool count both mean no pool; any other string, even a non-numeric
            // one, picks the pool glyph.
            if (selected.Loc_info_summer.Pool_count != null && selected.Loc_info_summer.Pool_count != "0")
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    bigIcon1.Glyph = "\uf69e"; //change pool icon to swiming pool(if we have pool count)
                    bigIcon1.FontSize = 44;
                });
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    bigIcon1.Glyph = "\uf043"; //return water drop icon(if we dont have pool count)
                    bigIcon1.FontSize = 41;
                });
            }
            try
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // String concatenation turns null parts into empty text, so a missing lift
                    // count gives "x" followed by the lift type.
                    tb22.Text = selected.Loc_info_summer.Lift_count + "x" + selected.Loc_info_summer.Lift_type;
                    tb24.Text = selected.Loc_info_summer.Peak_height + " m";
                });
            }
            catch
            {
                //not important
            }

            //------------------------------Kamery---------------------
            try
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {

                    // The same stack gets filled again on every appearance, so clearing it first
                    // stops images from piling up.
                    kameryStack.Children.Clear(); //absolutely necessary

                    // An empty but non-null Webcams collection adds nothing, so the stack stays
                    // empty; the "- - -" placeholder appears only when Webcams is null.
                    if (selected.Webcams != null)
                    {
                        foreach (string url in selected.Webcams)
                        {
                            // The url string is turned into an ImageSource through Xamarin.Forms'
                            // implicit string conversion.
                            Image i = new Image()
                            {
                                Aspect = Aspect.AspectFit,
                                Source = url
                            };
                            kameryStack.Children.Add(i);
                        }
                    }

                    else
                    {
                        Label g = new Label()
                        {
                            Text = "- - -",
                            FontSize = 45,
                            TextColor = Color.FromHex("#bbbbbe"),
                            Margin = new Thickness(0, 0, 0, 10),
                        };
                        kameryStack.Children.Add(g);
                    }

                    //---------------------------------------------------------

                    mapyStack.Children.Clear(); //absolutely necessary

                    // Same rules as the webcam list: images for each map url, and a placeholder
                    // only when Maps is null.
                    if (selected.Maps != null)
                    {
                        foreach (string url in selected.Maps)
                        {
                            Image i = new Image()
                            {
                                Aspect = Aspect.AspectFit,
                                Source = url
                            };

                            mapyStack.Children.Add(i);
                        }
                    }

                    else
                    {
                        Label g = new Label()
                        {
                            Text = "- - -",
                            FontSize = 45,
                            TextColor = Color.FromHex("#bbbbbe"),
                            Margin = new Thickness(0, 0, 0, 10),
                        };
                        mapyStack.Children.Add(g);
                    }
                });
            }
            catch
            {
                //not important
            }
            // Checked again at 254 and 268 because the callbacks and the inner task run later,
            // when another appearance may already have loaded the weather.
            if (!WeatherLoaded)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (!WeatherLoaded)
                        hourRIcon.IsVisible = true;
                });
                try
                {
                    // Without both coordinates no request is made and WeatherLoaded stays false,
                    // so each appearance re-enters this block.
                    if (selected.Loc_info.Lat != null && selected.Loc_info.Lon != null)
                    {
                        //load weather element
                        await Task.Run(async () =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                hourRIcon.IsVisible = true;
                            });
                            if (!WeatherLoaded)
                            {
                                var rest = new Toolkit.RestService();

                                // OpenWeatherMap current-weather query; units=metric makes the
                                // returned temperature Celsius, which matches the "°C" suffix
                                // added below.
                                string query =
                                    $"{Toolkit.Parametre.OpenWeatherUrl}/data/2.5/weather?lat={selected.Loc_info.Lat}&lon={selected.Loc_info.Lon}&appid=YOUR_OPENWEATHERMAP_APP_ID&units=metric";

                                var resp = await rest.GetResponse(query);

                                // Only the first weather condition is used for the icon.
                                string rshrt = resp.weather[0].main;
                                float temp = resp.main.temp;
                                // The format shows at most one decimal and drops a trailing zero:
                                // 21.46 gives "21.5", and 20.0 gives "20".
                                string temps = string.Format("{0:0.#}", temp);
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    string iconfile = "";
                                    // The comparison ignores case; every condition not listed,
                                    // such as "Thunderstorm" or "Mist", falls back to clear.png.
                                    switch (rshrt.ToLower())
                                    {
                                        case "clouds":
                                            iconfile = "clouds.png";
                                            break;
                                        case "rain":
                                            iconfile = "rain.png";
                                            break;
                                        case "snow":
                                            iconfile = "snow.png";
                                            break;
                                        case "drizzle":
                                            iconfile = "drizzle.png";
                                            break;
                                        default:
                                            iconfile = "clear.png";
                                            break;
                                    }

                                    weatherImage.Source = iconfile;
                                    gridtb5.Text = temps + "°C";
                                });
                                // Set on the background thread right after the display is queued,
                                // before the main thread has actually applied it.
                                WeatherLoaded = true;
                            }
                        });
                    }
                }
                catch (Exception ee)
                {
                    // Failures in the request or in reading the response are sent to Google
                    // Analytics as a non-fatal exception, and the page keeps its earlier weather
                    // display.
                    GoogleAnalytics.Current.Tracker.SendException("Weather: " + ee.Message, false);
                }
            }
        }

        /// <summary>
        /// Finds the first child page of type StrediskoSummerTab3 in the parent TabbedPage and
        /// selects it. If the parent is not a TabbedPage or has no such tab (IndexOf gives -1 and
        /// the indexer throws), the empty catch swallows the error and the tab stays unchanged.
        /// </summary>
        private void icon1TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                //absolutely not important
                int pos = (Parent as TabbedPage).Children.IndexOf((Parent as TabbedPage).Children
                .Where(w => w.GetType() == typeof(StrediskoSummerTab3))
                .FirstOrDefault());
                (Parent as TabbedPage).CurrentPage = (Parent as TabbedPage).Children[pos];
            }
            catch
            {

            }
        }
    }
}
