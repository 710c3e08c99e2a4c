// Stand-in for MediaManager.Forms' VideoView: the surface a video plays on. It draws nothing;
// the screen shows what CrossMediaManager.Current plays in its place.
using Xamarin.Forms;

namespace MediaManager.Forms
{
    public class VideoView : View
    {
    }
}
