// Stand-in for Xamarin.Essentials' DeviceInfo, whose portable build throws off a device: the phone's OS version.
using System;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static Version Version => new Version(Phone.OsVersion, 0);
    }
}
