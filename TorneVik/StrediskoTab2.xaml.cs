/*
 * Fills a resort detail tab from the HiLocation in the page's BindingContext: operating days,
 * opening and night-skiing times, snow, slope and lift totals, webcams, panorama maps and a
 * weather forecast. Each time the page appears, LoadPage runs on a worker thread after a short
 * delay. It posts every control change to the main thread, so the changes are applied in the order
 * they were queued. Most sections sit in their own try with an empty catch, so a missing part of
 * the data leaves that section as it was without stopping the rest. Dynamic content is added only
 * while its container is still in its starting state, and the forecast only while WeatherLoaded is
 * false, so repeated appearances do not duplicate it. A full-size map overlay, mapGrid, is shared
 * by the map thumbnails and the back button, and two icon taps switch the parent TabbedPage to
 * sibling tabs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Plugin.GoogleAnalytics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TorneVik.RESX;
using TorneVik.Toolkit;

namespace TorneVik
{
    public partial class StrediskoTab2 : ContentPage
    {
        /// <summary>
        /// Becomes true once the forecast heading and grid have been added to resortInfo, and is
        /// never reset. Until then, every appearance with coordinates sends a new forecast request.
        /// </summary>
        bool WeatherLoaded = false;

        public StrediskoTab2()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Back first closes the full-size map if it is open, staying on this page. Otherwise it
		/// pops the page without awaiting and reports the press as handled, so the platform's own
		/// back handling never runs.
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
        /// LoadPage runs on a thread-pool thread after a 300 ms delay, so every control change
        /// inside it must go through MainThread.BeginInvokeOnMainThread. This runs on every
        /// appearance, not only the first.
        /// </summary>
        protected async override void OnAppearing()
        {
            await Task.Run(async () =>
            {
                await Task.Delay(300);
                await LoadPage();
            });
        }

        /// <summary>
        /// Sections run in order, and each only queues its own main-thread work, so a later section
        /// waits for an earlier one to be queued, not for its UI work to finish.
        /// </summary>
        async Task LoadPage()
        {
            // One screen view is sent per load, so each reappearance is counted again.
            GoogleAnalytics.Current.Tracker.SendView("ResortPage - Stredisko");


            HiLocation selected = this.BindingContext as HiLocation;

            #region Operation days

            try
            {
                // Operation_code_days is a comma-separated list in which position i stands for the
                // i-th shape, from ponShape to nedShape, and "1" colors that shape with
                // App10Color. For example "1,1,0,0,1,1,1" colors ponShape, utoShape, piaShape,
                // sobShape and nedShape. Shapes for other values are left as they are and never
                // reset.
                if (selected.Loc_info_winter.Operation_code_days != null)
                {
                    string[] days = selected.Loc_info_winter.Operation_code_days.Split(',');
                    Color color = (Color)Application.Current.Resources["App10Color"];
                    // Exactly seven entries are read. Entries past the seventh are ignored. A list
                    // with fewer throws an index error that the empty catch swallows, after the
                    // earlier days have already been queued.
                    for (Int32 i = 0; i < 7; i++)
                    {
                        if (days[i] == "1")
                        {
                            switch (i)
                            {
                                case 0:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        ponShape.BackgroundColor = color;
                                    });
                                    break;

                                case 1:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        utoShape.BackgroundColor = color;
                                    });
                                    break;

                                case 2:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        strShape.BackgroundColor = color;
                                    });
                                    break;

                                case 3:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        stvShape.BackgroundColor = color;
                                    });
                                    break;

                                case 4:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        piaShape.BackgroundColor = color;
                                    });
                                    break;

                                case 5:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        sobShape.BackgroundColor = color;
                                    });
                                    break;

                                case 6:
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        nedShape.BackgroundColor = color;
                                    });
                                    break;
                            }
                        }
                    }
                }
            }
            catch { }

            #endregion

            #region Operation info

            try
            {
                // Operation_text replaces the label text on every load, and the opening time may
                // then be appended to it.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    gridtb2.Text = selected.Loc_info_winter.Operation_text;
                    // The time is appended only for codes above 2 and only when it does not
                    // contain "00:00"; a missing or non-numeric code appends nothing. For example,
                    // Operation_text "Open" with Opertime "8:30 - 16:00" gives "Open, 8:30 -
                    // 16:00".
                    if (Int32.TryParse(selected.Loc_info_winter.Operation_code, out Int32 code) && code > 2
                        && selected.Loc_info_winter.Opertime != null
                        && !selected.Loc_info_winter.Opertime.Contains("00:00"))
                    {
                        gridtb2.Text += ", " + selected.Loc_info_winter.Opertime;
                    }
                });
            }
            catch { }

            #endregion

            #region Night skiing

            try
            {
                // row1 and row2 are captured by the queued action and filled there, on the main
                // thread.
                String row1 = String.Empty;
                String row2 = String.Empty;
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (selected.Loc_info_winter.Nightskiingtime_start != null
                        && selected.Loc_info_winter.Nightskiingtime_end != null)
                    {
                        // row1 appears only when both start and end are set; start "17:00" and end
                        // "21:00" give the label text followed by "17:00 - 21:00".
                        row1 = AppResources.txtLocPagePivotItem2NightSkiLbl + selected.Loc_info_winter.Nightskiingtime_start + " - " + selected.Loc_info_winter.Nightskiingtime_end;
                    }

                    // row2 uses the same Operation_code test as the opening-time check above: it
                    // must parse and be above 2.
                    if (selected.Loc_info_winter.Nightskiingtime_info != null
                        && Int32.TryParse(selected.Loc_info_winter.Operation_code, out Int32 code) && code > 2)
                    {
                        row2 = AppResources.txtLocPagePivotItem2NightSkiLbl + selected.Loc_info_winter.Nightskiingtime_info;
                    }
                    // The two rows are joined with no separator or line break. When neither is
                    // set, the label is cleared.
                    gridtb3.Text = row1 + row2;
                });
            }
            catch { }

            #endregion

            #region Snow info

            try
            {
                MainThread.BeginInvokeOnMainThread(() => {
                    // tb22 shows the Snow text as given; the catch below sets it to a fallback
                    // resource text instead.
                    tb22.Text = selected.Loc_info_winter.Snow;

                    // The snow type is shown only when the slope snow height parses to a whole
                    // number above 0. Null, "0" or a height that won't parse shows "-". ToLower
                    // uses the current culture.
                    if (selected.Loc_info_winter.Snowheight_slopes != null 
                        && Int32.TryParse(selected.Loc_info_winter.Snowheight_slopes, out Int32 height) && height > 0 
                        && selected.Loc_info_winter.Snowtype_text != null)
                    {
                        tb22b.Text = selected.Loc_info_winter.Snowtype_text.ToLower();
                    }
                    else
                    {
                        tb22b.Text = "-";
                    }
                });
            }
            catch
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tb22.Text = AppResources.txtLocPagePivotItem2SnehLbl4;
                });
            }

            #endregion

            #region Slopes and lifts statistics

            // Every assignment here has its own try, so one missing part, such as no lift list,
            // does not stop the others.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try { tb24.Text = selected.Get_Slopes(); } catch { }
                try { tb25.Text = selected.Get_Lifts(); } catch { }

                try
                {
                    // Slope lengths are strings whose commas become dots before being parsed with
                    // Parametre.CI and summed. The sum is divided by 1000 and rounded to one
                    // decimal for the km figure. Lengths "1200" and "850,5" sum to 2050.5 and give
                    // 2.1, while no slope list or an empty one gives 0.0. A single length that
                    // fails to parse leaves tb24b unchanged.
                    tb24b.Text = String.Format("{0} {1:0.0} km", AppResources.xOf, 
                        (selected.Loc_slopes == null || selected.Loc_slopes.Slope == null || selected.Loc_slopes.Slope.Count == 0) ? 0.0 : Math.Round(selected.Loc_slopes.Slope.Sum(s => double.Parse(s.Length.Replace(",", "."), Parametre.CI)) / 1000.0, 1));
                }
                catch { }
                // Lifts whose Status_code is neither "0" nor "2" are counted against all lifts, so
                // codes "1", "0", "2", "1" give "2/4".
                try { tb25b.Text = String.Format("{0}/{1}", selected.Loc_lifts.Lift.Where(i => i.Status_code != "0" && i.Status_code != "2").Count(), selected.Loc_lifts.Lift.Count()); } catch { }
            });

            #endregion

            #region Show first cam

            try
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The first camera is built only while kameraStack is empty, which keeps a
                    // reappearing page from stacking a second copy. A camera list that is present
                    // but empty falls through to the resort image branch.
                    if (selected.Loc_cams.Cam.Count > 0 && kameraStack.Children.Count == 0)
                    {
                        HiCam cam1 = selected.Loc_cams.Cam[0];
                        // A first camera without Media adds nothing to kameraStack, but the extra
                        // cameras below are still handled.
                        if (cam1.Media != null)
                        {
                            // Tiles are 200 high on phones and 400 on other idioms.
                            Grid kameraInnerStack = new Grid() { HeightRequest = (Device.Idiom == TargetIdiom.Phone ? 200 : 400) };
                            // The tile always shows the last still image, even for a camera whose
                            // video link is set. When Last_image is null, the null-conditional
                            // passes null on to Code.UniqueUri.
                            Image kameraImage = new Image() { Source = Code.UniqueUri(cam1.Media.Last_image?.Link), Margin = new Thickness(00), Aspect = Aspect.AspectFill };
                            // Only a camera with a video or image link gets a tap that opens
                            // CameraPage for it.
                            if ((cam1.Media.Last_video != null && cam1.Media.Last_video.Link != null)
                                || (cam1.Media.Last_image != null && cam1.Media.Last_image.Link != null))
                            {
                                TapGestureRecognizer kameraTap = new TapGestureRecognizer();
                                kameraTap.Tapped += (s, e) =>
                                {
                                    // On iOS the camera page is pushed onto the navigation stack;
                                    // on other platforms it is shown modally.
                                    if (Device.RuntimePlatform == "iOS")
                                    {
                                        Navigation.PushAsync(new CameraPage(cam1));
                                    }
                                    else
                                    {
                                        Navigation.PushModalAsync(new CameraPage(cam1));
                                    }
                                };
                                kameraInnerStack.GestureRecognizers.Add(kameraTap);
                            }
                            kameraInnerStack.Children.Add(kameraImage);
                            // A video link takes precedence: such a camera gets an overlay strip
                            // with the video glyph and Datum. A camera with only an image link
                            // gets the same strip with a different glyph.
                            if (cam1.Media.Last_video != null && cam1.Media.Last_video.Link != null)
                            {
                                // The strip is added after the image in the same grid cell, so it
                                // draws on top, and VerticalOptions End keeps it at the bottom
                                // edge.
                                Grid kameraNazovStack = new Grid()
                                {
                                    BackgroundColor = (Color)Application.Current.Resources["App11Color"],
                                    Padding = new Thickness(15, 10),
                                    VerticalOptions = LayoutOptions.End
                                };

                                // The glyph label uses the FA-S font family, while the Datum label
                                // beside it is aligned to the right end.
                                Label kameraNazovLabel1 = new Label()
                                {
                                    Text = "\uF04B",
                                    Style = (Style)Application.Current.Resources["labelStyle"],
                                    VerticalOptions = LayoutOptions.Center,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    FontFamily = "FA-S",
                                    TextColor = (Color)Application.Current.Resources["App2Color"]
                                };

                                Label kameraNazovLabel2 = new Label()
                                {
                                    Text = cam1.Datum,
                                    Style = (Style)Application.Current.Resources["labelStyle"],
                                    VerticalOptions = LayoutOptions.Center,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    HorizontalOptions = LayoutOptions.End,
                                    HorizontalTextAlignment = TextAlignment.End,
                                    TextColor = (Color)Application.Current.Resources["App2Color"]
                                };

                                kameraNazovStack.Children.Add(kameraNazovLabel1);
                                kameraNazovStack.Children.Add(kameraNazovLabel2);

                                kameraInnerStack.Children.Add(kameraNazovStack);
                            }
                            else if (cam1.Media.Last_image != null && cam1.Media.Last_image.Link != null)
                            {
                                Grid kameraNazovStack = new Grid()
                                {
                                    BackgroundColor = (Color)Application.Current.Resources["App11Color"],
                                    Padding = new Thickness(15, 10),
                                    VerticalOptions = LayoutOptions.End
                                };

                                Label kameraNazovLabel1 = new Label()
                                {
                                    Text = "\uF030",
                                    Style = (Style)Application.Current.Resources["labelStyle"],
                                    VerticalOptions = LayoutOptions.Center,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    FontFamily = "FA-S",
                                    TextColor = (Color)Application.Current.Resources["App2Color"]
                                };

                                Label kameraNazovLabel2 = new Label()
                                {
                                    Text = cam1.Datum,
                                    Style = (Style)Application.Current.Resources["labelStyle"],
                                    VerticalOptions = LayoutOptions.Center,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    HorizontalOptions = LayoutOptions.End,
                                    HorizontalTextAlignment = TextAlignment.End,
                                    TextColor = (Color)Application.Current.Resources["App2Color"]
                                };

                                kameraNazovStack.Children.Add(kameraNazovLabel1);
                                kameraNazovStack.Children.Add(kameraNazovLabel2);

                                kameraInnerStack.Children.Add(kameraNazovStack);
                            }

                            // kameraStack becomes visible only in this branch, once a camera tile
                            // has been added.
                            kameraStack.Children.Add(kameraInnerStack);

                            kameraStack.IsVisible = true;
                        }

                        #region More cameras

                        // Extra cameras are added only while kameryStack holds exactly one child,
                        // so they are added once per page. Because they sit inside the
                        // first-camera check, they are skipped when the camera list is empty.
                        if (selected.Loc_cams.Cam.Count > 1 && kameryStack.Children.Count == 1)
                        {
                            // Skip(1) leaves out the first camera, which kameraStack already
                            // shows, and cameras without Media are passed over.
                            foreach (HiCam cam in selected.Loc_cams.Cam.Skip(1).ToList())
                            {
                                if (cam.Media != null)
                                {
                                    Grid kameraInnerStack = new Grid() { HeightRequest = (Device.Idiom == TargetIdiom.Phone ? 200 : 400) };
                                    Image kameraImage = new Image() { Source = Code.UniqueUri(cam.Media.Last_image?.Link), Margin = new Thickness(00), Aspect = Aspect.AspectFill };
                                    if ((cam.Media.Last_video != null && cam.Media.Last_video.Link != null)
                                        || (cam.Media.Last_image != null && cam.Media.Last_image.Link != null))
                                    {
                                        TapGestureRecognizer kameraTap = new TapGestureRecognizer();
                                        // The lambda captures the foreach variable cam. Each
                                        // iteration gets its own variable, so each tile opens its
                                        // own camera.
                                        kameraTap.Tapped += (s, e) =>
                                        {
                                            if (Device.RuntimePlatform == "iOS")
                                            {
                                                Navigation.PushAsync(new CameraPage(cam));
                                            }
                                            else
                                            {
                                                Navigation.PushModalAsync(new CameraPage(cam));
                                            }
                                        };
                                        kameraInnerStack.GestureRecognizers.Add(kameraTap);
                                    }
                                    kameraInnerStack.Children.Add(kameraImage);
                                    // Here only a video link adds the overlay strip, so extra
                                    // cameras with just an image show the picture alone.
                                    if (cam.Media.Last_video != null && cam.Media.Last_video.Link != null)
                                    {
                                        Grid kameraNazovStack = new Grid()
                                        {
                                            BackgroundColor = (Color)Application.Current.Resources["App11Color"],
                                            Padding = new Thickness(15, 10),
                                            VerticalOptions = LayoutOptions.End
                                        };

                                        Label kameraNazovLabel1 = new Label()
                                        {
                                            Text = "\uF04B",
                                            Style = (Style)Application.Current.Resources["labelStyle"],
                                            VerticalOptions = LayoutOptions.Center,
                                            VerticalTextAlignment = TextAlignment.Center,
                                            FontFamily = "FA-S",
                                            TextColor = (Color)Application.Current.Resources["App2Color"]
                                        };

                                        Label kameraNazovLabel2 = new Label()
                                        {
                                            Text = cam.Datum,
                                            Style = (Style)Application.Current.Resources["labelStyle"],
                                            VerticalOptions = LayoutOptions.Center,
                                            VerticalTextAlignment = TextAlignment.Center,
                                            HorizontalOptions = LayoutOptions.End,
                                            HorizontalTextAlignment = TextAlignment.End,
                                            TextColor = (Color)Application.Current.Resources["App2Color"]
                                        };

                                        kameraNazovStack.Children.Add(kameraNazovLabel1);
                                        kameraNazovStack.Children.Add(kameraNazovLabel2);

                                        kameraInnerStack.Children.Add(kameraNazovStack);
                                    }

                                    kameryStack.Children.Add(kameraInnerStack);
                                }
                            }

                            // kameryStack is shown only if at least one tile was added beyond its
                            // starting child.
                            if (kameryStack.Children.Count > 1)
                            {
                                kameryStack.IsVisible = true;
                            }
                        }

                        #endregion
                    }
                    else if (kameraStack.Children.Count == 0 && selected.Image != null && selected.Image != string.Empty)
                    {
                        // With no camera, the resort's own Image is shown once, at the same height
                        // as a camera tile and without a tap action.
                        Image kameraImage = new Image() { Source = Code.UniqueUri(selected.Image), HeightRequest = (Device.Idiom == TargetIdiom.Phone ? 200 : 400), Margin = new Thickness(00), Aspect = Aspect.AspectFill };

                        kameraStack.Children.Add(kameraImage);
                        kameraStack.IsVisible = true;
                    }
                });
            }
            catch { }
            #endregion

            #region Show pano maps

            try
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Thumbnails are added once, while mapyStack still holds its single starting
                    // child, and only when the map list has entries.
                    if (selected.Loc_info_winter != null && selected.Loc_info_winter.Pano_maps_static != null && selected.Loc_info_winter.Pano_maps_static.Pano_map.Count > 0 && mapyStack.Children.Count == 1)
                    {
                        foreach (HiPano_Map map in selected.Loc_info_winter.Pano_maps_static.Pano_map)
                        {
                            // Each thumbnail and the full-size mapImage use the same Link_image
                            // source.
                            Image mapImageLink = new Image() { Source = map.Link_image, Margin = new Thickness(0), Aspect = Aspect.AspectFill };
                            TapGestureRecognizer mapTap = new TapGestureRecognizer();
                            mapTap.Tapped += (s, e) =>
                            {
                                // Tapping a thumbnail loads that map into the full-size image and
                                // shows mapGrid. A tap on mapGrid, or the back button, hides it
                                // again; the first tap gives mapGrid its one close recognizer.
                                mapImage.Source = map.Link_image;
                                if (mapGrid.GestureRecognizers.Count == 0)
                                {
                                    TapGestureRecognizer mapGridTap = new TapGestureRecognizer();
                                    mapGridTap.Tapped += (ss, ee) =>
                                    {
                                        mapGrid.IsVisible = false;
                                    };
                                    mapGrid.GestureRecognizers.Add(mapGridTap);
                                }
                                mapGrid.IsVisible = true;
                                // The analytics event names the resort and the map each time a map
                                // is opened.
                                GoogleAnalytics.Current.Tracker.SendEvent("Load PanoMap", selected.Name, map.Name, 1);
                            };

                            mapImageLink.GestureRecognizers.Add(mapTap);
                            mapyStack.Children.Add(mapImageLink);
                        }
                        mapyStack.IsVisible = true;
                    }
                });
            }
            catch { }
            #endregion

            #region Forecast

            // Skipped once a forecast has been added, so later appearances keep the existing
            // forecast and send no request.
            if (!WeatherLoaded)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The resort's 07:00 code picks the icon file name, so code "3" gives
                    // "pocasie3.png". Without a code, the icon falls back to "pocasie0.png" until
                    // the forecast may replace it.
                    if (selected.Loc_info_winter.Weather_0700_code != null)
                    {
                        weatherImage.Source = "pocasie" + selected.Loc_info_winter.Weather_0700_code + ".png";
                    }
                    else
                    {
                        weatherImage.Source = "pocasie0.png";
                    }
                    if (selected.Loc_info_winter.Temp_0700 != null)
                    {
                        gridtb4.Text = selected.Loc_info_winter.Temp_0700 + AppResources.txtLocPagePivotItem2TempLbl;
                    }
                });
                try
                {
                    // The forecast request is made only when both coordinates are set.
                    if (selected.Loc_info.Lat != null && selected.Loc_info.Lon != null)
                    {
                        await Task.Run(async () =>
                        {
                            Dictionary<String, String> pd = new Dictionary<String, String>();
                            // Each coordinate has its commas turned into dots, is parsed with
                            // Parametre.CI, is written back in the current culture and has its
                            // commas turned into dots again. That way "48,1" is posted as "48.1"
                            // whatever the device culture is.
                            pd.Add("lat", Double.Parse(selected.Loc_info.Lat.Replace(",", "."), Parametre.CI).ToString().Replace(",", "."));
                            pd.Add("lon", Double.Parse(selected.Loc_info.Lon.Replace(",", "."), Parametre.CI).ToString().Replace(",", "."));
                            // Code.Post_Data sends lat and lon to Parametre.WeatherUrl. A null
                            // answer adds no forecast, and WeatherLoaded stays false, so the next
                            // appearance asks again.
                            String answer = await Code.Post_Data(Parametre.WeatherUrl, pd);

                            if (answer != null)
                            {
                                HiWeatherData hwd = JsonConvert.DeserializeObject<HiWeatherData>(answer);
                                // The answer must hold at least five entries, because five columns
                                // are filled below.
                                if (hwd != null && hwd.HiWeathers != null && hwd.HiWeathers.Count > 4)
                                {
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        // An earlier appearance's request may have added the
                                        // forecast while this one was under way.
                                        if (WeatherLoaded)
                                            return;

                                        // The forecast's temperature and icon fill in only where
                                        // the resort's own 07:00 values are missing. The
                                        // temperature is also stored back into
                                        // selected.Loc_info_winter, formatted to one decimal in
                                        // the current culture.
                                        if (selected.Loc_info_winter.Temp_0700 == null || selected.Loc_info_winter.Temp_0700 == String.Empty)
                                        {
                                            selected.Loc_info_winter.Temp_0700 = hwd.HiWeathers[0].Temperature.ToString("0.0");
                                            gridtb4.Text = selected.Loc_info_winter.Temp_0700 + AppResources.txtLocPagePivotItem2TempLbl;
                                        }

                                        if (selected.Loc_info_winter.Weather_0700_code == null || selected.Loc_info_winter.Weather_0700_code == String.Empty)
                                        {
                                            weatherImage.Source = "pocasie" + hwd.HiWeathers[0].Icon + ".png";
                                        }

                                        Grid innerGrid = new Grid();
                                        innerGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                        innerGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                        innerGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                        innerGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                        innerGrid.ColumnDefinitions.Add(new ColumnDefinition());

                                        // Five columns are filled, one per entry. When the answer
                                        // has more than five entries, the first is skipped, so
                                        // eight entries show indices 1 through 5; exactly five
                                        // show indices 0 to 4.
                                        for (Int32 i = 0; i < 5; i++)
                                        {
                                            Int32 odrazac = 0;
                                            if (hwd.HiWeathers.Count > 5)
                                            {
                                                odrazac = 1;
                                            }

                                            StackLayout innerStack = new StackLayout();
                                            innerStack.Children.Add(new Image()
                                            {
                                                WidthRequest = 32,
                                                HeightRequest = 32,
                                                Source = "pocasie" + hwd.HiWeathers[i + odrazac].Icon + ".png",
                                                HorizontalOptions = LayoutOptions.CenterAndExpand
                                            });
                                            // Temperatures are rounded to whole degrees with
                                            // Math.Round's default half-to-even rule, so 2.5 shows
                                            // as 2 and 3.5 as 4.
                                            innerStack.Children.Add(new Label()
                                            {
                                                Text = Math.Round(hwd.HiWeathers[i + odrazac].Temperature, 0).ToString() + AppResources.txtLocPagePivotItem2TempLbl,
                                                HorizontalOptions = LayoutOptions.Center,
                                                HorizontalTextAlignment = TextAlignment.Center
                                            });
                                            innerGrid.Children.Add(innerStack, i, 0);
                                        }

                                        // The heading and grid are appended to the end of
                                        // resortInfo, after whatever it already holds.
                                        resortInfo.Children.Add(new Label() { Text = AppResources.txtWeatherForecast, Style = (Style)Application.Current.Resources["labelStyleBig"], FontAttributes = FontAttributes.Bold, TextColor = (Color)Application.Current.Resources["App4Color"] });
                                        resortInfo.Children.Add(innerGrid);

                                        // Set on the main thread in the same action that added the
                                        // grid, so the check at the top of this action sees it
                                        // before a second copy could be added.
                                        WeatherLoaded = true;
                                        // The forecast is reported as cached when its Date is more
                                        // than five seconds older than the local clock; a Date 30
                                        // seconds ago counts as Cached.
                                        Double seconds = (DateTime.Now - hwd.Date).TotalSeconds;
                                        GoogleAnalytics.Current.Tracker.SendEvent("Load Weather", selected.Name, (seconds > 5.0) ? "Cached" : "Not Cached", 1);
                                    });
                                }

                            }
                        });
                    }
                }
                catch (Exception w)
                {
                    // Parse and request errors thrown inside the awaited Task.Run reach this catch
                    // and are reported with their message. The page keeps the initial weather
                    // values set above.
                    GoogleAnalytics.Current.Tracker.SendException("Weather: " + w.Message, false);
                }
            }

            #endregion
        }

        /// <summary>
        /// Switches the parent TabbedPage to its first StrediskoTab3 child. If there is no
        /// TabbedPage parent or no such child, the lookup throws (a null parent, or index -1 from
        /// IndexOf), and the empty catch leaves the current tab selected.
        /// </summary>
        private void icon1TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                Int32 index = (this.Parent as TabbedPage).Children.IndexOf(
                    (this.Parent as TabbedPage).Children
                        .Where(w => w.GetType() == typeof(StrediskoTab3)).FirstOrDefault());

                (this.Parent as TabbedPage).CurrentPage = (this.Parent as TabbedPage).Children[index];
            }
            catch { }
        }

        /// <summary>
        /// Works like icon1TapGestureRecognizer_Tapped, but the target tab is the first
        /// StrediskoTab4 child.
        /// </summary>
        private void icon2TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                Int32 index = (this.Parent as TabbedPage).Children.IndexOf(
                    (this.Parent as TabbedPage).Children
                        .Where(w => w.GetType() == typeof(StrediskoTab4)).FirstOrDefault());

                (this.Parent as TabbedPage).CurrentPage = (this.Parent as TabbedPage).Children[index];
            }
            catch { }
        }
    }
}
