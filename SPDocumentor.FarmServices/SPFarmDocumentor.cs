/*
 * Builds a Word report of the local SharePoint farm as a .docx package at a given path.
 * CreatePackage opens the package and hands it to CreateParts, which adds the extended properties,
 * the main document and the parts it depends on, fills each through its own Generate method, and
 * sets the core properties last. Only the body depends on the farm: it lists the content service's
 * web applications, one numbered paragraph each, and every other part is built from fixed values.
 * The body refers to styles and a numbering instance only by id, so those ids must stay in step
 * with the style and numbering parts defined here.
 */
using Microsoft.SharePoint.Administration;
using System.Linq;

namespace SPDocumentor.FarmServices
{
    public partial class SPFarmDocumentor
    {
        /// <summary>
        /// The farm is read during this call, so the file shows the web applications present at
        /// that moment. If part generation throws, the exception leaves the using block, which
        /// still disposes the package, and the exception then reaches the caller.
        /// </summary>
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
            // Extended properties belong to the package, not to the main document, which is why
            // this part is added on the package object and not on mainDocumentPart1.
            GenerateExtendedFilePropertiesPart1Content(extendedFilePropertiesPart1);

            // Every part added below except the core properties hangs off this main document part,
            // so it must exist before any of them are added.
            DocumentFormat.OpenXml.Packaging.MainDocumentPart mainDocumentPart1 = document.AddMainDocumentPart();
            // The body is built before its numbering and style parts exist. This works because the
            // body stores only style ids and numbering ids, which are resolved against those parts
            // when the file is read.
            GenerateMainDocumentPart1Content(mainDocumentPart1);

            // Explicit ids under the main document part must stay unique among its children (rId1
            // to rId8 here). Reusing one would make AddNewPart fail.
            DocumentFormat.OpenXml.Packaging.ThemePart themePart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.ThemePart>("rId8");
            // The theme supplies the colour, font and format schemes. Its major and minor Latin
            // fonts are the two entries in the font table below.
            GenerateThemePart1Content(themePart1);

            DocumentFormat.OpenXml.Packaging.NumberingDefinitionsPart numberingDefinitionsPart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.NumberingDefinitionsPart>("rId3");
            // The body's NumberingId of 1 is resolved against the numbering instance this part
            // defines.
            GenerateNumberingDefinitionsPart1Content(numberingDefinitionsPart1);

            DocumentFormat.OpenXml.Packaging.FontTablePart fontTablePart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.FontTablePart>("rId7");
            // The font table lists the same two typefaces that the theme's font scheme names.
            GenerateFontTablePart1Content(fontTablePart1);

            // Custom XML parts take an explicit content type because they hold arbitrary XML,
            // unlike the typed parts above.
            DocumentFormat.OpenXml.Packaging.CustomXmlPart customXmlPart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.CustomXmlPart>("application/xml", "rId2");
            // The first custom XML part holds empty cover-page properties. The properties part
            // added next ties it to its schema.
            GenerateCustomXmlPart1Content(customXmlPart1);

            // Each custom XML properties part hangs off its own custom XML part, so both can use
            // "rId1" without clashing with the main part's "rId1".
            DocumentFormat.OpenXml.Packaging.CustomXmlPropertiesPart customXmlPropertiesPart1 = customXmlPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.CustomXmlPropertiesPart>("rId1");
            // This part carries the data store item id and schema reference for customXmlPart1.
            // Its content must name the same namespace as the XML fed into customXmlPart1.
            GenerateCustomXmlPropertiesPart1Content(customXmlPropertiesPart1);

            DocumentFormat.OpenXml.Packaging.CustomXmlPart customXmlPart2 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.CustomXmlPart>("application/xml", "rId1");
            // The second custom XML part holds an empty bibliography source list. Its id "rId1"
            // differs from customXmlPart1's "rId2" among the main part's children.
            GenerateCustomXmlPart2Content(customXmlPart2);

