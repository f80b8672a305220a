// Stand-in for SharePoint's server object model (Microsoft.SharePoint.Administration): only the
// members this project calls. Where SharePoint reads its farm from the configuration database,
// this reads it from the XML file named by the environment variable SPFARM_CONFIG.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public enum SPUrlZone { Default, Intranet, Internet, Custom, Extranet }

    public class SPServerBinding
    {
        public int Port { get; set; }
    }

    public class SPIisSettings
    {
        public List<SPServerBinding> ServerBindings { get; } = new List<SPServerBinding>();
    }

    public class SPWebApplication
    {
        public string Name { get; set; }
        public Dictionary<SPUrlZone, SPIisSettings> IisSettings { get; } = new Dictionary<SPUrlZone, SPIisSettings>();
    }

    public class SPWebService
    {
        public List<SPWebApplication> WebApplications { get; } = new List<SPWebApplication>();

        // Read afresh on each call, as the farm file may change between runs.
        public static SPWebService ContentService
        {
            get
            {
                SPWebService service = new SPWebService();
                foreach (XElement application in XDocument.Load(Environment.GetEnvironmentVariable("SPFARM_CONFIG")).Root.Elements("WebApplication"))
                {
                    SPWebApplication webApplication = new SPWebApplication { Name = (string)application.Attribute("Name") };
                    foreach (XElement zone in application.Elements("IisSettings"))
                    {
                        SPIisSettings settings = new SPIisSettings();
                        settings.ServerBindings.AddRange(zone.Elements("ServerBinding").Select(binding => new SPServerBinding { Port = (int)binding.Attribute("Port") }));
                        webApplication.IisSettings[Enum.Parse<SPUrlZone>((string)zone.Attribute("Zone"))] = settings;
                    }
                    service.WebApplications.Add(webApplication);
                }
                return service;
            }
        }
    }
}
