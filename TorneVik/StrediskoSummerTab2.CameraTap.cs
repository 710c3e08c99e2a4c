/*
 * Prepares a HiCam for the page's bound camera id and attaches a tap handler to the clicked view
 * that opens a CameraPage, pushed on iOS and shown modally elsewhere.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MediaManager;
using Plugin.GoogleAnalytics.Abstractions;
using Xamarin.Forms.Maps;
using Xamarin.Forms.PlatformConfiguration;

namespace TorneVik
{
    public partial class StrediskoSummerTab2 : ContentPage
    {
        async void Camera_Clicked(object sender, EventArgs e)
        {
            TorneVik.Toolkit.HiCam cam = new TorneVik.Toolkit.HiCam();
            // BindingContext must be a string; any other type throws InvalidCastException here.
            cam.CameraId = (string)this.BindingContext;
            // The detail request is discarded, not awaited, so the handler continues while it
            // runs.
            _ = cam.Get_Camera_Detail();
            TapGestureRecognizer tapCam = new TapGestureRecognizer();
            tapCam.Tapped += (s, ea) =>
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    this.Navigation.PushAsync(new CameraPage(cam));
                }
                else
                {
                    this.Navigation.PushModalAsync(new CameraPage(cam));
                }
            };
            ((View)sender).GestureRecognizers.Add(tapCam);
        }
    }
}
