// Stand-in for Windows' System.Device.Location and the location device. TryStart reads GEO_LOCATION:
// "latitude,longitude" is a fix, "denied" denies access, unset is Unknown, else no data.
using System.Globalization;

namespace System.Device.Location
{
    public enum GeoPositionAccuracy { High }
    public enum GeoPositionPermission { Unknown, Granted, Denied }
    public enum GeoPositionStatus { NoData, Ready }

    public class GeoCoordinate
    {
        public double Latitude { get; set; } = double.NaN;
        public double Longitude { get; set; }
        public bool IsUnknown => double.IsNaN(Latitude);
    }

    public class GeoPosition { public GeoCoordinate Location { get; } = new GeoCoordinate(); }

    public class GeoCoordinateWatcher : IDisposable
    {
        public GeoPositionPermission Permission { get; private set; }
        public GeoPositionStatus Status { get; private set; }
        public GeoPosition Position { get; } = new GeoPosition();

        public GeoCoordinateWatcher(GeoPositionAccuracy accuracy) { }

        /// <summary>
        /// Both arguments are ignored in this stub, unlike Windows, where TryStart suppresses the
        /// permission prompt on request and waits up to the timeout for the watcher to start.
        /// </summary>
        public bool TryStart(bool suppressPermissionPrompt, TimeSpan timeout)
        {
            string value = Environment.GetEnvironmentVariable("GEO_LOCATION");
            if (value == null) { return false; }
            Permission = value == "denied" ? GeoPositionPermission.Denied : GeoPositionPermission.Granted;
            string[] parts = value.Split(',');
            if (parts.Length == 2 && double.TryParse(parts[0], CultureInfo.InvariantCulture, out double latitude)
                && double.TryParse(parts[1], CultureInfo.InvariantCulture, out double longitude))
            {
                Position.Location.Latitude = latitude;
                Position.Location.Longitude = longitude;
                Status = GeoPositionStatus.Ready;
            }
            return value != "denied";
        }

        public void Dispose() { }
    }
}
