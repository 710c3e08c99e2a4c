using System.Collections.Generic;

namespace TorneVik.Toolkit
{
    /// <summary>
    /// Wrapper of the webcam list (Loc_cams.Cam).
    /// </summary>
    public class HiCamWrapper : ViewModelBase
    {
        #region Public Property equivalents
        private List<HiCam> _Cam;
        public List<HiCam> Cam { get { return _Cam; } set { this.SetProperty(ref _Cam, value); } }
        #endregion Public Property equivalents
    }
    /// <summary>
    /// Wrapper of the event list (Loc_events.Event).
    /// </summary>
    public class HiEventWrapper : ViewModelBase
    {
        #region Public Property equivalents
        private List<HiEvent> _Event;
        public List<HiEvent> Event { get { return _Event; } set { this.SetProperty(ref _Event, value); } }
        #endregion Public Property equivalents
    }
    /// <summary>
    /// Wrapper of the pool list (Loc_pools.Pool); a location with it is a water park.
    /// </summary>
    public class HiPoolWrapper : ViewModelBase
    {
        #region Public Property equivalents
        private List<HiPool> _Pool;
        public List<HiPool> Pool { get { return _Pool; } set { this.SetProperty(ref _Pool, value); } }
        #endregion Public Property equivalents
    }
    /// <summary>
    /// Wrapper of the attraction list (Loc_attractions.Attraction).
    /// </summary>
    public class HiAttractionWrapper : ViewModelBase
    {
        #region Public Property equivalents
        private List<HiAttraction> _Attraction;
        public List<HiAttraction> Attraction { get { return _Attraction; } set { this.SetProperty(ref _Attraction, value); } }
        #endregion Public Property equivalents
    }
    /// <summary>
    /// Wrapper of the bike park list (Loc_bikeparks.Bikepark).
    /// </summary>
    public class HiBikeparkWrapper : ViewModelBase
    {
        #region Public Property equivalents
        private List<HiBikepark> _Bikepark;
        public List<HiBikepark> Bikepark { get { return _Bikepark; } set { this.SetProperty(ref _Bikepark, value); } }
        #endregion Public Property equivalents
    }
    /// <summary>
    /// Wrapper of the lift list (Loc_lifts.Lift).
    /// </summary>
    public class HiLiftWrapper : ViewModelBase
    {
        #region Public Property equivalents
        private List<HiLift> _Lift;
        public List<HiLift> Lift { get { return _Lift; } set { this.SetProperty(ref _Lift, value); } }
        #endregion Public Property equivalents
    }
    /// <summary>
    /// Wrapper of the slope list (Loc_slopes.Slope).
    /// </summary>
    public class HiSlopeWrapper : ViewModelBase
    {
        #region Public Property equivalents
        private List<HiSlope> _Slope;
        public List<HiSlope> Slope { get { return _Slope; } set { this.SetProperty(ref _Slope, value); } }
        #endregion Public Property equivalents
    }
    /// <summary>
    /// Wrapper of the cross-country trail list (Loc_crosscountry.Crosscountry).
    /// </summary>
    public class HiCrosscountryWrapper : ViewModelBase
    {
        #region Public Property equivalents
        private List<HiCrosscountry> _Crosscountry;
        public List<HiCrosscountry> Crosscountry { get { return _Crosscountry; } set { this.SetProperty(ref _Crosscountry, value); } }
        #endregion Public Property equivalents
    }
}
