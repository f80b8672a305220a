using DocumentFormat.OpenXml;
using Microsoft.SharePoint.Administration;
using System.Linq;

namespace SPDocumentor.FarmServices
{
    public partial class SPFarmDocumentor
    {
        public void CreatePackage(string filePath)
        {
            // Disposing the package at the end of the using block is what saves it to filePath, so
            // every part must be generated inside this block. Create overwrites an existing file
            // at the path.
            using (DocumentFormat.OpenXml.Packaging.WordprocessingDocument package = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Create(filePath, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                CreateParts(package);
            }
        }

        // Adds child parts and generates content of the specified part.
        private void CreateParts(DocumentFormat.OpenXml.Packaging.WordprocessingDocument document)
        {
            // This relationship id is scoped to the package itself, so reusing "rId3" for the
            // numbering part under the main document part does not collide.
            DocumentFormat.OpenXml.Packaging.ExtendedFilePropertiesPart extendedFilePropertiesPart1 = document.AddNewPart<DocumentFormat.OpenXml.Packaging.ExtendedFilePropertiesPart>("rId3");
            GenerateExtendedFilePropertiesPart1Content(extendedFilePropertiesPart1);

            DocumentFormat.OpenXml.Packaging.MainDocumentPart mainDocumentPart1 = document.AddMainDocumentPart();
            GenerateMainDocumentPart1Content(mainDocumentPart1);

            // Explicit ids under the main document part must stay unique among its children (rId1
            // to rId8 here). Reusing one would make AddNewPart fail.
            DocumentFormat.OpenXml.Packaging.ThemePart themePart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.ThemePart>("rId8");
            GenerateThemePart1Content(themePart1);

            DocumentFormat.OpenXml.Packaging.NumberingDefinitionsPart numberingDefinitionsPart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.NumberingDefinitionsPart>("rId3");
            GenerateNumberingDefinitionsPart1Content(numberingDefinitionsPart1);

            DocumentFormat.OpenXml.Packaging.FontTablePart fontTablePart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.FontTablePart>("rId7");
            GenerateFontTablePart1Content(fontTablePart1);

            // Custom XML parts take an explicit content type because they hold arbitrary XML,
            // unlike the typed parts above.
            DocumentFormat.OpenXml.Packaging.CustomXmlPart customXmlPart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.CustomXmlPart>("application/xml", "rId2");
            GenerateCustomXmlPart1Content(customXmlPart1);

            // Each custom XML properties part hangs off its own custom XML part, so both can use
            // "rId1" without clashing with the main part's "rId1".
            DocumentFormat.OpenXml.Packaging.CustomXmlPropertiesPart customXmlPropertiesPart1 = customXmlPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.CustomXmlPropertiesPart>("rId1");
            GenerateCustomXmlPropertiesPart1Content(customXmlPropertiesPart1);

            DocumentFormat.OpenXml.Packaging.CustomXmlPart customXmlPart2 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.CustomXmlPart>("application/xml", "rId1");
            GenerateCustomXmlPart2Content(customXmlPart2);

            DocumentFormat.OpenXml.Packaging.CustomXmlPropertiesPart customXmlPropertiesPart2 = customXmlPart2.AddNewPart<DocumentFormat.OpenXml.Packaging.CustomXmlPropertiesPart>("rId1");
            GenerateCustomXmlPropertiesPart2Content(customXmlPropertiesPart2);

            DocumentFormat.OpenXml.Packaging.WebSettingsPart webSettingsPart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.WebSettingsPart>("rId6");
            GenerateWebSettingsPart1Content(webSettingsPart1);

            DocumentFormat.OpenXml.Packaging.DocumentSettingsPart documentSettingsPart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.DocumentSettingsPart>("rId5");
            GenerateDocumentSettingsPart1Content(documentSettingsPart1);

            DocumentFormat.OpenXml.Packaging.StyleDefinitionsPart styleDefinitionsPart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.StyleDefinitionsPart>("rId4");
            GenerateStyleDefinitionsPart1Content(styleDefinitionsPart1);

            // Core properties are set last, after every part exists, so they describe the finished
            // package.
            SetPackageProperties(document);
        }

        /// <summary>
        /// Fills the extended (application) properties: template, statistics, heading pairs, title
        /// list, company and application flags.
        /// </summary>
        private void GenerateExtendedFilePropertiesPart1Content(DocumentFormat.OpenXml.Packaging.ExtendedFilePropertiesPart extendedFilePropertiesPart1)
        {
            DocumentFormat.OpenXml.ExtendedProperties.Properties properties1 = new DocumentFormat.OpenXml.ExtendedProperties.Properties();
            // The "vt" prefix is declared on the root so the variant-type children below serialize
            // with that prefix.
            properties1.AddNamespaceDeclaration("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
            DocumentFormat.OpenXml.ExtendedProperties.Template template1 = new DocumentFormat.OpenXml.ExtendedProperties.Template();
            template1.Text = "Normal";
            DocumentFormat.OpenXml.ExtendedProperties.TotalTime totalTime1 = new DocumentFormat.OpenXml.ExtendedProperties.TotalTime();
            // Statistics such as time, pages, words and characters are fixed literals. They are
            // never recomputed from the generated body, so they describe a fixed layout, not the
            // actual report.
            totalTime1.Text = "105";
            DocumentFormat.OpenXml.ExtendedProperties.Pages pages1 = new DocumentFormat.OpenXml.ExtendedProperties.Pages();
            pages1.Text = "7";
            DocumentFormat.OpenXml.ExtendedProperties.Words words1 = new DocumentFormat.OpenXml.ExtendedProperties.Words();
            words1.Text = "802";
            DocumentFormat.OpenXml.ExtendedProperties.Characters characters1 = new DocumentFormat.OpenXml.ExtendedProperties.Characters();
            characters1.Text = "4411";
            DocumentFormat.OpenXml.ExtendedProperties.Application application1 = new DocumentFormat.OpenXml.ExtendedProperties.Application();
            application1.Text = "Microsoft Office Word";
            DocumentFormat.OpenXml.ExtendedProperties.DocumentSecurity documentSecurity1 = new DocumentFormat.OpenXml.ExtendedProperties.DocumentSecurity();
            documentSecurity1.Text = "0";
            DocumentFormat.OpenXml.ExtendedProperties.Lines lines1 = new DocumentFormat.OpenXml.ExtendedProperties.Lines();
            lines1.Text = "36";
            DocumentFormat.OpenXml.ExtendedProperties.Paragraphs paragraphs1 = new DocumentFormat.OpenXml.ExtendedProperties.Paragraphs();
            paragraphs1.Text = "10";
            DocumentFormat.OpenXml.ExtendedProperties.ScaleCrop scaleCrop1 = new DocumentFormat.OpenXml.ExtendedProperties.ScaleCrop();
            scaleCrop1.Text = "false";

            DocumentFormat.OpenXml.ExtendedProperties.HeadingPairs headingPairs1 = new DocumentFormat.OpenXml.ExtendedProperties.HeadingPairs();

            // Size must equal the number of Variant children appended below; here it is one
            // name/count pair, so 2.
            DocumentFormat.OpenXml.VariantTypes.VTVector vTVector1 = new DocumentFormat.OpenXml.VariantTypes.VTVector() { BaseType = DocumentFormat.OpenXml.VariantTypes.VectorBaseValues.Variant, Size = (UInt32Value)2U };

            DocumentFormat.OpenXml.VariantTypes.Variant variant1 = new DocumentFormat.OpenXml.VariantTypes.Variant();
            DocumentFormat.OpenXml.VariantTypes.VTLPSTR vTLPSTR1 = new DocumentFormat.OpenXml.VariantTypes.VTLPSTR();
            vTLPSTR1.Text = "Titre";

            variant1.Append(vTLPSTR1);

            DocumentFormat.OpenXml.VariantTypes.Variant variant2 = new DocumentFormat.OpenXml.VariantTypes.Variant();
            DocumentFormat.OpenXml.VariantTypes.VTInt32 vTInt321 = new DocumentFormat.OpenXml.VariantTypes.VTInt32();
            // This count says how many entries of the "Titre" group follow in TitlesOfParts. It
            // must match the single title in vTVector2, or the heading pairs and titles disagree.
            vTInt321.Text = "1";

            variant2.Append(vTInt321);

            vTVector1.Append(variant1);
            vTVector1.Append(variant2);

            headingPairs1.Append(vTVector1);

            DocumentFormat.OpenXml.ExtendedProperties.TitlesOfParts titlesOfParts1 = new DocumentFormat.OpenXml.ExtendedProperties.TitlesOfParts();

            // Size 1 matches the one title appended below and the count of 1 given in the heading
            // pairs.
            DocumentFormat.OpenXml.VariantTypes.VTVector vTVector2 = new DocumentFormat.OpenXml.VariantTypes.VTVector() { BaseType = DocumentFormat.OpenXml.VariantTypes.VectorBaseValues.Lpstr, Size = (UInt32Value)1U };
            DocumentFormat.OpenXml.VariantTypes.VTLPSTR vTLPSTR2 = new DocumentFormat.OpenXml.VariantTypes.VTLPSTR();
            vTLPSTR2.Text = "SHAREPOINT 2010 FARM DOCUMENTATION";

            vTVector2.Append(vTLPSTR2);

            titlesOfParts1.Append(vTVector2);
            DocumentFormat.OpenXml.ExtendedProperties.Company company1 = new DocumentFormat.OpenXml.ExtendedProperties.Company();
            company1.Text = "WeltaRo";
            DocumentFormat.OpenXml.ExtendedProperties.LinksUpToDate linksUpToDate1 = new DocumentFormat.OpenXml.ExtendedProperties.LinksUpToDate();
            linksUpToDate1.Text = "false";
            DocumentFormat.OpenXml.ExtendedProperties.CharactersWithSpaces charactersWithSpaces1 = new DocumentFormat.OpenXml.ExtendedProperties.CharactersWithSpaces();
            charactersWithSpaces1.Text = "5203";
            DocumentFormat.OpenXml.ExtendedProperties.SharedDocument sharedDocument1 = new DocumentFormat.OpenXml.ExtendedProperties.SharedDocument();
            sharedDocument1.Text = "false";
            DocumentFormat.OpenXml.ExtendedProperties.HyperlinksChanged hyperlinksChanged1 = new DocumentFormat.OpenXml.ExtendedProperties.HyperlinksChanged();
            hyperlinksChanged1.Text = "false";
            DocumentFormat.OpenXml.ExtendedProperties.ApplicationVersion applicationVersion1 = new DocumentFormat.OpenXml.ExtendedProperties.ApplicationVersion();
            applicationVersion1.Text = "15.0000";

            // Elements are appended in the sequence the extended-properties schema defines.
            // Reordering these calls can yield a part that stricter consumers reject.
            properties1.Append(template1);
            properties1.Append(totalTime1);
            properties1.Append(pages1);
            properties1.Append(words1);
            properties1.Append(characters1);
            properties1.Append(application1);
            properties1.Append(documentSecurity1);
            properties1.Append(lines1);
            properties1.Append(paragraphs1);
            properties1.Append(scaleCrop1);
            properties1.Append(headingPairs1);
            properties1.Append(titlesOfParts1);
            properties1.Append(company1);
            properties1.Append(linksUpToDate1);
            properties1.Append(charactersWithSpaces1);
            properties1.Append(sharedDocument1);
            properties1.Append(hyperlinksChanged1);
            properties1.Append(applicationVersion1);

            extendedFilePropertiesPart1.Properties = properties1;
        }
    }
}