            DocumentFormat.OpenXml.Packaging.CustomXmlPropertiesPart customXmlPropertiesPart2 = customXmlPart2.AddNewPart<DocumentFormat.OpenXml.Packaging.CustomXmlPropertiesPart>("rId1");
            GenerateCustomXmlPropertiesPart2Content(customXmlPropertiesPart2);

            DocumentFormat.OpenXml.Packaging.WebSettingsPart webSettingsPart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.WebSettingsPart>("rId6");
            // Web settings and document settings are written as empty root elements, so each
            // setting they could hold is left at its default.
            GenerateWebSettingsPart1Content(webSettingsPart1);

            DocumentFormat.OpenXml.Packaging.DocumentSettingsPart documentSettingsPart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.DocumentSettingsPart>("rId5");
            GenerateDocumentSettingsPart1Content(documentSettingsPart1);

            DocumentFormat.OpenXml.Packaging.StyleDefinitionsPart styleDefinitionsPart1 = mainDocumentPart1.AddNewPart<DocumentFormat.OpenXml.Packaging.StyleDefinitionsPart>("rId4");
            // The style ids defined here must match the ParagraphStyleId strings used in the body
            // exactly: "Title", "Heading1" and "ListParagraph".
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
            // The root element of the extended properties part. Its children are built one by one
            // and appended in schema order at the end of the method.
            DocumentFormat.OpenXml.ExtendedProperties.Properties properties1 = new DocumentFormat.OpenXml.ExtendedProperties.Properties();
            // The "vt" prefix is declared on the root so the variant-type children below serialize
            // with that prefix.
            properties1.AddNamespaceDeclaration("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
            DocumentFormat.OpenXml.ExtendedProperties.Template template1 = new DocumentFormat.OpenXml.ExtendedProperties.Template();
            // The template name is stored as plain text, and no template file is attached to the
            // package.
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
            DocumentFormat.OpenXml.VariantTypes.VTVector vTVector1 = new DocumentFormat.OpenXml.VariantTypes.VTVector() { BaseType = DocumentFormat.OpenXml.VariantTypes.VectorBaseValues.Variant, Size = 2U };

            // The first heading pair is a group name, stored as a string variant and used as it
            // stands.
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

            // The name variant must come before its count variant, because heading pairs are read
            // as alternating name and count entries.
            vTVector1.Append(variant1);
            vTVector1.Append(variant2);

            headingPairs1.Append(vTVector1);

            DocumentFormat.OpenXml.ExtendedProperties.TitlesOfParts titlesOfParts1 = new DocumentFormat.OpenXml.ExtendedProperties.TitlesOfParts();

            // Size 1 matches the one title appended below and the count of 1 given in the heading
            // pairs.
            DocumentFormat.OpenXml.VariantTypes.VTVector vTVector2 = new DocumentFormat.OpenXml.VariantTypes.VTVector() { BaseType = DocumentFormat.OpenXml.VariantTypes.VectorBaseValues.Lpstr, Size = 1U };
            DocumentFormat.OpenXml.VariantTypes.VTLPSTR vTLPSTR2 = new DocumentFormat.OpenXml.VariantTypes.VTLPSTR();
            // This title text appears in three places: here, in the body's title paragraph and in
            // the core properties Title. A change to one leaves the others unchanged unless all
            // three are edited.
            vTLPSTR2.Text = "SHAREPOINT 2010 FARM DOCUMENTATION";

            vTVector2.Append(vTLPSTR2);

            titlesOfParts1.Append(vTVector2);
            DocumentFormat.OpenXml.ExtendedProperties.Company company1 = new DocumentFormat.OpenXml.ExtendedProperties.Company();
            // The company name is a fixed literal, like every other value in this part, and has no
            // link to the farm being documented.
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

            // Assigning Properties sets the part's root element, and the part is written out when
            // the package is disposed.
            extendedFilePropertiesPart1.Properties = properties1;
        }
        /// <summary>
        /// Fills the body with the report of the local farm, read on each run: the title, a heading
        /// and one numbered paragraph for each content web application, with its default-zone port
        /// where it has one.
        /// </summary>
        private void GenerateMainDocumentPart1Content(DocumentFormat.OpenXml.Packaging.MainDocumentPart mainDocumentPart1)
        {
            // The document holds a single body. Its paragraphs are appended in reading order:
            // title, heading, then the list.
            DocumentFormat.OpenXml.Wordprocessing.Document document1 = new DocumentFormat.OpenXml.Wordprocessing.Document();
            DocumentFormat.OpenXml.Wordprocessing.Body body1 = new DocumentFormat.OpenXml.Wordprocessing.Body();

            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph1 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties1 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
            // "Title" is a style id, not a display name, and it must match the StyleId given in
            // GenerateStyleDefinitionsPart1Content.
            paragraphProperties1.Append(new DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId() { Val = "Title" });
            paragraph1.Append(paragraphProperties1);
            paragraph1.Append(new DocumentFormat.OpenXml.Wordprocessing.Run(new DocumentFormat.OpenXml.Wordprocessing.Text("SHAREPOINT 2010 FARM DOCUMENTATION")));

            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph2 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties2 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
            paragraphProperties2.Append(new DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId() { Val = "Heading1" });
            paragraph2.Append(paragraphProperties2);
            paragraph2.Append(new DocumentFormat.OpenXml.Wordprocessing.Run(new DocumentFormat.OpenXml.Wordprocessing.Text("Web applications")));

            // The title and heading are appended before the loop, so the numbered list always
            // follows them.
            body1.Append(paragraph1);
            body1.Append(paragraph2);

            // The loop runs once for each web application, in the order the collection yields
            // them. With none, the body holds only the title and heading paragraphs.
            foreach (SPWebApplication webApplication in SPWebService.ContentService.WebApplications)
            {
                // A null port selects the name-only text built below.
                int? port = Helper.GetPortNumber(webApplication);

                DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph3 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
                DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties3 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
                DocumentFormat.OpenXml.Wordprocessing.NumberingProperties numberingProperties1 = new DocumentFormat.OpenXml.Wordprocessing.NumberingProperties();
                // Level 0 of numbering instance 1 resolves to abstract numbering 0, which is a
                // decimal format with "%1.", so the list paragraphs read "1.", "2.", "3." and so
                // on, one number per web application.
                numberingProperties1.Append(new DocumentFormat.OpenXml.Wordprocessing.NumberingLevelReference() { Val = 0 });
                numberingProperties1.Append(new DocumentFormat.OpenXml.Wordprocessing.NumberingId() { Val = 1 });

                // The style id is appended before the numbering properties because the
                // paragraph-properties schema puts pStyle ahead of numPr.
                paragraphProperties3.Append(new DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId() { Val = "ListParagraph" });
                paragraphProperties3.Append(numberingProperties1);
                // The run text is built next. A web application named Portal with port 80 becomes
                // "Portal, port 80", because concatenating an int? that has a value writes the
                // number. With a null port it is just "Portal".
                paragraph3.Append(paragraphProperties3);
                // A web application without a default-zone binding is listed by name alone.
                paragraph3.Append(new DocumentFormat.OpenXml.Wordprocessing.Run(new DocumentFormat.OpenXml.Wordprocessing.Text(port.HasValue ? webApplication.Name + ", port " + port : webApplication.Name)));

                body1.Append(paragraph3);
            }

            document1.Append(body1);

            // Assigning Document sets the part's root, so the body built above is what the package
            // saves.
            mainDocumentPart1.Document = document1;
        }

