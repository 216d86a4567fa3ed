/*
 * Device facts with fixed answers: the platform is BLAZOR, the device is a desktop in landscape,
 * the density is 1 and the resolution is 96 PPI.
 */
namespace C1.Blazor.Core
{
    internal static class DeviceEx
	{
        public const string iOS = "iOS";
        public const string Android = "Android";
        public const string UWP = "UWP";
        public const string WPF = "WPF";
        public const string BLAZOR = "BLAZOR";

        public static string RuntimePlatform 
        { 
            get
            {
                return DeviceEx.BLAZOR;
            }
        }

        public static DeviceType DeviceType
        {
            get
            {
                return DeviceType.Desktop;
            }
        }

        public static DeviceOrientation DeviceOrientation 
        {
            get
            {
                return DeviceOrientation.Landscape;
            }
        }

        public static double ScreenDensity
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// 96 matches the CSS reference pixel count per inch, which fits a density of 1.
        /// </summary>
        public static float ScreenPPI
        {
            get
            {
                return 96;
            }
        }
    }
}
