/*
 * Stamps fixed core metadata (author, title, subject, revision, and creation and modification
 * times) onto an Open XML package.
 */
using System.Xml;
using DocumentFormat.OpenXml.Packaging;

namespace SPDocumentor.FarmServices
{
    public partial class SPFarmDocumentor
    {
        /// <summary>
        /// Writes the same constant values on every call, whatever the package's existing
        /// properties hold, so earlier values are overwritten.
        /// </summary>
        private void SetPackageProperties(OpenXmlPackage document)
        {
            document.PackageProperties.Creator = "Jane Doe";
            document.PackageProperties.Title = "SHAREPOINT 2010 FARM DOCUMENTATION";
            document.PackageProperties.Subject = "docs.example";
            document.PackageProperties.Keywords = "";
            document.PackageProperties.Description = "";
            document.PackageProperties.Revision = "26";
            // RoundtripKind keeps the trailing Z as UTC, so the parsed DateTime has Kind Utc
            // instead of being shifted to local time.
            document.PackageProperties.Created = XmlConvert.ToDateTime("2013-09-22T14:24:00Z", XmlDateTimeSerializationMode.RoundtripKind);
            document.PackageProperties.Modified = XmlConvert.ToDateTime("2013-09-22T16:09:00Z", XmlDateTimeSerializationMode.RoundtripKind);
            document.PackageProperties.LastModifiedBy = "Jane Doe";
        }
    }
}