        private void GenerateThemePart1Content(DocumentFormat.OpenXml.Packaging.ThemePart themePart1)
        {
            // The whole theme is parsed from one inline XML string by the Theme constructor. Each
            // fill, line, effect and background list holds three entries, the minimum DrawingML
            // accepts. The phClr value is the placeholder that takes the colour of whatever uses
            // the style.
            DocumentFormat.OpenXml.Drawing.Theme theme1 = new DocumentFormat.OpenXml.Drawing.Theme("<a:theme xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" name=\"Office Theme\"><a:themeElements>"
                + "<a:clrScheme name=\"Office\"><a:dk1><a:srgbClr val=\"000000\"/></a:dk1><a:lt1><a:srgbClr val=\"FFFFFF\"/></a:lt1><a:dk2><a:srgbClr val=\"1F497D\"/></a:dk2><a:lt2><a:srgbClr val=\"EEECE1\"/></a:lt2>"
                + "<a:accent1><a:srgbClr val=\"4F81BD\"/></a:accent1><a:accent2><a:srgbClr val=\"C0504D\"/></a:accent2><a:accent3><a:srgbClr val=\"9BBB59\"/></a:accent3><a:accent4><a:srgbClr val=\"8064A2\"/></a:accent4>"
                + "<a:accent5><a:srgbClr val=\"4BACC6\"/></a:accent5><a:accent6><a:srgbClr val=\"F79646\"/></a:accent6><a:hlink><a:srgbClr val=\"0000FF\"/></a:hlink><a:folHlink><a:srgbClr val=\"800080\"/></a:folHlink></a:clrScheme>"
                + "<a:fontScheme name=\"Office\"><a:majorFont><a:latin typeface=\"Cambria\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:majorFont><a:minorFont><a:latin typeface=\"Calibri\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:minorFont></a:fontScheme>"
                + "<a:fmtScheme name=\"Office\"><a:fillStyleLst><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:fillStyleLst>"
                + "<a:lnStyleLst><a:ln><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:ln><a:ln><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:ln><a:ln><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:ln></a:lnStyleLst>"
                + "<a:effectStyleLst><a:effectStyle><a:effectLst/></a:effectStyle><a:effectStyle><a:effectLst/></a:effectStyle><a:effectStyle><a:effectLst/></a:effectStyle></a:effectStyleLst>"
                + "<a:bgFillStyleLst><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:bgFillStyleLst></a:fmtScheme>"
                + "</a:themeElements></a:theme>");

            // The theme is stored only when this assignment runs; building the element alone does
            // not add it to the part.
            themePart1.Theme = theme1;
        }

