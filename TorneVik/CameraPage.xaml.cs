/*
 * Shows one camera's latest media: if the camera has a last-video link, it plays the video through
 * the shared CrossMediaManager player inside videoGrid; otherwise it shows the last image. The
 * camera constructor chains to the plain one, so titleLabel already exists before it is set.
 * Playback starts on each appearance and stops on disappearance.
 */
using System;
using TorneVik.RESX;
using TorneVik.Toolkit;
using MediaManager;
using MediaManager.Forms;
using MediaManager.Library;
using MediaManager.Video;
using Plugin.GoogleAnalytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
    public partial class CameraPage : ContentPage
    {
        HiCam cam;

        public CameraPage()
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, "");
        }

        public CameraPage(HiCam camera) : this()
        {
            cam = camera;

            Title = cam.Name;

            titleLabel.Text = cam.Name;

            GoogleAnalytics.Current.Tracker.SendEvent("Load Camera", cam.Name, Parametre.Lang, 1);
        }

        protected override async void OnAppearing()
        {
            // Clearing first keeps a later appearance from adding a second view on top of the one
            // left from the previous visit.
            videoGrid.Children.Clear();

            if (cam.Media.Last_video != null && cam.Media.Last_video.Link != null)
            {
                var videoView = new VideoView
                {
                    IsVisible = true
                };

                videoGrid.Children.Add(videoView);

                IMediaItem mediaItem = await CrossMediaManager.Current.Extractor.CreateMediaItem(cam.Media.Last_video.Link);

                mediaItem.Title = cam.Name;
                mediaItem.Artist = AppResources.txtAppName;

                // These player settings belong to the shared CrossMediaManager.Current instance,
                // so they are set again before every Play.
                CrossMediaManager.Current.MediaPlayer.VideoAspect = VideoAspectMode.AspectFit;
                CrossMediaManager.Current.Notification.Enabled = false;

                await CrossMediaManager.Current.Play(mediaItem);
            }
            else
            {
                var image = new Image
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Source = cam.Media.Last_image.Link
                };

                videoGrid.Children.Add(image);
            }
        }

        protected override async void OnDisappearing()
        {
            // Stop is awaited only when the player is still running, and any exception is
            // swallowed so that base.OnDisappearing always runs.
            try
            {
                if (!CrossMediaManager.Current.IsStopped())
                {
                    await CrossMediaManager.Current.Stop();
                }
            }
            catch { }

            base.OnDisappearing();
        }
    }
}
