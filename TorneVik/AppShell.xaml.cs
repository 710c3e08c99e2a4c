/*
 * Builds the Shell from its XAML and, during the month range in Parametre.LetnaSezona, swaps
 * strediskaTab's icon for the IconHike glyph.
 */
using System;

using TorneVik.Toolkit;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik {
    public partial class AppShell : Shell {
        public AppShell () {
            // Must run first, since it creates strediskaTab from the XAML.
            InitializeComponent ();

            // Both ends are inclusive: with Key 6 and Value 9, months June through September
            // match.
            if ((DateTime.Now.Month >= TorneVik.Toolkit.Parametre.LetnaSezona.Key) && (DateTime.Now.Month <= TorneVik.Toolkit.Parametre.LetnaSezona.Value)) {
                strediskaTab.Icon = new FontImageSource() {
                    Size = (double)Application.Current.Resources["IconSize"],
                    FontFamily = "FA-S",
                    Glyph = (string)Application.Current.Resources["IconHike"],
                };
            }
        }
    }
}