        /// <summary>
        /// Defines the one decimal list that numbers the web-application paragraphs.
        /// </summary>
        private void GenerateNumberingDefinitionsPart1Content(DocumentFormat.OpenXml.Packaging.NumberingDefinitionsPart numberingDefinitionsPart1)
        {
            // Numbering holds the abstract definitions followed by the numbering instances that
            // point at them by id.
            DocumentFormat.OpenXml.Wordprocessing.Numbering numbering1 = new DocumentFormat.OpenXml.Wordprocessing.Numbering();

            // AbstractNumberId 0 is the id the instance below names in its AbstractNumId.
            DocumentFormat.OpenXml.Wordprocessing.AbstractNum abstractNum1 = new DocumentFormat.OpenXml.Wordprocessing.AbstractNum() { AbstractNumberId = 0 };
            DocumentFormat.OpenXml.Wordprocessing.Level level1 = new DocumentFormat.OpenXml.Wordprocessing.Level() { LevelIndex = 0 };
            DocumentFormat.OpenXml.Wordprocessing.PreviousParagraphProperties previousParagraphProperties1 = new DocumentFormat.OpenXml.Wordprocessing.PreviousParagraphProperties();
            // Indentation is in twentieths of a point. Left 720 puts the text half an inch in, and
            // Hanging 360 pulls the number back a quarter inch, so the number starts at 360.
            previousParagraphProperties1.Append(new DocumentFormat.OpenXml.Wordprocessing.Indentation() { Left = "720", Hanging = "360" });

            // Counting starts at 1 with decimal digits. In the level text "%1.", %1 is replaced by
            // this level's counter, so the third list paragraph shows "3.".
            level1.Append(new DocumentFormat.OpenXml.Wordprocessing.StartNumberingValue() { Val = 1 });
            level1.Append(new DocumentFormat.OpenXml.Wordprocessing.NumberingFormat() { Val = DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues.Decimal });
            level1.Append(new DocumentFormat.OpenXml.Wordprocessing.LevelText() { Val = "%1." });
            level1.Append(new DocumentFormat.OpenXml.Wordprocessing.LevelJustification() { Val = DocumentFormat.OpenXml.Wordprocessing.LevelJustificationValues.Left });
            // The paragraph properties are appended after the justification to follow the schema
            // order of a level's children.
            level1.Append(previousParagraphProperties1);

            abstractNum1.Append(level1);

            // NumberID 1 is the value the body's NumberingId refers to. Renumbering it here means
            // changing the body to match.
            DocumentFormat.OpenXml.Wordprocessing.NumberingInstance numberingInstance1 = new DocumentFormat.OpenXml.Wordprocessing.NumberingInstance() { NumberID = 1 };
            numberingInstance1.Append(new DocumentFormat.OpenXml.Wordprocessing.AbstractNumId() { Val = 0 });

            // The abstract definition is appended before the instance because the numbering schema
            // lists all abstractNum elements ahead of the num elements.
            numbering1.Append(abstractNum1);
            numbering1.Append(numberingInstance1);

            numberingDefinitionsPart1.Numbering = numbering1;
        }

