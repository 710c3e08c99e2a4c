/*
 * Shows one summer location as a tabbed detail page, found by ID in
 * Parametre.AppDataSummer.Strediska. The ID constructor binds the found HiLocation, sets the title
 * and adds tabs according to which of the location's collections hold data. Each tab step sits in
 * its own try/catch that reports to Google Analytics, so one failing step does not stop the later
 * ones. OnFavoritesActivated toggles the location in Parametre.Favorites, persists the change and
 * swaps the star icon. Both the constructor and the handler find the favorites toolbar item by
 * matching its Text to a resource string.
 */
using TorneVik.RESX;
using TorneVik.Toolkit;
using Plugin.GoogleAnalytics;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StrediskoSummerPage : TabbedPage
    {
        /// <summary>
        /// Set only by the ID constructor; the favorites handler reads BindingContext instead of
        /// this field.
        /// </summary>
        HiLocation loc;
        /// <summary>
        /// Builds the XAML and hides the back button with an empty title. The ID constructor chains
        /// here, so ToolbarItems and Children from the XAML exist before it searches them.
        /// </summary>
        public StrediskoSummerPage()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetBackButtonTitle(this, "");
        }
        public StrediskoSummerPage(string ID) : this()
        {
            // A null or empty ID, like an ID with no match, calls Navigation.PopAsync without
            // awaiting it. No binding, title or tabs are set in those cases.
            if (ID != null && ID != "")
            {
                // When several locations share an Id, FirstOrDefault returns the first one in list
                // order.
                loc = Parametre.AppDataSummer.Strediska.Where(w => w.Id == ID).FirstOrDefault();
                if (loc != null)
                {
                    BindingContext = loc;
                    Title = loc.Name;
                    try
                    {
                        // Only a favorited location gets the filled star here; otherwise the
                        // toolbar item keeps the icon it already had.
                        if (Parametre.Favorites.Contains(loc.Id))
                        {
                            var i1 = ToolbarItems.Where(w => w.Text == AppResources.txtMainPagePanoramaItem3Header).FirstOrDefault();
                            if (i1 != null) i1.IconImageSource = "ic_star_white.png";
                        }
                    }
                    catch (Exception ex)
                    {
                        GoogleAnalytics.Current.Tracker.SendException("Favorite: " + ex.Message, false);
                    }
                    try
                    {
                        // At most one Tab3 is added, and the first non-empty collection in the
                        // order pools, attractions, bikeparks picks its title and icon. For
                        // example, a location with both pools and bikeparks gets one tab titled
                        // xPools. The type check skips this step when a Tab3 is already among the
                        // children.
                        if (!Children.Any(a => a.GetType() == typeof(StrediskoSummerTab3)))
                        {
                            if (loc.Loc_pools != null && loc.Loc_pools.Pool != null && loc.Loc_pools.Pool.Count > 0)
                            {
                                Children.Add(new StrediskoSummerTab3
                                {
                                    Title = AppResources.xPools,
                                    IconImageSource = new FontImageSource
                                    {
                                        Glyph = (string)Application.Current.Resources["IconPool"],
                                        Size = (double)Application.Current.Resources["IconSize"],
                                        FontFamily = "FA-S"
                                    }
                                });
                            }
                            else if (loc.Loc_attractions != null && loc.Loc_attractions.Attraction != null && loc.Loc_attractions.Attraction.Count > 0)
                            {
                                Children.Add(new StrediskoSummerTab3
                                {
                                    Title = AppResources.xAttractions,
                                    IconImageSource = new FontImageSource
                                    {
                                        Glyph = (string)Application.Current.Resources["IconAttraction"],
                                        Size = (double)Application.Current.Resources["IconSize"],
                                        FontFamily = "FA-S"
                                    }
                                });
                            }
                            else if (loc.Loc_bikeparks != null && loc.Loc_bikeparks.Bikepark != null && loc.Loc_bikeparks.Bikepark.Count > 0)
                            {
                                Children.Add(new StrediskoSummerTab3
                                {
                                    Title = AppResources.xBikeparks,
                                    IconImageSource = new FontImageSource
                                    {
                                        Glyph = (string)Application.Current.Resources["IconBike"],
                                        Size = (double)Application.Current.Resources["IconSize"],
                                        FontFamily = "FA-S"
                                    }
                                });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GoogleAnalytics.Current.Tracker.SendException("Lifts: " + ex.Message, false);
                    }
                    try
                    {
                        // The lifts tab is added only for a non-null, non-empty lift list, and
                        // only when no Tab4 is already among the children.
                        if (loc.Loc_lifts != null && loc.Loc_lifts.Lift != null && loc.Loc_lifts.Lift.Count > 0)
                        {
                            if (!Children.Any(a => a.GetType() == typeof(StrediskoSummerTab4)))
                            {
                                Children.Add(new StrediskoSummerTab4
                                {
                                    Title = AppResources.txtLocPagePivotItem4Header,
                                    IconImageSource = new FontImageSource
                                    {
                                        Glyph = (string)Application.Current.Resources["IconLift"],
                                        Size = (double)Application.Current.Resources["IconSize"],
                                        FontFamily = "FA-S"
                                    }
                                });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GoogleAnalytics.Current.Tracker.SendException("Lifts: " + ex.Message, false);
                    }
                    try
                    {
                        // The info tab has no data condition; it is added whenever no Tab1 is
                        // already among the children.
                        if (!Children.Any(a => a.GetType() == typeof(StrediskoSummerTab1)))
                        {
                            Children.Add(new StrediskoSummerTab1
                            {
                                Title = AppResources.txtLocPagePivotItem1Header,
                                IconImageSource = new FontImageSource
                                {
                                    Glyph = (string)Application.Current.Resources["IconInfo"],
                                    Size = (double)Application.Current.Resources["IconSize"],
                                    FontFamily = "FA-S"
                                }
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        GoogleAnalytics.Current.Tracker.SendException("Info: " + ex.Message, false);
                    }
                    try
                    {
                        // Loc_events and Event are not null-checked here. A null throws, is caught
                        // and is reported as "Event:", so the tab is skipped. The Children.Count <
                        // 5 test adds the events tab only while fewer than five tabs exist; if the
                        // earlier steps already brought the count to five, events gets no tab.
                        if (loc.Loc_events.Event.Count > 0 && Children.Count < 5)
                        {
                            Children.Add(new StrediskoTab5
                            {
                                Title = AppResources.txtLocPagePivotItem5Header,
                                IconImageSource = new FontImageSource
                                {
                                    Glyph = (string)Application.Current.Resources["IconEvents"],
                                    Size = (double)Application.Current.Resources["IconSize"],
                                    FontFamily = "FA-S"
                                }
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        GoogleAnalytics.Current.Tracker.SendException("Event: " + ex.Message, false);
                    }
                    // Sent once per successful lookup, with the location name as label, the
                    // current language and a value of 1.
                    GoogleAnalytics.Current.Tracker.SendEvent("Load Resort", loc.Name, Parametre.Lang, 1);
                }
                else Navigation.PopAsync();
            }
            else Navigation.PopAsync();
        }
        /// <summary>
        /// Toggles the bound location's favorite state. Saving and the icon change happen inside
        /// the same try, so an exception partway through is only reported and the page is not
        /// updated further.
        /// </summary>
        void OnFavoritesActivated(object sender, EventArgs args)
        {
            try
            {
                // If BindingContext is not a HiLocation, loc is null and loc.Id throws; the catch
                // below reports it under "Favorite:".
                HiLocation loc = BindingContext as HiLocation;
                if (Parametre.Favorites.Contains(loc.Id))
                {
                    Parametre.Favorites.Remove(loc.Id);
                    // Saves right after each change, so the stored favorites list matches the
                    // in-memory one after every toggle.
                    Parametre.SaveParametre();
                    var i1 = ToolbarItems.Where(w => w.Text == AppResources.txtMainPagePanoramaItem3Header).FirstOrDefault();
                    // The outlined star marks a removed favorite, and the filled star in the add
                    // branch marks an added one, matching the icon the constructor sets for
                    // favorites.
                    if (i1 != null) i1.IconImageSource = "ic_star_border_white.png";
                    GoogleAnalytics.Current.Tracker.SendEvent("Favorites Remove", loc.Name, Parametre.Lang, 1);
                }
                else
                {
                    Parametre.Favorites.Add(loc.Id);
                    Parametre.SaveParametre();
                    var i1 = ToolbarItems.Where(w => w.Text == AppResources.txtMainPagePanoramaItem3Header).FirstOrDefault();
                    if (i1 != null) i1.IconImageSource = "ic_star_white.png";
                    GoogleAnalytics.Current.Tracker.SendEvent("Favorites Add", loc.Name, Parametre.Lang, 1);
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException("Favorite: " + ex.Message, false);
            }
        }
    }
}
