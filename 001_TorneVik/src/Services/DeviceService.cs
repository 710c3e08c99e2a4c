[assembly: Xamarin.Forms.Dependency(typeof(TorneVik.Services.DeviceService))]

namespace TorneVik.Services
{
    /// <summary>
    /// IDevice for plain .NET: there is no phone model to read, so it is a fixed name.
    /// </summary>
    public class DeviceService : IDevice
    {
        public string GetName()
        {
            return "Android Phone";
        }
    }
}