        private void GenerateFontTablePart1Content(DocumentFormat.OpenXml.Packaging.FontTablePart fontTablePart1)
        {
            // The font table only names the fonts. No font files are embedded in the package.
            DocumentFormat.OpenXml.Wordprocessing.Fonts fonts1 = new DocumentFormat.OpenXml.Wordprocessing.Fonts();
            fonts1.Append(new DocumentFormat.OpenXml.Wordprocessing.Font() { Name = "Calibri" });
            fonts1.Append(new DocumentFormat.OpenXml.Wordprocessing.Font() { Name = "Cambria" });

            fontTablePart1.Fonts = fonts1;
        }

        // Cover-page properties, as Word keeps them for a report with a cover page.
        private void GenerateCustomXmlPart1Content(DocumentFormat.OpenXml.Packaging.CustomXmlPart customXmlPart1)
        {
            // FeedData writes the UTF-8 bytes of this literal as the part's content. Each
            // cover-page field is an empty element.
            customXmlPart1.FeedData(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("<CoverPageProperties xmlns=\"http://schemas.microsoft.com/office/2006/coverPageProps\"><PublishDate/><Abstract/><CompanyAddress/><CompanyPhone/><CompanyFax/><CompanyEmail/></CoverPageProperties>")));
        }

        private void GenerateCustomXmlPropertiesPart1Content(DocumentFormat.OpenXml.Packaging.CustomXmlPropertiesPart customXmlPropertiesPart1)
        {
            // The ItemId is a fixed GUID string that identifies this item in the document's data
            // store, and it must stay unique among the data store items.
            DocumentFormat.OpenXml.CustomXmlDataProperties.DataStoreItem dataStoreItem1 = new DocumentFormat.OpenXml.CustomXmlDataProperties.DataStoreItem() { ItemId = "{23C84F27-5D31-43D2-91DA-CD27CA4DA625}" };
            DocumentFormat.OpenXml.CustomXmlDataProperties.SchemaReferences schemaReferences1 = new DocumentFormat.OpenXml.CustomXmlDataProperties.SchemaReferences();
            // This URI is the same namespace as the CoverPageProperties root written in
            // GenerateCustomXmlPart1Content.
            schemaReferences1.Append(new DocumentFormat.OpenXml.CustomXmlDataProperties.SchemaReference() { Uri = "http://schemas.microsoft.com/office/2006/coverPageProps" });

            dataStoreItem1.Append(schemaReferences1);

            customXmlPropertiesPart1.DataStoreItem = dataStoreItem1;
        }

