/*
 * Returns the port of a SharePoint web application's Default-zone IIS settings, or null when that
 * zone has no settings or no server bindings.
 */
using Microsoft.SharePoint.Administration;

namespace SPDocumentor.FarmServices
{
    public static class Helper
    {
        public static int? GetPortNumber(SPWebApplication application)
        {
            int? retVal = null;
            SPIisSettings iisSettings;

            if (application.IisSettings.TryGetValue(SPUrlZone.Default, out iisSettings))
            {
                if (null != iisSettings)
                {
                    var bindings = iisSettings.ServerBindings;

                    if (0 < bindings.Count)
                    {
                        // Only the first binding's port is returned; any further bindings are
                        // ignored.
                        retVal = bindings[0].Port;
                    }
                }
            }

            return retVal;
        }
    }
}
