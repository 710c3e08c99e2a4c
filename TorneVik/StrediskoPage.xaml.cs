/*
 * Shows one resort in a tabbed page bound to the HiLocation whose Id matches the constructor
 * argument, taken from Parametre.AppData.Strediska. The constructor also fills the favorites star
 * and may add an events tab, while the toolbar handler toggles the resort's Id in
 * Parametre.Favorites, saves it and swaps the star icon. Failures in those steps are reported to
 * Google Analytics as exceptions instead of being rethrown.
 */
using TorneVik.RESX;
using TorneVik.Toolkit;
using Plugin.GoogleAnalytics;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
	public partial class StrediskoPage : TabbedPage
	{
		/// <summary>
		/// Set only by the id constructor; it stays null when the parameterless constructor is used
		/// on its own.
		/// </summary>
		HiLocation loc;

		public StrediskoPage()
		{
			InitializeComponent();

            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetBackButtonTitle(this, "");
        }

		public StrediskoPage(string ID)
			:this()
		{
            // A null or empty id, or an id matching no resort, leads to PopAsync with nothing
            // bound.
            if (ID != null && ID != "")
			{
				loc = Parametre.AppData.Strediska.Where(w => w.Id == ID).FirstOrDefault();
				if (loc != null)
				{
					this.BindingContext = loc;
					Title = loc.Name;

					try
					{
						if(Parametre.Favorites.Contains(loc.Id))
						{
							// The favorites toolbar item is found by its text, so the icon changes
							// only if that text equals this resource string.
							ToolbarItem toolbarItem = ToolbarItems.Where(w => w.Text == AppResources.txtMainPagePanoramaItem3Header).FirstOrDefault();
							if (toolbarItem != null)
							{
								toolbarItem.IconImageSource = new FileImageSource() { File = "ic_star_white.png" };
							}
						}
					}
					catch (Exception ex) { GoogleAnalytics.Current.Tracker.SendException("Favorite: " + ex.Message); }

					try
					{
						// The Children.Count < 5 check skips the events tab once five tabs exist.
						if (loc.Loc_events.Event.Count > 0 && Children.Count < 5)
						{
							Children.Add(new StrediskoTab5() { Title = AppResources.txtLocPagePivotItem5Header , IconImageSource = new FontImageSource {
										Glyph = (string)Application.Current.Resources["IconEvents"],
										Size = (double)Application.Current.Resources["IconSize"],
										FontFamily = "FA-S"
									}});
						}
					}
					catch (Exception ex) { GoogleAnalytics.Current.Tracker.SendException("Event: " + ex.Message); }

					GoogleAnalytics.Current.Tracker.SendEvent("Load Resort", this.loc.Name, Parametre.Lang, 1);
				}
				else
					this.Navigation.PopAsync();
			}
			else
				this.Navigation.PopAsync();
		}

		void OnFavoritesActivated(object sender, EventArgs args)
		{
            try
            {
				// Reads the bound resort, so the handler depends on the id constructor having set
				// BindingContext.
				HiLocation hl = this.BindingContext as HiLocation;
				
				// Each tap either removes or adds the same Id, so repeated taps alternate between
				// the filled and outlined star.
				if (Parametre.Favorites.Contains(hl.Id))
				{
					Parametre.Favorites.Remove(hl.Id);
					// Saving happens before the icon lookup, so the stored list changes even when
					// no matching toolbar item is found.
					Parametre.SaveParametre();
					ToolbarItem toolbarItem = ToolbarItems.Where(w => w.Text == AppResources.txtMainPagePanoramaItem3Header).FirstOrDefault();
					if (toolbarItem != null)
					{
                        toolbarItem.IconImageSource = new FileImageSource() { File = "ic_star_border_white.png" };
                    }
					GoogleAnalytics.Current.Tracker.SendEvent("Favorites Remove", hl.Name, Parametre.Lang, 1);
				}
				else
				{
					Parametre.Favorites.Add(hl.Id);
					Parametre.SaveParametre();
					ToolbarItem toolbarItem = ToolbarItems.Where(w => w.Text == AppResources.txtMainPagePanoramaItem3Header).FirstOrDefault();
					if (toolbarItem != null)
					{
                        toolbarItem.IconImageSource = new FileImageSource() { File = "ic_star_white.png" };
                    }
					GoogleAnalytics.Current.Tracker.SendEvent("Favorites Add", hl.Name, Parametre.Lang, 1);
				}
			}
			catch (Exception ex) { GoogleAnalytics.Current.Tracker.SendException("Favorite: " + ex.Message); }
        }
	}
}
