/*
 * Holds client-facing server settings: minimum app versions per platform and three feature
 * switches. Get builds a fresh instance with the default values, while GetCached returns the
 * CurrentModel held by the ModelRefresher singleton.
 */
using Core;
using log4net;
using System.Reflection;

namespace Commons.Server.Models
{
    public class CommonModel
    {
        public int minVersion_android { get; set; }
        public int minVersion_ios { get; set; }
        public bool enableSmartPathFinding { get; set; } = true;
        public bool enable_flat_buffer { get; set; } = true;
        public bool enable_calculate_v2 { get; set; } = false;

        private static readonly ILog logger = LogManager.GetLogger("", MethodBase.GetCurrentMethod().DeclaringType);

        /**
         * only dummy
         */
        public static CommonModel Get()
        {
            return new CommonModel { };
        }

        public static CommonModel GetCached()
		{
            return ModelRefresher.GetInstance().CurrentModel;
        }

        public int GetVersion(string os)
        {
            // Only the exact lowercase "ios" selects the iOS minimum; any other string, including
            // null, gets the Android minimum.
            if (os == "ios")
                return minVersion_ios;
            else
                return minVersion_android;
        }
    }
}
