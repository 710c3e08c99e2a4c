namespace TorneVik
{
    /// <summary>
    /// The user's last known position. MapaPage stores it when it gets a fix; both stay 0 until then.
    /// </summary>
    public static class UserPermission
    {
        public static double geoLong;
        public static double geoLat;
    }
}
