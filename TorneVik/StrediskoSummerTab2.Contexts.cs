/*
 * Fills a summer location page with data from one selected location: operation text, tag labels,
 * camera tiles, panoramic maps, the current weather icon and a five-day forecast fetched over the
 * network. LocationContext holds the page and the selected HiLocation, and each of its Show
 * methods writes straight into named controls on that page. LoadForecastAsync posts the location's
 * coordinates, parses the JSON reply and builds the forecast on the main thread. DayColorContext
 * paints day shapes with one shared color, and CameraContext opens a CameraPage the same way the
 * inline camera tap handlers do. ShowCameras and ShowPanoMaps check child counts on their target
 * stacks first, so calling them again adds no tiles twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TorneVik.RESX;
using TorneVik.Toolkit;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorneVik;


    public partial class StrediskoSummerTab2 : ContentPage
    {
        /// <summary>
        /// Shared state for the Show methods and the closures they create. page and selected must
        /// both be set before any method is called. closeMapHandler starts null and is created on
        /// the first map tap, then reused.
        /// </summary>
        private sealed class LocationContext
        {
            public StrediskoSummerTab2 page;
            public HiLocation selected;
            public EventHandler closeMapHandler;

            /// <summary>
            /// Sets gridtb2 to the operation text before the conditional append, so the label never
            /// keeps hours from an earlier call. It throws if Loc_info_summer is null.
            /// </summary>
            public void ShowOperation()
            {
                page.gridtb2.Text = selected.Loc_info_summer.Operation_text;
                // The hours are appended only when the code is above 2 and Opertime exists and
                // does not contain "00:00"; a missing or non-numeric code appends nothing. For
                // example, "Open" with "09:00-17:00" becomes "Open, 09:00-17:00".
                if (int.TryParse(selected.Loc_info_summer.Operation_code, out int code) && code > 2 && selected.Loc_info_summer.Opertime != null && !selected.Loc_info_summer.Opertime.Contains("00:00"))
                {
                    page.gridtb2.Text = page.gridtb2.Text + ", " + selected.Loc_info_summer.Opertime;
                }
            }
            /// <summary>
            /// Each assignment has its own try block, so a failure in one label does not stop the
            /// others. Exceptions are swallowed, and a label that fails keeps its previous text.
            /// These are the same three labels ShowSummerTags writes, so whichever method runs last
            /// decides what they show.
            /// </summary>
            public void ShowPoolTags()
            {
                try
                {
                    page.tb22.Text = selected.TagTemps;
                }
                catch
                {
                }
                try
                {
                    page.tb24.Text = selected.TagPools;
                }
                catch
                {
                }
                try
                {
                    page.tb25.Text = selected.TagDepths;
                }
                catch
                {
                }
            }
            /// <summary>
            /// Fills the three icon and label slots with lifts, attractions, and then bikes or
            /// hiking. Each slot sits in its own try block, so one failing slot leaves the other
            /// two filled.
            /// </summary>
            public void ShowSummerTags()
            {
                try
                {
                    page.bigIcon1.Glyph = (string)Application.Current.Resources["IconLift"];
                    page.tb22.Text = selected.TagLiftsSummer;
                }
                catch
                {
                }
                try
                {
                    page.bigIcon2.Glyph = (string)Application.Current.Resources["IconAttraction"];
                    if (selected.Loc_attractions != null && selected.Loc_attractions.Attraction != null && selected.Loc_attractions.Attraction.Count > 0)
                    {
                        // Counts attractions whose Status_code is exactly the string "1" against
                        // the total count. For example, five attractions with three at "1" show
                        // "3/5".
                        page.tb24.Text = string.Format("{0}/{1}", selected.Loc_attractions.Attraction.Where(w => w.Status_code == "1").Count(), selected.Loc_attractions.Attraction.Count);
                    }
                    else
                    {
                        page.tb24.Text = AppResources.xNotAvailable;
                    }
                }
                catch
                {
                }
                try
                {
                    // The bike icon and bike tag are shown when at least one bikepark exists.
                    // Otherwise the hike icon and hike tag take the slot.
                    if (selected.Loc_bikeparks != null && selected.Loc_bikeparks.Bikepark != null && selected.Loc_bikeparks.Bikepark.Count > 0)
                    {
                        page.bigIcon3.Glyph = (string)Application.Current.Resources["IconBike"];
                        page.tb25.Text = selected.TagBikes;
                    }
                    else
                    {
                        page.bigIcon3.Glyph = (string)Application.Current.Resources["IconHike"];
                        page.tb25.Text = selected.TagHike;
                    }
                }
                catch
                {
                }
            }
            /// <summary>
            /// The first camera becomes a tile in kameraStack only while that stack is empty. The
            /// remaining cameras go to kameryStack only while it holds exactly one child. When
            /// there are no cameras, the location's own image is shown instead. Loc_cams and its
            /// Cam list must be non-null, or the first check throws.
            /// </summary>
            public void ShowCameras()
            {
                // This branch needs at least one camera and an empty kameraStack. The else branch
                // checks kameraStack again, so in practice the fallback image is used only when
                // the camera list is empty.
                if (selected.Loc_cams.Cam.Count > 0 && page.kameraStack.Children.Count == 0)
                {
                    HiCam cam1 = selected.Loc_cams.Cam[0];
                    if (cam1.Media != null)
                    {
                        // Tiles are 200 units tall on phones and 400 on every other idiom.
                        Grid cameraGrid = new()
                        {
                            HeightRequest = (Device.Idiom == TargetIdiom.Phone) ? 200.0 : 400.0
                        };
                        // The image source comes from the last image link. It is passed on as null
                        // when the camera has no last image.
                        Image image = new()
                        {
                            Source = Code.UniqueUri(cam1.Media.Last_image?.Link),
                            Margin = 0.0,
                            Aspect = Aspect.AspectFill
                        };
                        // && binds tighter than ||, so this reads as "video with a link, or image
                        // with a link". A tile with neither gets no tap handler.
                        if (cam1.Media.Last_video != null && cam1.Media.Last_video.Link != null || (cam1.Media.Last_image != null && cam1.Media.Last_image.Link != null))
                        {
                            TapGestureRecognizer tgr = new();
                            tgr.Tapped += (s, e) =>
                            {
                                // On iOS the camera page is pushed onto the navigation stack. On
                                // every other platform it opens modally.
                                if (Device.RuntimePlatform == "iOS")
                                {
                                    page.Navigation.PushAsync(new CameraPage(cam1));
                                    return;
                                }
                                page.Navigation.PushModalAsync(new CameraPage(cam1));
                            };
                            cameraGrid.GestureRecognizers.Add(tgr);
                        }
                        // The image is added first, so the bottom bar added later is drawn on top
                        // of it in the same grid cell.
                        cameraGrid.Children.Add(image);
                        // A video link takes precedence: the bar then shows the play glyph. The
                        // camera glyph is used only when there is no video link but an image link
                        // exists.
                        if (cam1.Media.Last_video != null && cam1.Media.Last_video.Link != null)
                        {
                            // VerticalOptions End pins the bar to the bottom of the tile.
                            // App11Color and App2Color must exist in the application resources, or
                            // the casts throw.
                            Grid videoBar = new()
                            {
                                BackgroundColor = (Color)Application.Current.Resources["App11Color"],
                                Padding = new Thickness(15.0, 10.0, 15.0, 10.0),
                                VerticalOptions = LayoutOptions.End
                            };
                            Label playIcon = new()
                            {
                                Text = "\uf04b",
                                Style = (Style)Application.Current.Resources["labelStyle"],
                                VerticalOptions = LayoutOptions.Center,
                                VerticalTextAlignment = TextAlignment.Center,
                                FontFamily = "FA-S",
                                TextColor = (Color)Application.Current.Resources["App2Color"]
                            };
                            Label dateLabel = new()
                            {
                                Text = cam1.Datum,
                                Style = (Style)Application.Current.Resources["labelStyle"],
                                VerticalOptions = LayoutOptions.Center,
                                VerticalTextAlignment = TextAlignment.Center,
                                HorizontalOptions = LayoutOptions.End,
                                HorizontalTextAlignment = TextAlignment.End,
                                TextColor = (Color)Application.Current.Resources["App2Color"]
                            };
                            videoBar.Children.Add(playIcon);
                            videoBar.Children.Add(dateLabel);
                            cameraGrid.Children.Add(videoBar);
                        }
                        else if (cam1.Media.Last_image != null && cam1.Media.Last_image.Link != null)
                        {
                            Grid imageBar = new()
                            {
                                BackgroundColor = (Color)Application.Current.Resources["App11Color"],
                                Padding = new Thickness(15.0, 10.0, 15.0, 10.0),
                                VerticalOptions = LayoutOptions.End
                            };
                            Label cameraIcon = new()
                            {
                                Text = "\uf030",
                                Style = (Style)Application.Current.Resources["labelStyle"],
                                VerticalOptions = LayoutOptions.Center,
                                VerticalTextAlignment = TextAlignment.Center,
                                FontFamily = "FA-S",
                                TextColor = (Color)Application.Current.Resources["App2Color"]
                            };
                            Label dateLabel = new()
                            {
                                Text = cam1.Datum,
                                Style = (Style)Application.Current.Resources["labelStyle"],
                                VerticalOptions = LayoutOptions.Center,
                                VerticalTextAlignment = TextAlignment.Center,
                                HorizontalOptions = LayoutOptions.End,
                                HorizontalTextAlignment = TextAlignment.End,
                                TextColor = (Color)Application.Current.Resources["App2Color"]
                            };
                            imageBar.Children.Add(cameraIcon);
                            imageBar.Children.Add(dateLabel);
                            cameraGrid.Children.Add(imageBar);
                        }
                        page.kameraStack.Children.Add(cameraGrid);
                        page.kameraStack.IsVisible = true;
                    }
                    // This check sits inside the first-camera branch, so it runs even when the
                    // first camera has no Media. kameryStack's single existing child is what marks
                    // it as not yet filled.
                    if (selected.Loc_cams.Cam.Count > 1 && page.kameryStack.Children.Count == 1)
                    {
                        // Skip(1) leaves out the camera already shown above. Each iteration
                        // captures its own cam in the tap lambda, so each tile opens the camera it
                        // was built for.
                        foreach (HiCam cam in selected.Loc_cams.Cam.Skip(1).ToList())
                        {
                            if (cam.Media != null)
                            {
                                Grid camGrid = new()
                                {
                                    HeightRequest = (Device.Idiom == TargetIdiom.Phone) ? 200.0 : 400.0
                                };
                                Image image = new()
                                {
                                    Source = Code.UniqueUri(cam.Media.Last_image?.Link),
                                    Margin = 0.0,
                                    Aspect = Aspect.AspectFill
                                };
                                if (cam.Media.Last_video != null && cam.Media.Last_video.Link != null || (cam.Media.Last_image != null && cam.Media.Last_image.Link != null))
                                {
                                    TapGestureRecognizer tapGestureRecognizer = new();
                                    tapGestureRecognizer.Tapped += (ss, ee) =>
                                    {
                                        if (Device.RuntimePlatform == "iOS")
                                        {
                                            page.Navigation.PushAsync(new CameraPage(cam));
                                            return;
                                        }
                                        page.Navigation.PushModalAsync(new CameraPage(cam));
                                    };
                                    camGrid.GestureRecognizers.Add(tapGestureRecognizer);
                                }
                                camGrid.Children.Add(image);
                                // Extra camera tiles get a bar only when they have a video link. A
                                // tile with only an image shows no bar.
                                if (cam.Media.Last_video != null && cam.Media.Last_video.Link != null)
                                {
                                    Grid videoBar = new()
                                    {
                                        BackgroundColor = (Color)Application.Current.Resources["App11Color"],
                                        Padding = new Thickness(15.0, 10.0, 15.0, 10.0),
                                        VerticalOptions = LayoutOptions.End
                                    };
                                    Label playIcon = new()
                                    {
                                        Text = "\uf04b",
                                        Style = (Style)Application.Current.Resources["labelStyle"],
                                        VerticalOptions = LayoutOptions.Center,
                                        VerticalTextAlignment = TextAlignment.Center,
                                        FontFamily = "FA-S",
                                        TextColor = (Color)Application.Current.Resources["App2Color"]
                                    };
                                    Label dateLabel = new()
                                    {
                                        Text = cam.Datum,
                                        Style = (Style)Application.Current.Resources["labelStyle"],
                                        VerticalOptions = LayoutOptions.Center,
                                        VerticalTextAlignment = TextAlignment.Center,
                                        HorizontalOptions = LayoutOptions.End,
                                        HorizontalTextAlignment = TextAlignment.End,
                                        TextColor = (Color)Application.Current.Resources["App2Color"]
                                    };
                                    videoBar.Children.Add(playIcon);
                                    videoBar.Children.Add(dateLabel);
                                    camGrid.Children.Add(videoBar);
                                }
                                page.kameryStack.Children.Add(camGrid);
                            }
                        }
                        // The stack is made visible only if at least one tile was added beyond its
                        // existing child. Cameras without Media add nothing.
                        if (page.kameryStack.Children.Count > 1)
                        {
                            page.kameryStack.IsVisible = true;
                            return;
                        }
                    }
                }
                else if (page.kameraStack.Children.Count == 0 && selected.Image != null && selected.Image != string.Empty)
                {
                    Image resortImage = new()
                    {
                        Source = Code.UniqueUri(selected.Image),
                        HeightRequest = (Device.Idiom == TargetIdiom.Phone) ? 200.0 : 400.0
                    };
                    resortImage.Margin = 0.0;
                    resortImage.Aspect = Aspect.AspectFill;
                    page.kameraStack.Children.Add(resortImage);
                    page.kameraStack.IsVisible = true;
                }
            }
            /// <summary>
            /// Adds one tappable image per panoramic map, but only while mapyStack still holds just
            /// its one existing child. Tapping a tile shows that map in mapImage inside the mapGrid
            /// overlay.
            /// </summary>
            public void ShowPanoMaps()
            {
                if (selected.Loc_info_summer != null && selected.Loc_info_summer.Pano_maps_static != null && selected.Loc_info_summer.Pano_maps_static.Pano_map.Count > 0 && page.mapyStack.Children.Count == 1)
                {
                    foreach (HiPano_Map map in selected.Loc_info_summer.Pano_maps_static.Pano_map)
                    {
                        Image image = new()
                        {
                            Source = map.Link_image,
                            Margin = 0.0,
                            Aspect = Aspect.AspectFill
                        };
                        TapGestureRecognizer tapGestureRecognizer = new();
                        // Each lambda captures its own map, so the overlay always shows the image
                        // of the tile that was tapped.
                        tapGestureRecognizer.Tapped += (s, e) =>
                        {
                            page.mapImage.Source = map.Link_image;
                            // The close handler is created once and kept in the context, so every
                            // tap refers to the same delegate.
                            if (this.closeMapHandler == null)
                            {
                                this.closeMapHandler = (ss, ee) =>
                                {
                                    page.mapGrid.IsVisible = false;
                                };
                            }
                            // The first tap gives mapGrid its one close recognizer.
                            if (page.mapGrid.GestureRecognizers.Count == 0)
                            {
                                TapGestureRecognizer closeRecognizer = new();
                                closeRecognizer.Tapped += this.closeMapHandler;
                                page.mapGrid.GestureRecognizers.Add(closeRecognizer);
                            }
                            // The overlay is shown only after it has its close recognizer. After
                            // that, a tap on mapGrid hides it again.
                            page.mapGrid.IsVisible = true;
                            // Sends an analytics event carrying the location name and the map
                            // name.
                            Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendEvent("Load PanoMap", selected.Name, map.Name, 1);
                        };
                        image.GestureRecognizers.Add(tapGestureRecognizer);
                        page.mapyStack.Children.Add(image);
                    }
                    page.mapyStack.IsVisible = true;
                }
            }
            /// <summary>
            /// Builds the weather image file name from the code. For example, code "3" gives
            /// "pocasie3.png", and a null code gives "pocasie0.png". The temperature label is set
            /// only when a value exists. LoadForecastAsync can fill both later.
            /// </summary>
            public void ShowWeather()
            {
                if (selected.Loc_info_summer.Weather_0700_code != null)
                {
                    page.weatherImage.Source = "pocasie" + selected.Loc_info_summer.Weather_0700_code + ".png";
                }
                else
                {
                    page.weatherImage.Source = "pocasie0.png";
                }
                if (selected.Loc_info_summer.Temp_0700 != null)
                {
                    page.gridtb4.Text = selected.Loc_info_summer.Temp_0700 + AppResources.txtLocPagePivotItem2TempLbl;
                }
            }
            /// <summary>
            /// Posts the coordinates to the weather URL and, when the reply has at least five
            /// entries, fills any missing current values and appends a five-day forecast to
            /// resortInfo. Nothing guards against repeats, so each successful call appends another
            /// heading and grid.
            /// </summary>
            public async Task LoadForecastAsync()
            {
                Dictionary<string, string> vals = new();
                // The comma is replaced before parsing with Parametre.CI and again after ToString,
                // which uses the current culture. For example, "48,95" parses to 48.95 and is sent
                // as "48.95" even where the culture writes a decimal comma. A non-numeric Lat
                // makes double.Parse throw.
                vals.Add("lat", double.Parse(this.selected.Loc_info.Lat.Replace(",", "."), Parametre.CI).ToString().Replace(",", "."));
                vals.Add("lon", double.Parse(this.selected.Loc_info.Lon.Replace(",", "."), Parametre.CI).ToString().Replace(",", "."));
                // A null reply ends the method silently, with no forecast added.
                string wdata = await Code.Post_Data(Parametre.WeatherUrl, vals);
                if (wdata != null)
                {
                    HiWeatherData hwd = Newtonsoft.Json.JsonConvert.DeserializeObject<HiWeatherData>(wdata);
                    // More than four entries are required because the loop below reads five
                    // consecutive entries.
                    if (hwd != null && hwd.HiWeathers != null && hwd.HiWeathers.Count > 4)
                    {
                        // The UI changes are marshaled to the main thread, because the code after
                        // the await may resume on another thread.
                        MainThread.BeginInvokeOnMainThread(delegate
                        {
                            // The first forecast entry fills the temperature only when the
                            // location has none. The value is written back into selected with one
                            // decimal place, for example 12.34 becomes "12.3".
                            if (selected.Loc_info_summer.Temp_0700 == null || selected.Loc_info_summer.Temp_0700 == "")
                            {
                                selected.Loc_info_summer.Temp_0700 = hwd.HiWeathers[0].Temperature.ToString("0.0");
                                page.gridtb4.Text = selected.Loc_info_summer.Temp_0700 + AppResources.txtLocPagePivotItem2TempLbl;
                            }
                            // The icon is replaced only when the location's own weather code is
                            // null or empty. ShowWeather would otherwise have shown "pocasie0.png"
                            // for a null code.
                            if (selected.Loc_info_summer.Weather_0700_code == null || selected.Loc_info_summer.Weather_0700_code == "")
                            {
                                page.weatherImage.Source = "pocasie" + hwd.HiWeathers[0].Icon + ".png";
                            }
                            Grid forecastGrid = new();
                            forecastGrid.ColumnDefinitions.Add(new ColumnDefinition());
                            forecastGrid.ColumnDefinitions.Add(new ColumnDefinition());
                            forecastGrid.ColumnDefinitions.Add(new ColumnDefinition());
                            forecastGrid.ColumnDefinitions.Add(new ColumnDefinition());
                            forecastGrid.ColumnDefinitions.Add(new ColumnDefinition());
                            // The grid has five equal columns, one per day.
                            for (int j = 0; j < 5; j++)
                            {
                                // With more than five entries, the first is skipped. Six entries
                                // show indices 1 to 5, while exactly five show indices 0 to 4.
                                int offset = 0;
                                if (hwd.HiWeathers.Count > 5)
                                {
                                    offset = 1;
                                }
                                StackLayout forecastElement = new();
                                forecastElement.Children.Add(new Image
                                {
                                    WidthRequest = 32.0,
                                    HeightRequest = 32.0,
                                    Source = "pocasie" + hwd.HiWeathers[j + offset].Icon + ".png",
                                    HorizontalOptions = LayoutOptions.CenterAndExpand
                                });
                                // Math.Round uses banker's rounding by default. So 2.5 shows as 2
                                // and 3.5 as 4, each followed by the temperature unit text.
                                forecastElement.Children.Add(new Label
                                {
                                    Text = Math.Round(hwd.HiWeathers[j + offset].Temperature, 0).ToString() + AppResources.txtLocPagePivotItem2TempLbl,
                                    HorizontalOptions = LayoutOptions.Center,
                                    HorizontalTextAlignment = TextAlignment.Center
                                });
                                // Places day j in column j of the single row.
                                forecastGrid.Children.Add(forecastElement, j, 0);
                            }
                            page.resortInfo.Children.Add(new Label
                            {
                                Text = AppResources.txtWeatherForecast,
                                Style = (Style)Application.Current.Resources["labelStyleBig"],
                                FontAttributes = FontAttributes.Bold,
                                TextColor = (Color)Application.Current.Resources["App4Color"]
                            });
                            page.resortInfo.Children.Add(forecastGrid);
                            // WeatherLoaded is set only after the forecast has actually been added
                            // to the page.
                            page.WeatherLoaded = true;
                            // The response age is measured from hwd.Date against local time. For
                            // example, a Date 30 seconds old gives 30 > 5, so the event is
                            // labelled "Cached".
                            double seconds = (DateTime.Now - hwd.Date).TotalSeconds;
                            Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendEvent("Load Weather", selected.Name, (seconds > 5.0) ? "Cached" : "Not Cached", 1);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Holds one color and the location context. Each Color method paints one weekday shape
        /// with that shared color. context, and through it page, must be set before any of them
        /// runs.
        /// </summary>
        private sealed class DayColorContext
        {
            public Color color;
            public LocationContext context;

            public Action mondayAction;
            public Action tuesdayAction;
            public Action wednesdayAction;
            public Action thursdayAction;
            public Action fridayAction;
            public Action saturdayAction;
            public Action sundayAction;
            public void ColorMonday() => context.page.ponShape.BackgroundColor = color;
            public void ColorTuesday() => context.page.utoShape.BackgroundColor = color;
            public void ColorWednesday() => context.page.strShape.BackgroundColor = color;
            public void ColorThursday() => context.page.stvShape.BackgroundColor = color;
            public void ColorFriday() => context.page.piaShape.BackgroundColor = color;
            public void ColorSaturday() => context.page.sobShape.BackgroundColor = color;
            public void ColorSunday() => context.page.nedShape.BackgroundColor = color;

        }

        /// <summary>
        /// Pairs one camera with the location context, so OnCameraTapped can open that camera's
        /// page.
        /// </summary>
        private sealed class CameraContext
        {
            public HiCam cam1;
            public LocationContext context;

            /// <summary>
            /// The signature matches EventHandler, so this can be attached to a Tapped event. It
            /// uses the same rule as the inline handlers: a push on iOS and a modal page elsewhere.
            /// </summary>
            public void OnCameraTapped(object s, EventArgs e)
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    context.page.Navigation.PushAsync(new CameraPage(cam1));
                    return;
                }
                context.page.Navigation.PushModalAsync(new CameraPage(cam1));
            }
        }
    }
