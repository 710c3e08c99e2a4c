// Stand-in for the MediaManager package (Plugin.MediaManager): the video player. It plays
// nothing; it keeps which item was last played and whether playback stopped, for the screen.
using System.Threading.Tasks;
using MediaManager.Library;
using MediaManager.Video;

namespace MediaManager
{
    public enum MediaPlayerState
    {
        Stopped,
        Loading,
        Buffering,
        Playing,
        Paused,
        Failed
    }

    public interface IMediaManager
    {
        IMediaExtractor Extractor { get; }
        IMediaPlayer MediaPlayer { get; }
        INotificationManager Notification { get; }
        IMediaQueue Queue { get; }
        MediaPlayerState State { get; }
        Task Play(IMediaItem mediaItem);
        Task Stop();
    }

    public interface IMediaExtractor
    {
        Task<IMediaItem> CreateMediaItem(string url);
    }

    public interface IMediaPlayer
    {
        VideoAspectMode VideoAspect { get; set; }
    }

    public interface INotificationManager
    {
        bool Enabled { get; set; }
    }

    public interface IMediaQueue
    {
        IMediaItem Current { get; }
    }

    public static class CrossMediaManager
    {
        public static IMediaManager Current { get; } = new ScreenMediaManager();
    }

    public static class MediaManagerExtensions
    {
        public static bool IsStopped(this IMediaManager mediaManager)
        {
            return mediaManager.State == MediaPlayerState.Stopped;
        }
    }

    class ScreenMediaManager : IMediaManager, IMediaExtractor, IMediaPlayer, INotificationManager, IMediaQueue
    {
        public IMediaExtractor Extractor => this;
        public IMediaPlayer MediaPlayer => this;
        public INotificationManager Notification => this;
        public IMediaQueue Queue => this;
        public MediaPlayerState State { get; private set; } = MediaPlayerState.Stopped;
        public IMediaItem Current { get; private set; }
        public VideoAspectMode VideoAspect { get; set; }
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The item gets only its MediaUri, and the url is never fetched, unlike the real
        /// extractor, which reads the media's metadata.
        /// </summary>
        public Task<IMediaItem> CreateMediaItem(string url)
        {
            return Task.FromResult<IMediaItem>(new MediaItem { MediaUri = url });
        }

        /// <summary>
        /// Playing is reported at once, though nothing is loaded or shown. In the real MediaManager
        /// the state follows the player as it loads and plays the item.
        /// </summary>
        public Task Play(IMediaItem mediaItem)
        {
            Current = mediaItem;
            State = MediaPlayerState.Playing;
            return Task.CompletedTask;
        }

        public Task Stop()
        {
            State = MediaPlayerState.Stopped;
            return Task.CompletedTask;
        }
    }
}

namespace MediaManager.Library
{
    public interface IMediaItem
    {
        string Title { get; set; }
        string Artist { get; set; }
        string MediaUri { get; set; }
    }

    public class MediaItem : IMediaItem
    {
        public string Title { get; set; }
        public string Artist { get; set; }
        public string MediaUri { get; set; }
    }
}

namespace MediaManager.Video
{
    public enum VideoAspectMode
    {
        None,
        AspectFit,
        AspectFill
    }
}
