namespace TorneVik
{
    /// <summary>
    /// Names used to call the backend's api (Parametre.ServerUrl + "/api/" + method).
    /// </summary>
    public static class APIDefinition
    {
        public const string APIDefine_HTTP_GET = "GET";

        public static class APIParameterNames
        {
            public const string ApiParam_Longitude = "lon";
            public const string ApiParam_Latitude = "lat";
        }

        public static class APIMethodNames
        {
            public const string ApiMethod_locationsummeraquapark = "locationsummeraquapark";
        }
    }
}
