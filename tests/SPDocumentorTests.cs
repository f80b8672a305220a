/*
 * Checks that SPFarmDocumentor turns a farm description into a Word report and that
 * Helper.GetPortNumber picks the right port. The first test writes a two-application farm file in
 * a temporary directory and points SPFARM_CONFIG at it. It then builds the report, opens it
 * read-only, and checks the schema, the paragraph texts and the package properties. The second
 * test builds web applications in memory and steps through each case that can leave the port
 * missing.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using Microsoft.SharePoint.Administration;
using SPDocumentor.FarmServices;
using Xunit;

namespace SPDocumentor.Tests
{
    public class SPDocumentorTests
    {
        [Fact]
        public void CreatePackageWritesValidReportOfFarm()
        {
            string directory = Directory.CreateTempSubdirectory().FullName;
            string farmPath = Path.Combine(directory, "farm.xml");
            File.WriteAllText(farmPath, "<Farm><WebApplication Name=\"Intranet\"><IisSettings Zone=\"Default\"><ServerBinding Port=\"8080\" /></IisSettings></WebApplication>"
                + "<WebApplication Name=\"Extranet\"><IisSettings Zone=\"Internet\"><ServerBinding Port=\"443\" /></IisSettings></WebApplication></Farm>");
            // ContentService reloads the file named by this variable on every access, so the
            // variable must be set before CreatePackage runs.
            Environment.SetEnvironmentVariable("SPFARM_CONFIG", farmPath);
            string reportPath = Path.Combine(directory, "report.docx");

            new SPFarmDocumentor().CreatePackage(reportPath);

            using (WordprocessingDocument report = WordprocessingDocument.Open(reportPath, false))
            {
                // An empty error list means the package passes Open XML schema validation.
                Assert.Empty(new OpenXmlValidator().Validate(report));
                string[] paragraphs = report.MainDocumentPart.Document.Body.Elements<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(paragraph => paragraph.InnerText).ToArray();
                // Extranet binds only in the Internet zone, so its line has no port, because only
                // Default-zone bindings are reported.
                Assert.Equal(new[] { "SHAREPOINT 2010 FARM DOCUMENTATION", "Web applications", "Intranet, port 8080", "Extranet" }, paragraphs);
                Assert.Equal("Jane Doe", report.PackageProperties.Creator);
                Assert.Equal(new DateTime(2013, 9, 22, 14, 24, 0, DateTimeKind.Utc), report.PackageProperties.Created.Value.ToUniversalTime());
            }
        }

        [Fact]
        public void GetPortNumberReadsFirstDefaultZoneBinding()
        {
            SPWebApplication application = new SPWebApplication();
            // A missing Default entry, a null entry and an empty binding list each give null. With
            // bindings 8080 then 80, the first one wins.
            Assert.Null(Helper.GetPortNumber(application));

            application.IisSettings[SPUrlZone.Default] = null;
            Assert.Null(Helper.GetPortNumber(application));

            SPIisSettings settings = new SPIisSettings();
            application.IisSettings[SPUrlZone.Default] = settings;
            Assert.Null(Helper.GetPortNumber(application));

            settings.ServerBindings.Add(new SPServerBinding { Port = 8080 });
            settings.ServerBindings.Add(new SPServerBinding { Port = 80 });
            Assert.Equal(8080, Helper.GetPortNumber(application));
        }
    }
}
