namespace TorneVik
{
    /// <summary>
    /// Names the device (the analytics "Load Data" event reports it).
    /// </summary>
    public interface IDevice
    {
        string GetName();
    }
}
