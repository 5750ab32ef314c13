/*
 * Reads the device's latitude and longitude through a high-accuracy GeoCoordinateWatcher, polling
 * in 100 ms steps first for permission and then for a ready position, and reports the outcome as
 * an integer code where 0 means success.
 */
using System;
using System.Threading;
using System.Device.Location;


namespace LocationUtil
{
    public class CLocationUtil
    {
        public static int GetLocation(ref double latitude, ref double longitude)
        {
            // Zeroed first so callers get 0,0 on every failure return.
            longitude = 0;
            latitude = 0;

            GeoCoordinateWatcher watcher = new GeoCoordinateWatcher(GeoPositionAccuracy.High);
            int iTimeMax = 1000;
            // Ten tries, each a TryStart waiting up to 100 ms plus a 100 ms sleep.
            for (int i = 0; i < iTimeMax; i += 100)
            {
                watcher.TryStart(false, TimeSpan.FromMilliseconds(100));
                if (watcher.Permission == GeoPositionPermission.Granted) { break; }
                Thread.Sleep(100);
            }
            // Codes 2, 3 and 4 mean denied, still unknown, or any other permission state.
            if (watcher.Permission != GeoPositionPermission.Granted)
            {
                if (watcher.Permission == GeoPositionPermission.Denied)
                {
                    watcher.Dispose();
                    return 2;
                }
                else if (watcher.Permission == GeoPositionPermission.Unknown)
                {
                    watcher.Dispose();
                    return 3;
                }
                else
                {
                    watcher.Dispose();
                    return 4;
                }
            }

            int iWaitMax = 5000;

            // Up to fifty tries for a fix; running out of time just falls through to the check
            // below.
            for (int i = 0; i < iWaitMax; i += 100)
            {
                watcher.TryStart(false, TimeSpan.FromMilliseconds(100));
                if (watcher.Status == GeoPositionStatus.Ready) { break; }
                Thread.Sleep(100);
            }

            GeoCoordinate coord = watcher.Position.Location;
            // Either check failing gives code 1 with both outputs left at zero.
            if (watcher.Status != GeoPositionStatus.Ready || coord.IsUnknown)
            {
                watcher.Dispose();
                return 1;
            }

            latitude = coord.Latitude;
            longitude = coord.Longitude;

            watcher.Dispose();
            return 0;
        }
    }
}
