// Stand-in for the Xamarin.Forms.Maps package: the map control. It draws no tiles; it keeps
// the region last moved to, the pins and whether the user's dot shows, and the screen lists
// the pins and raises a pin's Clicked through SendMarkerClick when it is tapped.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
    public class Map : View
    {
        public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public MapSpan VisibleRegion { get; private set; }

        public bool IsShowingUser { get; set; }

        public void MoveToRegion(MapSpan mapSpan)
        {
            VisibleRegion = mapSpan;
        }
    }

    public class Pin
    {
        public PinType Type { get; set; }
        public Position Position { get; set; }
        public string Label { get; set; }
        public string Address { get; set; }

        public event EventHandler Clicked;

        /// <summary>
        /// A tap on the pin's marker: raises Clicked; false when nothing listens.
        /// </summary>
        public bool SendMarkerClick()
        {
            var handler = Clicked;
            handler?.Invoke(this, EventArgs.Empty);
            return handler != null;
        }
    }

    public enum PinType
    {
        Generic,
        Place,
        SavedPin,
        SearchResult
    }

    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public struct Distance
    {
        Distance(double kilometers)
        {
            Kilometers = kilometers;
        }

        public double Kilometers { get; }

        public static Distance FromKilometers(double kilometers)
        {
            return new Distance(kilometers);
        }
    }

    public class MapSpan
    {
        MapSpan(Position center, Distance radius)
        {
            Center = center;
            Radius = radius;
        }

        public Position Center { get; }
        public Distance Radius { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            return new MapSpan(center, radius);
        }
    }
}