        // The bibliography sources, empty, in the style Word selects by default.
        private void GenerateCustomXmlPart2Content(DocumentFormat.OpenXml.Packaging.CustomXmlPart customXmlPart2)
        {
            // The escaped backslash means the stored attribute value is \APA.XSL. The Sources
            // element has no children, so the bibliography starts out empty.
            customXmlPart2.FeedData(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("<b:Sources SelectedStyle=\"\\APA.XSL\" StyleName=\"APA\" xmlns:b=\"http://schemas.openxmlformats.org/officeDocument/2006/bibliography\" xmlns=\"http://schemas.openxmlformats.org/officeDocument/2006/bibliography\"/>")));
        }

        private void GenerateCustomXmlPropertiesPart2Content(DocumentFormat.OpenXml.Packaging.CustomXmlPropertiesPart customXmlPropertiesPart2)
        {
            DocumentFormat.OpenXml.CustomXmlDataProperties.DataStoreItem dataStoreItem2 = new DocumentFormat.OpenXml.CustomXmlDataProperties.DataStoreItem() { ItemId = "{DD853316-935C-4AF1-A278-A0DF5B888256}" };
            DocumentFormat.OpenXml.CustomXmlDataProperties.SchemaReferences schemaReferences2 = new DocumentFormat.OpenXml.CustomXmlDataProperties.SchemaReferences();
            // This URI matches the bibliography namespace declared on the Sources element in
            // GenerateCustomXmlPart2Content.
            schemaReferences2.Append(new DocumentFormat.OpenXml.CustomXmlDataProperties.SchemaReference() { Uri = "http://schemas.openxmlformats.org/officeDocument/2006/bibliography" });

            dataStoreItem2.Append(schemaReferences2);

            customXmlPropertiesPart2.DataStoreItem = dataStoreItem2;
        }

        private void GenerateWebSettingsPart1Content(DocumentFormat.OpenXml.Packaging.WebSettingsPart webSettingsPart1)
        {
            // An empty WebSettings root still gives Word a valid part for the relationship the
            // main part declares.
            webSettingsPart1.WebSettings = new DocumentFormat.OpenXml.Wordprocessing.WebSettings();
        }

        private void GenerateDocumentSettingsPart1Content(DocumentFormat.OpenXml.Packaging.DocumentSettingsPart documentSettingsPart1)
        {
            // An empty Settings root leaves every document setting at its default.
            documentSettingsPart1.Settings = new DocumentFormat.OpenXml.Wordprocessing.Settings();
        }

        /// <summary>
        /// Defines the Normal default and the paragraph styles the body names: Title, Heading1 and
        /// ListParagraph.
        /// </summary>
        private void GenerateStyleDefinitionsPart1Content(DocumentFormat.OpenXml.Packaging.StyleDefinitionsPart styleDefinitionsPart1)
        {
            DocumentFormat.OpenXml.Wordprocessing.Styles styles1 = new DocumentFormat.OpenXml.Wordprocessing.Styles();

            // Default = true makes Normal the paragraph style used wherever no ParagraphStyleId is
            // given. The other styles are based on it and take its properties unless they override
            // them.
            DocumentFormat.OpenXml.Wordprocessing.Style style1 = new DocumentFormat.OpenXml.Wordprocessing.Style() { Type = DocumentFormat.OpenXml.Wordprocessing.StyleValues.Paragraph, StyleId = "Normal", Default = true };
            style1.Append(new DocumentFormat.OpenXml.Wordprocessing.StyleName() { Val = "Normal" });

            DocumentFormat.OpenXml.Wordprocessing.Style style2 = new DocumentFormat.OpenXml.Wordprocessing.Style() { Type = DocumentFormat.OpenXml.Wordprocessing.StyleValues.Paragraph, StyleId = "Title" };
            DocumentFormat.OpenXml.Wordprocessing.StyleRunProperties styleRunProperties1 = new DocumentFormat.OpenXml.Wordprocessing.StyleRunProperties();
            // Font size is in half-points, so 52 gives 26 pt for the title.
            styleRunProperties1.Append(new DocumentFormat.OpenXml.Wordprocessing.FontSize() { Val = "52" });

            // The children follow the style schema's order: name, basedOn, next, then the run
            // properties.
            style2.Append(new DocumentFormat.OpenXml.Wordprocessing.StyleName() { Val = "Title" });
            style2.Append(new DocumentFormat.OpenXml.Wordprocessing.BasedOn() { Val = "Normal" });
            style2.Append(new DocumentFormat.OpenXml.Wordprocessing.NextParagraphStyle() { Val = "Normal" });
            style2.Append(styleRunProperties1);

            DocumentFormat.OpenXml.Wordprocessing.Style style3 = new DocumentFormat.OpenXml.Wordprocessing.Style() { Type = DocumentFormat.OpenXml.Wordprocessing.StyleValues.Paragraph, StyleId = "Heading1" };
            DocumentFormat.OpenXml.Wordprocessing.StyleParagraphProperties styleParagraphProperties1 = new DocumentFormat.OpenXml.Wordprocessing.StyleParagraphProperties();
            // KeepNext keeps the heading on the same page as the paragraph after it. OutlineLevel
            // 0 is the top outline level.
            styleParagraphProperties1.Append(new DocumentFormat.OpenXml.Wordprocessing.KeepNext());
            styleParagraphProperties1.Append(new DocumentFormat.OpenXml.Wordprocessing.OutlineLevel() { Val = 0 });
            DocumentFormat.OpenXml.Wordprocessing.StyleRunProperties styleRunProperties2 = new DocumentFormat.OpenXml.Wordprocessing.StyleRunProperties();
            styleRunProperties2.Append(new DocumentFormat.OpenXml.Wordprocessing.Bold());
            // 28 half-points gives 14 pt bold text for Heading1.
            styleRunProperties2.Append(new DocumentFormat.OpenXml.Wordprocessing.FontSize() { Val = "28" });

            // The display name "heading 1" differs from the StyleId "Heading1". The body refers to
            // the style only by its StyleId.
            style3.Append(new DocumentFormat.OpenXml.Wordprocessing.StyleName() { Val = "heading 1" });
            style3.Append(new DocumentFormat.OpenXml.Wordprocessing.BasedOn() { Val = "Normal" });
            style3.Append(new DocumentFormat.OpenXml.Wordprocessing.NextParagraphStyle() { Val = "Normal" });
            style3.Append(styleParagraphProperties1);
            style3.Append(styleRunProperties2);

            DocumentFormat.OpenXml.Wordprocessing.Style style4 = new DocumentFormat.OpenXml.Wordprocessing.Style() { Type = DocumentFormat.OpenXml.Wordprocessing.StyleValues.Paragraph, StyleId = "ListParagraph" };
            DocumentFormat.OpenXml.Wordprocessing.StyleParagraphProperties styleParagraphProperties2 = new DocumentFormat.OpenXml.Wordprocessing.StyleParagraphProperties();
            // Left 720 twips is half an inch, the same left indent the numbering level sets, so
            // the list text lines up whether the style or the level applies the indent.
            styleParagraphProperties2.Append(new DocumentFormat.OpenXml.Wordprocessing.Indentation() { Left = "720" });

            style4.Append(new DocumentFormat.OpenXml.Wordprocessing.StyleName() { Val = "List Paragraph" });
            style4.Append(new DocumentFormat.OpenXml.Wordprocessing.BasedOn() { Val = "Normal" });
            style4.Append(styleParagraphProperties2);

            // Normal is appended first, so the styles it serves as base for come after it in the
            // part.
            styles1.Append(style1);
            styles1.Append(style2);
            styles1.Append(style3);
            styles1.Append(style4);

            // Assigning Styles sets the part's root, and the part is saved with the package.
            styleDefinitionsPart1.Styles = styles1;
        }
    }
}
