/*
 * Builds single-page PDF calibration reports for transmitters with PDFsharp, and keeps one XML
 * label file per language next to the executable. The constructor finds the executable's folder,
 * installs a font resolver if none is set, reads the product version and rewrites any language
 * file whose VERSION element differs from it. Each report method takes a struct of preformatted
 * strings, three GDI images and a language name. It draws a background, a title, two pictures and
 * labelled rows at fixed coordinates, then saves to the path held in the struct. Labels come from
 * Get_Translation_Phrase, which reopens Report_<Language>.xml on every call, and each report
 * method returns null on success or an error message otherwise.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml;                 // Used for the report language Struct
using System.Drawing.Printing;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Pdf.Security;

namespace ReportPDF
{
    /// <summary>
    /// Per-report data arrives only through method arguments. The instance keeps just the paths and
    /// product version set in its constructor, so one object can produce any number of reports in
    /// any language whose file exists.
    /// </summary>
    public class ReportPDF
    {
        /// <summary>
        /// Top of the output section, in points from the page top. Header text sits at the header
        /// rectangle's centre plus 5, so 355 + 15 + 5 = 375. Output rows start 60 below the
        /// rectangle top, at 415.
        /// </summary>
        private const double HEADER_OUTPUT_Y = 355; 
        /// <summary>
        /// Top of the Modbus section, 355 + 190 = 545, used only by TransmitterModbusReport. That
        /// method starts its rows 50 below the section top, at 595.
        /// </summary>
        private const double HEADER_MODBUS_Y = HEADER_OUTPUT_Y+190;
        /// <summary>
        /// Top of the device section for both TransmitterHeadReport overloads, 355 + 280 = 635.
        /// With all rows present, the seven-coefficient overload puts its last temperature row at
        /// 630, just above this header.
        /// </summary>
        private const double HEADER_DEVICE_Y = HEADER_OUTPUT_Y+280;
        /// <summary>
        /// Top of the device section for the PT100 report, 355 + 200 = 555, so its first device row
        /// is at 555 + 60 = 615. This works because the PT100 output section has no coefficient
        /// block to make room for.
        /// </summary>
        private const double HEADER_DEVICE_Y_PT100 = HEADER_OUTPUT_Y+200;
        /// <summary>
        /// Top of the device section in the Modbus report, 355 + 315 = 670. With that method's
        /// 50-point gap, the first device row lands at 720.
        /// </summary>
        private const double HEADER_DEVICE_MODBUS_Y = HEADER_OUTPUT_Y+315;
        /// <summary>
        /// Header rectangles are never drawn. Only their vertical centre is read to place the white
        /// header text, so these two sizes only affect that text position: with a height of 30, the
        /// centre is 15 below the section top.
        /// </summary>
        private const double HEADER_WIDTH = 300;
        private const double HEADER_HEIGHT = 30;
        /// <summary>
        /// The product picture is stretched into the rectangle at x 345, y 195, sized 205 by 155,
        /// so it covers x 345–550 and y 195–350. Its top matches the start of the first text
        /// section on the left.
        /// </summary>
        private const double IMAGEPRODUCT_Y = 195;
        private const double IMAGEPRODUCT_X = 345;
        private const double IMAGEPRODUCT_HEIGHT = 155;
        private const double IMAGEPRODUCT_WIDTH = 205;
        /// <summary>
        /// The connection picture reuses the product picture's x, width and height, but starts at y
        /// 495, so it covers y 495–650, to the right of the output and device sections.
        /// </summary>
        private const double IMAGECONNECTIONS_Y = 495;
        /// <summary>
        /// Vertical step between ordinary rows. A skipped row costs no space, because the step is
        /// only added inside each row's null check.
        /// </summary>
        private const double LINESPACE = 20;
        /// <summary>
        /// Tighter step used between coefficient rows when seven temperature coefficients must fit
        /// above the next section header.
        /// </summary>
        private const double LINESPACE_v2 = 15;
        /// <summary>
        /// Labels are drawn at x 40 and values at x 190. A translated label wider than about 150
        /// points at the regular size will run into its value, because nothing measures or wraps
        /// the text.
        /// </summary>
        private const double COLUN1 = 40;
        private const double COLUN2 = 190;
        /// <summary>
        /// Font sizes in points: 14 for rows, 18 for section headers and 24 for the centred model
        /// title.
        /// </summary>
        private const double FONTSIZE = 14;
        private const double FONTSIZEHEADER = 18;
        private const double FONTSIZETITLE = 24;


        /// <summary>
        /// Folder of the running process's main module, not the working directory. Every language
        /// file path in this class is built from it with a backslash separator.
        /// </summary>
        private string appPath;
        /// <summary>
        /// Full paths to the four language files, filled in by the constructor from appPath and the
        /// file names below. The Create_* methods read and write these paths.
        /// </summary>
        private string Portugues_File_path;
        private string English_File_path;
        private string Spanish_File_path;
        private string Japonese_File_path;

        /// <summary>
        /// Product version of the executing assembly's file. It is written into each language
        /// file's VERSION element and compared on each start to decide whether a file must be
        /// rewritten.
        /// </summary>
        private string AssemblyVersion;
        
        /// <summary>
        /// The text between "Report_" and ".xml" is the Language string a caller must pass to the
        /// report methods. For example, "ENGLISH" selects Report_ENGLISH.xml. Any other string
        /// makes the existence check fail, and the report is not produced.
        /// </summary>
        private string Portugues_file = "Report_PORTUGUESE.xml";
        private string English_file = "Report_ENGLISH.xml";
        private string Spanish_file = "Report_SPANISH.xml";
        private string Japonese_file = "Report_JAPANESE.xml";

        // Constructor
        public ReportPDF()
        {
            // FILE PATHS
            appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            // Paths are joined with a literal backslash, so they follow Windows path rules, like
            // the rest of this class.
            Portugues_File_path = appPath + "\\" + Portugues_file;
            English_File_path = appPath + "\\" + English_file;
            Spanish_File_path = appPath + "\\" + Spanish_file;
            Japonese_File_path = appPath + "\\" + Japonese_file;

            // PDFsharp 6 finds the fonts through a font resolver
            if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null)
                PdfSharp.Fonts.GlobalFontSettings.FontResolver = new ReportFontResolver();

            // Gets the Assembly version
            System.Reflection.Assembly Assem = System.Reflection.Assembly.GetExecutingAssembly();
            // Assem.Location is the file the assembly was loaded from. ProductVersion is read from
            // that file's version resource rather than from the assembly's own version attribute.
            FileVersionInfo FileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assem.Location);
            // This must be set before the Create_* calls below, because they compare it against
            // each file's stored version.
            AssemblyVersion = FileVersion.ProductVersion;

            // Creates the XML report files used for the translation, unless they already exist for this version
            Create_English_Language();
            // Each Create_* call catches its own exceptions and shows a message box. A failure
            // writing one language file does not stop the others from being checked and written.
            Create_Portugese_Language();
            Create_Spanish_Language();
            Create_Japonese_Language();
        }

        // PDFsharp 6 has no FromGdiPlusImage: hands the image over as a PNG stream
        private static XImage FromGdiImage(System.Drawing.Image image)
        {
            // Converts a GDI+ image to a PDFsharp image by encoding it as PNG into memory and
            // loading it back. A null image throws here, and the calling report method's outer
            // catch turns that into its returned error message.
            MemoryStream stream = new MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            // Saving leaves the stream positioned at its end. Rewinding makes FromStream read the
            // PNG from its first byte; without this, it would see an empty stream.
            stream.Position = 0;
            return XImage.FromStream(stream);
        }

        // STRUCT with the Transmitter Data for the creation of the pdf
        public struct Transmitter_Report_Struct
        {
            /// <summary>
            /// All fields are strings the caller has already formatted, and the report prints them
            /// as given. A null field drops its whole row, while an empty string still prints the
            /// label with nothing after it. The nonlinear and TC fields are printed only when
            /// Equation is non-null.
            /// </summary>
            public string Model;
            public string Sensor_Model;
            public string SerialNumber;
            public string Sensitivity;
            public string InputMax;
            public string InputMin;
            public string CurrMax;
            public string CurrMin;
            public string CurrOffset;
            /// <summary>
            /// Only whether this is null is checked: a non-null value switches on the coefficient
            /// block. Its text is never drawn.
            /// </summary>
            public string Equation;
            /// <summary>
            /// Printed after "k1 = " through "k4 = ". A null value is not checked and concatenates
            /// as nothing, so the row shows just the prefix.
            /// </summary>
            public string NonLinear1;
            public string NonLinear2;
            public string NonLinear3;
            public string NonLinear4;
            /// <summary>
            /// Printed after "a = " through "d = ", on the same rows and with the same null
            /// handling as the nonlinear coefficients.
            /// </summary>
            public string TC1;
            public string TC2;
            public string TC3;
            public string TC4;
            /// <summary>
            /// FW_Version, HW_Version, ConfigurationDate and SerialNumber each fill one device row,
            /// in that fixed order after the serial number.
            /// </summary>
            public string FW_Version;
            public string HW_Version;
            public string ConfigurationDate;
            public string FilePath2Save;    // Path to Save the file
            /// <summary>
            /// inputUnits follows the input range's closing bracket and outputUnits follows the
            /// output range's. A null unit simply adds nothing.
            /// </summary>
            public string inputUnits;
            public string outputUnits;
        }

        /// <summary>
        /// Same fields as Transmitter_Report_Struct plus TC5–TC7. The overload that takes this
        /// struct uses the tighter 15-point step for the coefficient rows, so all eleven fit before
        /// the device section.
        /// </summary>
        public struct Transmitter_Report_Struct_v2
        {
            public string Model;
            public string Sensor_Model;
            public string SerialNumber;
            public string Sensitivity;
            public string InputMax;
            public string InputMin;
            public string CurrMax;
            public string CurrMin;
            public string CurrOffset;
            public string Equation;
            public string NonLinear1;
            public string NonLinear2;
            public string NonLinear3;
            public string NonLinear4;
            public string TC1;
            public string TC2;
            public string TC3;
            public string TC4;
            /// <summary>
            /// Printed after "e = ", "f  = " and "g = " in the seven-coefficient layout; like the
            /// others, they are not null-checked.
            /// </summary>
            public string TC5;
            public string TC6;
            public string TC7;
            public string FW_Version;
            public string HW_Version;
            public string ConfigurationDate;
            public string FilePath2Save;    // Path to Save the file
            public string inputUnits;
            public string outputUnits;
        }

        /// <summary>
        /// Input for TransmitterHeadReportPT100V2. String fields follow the same rule as the other
        /// structs: null drops the row and any other value is printed as given. The two bools are
        /// read directly.
        /// </summary>
        public struct Transmitter_PT100V2_Report_Struct
        {
            public string Model;
            public string Image_Path;
            public string Descriptor;
            public string TimeRefresh;
            /// <summary>
            /// SensorType fills the sensor model row. NumberWires and ResistanceOffset follow it;
            /// the offset gets " ohm" appended.
            /// </summary>
            public string SensorType;
            /// <summary>
            /// TempMin and TempMax print as one range row only when both are non-null, followed by
            /// inputUnits.
            /// </summary>
            public string TempMax;
            public string TempMin;
            public string NumberWires;
            public string ResistanceOffset;
            public string CurrMax;
            public string CurrMin;
            public string CurrOffset;
            /// <summary>
            /// Always produces an output inversion row; it picks between the INVERTED and
            /// NOT_INVERTED labels, because a bool has no null case.
            /// </summary>
            public bool InvertOutput;
            public bool NamurActive;
            /// <summary>
            /// The limits row needs both CurrLimitDown and CurrLimitUp. The error row needs only
            /// one of CurrErrorDown and CurrErrorUp, and its format changes with which ones are
            /// present.
            /// </summary>
            public string CurrLimitUp;
            public string CurrLimitDown;
            public string CurrErrorUp;
            public string CurrErrorDown;
            public string SerialNumber;
            public string FW_Version;
            public string HW_Version;
            public string ConfigurationDate;
            public string FilePath2Save;    // Path to Save the file
            /// <summary>
            /// outputUnits is appended to the output range, the offset, the limits and the error
            /// row, so the caller supplies it once for all four.
            /// </summary>
            public string inputUnits;
            public string outputUnits;
        }

        

        /// <summary>
        /// Input for TransmitterModbusReport. Transmitter_Model becomes the title, and the first
        /// FW_Version character selects the coefficient layout. Every coefficient and Modbus field
        /// is null-checked separately.
        /// </summary>
        public struct TransmitterMB_Report_Struct
        {
            public string Transmitter_Model;
            /// <summary>
            /// Printed under the SERIAL_NUMBER label in the configuration section, which is the
            /// only serial-style row this report has.
            /// </summary>
            public string String_ID;
            public string Sensor_Model;
            /// <summary>
            /// Printed as given under the acquisition mode label; no mapping from codes to words
            /// happens here.
            /// </summary>
            public string Aquisition_Mode;
            public string SensorSensivity;
            public string Temp_Format;
            /// <summary>
            /// Minimum and maximum sensor values are each followed by the translated
            /// IRRADIANCE_UNITS text.
            /// </summary>
            public string MaximumSensorVal;
            public string MinimumSensorVal;
            // COEFS
            public string NonLinear_coef1;
            /// <summary>
            /// Coefficients print only when non-null, but their row step is taken either way, so a
            /// missing coefficient leaves a blank line rather than shifting the rest up.
            /// </summary>
            public string NonLinear_coef2;
            public string NonLinear_coef3;
            public string NonLinear_coef4;
            public string TC_coef1;
            public string TC_coef2;
            public string TC_coef3;
            public string TC_coef4;
            public string TC_coef5;
            public string TC_coef6;
            public string TC_coef7;
            // MODBUD PARAMETERS
            public string Modbus_ID;
            /// <summary>
            /// Baud rate and parity are printed exactly as passed; no validation or formatting
            /// happens here.
            /// </summary>
            public string Modbus_Baudrate;
            public string Modbus_Parity;
            // OTHERS
            public string FW_Version;
            /// <summary>
            /// FW_Version is also tested on its first character: '1' selects the four-coefficient
            /// layout with 20-point spacing.
            /// </summary>
            public string HW_Version;
            public string ConfigurationDate;
            public string FilePath2Save;    // Path to Save the file
        }

        /**
         * 
         * TransmitterHeadReport
         * 
         * Description
         * Save PDF Report for the Head Transmitter.
         * Data is structued in the Transmitter_Report_Struct
         * @input Transmitter - structure with all sensor information
         **/
        public string TransmitterHeadReport(Transmitter_Report_Struct Transmitter, System.Drawing.Image ImagePathLayout, System.Drawing.Image ImagePathProduct, System.Drawing.Image ImagePathConnections, string Language)
        {
            // Same path rule as the constructor: the Language argument is placed between "Report_"
            // and ".xml" in the executable's folder. This overload draws input, output with four
            // nonlinear and four temperature coefficients, and device sections at fixed heights.
            // It returns null after a successful save.
            string f = appPath + "\\Report_" + Language + ".xml";
            // Anything thrown while building the page, such as a null image or a font that cannot
            // be resolved, lands in the outer catch and comes back as the exception message.
            // Callers must therefore treat any non-null return as failure.
            try
            {
                // Only the existence of the file is checked here. Each label lookup below opens it
                // again, so a file that becomes unreadable mid-report yields empty labels plus a
                // message box per lookup.
                if (System.IO.File.Exists(f))
                {
                    // A new document with one page per call; nothing is cached between reports.
                    PdfDocument pdfDoc = new PdfDocument();

                    // LAYOUT
                    PdfPage page = pdfDoc.AddPage();
                    
                    // PDF CONFIG STYLE
                    XGraphics gfx = XGraphics.FromPdfPage(page);
                    // Running y-position in points from the top of the page. It starts level with
                    // the top of the product picture, because the input section sits to its left.
                    double linha = IMAGEPRODUCT_Y;

                    // Unicode encoding with the font always embedded lets the same fonts render
                    // any language file's labels, including non-Latin text. The PDF then does not
                    // rely on fonts installed on the reader's machine.
                    XPdfFontOptions options = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always);
                    XFont Font_Regular = new XFont("Arial Unicode MS", FONTSIZE, XFontStyleEx.Regular, options);
                    XFont Font_Bold = new XFont("Arial Unicode MS", FONTSIZE, XFontStyleEx.Bold, options);
                    XFont Font_Header = new XFont("Arial Unicode MS", FONTSIZEHEADER, XFontStyleEx.Bold, options);
                    XFont Font_Title = new XFont("Arial Unicode MS", FONTSIZETITLE, XFontStyleEx.Bold, options);
                    // Labels use this brush and values use XBrushes.Black directly; both give the
                    // same colour.
                    XSolidBrush blackBrush = new XSolidBrush(XBrushes.Black);

                    // CREATES LAYOUT
                    XImage img_layout = FromGdiImage(ImagePathLayout);
                    // Drawn first, at its natural size from the top-left corner, so every later
                    // picture and string is painted over it.
                    gfx.DrawImage(img_layout, 0, 0);

                    // ADD TITLE 
                    if (Transmitter.Model != null)
                    {
                        // Centred in a full-width band from y 95 to 140, in white. A null model
                        // leaves the band empty.
                        gfx.DrawString(Transmitter.Model, Font_Title, XBrushes.White, new XRect(0, 95, page.Width, 45), XStringFormats.Center);
                    }

                    XPen pen = new XPen(XColors.Navy);
                    pen.Width = 2;

                    // CREATES LOGOMARK MODEL
                    XRect rectLogomark = new XRect(IMAGEPRODUCT_X, IMAGEPRODUCT_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XRect rectOutline = new XRect(IMAGEPRODUCT_X, IMAGECONNECTIONS_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XImage img_logomark = FromGdiImage(ImagePathProduct);
                    // Drawing into a rectangle stretches the picture to exactly 205 by 155 points,
                    // whatever its own aspect ratio.
                    gfx.DrawImage(img_logomark, rectLogomark);
                    // Connection image (outline)
                    XImage img_outline = FromGdiImage(ImagePathConnections);
                    // Same stretching for the connection picture, placed 300 points lower.
                    gfx.DrawImage(img_outline, rectOutline);

                    /// Input Parameters
                    XRect rect_TransmitterIn = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);
                    // Header text at x 40 and y 195 + 15 + 5 = 215. The rectangle exists only to
                    // supply that centre value.
                    gfx.DrawString(Get_Translation_Phrase("INPUT", Language), Font_Header, XBrushes.White, COLUN1 , rect_TransmitterIn.Center.Y + 5);
                    
                    // Styles
                    linha = linha + 60;
                    
                    // ADD SENSOR MODEL
                    if (Transmitter.Sensor_Model != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("SENSOR_MODEL", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.Sensor_Model, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD INPUT RANGE
                    if ((Transmitter.InputMax != null) && (Transmitter.InputMin != null))
                    {                        gfx.DrawString(Get_Translation_Phrase("INPUT_RANGE", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString("[ " + Transmitter.InputMin + " ;  " + Transmitter.InputMax + " ] " + Transmitter.inputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD SENSITIVITY
                    if (Transmitter.Sensitivity != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("SENSITIVITY", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.Sensitivity + Get_Translation_Phrase("SENSITIVITY_UNITS", Language), Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    
                    // Output Parameters
                    linha = HEADER_OUTPUT_Y;
                    // The input rows above start at 255, advance 20 each and skip silently on
                    // null, so their final position has no effect: the output section always
                    // restarts at the fixed height 355.
                    XRect rect_TransmitterOut = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);                    
                    gfx.DrawString(Get_Translation_Phrase("OUTPUT", Language), Font_Header, XBrushes.White, COLUN1 , rect_TransmitterOut.Center.Y + 5);
                    // First output row at 415. With range and offset both present, the next free
                    // row is 455.
                    linha = linha + 60;
                    // ADD OUTPUT RANGE
                    if ((Transmitter.CurrMax != null) && (Transmitter.CurrMin != null))
                    {                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_RANGE", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString("[ " + Transmitter.CurrMin + " ; " + Transmitter.CurrMax + " ] " + Transmitter.outputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD OUTPUT OFFSET
                    if (Transmitter.CurrOffset != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_OFFSET", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.CurrOffset, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;
                    }

                    // ADD EQUATION
                    if (Transmitter.Equation != null)
                    {
                        // Coefs
                        linha = linha + LINESPACE;
                        // The extra step above this label leaves a blank line after the output
                        // rows. Trace with range and offset present: the label and k1 share 475,
                        // then k2 495, k3 515, k4 535. The temperature label and a share 555,
                        // followed by b 575, c 595 and d 615, ending just above the device header
                        // at 635.
                        gfx.DrawString(Get_Translation_Phrase("INL_COEFS", Language), Font_Bold, blackBrush, COLUN1, linha);
                        // Nonlinear 1
                        gfx.DrawString("k1 = " + Transmitter.NonLinear1, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                        // Nonlinear 2
                        gfx.DrawString("k2 = " + Transmitter.NonLinear2, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                        // Nonlinear 3
                        gfx.DrawString("k3 = " + Transmitter.NonLinear3, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                        // Nonlinear 4
                        gfx.DrawString("k4 = " + Transmitter.NonLinear4, Font_Regular, XBrushes.Black, COLUN2, linha);
                        // After k4 the position moves once more, so the temperature label starts
                        // its own row, with coefficient a on the same line.
                        linha = linha + LINESPACE;
                        // Temperature Coefs
                        gfx.DrawString(Get_Translation_Phrase("TEMP_COEFS", Language), Font_Bold, blackBrush, COLUN1, linha);
                        // Temperature coef 1
                        gfx.DrawString("a = " + Transmitter.TC1, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                        // Temperature coef 2
                        gfx.DrawString("b = " + Transmitter.TC2, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                        // Temperature coef 3
                        gfx.DrawString("c = " + Transmitter.TC3, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                        // Temperature coef 4
                        gfx.DrawString("d = " + Transmitter.TC4, Font_Regular, XBrushes.Black, COLUN2, linha);
                    }


                    // Device Parameters
                    linha = HEADER_DEVICE_Y;
                    // Device header at 635, with text at 655; this does not depend on how far the
                    // coefficient block went.
                    XRect rect_TransmitterDevice = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);
                    gfx.DrawString(Get_Translation_Phrase("DEVICE", Language), Font_Header, XBrushes.White, COLUN1 , rect_TransmitterDevice.Center.Y + 5);
                    // Device rows start at 695. With all four present they sit at 695, 715, 735
                    // and 755.
                    linha = linha + 60;

                    // ADD Serial Number
                    if (Transmitter.SerialNumber != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("SERIAL_NUMBER", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.SerialNumber, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD FW Version
                    if (Transmitter.FW_Version != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("FW", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.FW_Version, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD HW Vesion
                    if (Transmitter.HW_Version != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("HW", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.HW_Version, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD Date of configuration (Today)
                    if (Transmitter.ConfigurationDate != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("CONFIG_DATE", Language), Font_Bold, blackBrush, COLUN1, linha);
                        gfx.DrawString(Transmitter.ConfigurationDate, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                    }


                    // Save PDF
                    string filePath_generated = Transmitter.FilePath2Save;
                    // The save has its own catch, which returns the message just as the outer
                    // catch would. A null or empty FilePath2Save, a missing folder or a locked
                    // file all end here.
                    try
                    {
                    // The file is written only at this point. Until then the report exists only in
                    // memory, so an earlier failure leaves no partial PDF on disk.
                    pdfDoc.Save(filePath_generated);   
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }
                else
                {
                    // The library itself shows this box. The same text, with the path joined
                    // directly to the words, is also returned so callers that suppress UI still
                    // learn why nothing was saved.
                    MessageBox.Show(f + "don't exist.", "Language File", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return f + "don't exist.";
                }
                
            }
            catch (Exception e)
            {
                // Catches failures anywhere before the save, including the image conversions and
                // font creation, so nothing propagates to the caller.
                return e.Message;
            }

            // Reached only after a successful save; null is the success signal shared by all four
            // report methods.
            return null;
        }

        /**
        * 
        * TransmitterHeadReport
        * 
        * Description
        * Save PDF Report for the Head Transmitter.
        * Data is structued in the Transmitter_Report_Struct_v2
        * @input Transmitter - structure with all sensor information
        **/
        public string TransmitterHeadReport(Transmitter_Report_Struct_v2 Transmitter, System.Drawing.Image ImagePathLayout, System.Drawing.Image ImagePathProduct, System.Drawing.Image ImagePathConnections, string Language)
        {
            // Overload for Transmitter_Report_Struct_v2. Layout, fonts and return contract match
            // the first overload. The differences are seven temperature coefficients and 15-point
            // steps inside each coefficient group, so the longer list still ends above the device
            // header at 635.
            string f = appPath + "\\Report_" + Language + ".xml";
            try
            {
                // Same existence-only check as the first overload; labels are loaded per lookup
                // further down.
                if (System.IO.File.Exists(f))
                {
                    PdfDocument pdfDoc = new PdfDocument();

                    // LAYOUT
                    PdfPage page = pdfDoc.AddPage();
                    
                    // PDF CONFIG STYLE
                    XGraphics gfx = XGraphics.FromPdfPage(page);
                    // Starts level with the product picture, as in the other reports.
                    double linha = IMAGEPRODUCT_Y;

                    // Same embedded Unicode font options as the first overload, for the same
                    // reason.
                    XPdfFontOptions options = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always);
                    XFont Font_Regular = new XFont("Arial Unicode MS", FONTSIZE, XFontStyleEx.Regular, options);
                    XFont Font_Bold = new XFont("Arial Unicode MS", FONTSIZE, XFontStyleEx.Bold, options);
                    XFont Font_Header = new XFont("Arial Unicode MS", FONTSIZEHEADER, XFontStyleEx.Bold, options);
                    XFont Font_Title = new XFont("Arial Unicode MS", FONTSIZETITLE, XFontStyleEx.Bold, options);
                    XSolidBrush blackBrush = new XSolidBrush(XBrushes.Black);

                    // CREATES LAYOUT
                    XImage img_layout = FromGdiImage(ImagePathLayout);
                    // Background first; everything else is painted on top of it.
                    gfx.DrawImage(img_layout, 0, 0);

                    // ADD TITLE 
                    if (Transmitter.Model != null)
                    {
                        // Centred white title in the y 95–140 band.
                        gfx.DrawString(Transmitter.Model, Font_Title, XBrushes.White, new XRect(0, 95, page.Width, 45), XStringFormats.Center);
                    }

                    XPen pen = new XPen(XColors.Navy);
                    pen.Width = 2;

                    // CREATES LOGOMARK MODEL
                    XRect rectLogomark = new XRect(IMAGEPRODUCT_X, IMAGEPRODUCT_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XRect rectOutline = new XRect(IMAGEPRODUCT_X, IMAGECONNECTIONS_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XImage img_logomark = FromGdiImage(ImagePathProduct);
                    gfx.DrawImage(img_logomark, rectLogomark);
                    // Connection image (outline)
                    XImage img_outline = FromGdiImage(ImagePathConnections);
                    gfx.DrawImage(img_outline, rectOutline);

                    /// Input Parameters
                    XRect rect_TransmitterIn = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);
                    // Input header text at 215; input rows begin at 255.
                    gfx.DrawString(Get_Translation_Phrase("INPUT", Language), Font_Header, XBrushes.White, COLUN1 , rect_TransmitterIn.Center.Y + 5);

                    // Styles
                    linha = linha + 60;

                    // ADD SENSOR MODEL
                    if (Transmitter.Sensor_Model != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("SENSOR_MODEL", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.Sensor_Model, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD INPUT RANGE
                    if ((Transmitter.InputMax != null) && (Transmitter.InputMin != null))
                    {                        gfx.DrawString(Get_Translation_Phrase("INPUT_RANGE", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString("[ " + Transmitter.InputMin + " ;  " + Transmitter.InputMax + " ] " + Transmitter.inputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD SENSITIVITY
                    if (Transmitter.Sensitivity != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("SENSITIVITY", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.Sensitivity + Get_Translation_Phrase("SENSITIVITY_UNITS", Language), Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }

                    // Output Parameters
                    linha = HEADER_OUTPUT_Y;
                    // Output section restarts at 355 no matter how many input rows were drawn.
                    XRect rect_TransmitterOut = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);                    
                    gfx.DrawString(Get_Translation_Phrase("OUTPUT", Language), Font_Header, XBrushes.White, COLUN1 , rect_TransmitterOut.Center.Y + 5);
                    // Output rows start at 415, as in the first overload.
                    linha = linha + 60;
                    // ADD OUTPUT RANGE
                    if ((Transmitter.CurrMax != null) && (Transmitter.CurrMin != null))
                    {                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_RANGE", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString("[ " + Transmitter.CurrMin + " ; " + Transmitter.CurrMax + " ] " + Transmitter.outputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD OUTPUT OFFSET
                    if (Transmitter.CurrOffset != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_OFFSET", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.CurrOffset, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;
                    }

                    // ADD EQUATION
                    if (Transmitter.Equation != null)
                    {
                        // Coefs
                        linha = linha + LINESPACE;
                        // Trace with range and offset present: a 20-point gap, then the label and
                        // k1 at 475. The group continues k2 490, k3 505, k4 520, then a 20-point
                        // gap puts the temperature label and a at 540. The temperature group runs
                        // b 555, c 570, d 585, e 600, f 615, g 630. That last row stays just above
                        // the device header at 635.
                        gfx.DrawString(Get_Translation_Phrase("INL_COEFS", Language), Font_Bold, blackBrush, COLUN1, linha);
                        // Nonlinear 1
                        gfx.DrawString("k1 = " + Transmitter.NonLinear1, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE_v2;
                        // Nonlinear 2
                        gfx.DrawString("k2 = " + Transmitter.NonLinear2, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE_v2;
                        // Nonlinear 3
                        gfx.DrawString("k3 = " + Transmitter.NonLinear3, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE_v2;
                        // Nonlinear 4
                        gfx.DrawString("k4 = " + Transmitter.NonLinear4, Font_Regular, XBrushes.Black, COLUN2, linha);
                        // The wider 20-point step separates the two coefficient groups, while rows
                        // inside a group use 15.
                        linha = linha + LINESPACE;
                        // Temperature Coefs
                        gfx.DrawString(Get_Translation_Phrase("TEMP_COEFS", Language), Font_Bold, blackBrush, COLUN1, linha);
                        // Temperature coef 1
                        gfx.DrawString("a = " + Transmitter.TC1, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 2
                        gfx.DrawString("b = " + Transmitter.TC2, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 3
                        gfx.DrawString("c = " + Transmitter.TC3, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 4
                        gfx.DrawString("d = " + Transmitter.TC4, Font_Regular, XBrushes.Black, COLUN2, linha);
                        // From here on, TC5–TC7 add three rows the first overload does not draw;
                        // each step is 15, keeping g at 630 in the trace above.
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 5
                        gfx.DrawString("e = " + Transmitter.TC5, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 6
                        gfx.DrawString("f  = " + Transmitter.TC6, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 7
                        gfx.DrawString("g = " + Transmitter.TC7, Font_Regular, XBrushes.Black, COLUN2, linha);
                    }


                    // Device Parameters
                    linha = HEADER_DEVICE_Y;
                    // Device header at the same 635 as the first overload.
                    XRect rect_TransmitterDevice = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);
                    gfx.DrawString(Get_Translation_Phrase("DEVICE", Language), Font_Header, XBrushes.White, COLUN1 , rect_TransmitterDevice.Center.Y + 5);
                    // Device rows from 695, 20 points apart, each only when non-null.
                    linha = linha + 60;

                    // ADD Serial Number
                    if (Transmitter.SerialNumber != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("SERIAL_NUMBER", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.SerialNumber, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD FW Version
                    if (Transmitter.FW_Version != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("FW", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.FW_Version, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD HW Vesion
                    if (Transmitter.HW_Version != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("HW", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.HW_Version, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD Date of configuration (Today)
                    if (Transmitter.ConfigurationDate != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("CONFIG_DATE", Language), Font_Bold, blackBrush, COLUN1, linha);
                        gfx.DrawString(Transmitter.ConfigurationDate, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                    }


                    // Save PDF
                    string filePath_generated = Transmitter.FilePath2Save;
                    try
                    {
                        // Same save and error path as the first overload: a failure returns the
                        // exception message and nothing is written.
                        pdfDoc.Save(filePath_generated);
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }
                else
                {
                    MessageBox.Show(f + "don't exist.", "Language File", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    // The missing-language-file message is both shown in a box and returned to the
                    // caller.
                    return f + "don't exist.";
                }

            }
            catch (Exception e)
            {
                // Any earlier exception, such as a null image, becomes the returned message.
                return e.Message;
            }

            // Null means the PDF was written.
            return null;
        }

        /// <summary>
        /// Builds the PT100 report from Transmitter_PT100V2_Report_Struct. The page has the same
        /// background, title and two pictures as the head reports, then three sections: sensor
        /// inputs, an output section with inversion, limits, error and refresh rows, and device
        /// data at 555. It follows the same return contract: null on success, a message otherwise.
        /// </summary>
        public string TransmitterHeadReportPT100V2(Transmitter_PT100V2_Report_Struct Transmitter, System.Drawing.Image ImagePathLayout, System.Drawing.Image ImagePathProduct, System.Drawing.Image ImagePathConnections, string Language)
        {
            // Language file path built the same way as in the other reports, so the same language
            // names apply.
            string f = appPath + "\\Report_" + Language + ".xml";
            try
            {
                if (System.IO.File.Exists(f))
                {
                    PdfDocument pdfDoc = new PdfDocument();

                    // LAYOUT
                    PdfPage page = pdfDoc.AddPage();

                    // PDF CONFIG STYLE
                    XGraphics gfx = XGraphics.FromPdfPage(page);
                    // Running y-position, starting at 195 like the other reports.
                    double linha = IMAGEPRODUCT_Y;

                    // These fonts are created without the explicit Unicode-and-embed options used
                    // by the other reports, so PDFsharp's defaults for encoding and embedding
                    // apply here.
                    XFont Font_Regular = new XFont("Calibri", FONTSIZE, XFontStyleEx.Regular);
                    XFont Font_Bold = new XFont("Calibri", FONTSIZE, XFontStyleEx.Bold);
                    XFont Font_Header = new XFont("Calibri", FONTSIZEHEADER, XFontStyleEx.Bold);
                    XFont Font_Title = new XFont("Calibri", FONTSIZETITLE, XFontStyleEx.Bold);
                    XSolidBrush blackBrush = new XSolidBrush(XBrushes.Black);

                    // CREATES LAYOUT
                    XImage img_layout = FromGdiImage(ImagePathLayout);
                    // Background drawn first, at its natural size.
                    gfx.DrawImage(img_layout, 0, 0);

                     // ADD TITLE 
                    if (Transmitter.Model != null)
                    {
                        // Model title in the centred white band, skipped when null.
                        gfx.DrawString(Transmitter.Model, Font_Title, XBrushes.White, new XRect(0, 95, page.Width, 45), XStringFormats.Center);
                    }

                    XPen pen = new XPen(XColors.Navy);
                    pen.Width = 2;

                    // CREATES LOGOMARK MODEL
                    XRect rectLogomark = new XRect(IMAGEPRODUCT_X, IMAGEPRODUCT_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XRect rectOutline = new XRect(IMAGEPRODUCT_X, IMAGECONNECTIONS_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XImage img_logomark = FromGdiImage(ImagePathProduct);
                    // Product and connection pictures are stretched into the same two rectangles
                    // the other reports use.
                    gfx.DrawImage(img_logomark, rectLogomark);
                    // Connection image (outline)
                    XImage img_outline = FromGdiImage(ImagePathConnections);
                    gfx.DrawImage(img_outline, rectOutline);

                    /// Input Parameters
                    XRect rect_TransmitterIn = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);
                    // Input header text at 215; the sensor rows start at 255.
                    gfx.DrawString(Get_Translation_Phrase("INPUT", Language), Font_Header, XBrushes.White, COLUN1, rect_TransmitterIn.Center.Y + 5);

                    // Styles
                    linha = linha + 60;

                    // ADD SENSOR MODEL descriptor
                    if (Transmitter.SensorType != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("SENSOR_MODEL", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.SensorType, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;
                    }
                    // ADD NUMBER FIOS
                    if (Transmitter.NumberWires != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("WIRES_NUMBER", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.NumberWires, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD WIRES RESISTANCE
                    if (Transmitter.ResistanceOffset != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("WIRES_RESISTANCE", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.ResistanceOffset + " ohm", Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD MIN-MAX TEMPERATURE
                    if ((Transmitter.TempMax != null) && (Transmitter.TempMin != null))
                    {                        gfx.DrawString(Get_Translation_Phrase("INPUT_RANGE", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString("[ " + Transmitter.TempMin + " ;  " + Transmitter.TempMax + " ] " + Transmitter.inputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + COLUN1;                    }

                    // Output Parameters
                    linha = HEADER_OUTPUT_Y;
                    // Output section restarts at the fixed 355, independent of the input rows
                    // above.
                    XRect rect_TransmitterOut = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);
                    // Output header text at 375; rows begin at 415.
                    gfx.DrawString(Get_Translation_Phrase("OUTPUT", Language), Font_Header, XBrushes.White, COLUN1, rect_TransmitterOut.Center.Y + 5);                    
                    // Styles
                    linha = linha + 60;
                    // ADD OUTPUT RANGE
                    if ((Transmitter.CurrMax != null) && (Transmitter.CurrMin != null))
                    {                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_RANGE", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString("[ " + Transmitter.CurrMin + " ; " + Transmitter.CurrMax + " ] " + Transmitter.outputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    
                    // ADD OUTPUT OFFSET
                    if (Transmitter.CurrOffset != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_OFFSET", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.CurrOffset + " " + Transmitter.outputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;
                    }
                    // Inversion
                    gfx.DrawString(Get_Translation_Phrase("OUTPUT_INVERSION", Language), Font_Bold, blackBrush, COLUN1, linha);
                    // Unlike the other rows, inversion is always printed. Trace with range and
                    // offset present: range 415, offset 435, inversion 455, limits 475, error 495
                    // and refresh 515, all above the device header at 555.
                    if (Transmitter.InvertOutput)
                    {
                        gfx.DrawString(Get_Translation_Phrase("INVERTED", Language), Font_Regular, XBrushes.Black, COLUN2, linha);
                    }
                    else
                    {
                        gfx.DrawString(Get_Translation_Phrase("NOT_INVERTED", Language), Font_Regular, XBrushes.Black, COLUN2, linha);
                    }
                    // The step is taken after either inversion label, so the following rows never
                    // overlap it.
                    linha = linha + LINESPACE;
                    // ADD LIMITS
                    if ((Transmitter.CurrLimitDown != null) && (Transmitter.CurrLimitUp != null))
                    {                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_LIMITS", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString("[ " + Transmitter.CurrLimitDown + " ; " + Transmitter.CurrLimitUp + " ] " + Transmitter.outputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD ERROR
                    if ((Transmitter.CurrErrorDown != null) || (Transmitter.CurrErrorUp != null))
                    {                        gfx.DrawString(Get_Translation_Phrase("ERROR", Language), Font_Bold, blackBrush, COLUN1, linha);                        if ((Transmitter.CurrErrorDown != null) && (Transmitter.CurrErrorUp != null))                        {                            gfx.DrawString("[ " + Transmitter.CurrErrorDown + " ]  [ " + Transmitter.CurrErrorUp + " ] " + Transmitter.outputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        }                        else if (Transmitter.CurrErrorDown != null)                        {                            gfx.DrawString("[ " + Transmitter.CurrErrorDown + " ] " + Transmitter.outputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        }                        else if (Transmitter.CurrErrorUp != null)                        {                            gfx.DrawString("[ " + Transmitter.CurrErrorUp + " ] " + Transmitter.outputUnits, Font_Regular, XBrushes.Black, COLUN2, linha);                        }                        linha = linha + LINESPACE;                    }
                    // ADD refresh
                    if (Transmitter.TimeRefresh != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("TIME_REFRESH", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.TimeRefresh+ " ms", Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    
                    // Device Parameters
                    linha = HEADER_DEVICE_Y_PT100;
                    // The device section uses its own PT100 height of 555, because this report has
                    // no coefficient block.
                    XRect rect_TransmitterDevice = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);
                    gfx.DrawString(Get_Translation_Phrase("DEVICE", Language), Font_Header, XBrushes.White, COLUN1 , rect_TransmitterDevice.Center.Y + 5);
                    // Device rows from 615: serial number, firmware, hardware and date, each 20
                    // apart when present.
                    linha = linha + 60;

                    // ADD Serial Number
                    if (Transmitter.SerialNumber != null)
                    {
                        // Serial number is the first device row; when it is null, firmware moves
                        // up to 615.
                        gfx.DrawString(Get_Translation_Phrase("SERIAL_NUMBER", Language), Font_Bold, blackBrush, COLUN1, linha);
                        gfx.DrawString(Transmitter.SerialNumber, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                    }
                    // ADD FW Version
                    if (Transmitter.FW_Version != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("FW", Language), Font_Bold, blackBrush, COLUN1, linha);
                        gfx.DrawString(Transmitter.FW_Version, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                    }
                    // ADD HW Vesion
                    if (Transmitter.HW_Version != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("HW", Language), Font_Bold, blackBrush, COLUN1, linha);
                        gfx.DrawString(Transmitter.HW_Version, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                    }
                    // ADD Date of configuration (Today)
                    if (Transmitter.ConfigurationDate != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("CONFIG_DATE", Language), Font_Bold, blackBrush, COLUN1, linha);
                        gfx.DrawString(Transmitter.ConfigurationDate, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                    }


                    // Save PDF
                    string filePath_generated = Transmitter.FilePath2Save;
                    try
                    {
                        // Writes to FilePath2Save, and any error text is returned instead of
                        // thrown.
                        pdfDoc.Save(filePath_generated);
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }
                else
                {
                    MessageBox.Show(f + "don't exist.", "Language File", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    // Returned after the message box, so callers can log the missing file.
                    return f + "don't exist.";
                }

            }
            catch (Exception e)
            {
                // Outer catch for any failure before the save.
                return e.Message;
            }

            // Null signals a saved file.
            return null;
        }

        

        /**
        * 
        * TransmitterModbusReport
        * 
        * Description
        * Save PDF Report for the Head Transmitter with Modbus version.
        * Data is structued in the TransmitterMB_Report_Struct
        * @input Transmitter - structure with all sensor information
        **/
        public string TransmitterModbusReport(TransmitterMB_Report_Struct Transmitter, System.Drawing.Image ImagePathLayout, System.Drawing.Image ImagePathProduct, System.Drawing.Image ImagePathConnections, string Language)
        {
            // Modbus report builder. The page sets the configuration rows from 245, a coefficient
            // block whose layout depends on the firmware version, Modbus parameters at 545 and
            // device data at 670. It shares the language file rule and the null-on-success return
            // contract with the other report methods.
            string f = appPath + "\\Report_" + Language + ".xml";
            try
            {
                // Only existence is checked; each label is then looked up separately in the file.
                if (System.IO.File.Exists(f))
                {
                    PdfDocument pdfDoc = new PdfDocument();

                    // LAYOUT
                    PdfPage page = pdfDoc.AddPage();
                    
                    // PDF CONFIG STYLE
                    XGraphics gfx = XGraphics.FromPdfPage(page);
                    // Running y-position, starting at 195 beside the product picture.
                    double linha = IMAGEPRODUCT_Y;

                    // Embedded Unicode font options, as in the head reports.
                    XPdfFontOptions options = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always);
                    XFont Font_Regular = new XFont("Arial Unicode MS", FONTSIZE, XFontStyleEx.Regular, options);
                    XFont Font_Bold = new XFont("Arial Unicode MS", FONTSIZE, XFontStyleEx.Bold, options);
                    XFont Font_Header = new XFont("Arial Unicode MS", FONTSIZEHEADER, XFontStyleEx.Bold, options);
                    XFont Font_Title = new XFont("Arial Unicode MS", FONTSIZETITLE, XFontStyleEx.Bold, options);
                    XSolidBrush blackBrush = new XSolidBrush(XBrushes.Black);

                    // CREATES LAYOUT
                    XImage img_layout = FromGdiImage(ImagePathLayout);
                    // Background first, so later drawing covers it.
                    gfx.DrawImage(img_layout, 0, 0);

                    // ADD TITLE 
                    if (Transmitter.Transmitter_Model != null)
                    {
                        // Title comes from Transmitter_Model rather than a Model field.
                        gfx.DrawString(Transmitter.Transmitter_Model, Font_Title, XBrushes.White, new XRect(0, 95, page.Width, 45), XStringFormats.Center);
                    }

                    XPen pen = new XPen(XColors.Navy);
                    pen.Width = 2;

                    // CREATES LOGOMARK MODEL
                    XRect rectLogomark = new XRect(IMAGEPRODUCT_X, IMAGEPRODUCT_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XRect rectOutline = new XRect(IMAGEPRODUCT_X, IMAGECONNECTIONS_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XImage img_logomark = FromGdiImage(ImagePathProduct);
                    // Same picture rectangles as the other reports.
                    gfx.DrawImage(img_logomark, rectLogomark);
                    // Connection image (outline)
                    XImage img_outline = FromGdiImage(ImagePathConnections);
                    gfx.DrawImage(img_outline, rectOutline);

                    // Config Parameters
                    XRect rect_TransmitterConfig = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);
                    // This report's first section uses the DEVICE_CONFIGURATION label. Its text
                    // sits at 215, and the rows after the 50-point gap start at 245.
                    gfx.DrawString(Get_Translation_Phrase("DEVICE_CONFIGURATION", Language), Font_Header, XBrushes.White, COLUN1 , rect_TransmitterConfig.Center.Y + 5);

                    // Styles
                    linha = linha + 50;
                    
                    // ADD CONFIG DESCRIPTION 
                    if (Transmitter.String_ID != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("SERIAL_NUMBER", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.String_ID, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD SENSOR MODEL
                    if (Transmitter.Sensor_Model != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("SENSOR_MODEL", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.Sensor_Model, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD SENSITIVITY
                    if (Transmitter.SensorSensivity != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("SENSITIVITY", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.SensorSensivity + Get_Translation_Phrase("SENSITIVITY_UNITS", Language), Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD MIN IRRADIANCE
                    if (Transmitter.MinimumSensorVal != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("IRRADIANCE_MIN", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.MinimumSensorVal + Get_Translation_Phrase("IRRADIANCE_UNITS", Language), Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD MAX IRRADIANCE
                    if (Transmitter.MaximumSensorVal != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("IRRADIANCE_MAX", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.MaximumSensorVal + Get_Translation_Phrase("IRRADIANCE_UNITS", Language), Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD FAST VS AVERAGE
                    if (Transmitter.Aquisition_Mode != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("ACQUISITION_MODE", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.Aquisition_Mode, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD Kelvin Grad VS CELSIUS
                    if (Transmitter.Temp_Format != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("TEMP_FORMAT", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.Temp_Format, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD COEFS (INL AND TEMP)
                    if (!string.IsNullOrEmpty(Transmitter.FW_Version) && Transmitter.FW_Version[0] == '1')
                    {   // Old firmware
                        // Coefs
                        gfx.DrawString(Get_Translation_Phrase("INL_COEFS", Language), Font_Bold, blackBrush, COLUN1, linha);
                        // Nonlinear 1
                        if (Transmitter.NonLinear_coef1 != null)
                        {                            gfx.DrawString("k1 = " + Transmitter.NonLinear_coef1, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        // Layout used when the firmware text starts with '1'. With all six
                        // configuration rows present they occupy 245–345, so the label and k1 are
                        // at 365, then k2 385, k3 405 and k4 425. The temperature label and a
                        // follow at 445, then b 465, c 485 and d 505, all above the Modbus header
                        // at 545.
                        linha = linha + LINESPACE;
                        // Nonlinear 2
                        if (Transmitter.NonLinear_coef2 != null)
                        {                            gfx.DrawString("k2 = " + Transmitter.NonLinear_coef2, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE;
                        // Nonlinear 3
                        if (Transmitter.NonLinear_coef3 != null)
                        {                            gfx.DrawString("k3 = " + Transmitter.NonLinear_coef3, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE;
                        // Nonlinear 4
                        if (Transmitter.NonLinear_coef4 != null)
                        {                            gfx.DrawString("k4 = " + Transmitter.NonLinear_coef4, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE;
                        // Temperature Coefs
                        gfx.DrawString(Get_Translation_Phrase("TEMP_COEFS", Language), Font_Bold, blackBrush, COLUN1, linha);
                        // Temperature coef 1
                        if (Transmitter.TC_coef1 != null)
                        {
                            gfx.DrawString("a = " + Transmitter.TC_coef1, Font_Regular, XBrushes.Black, COLUN2, linha);
                        }
                        linha = linha + LINESPACE;
                        // Temperature coef 2
                        if (Transmitter.TC_coef2 != null)
                        {                            gfx.DrawString("b = " + Transmitter.TC_coef2, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE;
                        // Temperature coef 3
                        if (Transmitter.TC_coef3 != null)
                        {                            gfx.DrawString("c = " + Transmitter.TC_coef3, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE;
                        // Temperature coef 4
                        if (Transmitter.TC_coef4 != null)
                        {                            gfx.DrawString("d = " + Transmitter.TC_coef4, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                    }
                    else
                    {
                        // Coefs
                        gfx.DrawString(Get_Translation_Phrase("INL_COEFS", Language), Font_Bold, blackBrush, COLUN1, linha);
                        // Nonlinear 1
                        if (Transmitter.NonLinear_coef1 != null)
                        {                            gfx.DrawString("k1 = " + Transmitter.NonLinear_coef1, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        // Layout for every other firmware value, including null or empty. With six
                        // configuration rows, k1 is at 365, then k2 380, k3 395, k4 410, and the
                        // temperature label with a at 425. The rest follow at b 440, c 455, d 470,
                        // e 485, f 500 and g 515.
                        linha = linha + LINESPACE_v2;
                        // Nonlinear 2
                        if (Transmitter.NonLinear_coef2 != null)
                        {                            gfx.DrawString("k2 = " + Transmitter.NonLinear_coef2, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE_v2;
                        // Nonlinear 3
                        if (Transmitter.NonLinear_coef3 != null)
                        {                            gfx.DrawString("k3 = " + Transmitter.NonLinear_coef3, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE_v2;
                        // Nonlinear 4
                        if (Transmitter.NonLinear_coef4 != null)
                        {                            gfx.DrawString("k4 = " + Transmitter.NonLinear_coef4, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        // Here the step into the temperature group stays at 15, unlike the head
                        // report overload, which uses 20 at this point.
                        linha = linha + LINESPACE_v2;
                        // Temperature Coefs
                        gfx.DrawString(Get_Translation_Phrase("TEMP_COEFS", Language), Font_Bold, blackBrush, COLUN1, linha);
                        // Temperature coef 1
                        if (Transmitter.TC_coef1 != null)
                        {                            gfx.DrawString("a = " + Transmitter.TC_coef1, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 2
                        if (Transmitter.TC_coef2 != null)
                        {                            gfx.DrawString("b = " + Transmitter.TC_coef2, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 3
                        if (Transmitter.TC_coef3 != null)
                        {                            gfx.DrawString("c = " + Transmitter.TC_coef3, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 4
                        if (Transmitter.TC_coef4 != null)
                        {                            gfx.DrawString("d = " + Transmitter.TC_coef4, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        // Rows for TC_coef5–TC_coef7 exist only in this branch. The
                        // first-character test above decides whether they appear at all.
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 5
                        if (Transmitter.TC_coef5 != null)
                        {                            gfx.DrawString("e = " + Transmitter.TC_coef5, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 6
                        if (Transmitter.TC_coef6 != null)
                        {                            gfx.DrawString("f = " + Transmitter.TC_coef6, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                        linha = linha + LINESPACE_v2;
                        // Temperature coef 7
                        if (Transmitter.TC_coef7 != null)
                        {                            gfx.DrawString("g = " + Transmitter.TC_coef7, Font_Regular, XBrushes.Black, COLUN2, linha);                        }
                    }
                    
                    // MODBUS Parameters
                    linha = HEADER_MODBUS_Y;
                    // Modbus section at a fixed 545 regardless of the coefficient branch taken.
                    // Its header text sits at 565.
                    XRect rect_TransmitterModbus = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);
                    gfx.DrawString(Get_Translation_Phrase("MODBUS_CONFIGURATION", Language), Font_Header, XBrushes.White, COLUN1 , rect_TransmitterModbus.Center.Y + 5);
                    // Modbus rows start at 595, 20 apart: address, baud rate, parity, each when
                    // non-null.
                    linha = linha + 50;

                    // ADD MODBUD ID
                    if (Transmitter.Modbus_ID != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("MODBUS_ID", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.Modbus_ID, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD BaudRate
                    if (Transmitter.Modbus_Baudrate != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("MODBUS_BAUDRATE", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.Modbus_Baudrate, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD Parity
                    if (Transmitter.Modbus_Parity != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("MODBUS_PARITY", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.Modbus_Parity, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    
                    // Device Parameters
                    linha = HEADER_DEVICE_MODBUS_Y;
                    // Device section at 670, with its header text at 690.
                    XRect rect_TransmitterDevice = new XRect(0, linha, HEADER_WIDTH, HEADER_HEIGHT);
                    gfx.DrawString(Get_Translation_Phrase("DEVICE", Language), Font_Header, XBrushes.White, COLUN1 , rect_TransmitterDevice.Center.Y + 5);
                    // Device rows start at 720. This report prints no serial number here, because
                    // String_ID was already printed in the configuration section.
                    linha = linha + 50;

                    // ADD FW Version
                    if (Transmitter.FW_Version != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("FW", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.FW_Version, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD HW Vesion
                    if (Transmitter.HW_Version != null)
                    {                        gfx.DrawString(Get_Translation_Phrase("HW", Language), Font_Bold, blackBrush, COLUN1, linha);                        gfx.DrawString(Transmitter.HW_Version, Font_Regular, XBrushes.Black, COLUN2, linha);                        linha = linha + LINESPACE;                    }
                    // ADD Date of configuration (Today)
                    if (Transmitter.ConfigurationDate != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("CONFIG_DATE", Language), Font_Bold, blackBrush, COLUN1, linha);
                        gfx.DrawString(Transmitter.ConfigurationDate, Font_Regular, XBrushes.Black, COLUN2, linha);
                        linha = linha + LINESPACE;
                    }


                    // Save PDF
                    string filePath_generated = Transmitter.FilePath2Save;
                    try
                    {
                        // Writes to FilePath2Save; any failure returns its message.
                        pdfDoc.Save(filePath_generated);
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }
                else
                {
                    MessageBox.Show(f + "don't exist.", "Language File", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    // Missing language file: the same text goes to a message box and back to the
                    // caller.
                    return f + "don't exist.";
                }

            }
            catch (Exception e)
            {
                // Catches failures before the save, such as a null image.
                return e.Message;
            }

            // Null signals success, as in the other report methods.
            return null;
        }

        /// <summary>
        /// Writes the English label file unless one already carries the current product version. A
        /// matching VERSION returns at once. A mismatch, a missing VERSION or an unreadable file
        /// deletes it and builds it again. Errors, including a failed delete, show a message box
        /// instead of throwing. Element names are the keys Get_Translation_Phrase searches for.
        /// </summary>
        public void Create_English_Language()
        {
            try
            {
                // A file that does not exist skips the version check and goes straight to being
                // created.
                if (System.IO.File.Exists(English_File_path))
                {
                    // File exist. Is the same version? 
                    if (AssemblyVersion == Get_Version_File(English_File_path))
                        return;
                    else
                        System.IO.File.Delete(English_File_path);
                }

                // Built entirely in memory and written once at the end, so an exception before the
                // save leaves no new file behind.
                System.Xml.XmlDocument xmlDoc = new XmlDocument();

                // Create Doc
                System.Xml.XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                // The declaration node must come before the root element, so the order of these
                // two appends matters.
                xmlDoc.AppendChild(docNode);

                // Create ROOT element
                System.Xml.XmlNode ROOT_Element = xmlDoc.CreateElement("ROOT");
                // Every label is a direct child of this root. Get_Translation_Phrase only scans
                // direct children, so labels must not be nested deeper.
                xmlDoc.AppendChild(ROOT_Element);

                // VERSION
                System.Xml.XmlNode VERSION = xmlDoc.CreateElement("VERSION");
                // The stored version is what the next start compares against AssemblyVersion to
                // decide whether to rewrite this file.
                VERSION.InnerText = AssemblyVersion;
                ROOT_Element.AppendChild(VERSION);

                // INPUT
                System.Xml.XmlNode INPUT = xmlDoc.CreateElement("INPUT");
                INPUT.InnerText = "Input";
                ROOT_Element.AppendChild(INPUT);

                // SENSOR MODEL
                System.Xml.XmlNode SENSOR_MODEL = xmlDoc.CreateElement("SENSOR_MODEL");
                // Labels end with ": " because the value is drawn separately at x 190. The
                // trailing space only affects how the label's own text ends.
                SENSOR_MODEL.InnerText = "Sensor Model: ";      // Sensor Model
                ROOT_Element.AppendChild(SENSOR_MODEL);

                // SENSITIVITY
                System.Xml.XmlNode SENSITIVITY = xmlDoc.CreateElement("SENSITIVITY");
                SENSITIVITY.InnerText = "Sensitivity: ";      // Sensitivity
                ROOT_Element.AppendChild(SENSITIVITY);

                // SENSITIVITY UNITS
                System.Xml.XmlNode SENSITIVITY_UNITS = xmlDoc.CreateElement("SENSITIVITY_UNITS");
                // Concatenated directly after the sensitivity value, hence the leading space. For
                // example, a Sensitivity of "7.5" prints as "7.5 uV/W/m² ".
                SENSITIVITY_UNITS.InnerText = " uV/W/m² ";      // Sensitivity
                ROOT_Element.AppendChild(SENSITIVITY_UNITS);

                // INPUT RANGE
                System.Xml.XmlNode INPUT_RANGE = xmlDoc.CreateElement("INPUT_RANGE");
                INPUT_RANGE.InnerText = "Input Range: ";      // INPUT RANGE
                ROOT_Element.AppendChild(INPUT_RANGE);

                // OUTPUT 
                System.Xml.XmlNode OUTPUT = xmlDoc.CreateElement("OUTPUT");
                OUTPUT.InnerText = "Output";
                ROOT_Element.AppendChild(OUTPUT);

                // OUTPUT RANGE
                System.Xml.XmlNode OUTPUT_RANGE = xmlDoc.CreateElement("OUTPUT_RANGE");
                // The text printed next to the output range row in English reports. Changing it
                // here takes effect only after the file is rewritten, which happens when the
                // product version changes or the file is removed.
                OUTPUT_RANGE.InnerText = "Ouput Range: ";
                ROOT_Element.AppendChild(OUTPUT_RANGE);

                // OUTPUT OFFSET
                System.Xml.XmlNode OUTPUT_OFFSET = xmlDoc.CreateElement("OUTPUT_OFFSET");
                OUTPUT_OFFSET.InnerText = "Ouput Offset: ";
                ROOT_Element.AppendChild(OUTPUT_OFFSET);

                // EQUATION
                System.Xml.XmlNode EQUATION = xmlDoc.CreateElement("EQUATION");
                EQUATION.InnerText = "Equation: ";      // EQUATION
                ROOT_Element.AppendChild(EQUATION);

                // IXSAVIO_EQUATION_I
                System.Xml.XmlNode IXSAVIO_EQUATION_I = xmlDoc.CreateElement("IXSAVIO_EQUATION_I");
                IXSAVIO_EQUATION_I.InnerText = "I(E) = E/S  [W/m²]";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_I);

                // IXSAVIO_EQUATION_ITC
                System.Xml.XmlNode IXSAVIO_EQUATION_ITC = xmlDoc.CreateElement("IXSAVIO_EQUATION_ITC");
                IXSAVIO_EQUATION_ITC.InnerText = "ITC(T) = I(E)/TC1(T) ";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_ITC);

                // IXSAVIO_EQUATION_INL
                System.Xml.XmlNode IXSAVIO_EQUATION_INL = xmlDoc.CreateElement("IXSAVIO_EQUATION_INL");
                IXSAVIO_EQUATION_INL.InnerText = "INL(E,S) = I(E)/NL1(E,S)";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_INL);

                // IXSAVIO_EQUATION_INLT
                System.Xml.XmlNode IXSAVIO_EQUATION_INLT = xmlDoc.CreateElement("IXSAVIO_EQUATION_INLT");
                IXSAVIO_EQUATION_INLT.InnerText = "INLTC(E,S) = INL(E,S)/TC1(T)";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_INLT);

                // NON LINEARITY
                System.Xml.XmlNode INL_COEFS = xmlDoc.CreateElement("INL_COEFS");
                // Label for the nonlinear coefficient group. It is drawn on the same row as k1, at
                // the label column.
                INL_COEFS.InnerText = "INL Coefs: ";
                ROOT_Element.AppendChild(INL_COEFS);

                // TEMPERATURE
                System.Xml.XmlNode TEMP_COEFS = xmlDoc.CreateElement("TEMP_COEFS");
                // Label for the temperature coefficient group. It shares its row with coefficient
                // a.
                TEMP_COEFS.InnerText = "Temperature Coefs: ";
                ROOT_Element.AppendChild(TEMP_COEFS);

                // SERIAL NUMBER
                System.Xml.XmlNode SERIAL_NUMBER = xmlDoc.CreateElement("SERIAL_NUMBER");
                // Also used by the Modbus report for its String_ID row.
                SERIAL_NUMBER.InnerText = "Serial Number: ";
                ROOT_Element.AppendChild(SERIAL_NUMBER);

                // FW
                System.Xml.XmlNode FW = xmlDoc.CreateElement("FW");
                FW.InnerText = "Firmware Version: ";
                ROOT_Element.AppendChild(FW);

                // HW
                System.Xml.XmlNode HW = xmlDoc.CreateElement("HW");
                HW.InnerText = "Hardware Version: ";
                ROOT_Element.AppendChild(HW);
                // CONFIG_DATE
                System.Xml.XmlNode CONFIG_DATE = xmlDoc.CreateElement("CONFIG_DATE");
                CONFIG_DATE.InnerText = "Configuration Date: ";
                ROOT_Element.AppendChild(CONFIG_DATE);

                // DEVICE_CONFIGURATION
                System.Xml.XmlNode DEVICE_CONFIGURATION = xmlDoc.CreateElement("DEVICE_CONFIGURATION");
                // Header of the Modbus report's first section, drawn in white at header size.
                DEVICE_CONFIGURATION.InnerText = "Device Configuration";
                ROOT_Element.AppendChild(DEVICE_CONFIGURATION);

                // MODBUS_CONFIGURATION
                System.Xml.XmlNode MODBUS_CONFIGURATION = xmlDoc.CreateElement("MODBUS_CONFIGURATION");
                // Header of the Modbus report's second section.
                MODBUS_CONFIGURATION.InnerText = "Modbus Configuration";
                ROOT_Element.AppendChild(MODBUS_CONFIGURATION);

                // IRRADIANCE_MIN
                System.Xml.XmlNode IRRADIANCE_MIN = xmlDoc.CreateElement("IRRADIANCE_MIN");
                IRRADIANCE_MIN.InnerText = "Irradiance Min: ";
                ROOT_Element.AppendChild(IRRADIANCE_MIN);

                // IRRADIANCE_MAX
                System.Xml.XmlNode IRRADIANCE_MAX = xmlDoc.CreateElement("IRRADIANCE_MAX");
                IRRADIANCE_MAX.InnerText = "Irradiance Max: ";
                ROOT_Element.AppendChild(IRRADIANCE_MAX);

                // IRRADIANCE_UNITS
                System.Xml.XmlNode IRRADIANCE_UNITS = xmlDoc.CreateElement("IRRADIANCE_UNITS");
                // Appended directly to the minimum and maximum sensor values; for example, "1500"
                // becomes "1500 W/m²".
                IRRADIANCE_UNITS.InnerText = " W/m²";
                ROOT_Element.AppendChild(IRRADIANCE_UNITS);

                // ACQUISITION_MODE
                System.Xml.XmlNode ACQ_MODE = xmlDoc.CreateElement("ACQUISITION_MODE");
                ACQ_MODE.InnerText = "Acquisition Mode: ";      // ACQUISITION_MODE
                ROOT_Element.AppendChild(ACQ_MODE);

                // TEMP_FORMAT
                System.Xml.XmlNode TEMP_FORMAT_CMD = xmlDoc.CreateElement("TEMP_FORMAT");
                TEMP_FORMAT_CMD.InnerText = "Temperature Format: ";      // TEMP_FORMAT
                ROOT_Element.AppendChild(TEMP_FORMAT_CMD);

                // MODBUS_ID
                System.Xml.XmlNode MODBUS_ID = xmlDoc.CreateElement("MODBUS_ID");
                // Label for the Modbus address row; the matching struct field is Modbus_ID.
                MODBUS_ID.InnerText = "Address: ";      // MODBUS_ID
                ROOT_Element.AppendChild(MODBUS_ID);

                // MODBUS_BAUDRATE
                System.Xml.XmlNode MODBUS_BAUDRATE = xmlDoc.CreateElement("MODBUS_BAUDRATE");
                MODBUS_BAUDRATE.InnerText = "Baudrate: ";      // MODBUS_BAUDRATE
                ROOT_Element.AppendChild(MODBUS_BAUDRATE);

                // MODBUS_PARITY
                System.Xml.XmlNode MODBUS_PARITY = xmlDoc.CreateElement("MODBUS_PARITY");
                MODBUS_PARITY.InnerText = "Parity: ";      // MODBUS_PARITY
                ROOT_Element.AppendChild(MODBUS_PARITY);
                
                // WIRES_NUMBER
                System.Xml.XmlNode WIRES_NUMBER = xmlDoc.CreateElement("WIRES_NUMBER");
                WIRES_NUMBER.InnerText = "Wires Number: ";      // WIRES_NUMBER
                ROOT_Element.AppendChild(WIRES_NUMBER);
                
                // WIRES_RESISTANCE
                System.Xml.XmlNode WIRES_RESISTANCE = xmlDoc.CreateElement("WIRES_RESISTANCE");
                WIRES_RESISTANCE.InnerText = "Wires Resistance: ";      // WIRES_RESISTANCE
                ROOT_Element.AppendChild(WIRES_RESISTANCE);
                
                // OUTPUT_INVERSION
                System.Xml.XmlNode OUTPUT_INVERSION = xmlDoc.CreateElement("OUTPUT_INVERSION");
                // Used by the PT100 report's always-printed inversion row, together with one of
                // the two labels that follow.
                OUTPUT_INVERSION.InnerText = "Output Inversion: ";      // OUTPUT_INVERSION
                ROOT_Element.AppendChild(OUTPUT_INVERSION);
                
                // INVERTED
                System.Xml.XmlNode INVERTED = xmlDoc.CreateElement("INVERTED");
                INVERTED.InnerText = "Inverted";      // INVERTED
                ROOT_Element.AppendChild(INVERTED);
                
                // NOT_INVERTED
                System.Xml.XmlNode NOT_INVERTED = xmlDoc.CreateElement("NOT_INVERTED");
                NOT_INVERTED.InnerText = "Not Inverted";      // NOT_INVERTED
                ROOT_Element.AppendChild(NOT_INVERTED);
                
                // OUTPUT_LIMITS
                System.Xml.XmlNode OUTPUT_LIMITS = xmlDoc.CreateElement("OUTPUT_LIMITS");
                OUTPUT_LIMITS.InnerText = "Ouput Limits: ";      // OUTPUT_LIMITS
                ROOT_Element.AppendChild(OUTPUT_LIMITS);
                
                // ERROR
                System.Xml.XmlNode ERROR = xmlDoc.CreateElement("ERROR");
                // Label for the PT100 error row, which appears when either error current is set.
                ERROR.InnerText = "Error: ";      // ERROR
                ROOT_Element.AppendChild(ERROR);
                
                // DEVICE
                System.Xml.XmlNode DEVICE = xmlDoc.CreateElement("DEVICE");
                // Header text for the device section in every report.
                DEVICE.InnerText = "Device";      // DEVICE
                ROOT_Element.AppendChild(DEVICE);

                // TIME_REFRESH
                System.Xml.XmlNode TIME_REFRESH = xmlDoc.CreateElement("TIME_REFRESH");
                // Label for the PT100 refresh row, whose value gets " ms" appended by the report.
                TIME_REFRESH.InnerText = "Time Refresh: ";      // TIME_REFRESH
                ROOT_Element.AppendChild(TIME_REFRESH);

                // DESCRIPTOR
                System.Xml.XmlNode DESCRIPTOR = xmlDoc.CreateElement("DESCRIPTOR");
                DESCRIPTOR.InnerText = "Descriptor: ";      // DESCRIPTOR
                ROOT_Element.AppendChild(DESCRIPTOR);

                // Saves to the English path; a write failure is caught below and shown, and the
                // method returns normally.
                xmlDoc.Save(English_File_path);
            }
            catch (Exception e)
            {
                // Shown instead of rethrown, so a constructor call that fails here still
                // completes, and the missing file is only noticed later when a report checks for
                // it.
                MessageBox.Show(e.Message, "Creating Report English Language File", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Portuguese counterpart of Create_English_Language, with the same version check,
        /// delete-and-rewrite rule and error handling. Lookups go by element name, so the order of
        /// elements here does not have to match the English file.
        /// </summary>
        public void Create_Portugese_Language()
        {
            try
            {
                // A missing file skips the comparison and is created below.
                if (System.IO.File.Exists(Portugues_File_path))
                {
                    // File exist. Is the same version? 
                    if (AssemblyVersion == Get_Version_File(Portugues_File_path))
                        return;
                    else
                        System.IO.File.Delete(Portugues_File_path);
                }

                // The document is built in memory; only the final save touches the disk.
                System.Xml.XmlDocument xmlDoc = new XmlDocument();

                // Create Doc
                System.Xml.XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(docNode);

                // Create ROOT element
                System.Xml.XmlNode ROOT_Element = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(ROOT_Element);

                // VERSION
                System.Xml.XmlNode VERSION = xmlDoc.CreateElement("VERSION");
                // Same version stamp as the other language files, taken from the running assembly.
                VERSION.InnerText = AssemblyVersion;
                ROOT_Element.AppendChild(VERSION);

                // INPUT
                System.Xml.XmlNode INPUT = xmlDoc.CreateElement("INPUT");
                INPUT.InnerText = "Entrada";
                ROOT_Element.AppendChild(INPUT);

                // SENSOR MODEL
                System.Xml.XmlNode SENSOR_MODEL = xmlDoc.CreateElement("SENSOR_MODEL");
                SENSOR_MODEL.InnerText = "Modelo do Sensor: ";      // Sensor Model
                ROOT_Element.AppendChild(SENSOR_MODEL);

                // SENSITIVITY
                System.Xml.XmlNode SENSITIVITY = xmlDoc.CreateElement("SENSITIVITY");
                SENSITIVITY.InnerText = "Sensibilidade: ";      // Sensitivity
                ROOT_Element.AppendChild(SENSITIVITY);

                // SENSITIVITY UNITS
                System.Xml.XmlNode SENSITIVITY_UNITS = xmlDoc.CreateElement("SENSITIVITY_UNITS");
                // Unit text is identical across languages, with a leading space for direct
                // concatenation after the value.
                SENSITIVITY_UNITS.InnerText = " uV/W/m² ";      // Sensitivity
                ROOT_Element.AppendChild(SENSITIVITY_UNITS);

                // INPUT RANGE
                System.Xml.XmlNode INPUT_RANGE = xmlDoc.CreateElement("INPUT_RANGE");
                INPUT_RANGE.InnerText = "Gama de entrada: ";      // INPUT RANGE
                ROOT_Element.AppendChild(INPUT_RANGE);

                // OUTPUT 
                System.Xml.XmlNode OUTPUT = xmlDoc.CreateElement("OUTPUT");
                OUTPUT.InnerText = "Saída";
                ROOT_Element.AppendChild(OUTPUT);

                // OUTPUT RANGE
                System.Xml.XmlNode OUTPUT_RANGE = xmlDoc.CreateElement("OUTPUT_RANGE");
                OUTPUT_RANGE.InnerText = "Gama de Saída: ";
                ROOT_Element.AppendChild(OUTPUT_RANGE);

                // OUTPUT OFFSET
                System.Xml.XmlNode OUTPUT_OFFSET = xmlDoc.CreateElement("OUTPUT_OFFSET");
                OUTPUT_OFFSET.InnerText = "Offset de Saída: ";
                ROOT_Element.AppendChild(OUTPUT_OFFSET);

                // EQUATION
                System.Xml.XmlNode EQUATION = xmlDoc.CreateElement("EQUATION");
                EQUATION.InnerText = "Equação: ";      // EQUATION
                ROOT_Element.AppendChild(EQUATION);

                System.Xml.XmlNode IXSAVIO_EQUATION_I = xmlDoc.CreateElement("IXSAVIO_EQUATION_I");
                IXSAVIO_EQUATION_I.InnerText = "I(E) = E/S  [W/m²]";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_I);

                System.Xml.XmlNode IXSAVIO_EQUATION_ITC = xmlDoc.CreateElement("IXSAVIO_EQUATION_ITC");
                IXSAVIO_EQUATION_ITC.InnerText = "ITC(T) = I(E)/TC1(T) ";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_ITC);

                System.Xml.XmlNode IXSAVIO_EQUATION_INL = xmlDoc.CreateElement("IXSAVIO_EQUATION_INL");
                IXSAVIO_EQUATION_INL.InnerText = "INL(E,S) = I(E)/NL1(E,S)";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_INL);

                System.Xml.XmlNode IXSAVIO_EQUATION_INLT = xmlDoc.CreateElement("IXSAVIO_EQUATION_INLT");
                IXSAVIO_EQUATION_INLT.InnerText = "INLTC(E,S) = INL(E,S)/TC1(T)";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_INLT);

                // NON LINEARITY
                System.Xml.XmlNode INL_COEFS = xmlDoc.CreateElement("INL_COEFS");
                INL_COEFS.InnerText = "Coef. não-Linearidade: ";
                ROOT_Element.AppendChild(INL_COEFS);

                // TEMPERATURE
                System.Xml.XmlNode TEMP_COEFS = xmlDoc.CreateElement("TEMP_COEFS");
                TEMP_COEFS.InnerText = "Coef. Temperatura: ";
                ROOT_Element.AppendChild(TEMP_COEFS);

                // DEVICE
                System.Xml.XmlNode DEVICE = xmlDoc.CreateElement("DEVICE");
                // DEVICE sits earlier in this file than in the English one; lookup by name makes
                // the position irrelevant.
                DEVICE.InnerText = "Dispositivo";
                ROOT_Element.AppendChild(DEVICE);

                // SERIAL NUMBER
                System.Xml.XmlNode SERIAL_NUMBER = xmlDoc.CreateElement("SERIAL_NUMBER");
                // Also the label for the Modbus report's String_ID row.
                SERIAL_NUMBER.InnerText = "Número de Série: ";
                ROOT_Element.AppendChild(SERIAL_NUMBER);

                // FW
                System.Xml.XmlNode FW = xmlDoc.CreateElement("FW");
                FW.InnerText = "Versão de Firmware: ";
                ROOT_Element.AppendChild(FW);

                // HW
                System.Xml.XmlNode HW = xmlDoc.CreateElement("HW");
                HW.InnerText = "Versão de Hardware: ";
                ROOT_Element.AppendChild(HW);
                // CONFIG_DATE
                System.Xml.XmlNode CONFIG_DATE = xmlDoc.CreateElement("CONFIG_DATE");
                CONFIG_DATE.InnerText = "Data de Configuração: ";
                ROOT_Element.AppendChild(CONFIG_DATE);


                // DEVICE_CONFIGURATION
                System.Xml.XmlNode DEVICE_CONFIGURATION = xmlDoc.CreateElement("DEVICE_CONFIGURATION");
                DEVICE_CONFIGURATION.InnerText = "Configurações do dispositivo";
                ROOT_Element.AppendChild(DEVICE_CONFIGURATION);

                // MODBUS_CONFIGURATION
                System.Xml.XmlNode MODBUS_CONFIGURATION = xmlDoc.CreateElement("MODBUS_CONFIGURATION");
                MODBUS_CONFIGURATION.InnerText = "Configurações Modbus";
                ROOT_Element.AppendChild(MODBUS_CONFIGURATION);


                // IRRADIANCE_MIN
                System.Xml.XmlNode IRRADIANCE_MIN = xmlDoc.CreateElement("IRRADIANCE_MIN");
                IRRADIANCE_MIN.InnerText = "Irradiância Mín.: ";
                ROOT_Element.AppendChild(IRRADIANCE_MIN);

                // IRRADIANCE_MAX
                System.Xml.XmlNode IRRADIANCE_MAX = xmlDoc.CreateElement("IRRADIANCE_MAX");
                IRRADIANCE_MAX.InnerText = "Irradiância Máx.: ";
                ROOT_Element.AppendChild(IRRADIANCE_MAX);

                // IRRADIANCE_UNITS
                System.Xml.XmlNode IRRADIANCE_UNITS = xmlDoc.CreateElement("IRRADIANCE_UNITS");
                // Appended directly to the irradiance values, as in the English file.
                IRRADIANCE_UNITS.InnerText = " W/m²";
                ROOT_Element.AppendChild(IRRADIANCE_UNITS);

                // ACQUISITION_MODE
                System.Xml.XmlNode ACQ_MODE = xmlDoc.CreateElement("ACQUISITION_MODE");
                ACQ_MODE.InnerText = "Modo Aquisição: ";      // ACQUISITION_MODE
                ROOT_Element.AppendChild(ACQ_MODE);

                // TEMP_FORMAT
                System.Xml.XmlNode TEMP_FORMAT = xmlDoc.CreateElement("TEMP_FORMAT");
                TEMP_FORMAT.InnerText = "Formato Temperatura: ";      // TEMP_FORMAT
                ROOT_Element.AppendChild(TEMP_FORMAT);

                // MODBUS_ID
                System.Xml.XmlNode MODBUS_ID = xmlDoc.CreateElement("MODBUS_ID");
                MODBUS_ID.InnerText = "Endereço: ";      // MODBUS_ID
                ROOT_Element.AppendChild(MODBUS_ID);

                // MODBUS_BAUDRATE
                System.Xml.XmlNode MODBUS_BAUDRATE = xmlDoc.CreateElement("MODBUS_BAUDRATE");
                MODBUS_BAUDRATE.InnerText = "Baudrate: ";      // MODBUS_BAUDRATE
                ROOT_Element.AppendChild(MODBUS_BAUDRATE);

                // MODBUS_PARITY
                System.Xml.XmlNode MODBUS_PARITY = xmlDoc.CreateElement("MODBUS_PARITY");
                MODBUS_PARITY.InnerText = "Paridade: ";      // MODBUS_PARITY
                ROOT_Element.AppendChild(MODBUS_PARITY);

                // WIRES_NUMBER
                System.Xml.XmlNode WIRES_NUMBER = xmlDoc.CreateElement("WIRES_NUMBER");
                WIRES_NUMBER.InnerText = "Número de Fios: ";      // WIRES_NUMBER
                ROOT_Element.AppendChild(WIRES_NUMBER);

                // WIRES_RESISTANCE
                System.Xml.XmlNode WIRES_RESISTANCE = xmlDoc.CreateElement("WIRES_RESISTANCE");
                WIRES_RESISTANCE.InnerText = "Resistência dos Fios: ";      // WIRES_RESISTANCE
                ROOT_Element.AppendChild(WIRES_RESISTANCE);

                // OUTPUT_INVERSION
                System.Xml.XmlNode OUTPUT_INVERSION = xmlDoc.CreateElement("OUTPUT_INVERSION");
                // Used by the PT100 inversion row, with INVERTED or NOT_INVERTED as its value.
                OUTPUT_INVERSION.InnerText = "Inversão da Saída: ";      // OUTPUT_INVERSION
                ROOT_Element.AppendChild(OUTPUT_INVERSION);

                // INVERTED
                System.Xml.XmlNode INVERTED = xmlDoc.CreateElement("INVERTED");
                INVERTED.InnerText = "Invertida";      // INVERTED
                ROOT_Element.AppendChild(INVERTED);

                // NOT_INVERTED
                System.Xml.XmlNode NOT_INVERTED = xmlDoc.CreateElement("NOT_INVERTED");
                NOT_INVERTED.InnerText = "Não Invertida";      // NOT_INVERTED
                ROOT_Element.AppendChild(NOT_INVERTED);

                // OUTPUT_LIMITS
                System.Xml.XmlNode OUTPUT_LIMITS = xmlDoc.CreateElement("OUTPUT_LIMITS");
                OUTPUT_LIMITS.InnerText = "Limites de Saída: ";      // OUTPUT_LIMITS
                ROOT_Element.AppendChild(OUTPUT_LIMITS);

                // ERROR
                System.Xml.XmlNode ERROR = xmlDoc.CreateElement("ERROR");
                ERROR.InnerText = "Sinalização Erro: ";      // ERROR
                ROOT_Element.AppendChild(ERROR);

                // TIME REFRESH
                System.Xml.XmlNode TIME_REFRESH = xmlDoc.CreateElement("TIME_REFRESH");
                // Label for the PT100 refresh row.
                TIME_REFRESH.InnerText = "Período de Atualização: ";
                ROOT_Element.AppendChild(TIME_REFRESH);

                // DESCRIPTOR
                System.Xml.XmlNode DESCRIPTOR = xmlDoc.CreateElement("DESCRIPTOR");
                DESCRIPTOR.InnerText = "Identificador: ";
                ROOT_Element.AppendChild(DESCRIPTOR);

                // Written only after every element has been added.
                xmlDoc.Save(Portugues_File_path);
            }
            catch (Exception e)
            {
                // Failure is reported in a box and the method returns normally.
                MessageBox.Show(e.Message, "Creating Report Portugese Language File", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
        /// <summary>
        /// Japanese counterpart of the language writers, with the same version test and rewrite
        /// rule. The report methods that use embedded Unicode fonts are the ones that draw this
        /// file's non-Latin labels with their Unicode-and-embed options.
        /// </summary>
        public void Create_Japonese_Language()
        {
            try
            {
                // A missing file is created without a version check.
                if (System.IO.File.Exists(Japonese_File_path))
                {
                    // File exist. Is the same version? 
                    if (AssemblyVersion == Get_Version_File(Japonese_File_path))
                        return;
                    else
                        System.IO.File.Delete(Japonese_File_path);
                }

                // Built in memory; written once at the end.
                System.Xml.XmlDocument xmlDoc = new XmlDocument();

                // Create Doc
                System.Xml.XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(docNode);

                // Create ROOT element
                System.Xml.XmlNode ROOT_Element = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(ROOT_Element);

                // VERSION
                System.Xml.XmlNode VERSION = xmlDoc.CreateElement("VERSION");
                // The version stamp controls when this file is next regenerated.
                VERSION.InnerText = AssemblyVersion;
                ROOT_Element.AppendChild(VERSION);

                // INPUT
                System.Xml.XmlNode INPUT = xmlDoc.CreateElement("INPUT");
                INPUT.InnerText = "入力";
                ROOT_Element.AppendChild(INPUT);

                // SENSOR MODEL
                System.Xml.XmlNode SENSOR_MODEL = xmlDoc.CreateElement("SENSOR_MODEL");
                SENSOR_MODEL.InnerText = "日射計型式：  ";      // Sensor Model
                ROOT_Element.AppendChild(SENSOR_MODEL);

                // SENSITIVITY
                System.Xml.XmlNode SENSITIVITY = xmlDoc.CreateElement("SENSITIVITY");
                SENSITIVITY.InnerText = "感度："; ;      // Sensitivity
                ROOT_Element.AppendChild(SENSITIVITY);

                // SENSITIVITY UNITS
                System.Xml.XmlNode SENSITIVITY_UNITS = xmlDoc.CreateElement("SENSITIVITY_UNITS");
                // Unit text kept the same as the other languages; it follows the value directly.
                SENSITIVITY_UNITS.InnerText = " uV/W/m² ";      // Sensitivity
                ROOT_Element.AppendChild(SENSITIVITY_UNITS);

                // INPUT RANGE
                System.Xml.XmlNode INPUT_RANGE = xmlDoc.CreateElement("INPUT_RANGE");
                INPUT_RANGE.InnerText ="入力範囲："; ;      // INPUT RANGE
                ROOT_Element.AppendChild(INPUT_RANGE);

                // OUTPUT 
                System.Xml.XmlNode OUTPUT = xmlDoc.CreateElement("OUTPUT");
                OUTPUT.InnerText = "出力";
                ROOT_Element.AppendChild(OUTPUT);

                // OUTPUT RANGE
                System.Xml.XmlNode OUTPUT_RANGE = xmlDoc.CreateElement("OUTPUT_RANGE");
                OUTPUT_RANGE.InnerText = "出力範囲： ";
                ROOT_Element.AppendChild(OUTPUT_RANGE);

                // OUTPUT OFFSET
                System.Xml.XmlNode OUTPUT_OFFSET = xmlDoc.CreateElement("OUTPUT_OFFSET");
                OUTPUT_OFFSET.InnerText = "オフセット値： ";
                ROOT_Element.AppendChild(OUTPUT_OFFSET);

                // EQUATION
                System.Xml.XmlNode EQUATION = xmlDoc.CreateElement("EQUATION");
                EQUATION.InnerText = "補正式：";      // EQUATION
                ROOT_Element.AppendChild(EQUATION);
                
                System.Xml.XmlNode IXSAVIO_EQUATION_I = xmlDoc.CreateElement("IXSAVIO_EQUATION_I");
                IXSAVIO_EQUATION_I.InnerText = "I(E) = E/S  [W/m²]";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_I);
                
                System.Xml.XmlNode IXSAVIO_EQUATION_ITC = xmlDoc.CreateElement("IXSAVIO_EQUATION_ITC");
                IXSAVIO_EQUATION_ITC.InnerText = "ITC(T) = I(E)/TC1(T) ";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_ITC);
                
                System.Xml.XmlNode IXSAVIO_EQUATION_INL = xmlDoc.CreateElement("IXSAVIO_EQUATION_INL");
                IXSAVIO_EQUATION_INL.InnerText = "INL(E,S) = I(E)/NL1(E,S)";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_INL);
                
                System.Xml.XmlNode IXSAVIO_EQUATION_INLT = xmlDoc.CreateElement("IXSAVIO_EQUATION_INLT");
                IXSAVIO_EQUATION_INLT.InnerText = "INLTC(E,S) = INL(E,S)/TC1(T)";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_INLT);

                // NON LINEARITY
                System.Xml.XmlNode INL_COEFS = xmlDoc.CreateElement("INL_COEFS");
                INL_COEFS.InnerText = "非直線性補正：";
                ROOT_Element.AppendChild(INL_COEFS);

                // TEMPERATURE
                System.Xml.XmlNode TEMP_COEFS = xmlDoc.CreateElement("TEMP_COEFS");
                TEMP_COEFS.InnerText = "温度補正：";
                ROOT_Element.AppendChild(TEMP_COEFS);

                // DEVICE
                System.Xml.XmlNode DEVICE = xmlDoc.CreateElement("DEVICE");
                // DEVICE appears in a different position than in the English file, which has no
                // effect because lookups match by name.
                DEVICE.InnerText = "デバイス";
                ROOT_Element.AppendChild(DEVICE);

                // SERIAL NUMBER
                System.Xml.XmlNode SERIAL_NUMBER = xmlDoc.CreateElement("SERIAL_NUMBER");
                SERIAL_NUMBER.InnerText = "シリアル番号："; ;
                ROOT_Element.AppendChild(SERIAL_NUMBER);

                // FW
                System.Xml.XmlNode FW = xmlDoc.CreateElement("FW");
                FW.InnerText = "FW バージョン："; ;
                ROOT_Element.AppendChild(FW);

                // HW
                System.Xml.XmlNode HW = xmlDoc.CreateElement("HW");
                HW.InnerText = "HW バージョン："; ;
                ROOT_Element.AppendChild(HW);
                
                // CONFIG_DATE
                System.Xml.XmlNode CONFIG_DATE = xmlDoc.CreateElement("CONFIG_DATE");
                CONFIG_DATE.InnerText = "レポート作成日："; ;
                ROOT_Element.AppendChild(CONFIG_DATE);


                // DEVICE_CONFIGURATION
                System.Xml.XmlNode DEVICE_CONFIGURATION = xmlDoc.CreateElement("DEVICE_CONFIGURATION");
                DEVICE_CONFIGURATION.InnerText = "デバイス設定";
                ROOT_Element.AppendChild(DEVICE_CONFIGURATION);

                // MODBUS_CONFIGURATION
                System.Xml.XmlNode MODBUS_CONFIGURATION = xmlDoc.CreateElement("MODBUS_CONFIGURATION");
                MODBUS_CONFIGURATION.InnerText = "Modbusの通信パラメータ";
                ROOT_Element.AppendChild(MODBUS_CONFIGURATION);
                
                // IRRADIANCE_MIN
                System.Xml.XmlNode IRRADIANCE_MIN = xmlDoc.CreateElement("IRRADIANCE_MIN");
                IRRADIANCE_MIN.InnerText = "最小日射強度: ";
                ROOT_Element.AppendChild(IRRADIANCE_MIN);

                // IRRADIANCE_MAX
                System.Xml.XmlNode IRRADIANCE_MAX = xmlDoc.CreateElement("IRRADIANCE_MAX");
                IRRADIANCE_MAX.InnerText = "最大日射強度: ";
                ROOT_Element.AppendChild(IRRADIANCE_MAX);
                
                // IRRADIANCE_UNITS
                System.Xml.XmlNode IRRADIANCE_UNITS = xmlDoc.CreateElement("IRRADIANCE_UNITS");
                // Appended directly after irradiance values.
                IRRADIANCE_UNITS.InnerText = " W/m²";
                ROOT_Element.AppendChild(IRRADIANCE_UNITS);

                // ACQUISITION_MODE
                System.Xml.XmlNode ACQ_MODE = xmlDoc.CreateElement("ACQUISITION_MODE");
                ACQ_MODE.InnerText = "計測モード: ";      // ACQUISITION_MODE
                ROOT_Element.AppendChild(ACQ_MODE);

                // TEMP_FORMAT
                System.Xml.XmlNode TEMP_FORMAT = xmlDoc.CreateElement("TEMP_FORMAT");
                TEMP_FORMAT.InnerText = "温度単位: ";      // TEMP_FORMAT
                ROOT_Element.AppendChild(TEMP_FORMAT);

                // MODBUS_ID
                System.Xml.XmlNode MODBUS_ID = xmlDoc.CreateElement("MODBUS_ID");
                MODBUS_ID.InnerText = "ノード番号: ";      // MODBUS_ID
                ROOT_Element.AppendChild(MODBUS_ID);

                // MODBUS_BAUDRATE
                System.Xml.XmlNode MODBUS_BAUDRATE = xmlDoc.CreateElement("MODBUS_BAUDRATE");
                MODBUS_BAUDRATE.InnerText = "ボーレート: ";      // MODBUS_BAUDRATE
                ROOT_Element.AppendChild(MODBUS_BAUDRATE);

                // MODBUS_PARITY
                System.Xml.XmlNode MODBUS_PARITY = xmlDoc.CreateElement("MODBUS_PARITY");
                MODBUS_PARITY.InnerText = "パリティ: ";      // MODBUS_PARITY
                ROOT_Element.AppendChild(MODBUS_PARITY);

                // WIRES_NUMBER
                System.Xml.XmlNode WIRES_NUMBER = xmlDoc.CreateElement("WIRES_NUMBER");
                // These entries still have the same key names as in the other files, so every
                // report lookup finds a value here.
                WIRES_NUMBER.InnerText = "Wires Number: ";      // WIRES_NUMBER
                ROOT_Element.AppendChild(WIRES_NUMBER);

                // WIRES_RESISTANCE
                System.Xml.XmlNode WIRES_RESISTANCE = xmlDoc.CreateElement("WIRES_RESISTANCE");
                WIRES_RESISTANCE.InnerText = "Wires Resistance: ";      // WIRES_RESISTANCE
                ROOT_Element.AppendChild(WIRES_RESISTANCE);

                // OUTPUT_INVERSION
                System.Xml.XmlNode OUTPUT_INVERSION = xmlDoc.CreateElement("OUTPUT_INVERSION");
                OUTPUT_INVERSION.InnerText = "Output Inversion: ";      // OUTPUT_INVERSION
                ROOT_Element.AppendChild(OUTPUT_INVERSION);

                // INVERTED
                System.Xml.XmlNode INVERTED = xmlDoc.CreateElement("INVERTED");
                INVERTED.InnerText = "Inverted";      // INVERTED
                ROOT_Element.AppendChild(INVERTED);

                // NOT_INVERTED
                System.Xml.XmlNode NOT_INVERTED = xmlDoc.CreateElement("NOT_INVERTED");
                NOT_INVERTED.InnerText = "Not Inverted";      // NOT_INVERTED
                ROOT_Element.AppendChild(NOT_INVERTED);

                // OUTPUT_LIMITS
                System.Xml.XmlNode OUTPUT_LIMITS = xmlDoc.CreateElement("OUTPUT_LIMITS");
                OUTPUT_LIMITS.InnerText = "Ouput Limits: ";      // OUTPUT_LIMITS
                ROOT_Element.AppendChild(OUTPUT_LIMITS);

                // ERROR
                System.Xml.XmlNode ERROR = xmlDoc.CreateElement("ERROR");
                ERROR.InnerText = "Error: ";      // ERROR
                ROOT_Element.AppendChild(ERROR);

                // TIME REFRESH
                System.Xml.XmlNode TIME_REFRESH = xmlDoc.CreateElement("TIME_REFRESH");
                TIME_REFRESH.InnerText = "Time Refresh: ";
                ROOT_Element.AppendChild(TIME_REFRESH);

                // DESCRIPTOR
                System.Xml.XmlNode DESCRIPTOR = xmlDoc.CreateElement("DESCRIPTOR");
                DESCRIPTOR.InnerText = "Descriptor: ";
                ROOT_Element.AppendChild(DESCRIPTOR);

                // Saved only after all elements are appended.
                xmlDoc.Save(Japonese_File_path);
            }
            catch (Exception e)
            {
                // Error shown; the constructor goes on to the next step.
                MessageBox.Show(e.Message, "Creating Report Japonese Language File", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
        /// <summary>
        /// Spanish counterpart of the language writers, with the same version comparison, deletion
        /// on mismatch and message box on failure.
        /// </summary>
        public void Create_Spanish_Language()
        {
            try
            {
                // A missing file goes straight to creation.
                if (System.IO.File.Exists(Spanish_File_path))
                {
                    // File exist. Is the same version? 
                    if (AssemblyVersion == Get_Version_File(Spanish_File_path))
                        return;
                    else
                        System.IO.File.Delete(Spanish_File_path);
                }

                // In-memory document, written once.
                System.Xml.XmlDocument xmlDoc = new XmlDocument();

                // Create Doc
                System.Xml.XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(docNode);

                // Create ROOT element
                System.Xml.XmlNode ROOT_Element = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(ROOT_Element);

                // VERSION
                System.Xml.XmlNode VERSION = xmlDoc.CreateElement("VERSION");
                // Version stamp compared on later starts.
                VERSION.InnerText = AssemblyVersion;
                ROOT_Element.AppendChild(VERSION);

                // INPUT
                System.Xml.XmlNode INPUT = xmlDoc.CreateElement("INPUT");
                INPUT.InnerText = "Entrada";
                ROOT_Element.AppendChild(INPUT);

                // SENSOR MODEL
                System.Xml.XmlNode SENSOR_MODEL = xmlDoc.CreateElement("SENSOR_MODEL");
                SENSOR_MODEL.InnerText = "Modelo Sensor: ";      // Sensor Model
                ROOT_Element.AppendChild(SENSOR_MODEL);

                // SENSITIVITY
                System.Xml.XmlNode SENSITIVITY = xmlDoc.CreateElement("SENSITIVITY");
                SENSITIVITY.InnerText = "Sensibilidad: ";      // Sensitivity
                ROOT_Element.AppendChild(SENSITIVITY);

                // SENSITIVITY UNITS
                System.Xml.XmlNode SENSITIVITY_UNITS = xmlDoc.CreateElement("SENSITIVITY_UNITS");
                // Unit suffix with a leading space, the same in every language.
                SENSITIVITY_UNITS.InnerText = " uV/W/m² ";      // Sensitivity
                ROOT_Element.AppendChild(SENSITIVITY_UNITS);

                // INPUT RANGE
                System.Xml.XmlNode INPUT_RANGE = xmlDoc.CreateElement("INPUT_RANGE");
                INPUT_RANGE.InnerText = "Rango de entrada: ";      // INPUT RANGE
                ROOT_Element.AppendChild(INPUT_RANGE);

                // OUTPUT 
                System.Xml.XmlNode OUTPUT = xmlDoc.CreateElement("OUTPUT");
                OUTPUT.InnerText = "Salida";
                ROOT_Element.AppendChild(OUTPUT);

                // OUTPUT RANGE
                System.Xml.XmlNode OUTPUT_RANGE = xmlDoc.CreateElement("OUTPUT_RANGE");
                OUTPUT_RANGE.InnerText = "Gama de Salida: ";
                ROOT_Element.AppendChild(OUTPUT_RANGE);

                // OUTPUT OFFSET
                System.Xml.XmlNode OUTPUT_OFFSET = xmlDoc.CreateElement("OUTPUT_OFFSET");
                OUTPUT_OFFSET.InnerText = "Offset de Salida: ";
                ROOT_Element.AppendChild(OUTPUT_OFFSET);

                // EQUATION
                System.Xml.XmlNode EQUATION = xmlDoc.CreateElement("EQUATION");
                EQUATION.InnerText = "Equación: ";      // EQUATION
                ROOT_Element.AppendChild(EQUATION);

                System.Xml.XmlNode IXSAVIO_EQUATION_I = xmlDoc.CreateElement("IXSAVIO_EQUATION_I");
                IXSAVIO_EQUATION_I.InnerText = "I(E) = E/S  [W/m²]";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_I);

                System.Xml.XmlNode IXSAVIO_EQUATION_ITC = xmlDoc.CreateElement("IXSAVIO_EQUATION_ITC");
                IXSAVIO_EQUATION_ITC.InnerText = "ITC(T) = I(E)/TC1(T) ";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_ITC);

                System.Xml.XmlNode IXSAVIO_EQUATION_INL = xmlDoc.CreateElement("IXSAVIO_EQUATION_INL");
                IXSAVIO_EQUATION_INL.InnerText = "INL(E,S) = I(E)/NL1(E,S)";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_INL);

                System.Xml.XmlNode IXSAVIO_EQUATION_INLT = xmlDoc.CreateElement("IXSAVIO_EQUATION_INLT");
                IXSAVIO_EQUATION_INLT.InnerText = "INLTC(E,S) = INL(E,S)/TC1(T)";      // EQUATION
                ROOT_Element.AppendChild(IXSAVIO_EQUATION_INLT);

                // NON LINEARITY
                System.Xml.XmlNode INL_COEFS = xmlDoc.CreateElement("INL_COEFS");
                INL_COEFS.InnerText = "Coef. no-Linearidade: ";
                ROOT_Element.AppendChild(INL_COEFS);

                // TEMPERATURE
                System.Xml.XmlNode TEMP_COEFS = xmlDoc.CreateElement("TEMP_COEFS");
                TEMP_COEFS.InnerText = "Coef. Temperatura: ";
                ROOT_Element.AppendChild(TEMP_COEFS);
                // DEVICE
                System.Xml.XmlNode DEVICE = xmlDoc.CreateElement("DEVICE");
                // Element order differs from the English file; lookups are by name.
                DEVICE.InnerText = "Dispositivo";
                ROOT_Element.AppendChild(DEVICE);

                // SERIAL NUMBER
                System.Xml.XmlNode SERIAL_NUMBER = xmlDoc.CreateElement("SERIAL_NUMBER");
                SERIAL_NUMBER.InnerText = "Número de Serie: ";
                ROOT_Element.AppendChild(SERIAL_NUMBER);

                // FW
                System.Xml.XmlNode FW = xmlDoc.CreateElement("FW");
                FW.InnerText = "Versión de Firmware: ";
                ROOT_Element.AppendChild(FW);

                // HW
                System.Xml.XmlNode HW = xmlDoc.CreateElement("HW");
                HW.InnerText = "Versión de Hardware: ";
                ROOT_Element.AppendChild(HW);
                // CONFIG_DATE
                System.Xml.XmlNode CONFIG_DATE = xmlDoc.CreateElement("CONFIG_DATE");
                CONFIG_DATE.InnerText = "Fecha configuración: ";
                ROOT_Element.AppendChild(CONFIG_DATE);


                // DEVICE_CONFIGURATION
                System.Xml.XmlNode DEVICE_CONFIGURATION = xmlDoc.CreateElement("DEVICE_CONFIGURATION");
                DEVICE_CONFIGURATION.InnerText = "Configuración del equipo";
                ROOT_Element.AppendChild(DEVICE_CONFIGURATION);

                // MODBUS_CONFIGURATION
                System.Xml.XmlNode MODBUS_CONFIGURATION = xmlDoc.CreateElement("MODBUS_CONFIGURATION");
                MODBUS_CONFIGURATION.InnerText = "Configuración Modbus";
                ROOT_Element.AppendChild(MODBUS_CONFIGURATION);


                // IRRADIANCE_MIN
                System.Xml.XmlNode IRRADIANCE_MIN = xmlDoc.CreateElement("IRRADIANCE_MIN");
                IRRADIANCE_MIN.InnerText = "Irradiancia Min: ";
                ROOT_Element.AppendChild(IRRADIANCE_MIN);

                // IRRADIANCE_MAX
                System.Xml.XmlNode IRRADIANCE_MAX = xmlDoc.CreateElement("IRRADIANCE_MAX");
                IRRADIANCE_MAX.InnerText = "Irradiancia Max: ";
                ROOT_Element.AppendChild(IRRADIANCE_MAX);

                // IRRADIANCE_UNITS
                System.Xml.XmlNode IRRADIANCE_UNITS = xmlDoc.CreateElement("IRRADIANCE_UNITS");
                // Appended directly to the irradiance values.
                IRRADIANCE_UNITS.InnerText = " W/m²";
                ROOT_Element.AppendChild(IRRADIANCE_UNITS);

                // ACQUISITION_MODE
                System.Xml.XmlNode ACQ_MODE = xmlDoc.CreateElement("ACQUISITION_MODE");
                ACQ_MODE.InnerText = "Modo de Aquisición: ";      // ACQUISITION_MODE
                ROOT_Element.AppendChild(ACQ_MODE);

                // TEMP_FORMAT
                System.Xml.XmlNode TEMP_FORMAT = xmlDoc.CreateElement("TEMP_FORMAT");
                TEMP_FORMAT.InnerText = "Formato Temperatura: ";      // TEMP_FORMAT
                ROOT_Element.AppendChild(TEMP_FORMAT);

                // MODBUS_ID
                System.Xml.XmlNode MODBUS_ID = xmlDoc.CreateElement("MODBUS_ID");
                MODBUS_ID.InnerText = "Dirección: ";      // MODBUS_ID
                ROOT_Element.AppendChild(MODBUS_ID);

                // MODBUS_BAUDRATE
                System.Xml.XmlNode MODBUS_BAUDRATE = xmlDoc.CreateElement("MODBUS_BAUDRATE");
                MODBUS_BAUDRATE.InnerText = "Baudrate: ";      // MODBUS_BAUDRATE
                ROOT_Element.AppendChild(MODBUS_BAUDRATE);

                // MODBUS_PARITY
                System.Xml.XmlNode MODBUS_PARITY = xmlDoc.CreateElement("MODBUS_PARITY");
                MODBUS_PARITY.InnerText = "Paridad: ";      // MODBUS_PARITY
                ROOT_Element.AppendChild(MODBUS_PARITY);

                // WIRES_NUMBER
                System.Xml.XmlNode WIRES_NUMBER = xmlDoc.CreateElement("WIRES_NUMBER");
                WIRES_NUMBER.InnerText = "Número de Hilos: ";      // WIRES_NUMBER
                ROOT_Element.AppendChild(WIRES_NUMBER);

                // WIRES_RESISTANCE
                System.Xml.XmlNode WIRES_RESISTANCE = xmlDoc.CreateElement("WIRES_RESISTANCE");
                WIRES_RESISTANCE.InnerText = "Resistencia de los Hilos: ";      // WIRES_RESISTANCE
                ROOT_Element.AppendChild(WIRES_RESISTANCE);

                // OUTPUT_INVERSION
                System.Xml.XmlNode OUTPUT_INVERSION = xmlDoc.CreateElement("OUTPUT_INVERSION");
                // Label for the PT100 inversion row.
                OUTPUT_INVERSION.InnerText = "Inversión de la Salida: ";      // OUTPUT_INVERSION
                ROOT_Element.AppendChild(OUTPUT_INVERSION);

                // INVERTED
                System.Xml.XmlNode INVERTED = xmlDoc.CreateElement("INVERTED");
                INVERTED.InnerText = "Invertida";      // INVERTED
                ROOT_Element.AppendChild(INVERTED);

                // NOT_INVERTED
                System.Xml.XmlNode NOT_INVERTED = xmlDoc.CreateElement("NOT_INVERTED");
                NOT_INVERTED.InnerText = "No Invertida";      // NOT_INVERTED
                ROOT_Element.AppendChild(NOT_INVERTED);

                // OUTPUT_LIMITS
                System.Xml.XmlNode OUTPUT_LIMITS = xmlDoc.CreateElement("OUTPUT_LIMITS");
                OUTPUT_LIMITS.InnerText = "Límites de la Salida: ";      // OUTPUT_LIMITS
                ROOT_Element.AppendChild(OUTPUT_LIMITS);

                // ERROR
                System.Xml.XmlNode ERROR = xmlDoc.CreateElement("ERROR");
                ERROR.InnerText = "Señalización de Error: ";      // ERROR
                ROOT_Element.AppendChild(ERROR);

                // TIME REFRESH
                System.Xml.XmlNode TIME_REFRESH = xmlDoc.CreateElement("TIME_REFRESH");
                TIME_REFRESH.InnerText = "Período de Actualización: ";
                ROOT_Element.AppendChild(TIME_REFRESH);

                // DESCRIPTOR
                System.Xml.XmlNode DESCRIPTOR = xmlDoc.CreateElement("DESCRIPTOR");
                DESCRIPTOR.InnerText = "Identificador: ";
                ROOT_Element.AppendChild(DESCRIPTOR);

                
                // Written after all elements exist.
                xmlDoc.Save(Spanish_File_path);
            }
            catch (Exception e)
            {
                // Shown instead of thrown, so construction still completes.
                MessageBox.Show(e.Message, "Creating Report Spanish Language File", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        // Gets the phrase correspondent to the XML phrase
        public string Get_Translation_Phrase(string word2Translate, string Language)
        {
            // Looks up one label by element name in the language file. It reloads and parses the
            // whole file on every call, and a report makes one call per label. When the key is
            // absent or the file cannot be read, it returns the initial value of phrase, and the
            // report draws no label for that row.
            string phrase = "";
            // Path built the same way as in the report methods, so both always refer to the same
            // file for a given Language.
            string path_file = appPath + "\\Report_" + Language + ".xml";
            try
            {
                System.Xml.XmlDocument reportDoc = new XmlDocument();
                // A missing or malformed file throws here. The catch shows a message box titled
                // with the path, once per label requested, and the report goes on drawing.
                reportDoc.Load(path_file);
                XmlElement root = reportDoc.DocumentElement;

                // Only direct children of the root are scanned. The first element whose name
                // matches wins, so a duplicate key later in the file is never read.
                foreach (XmlNode reportListW in root)
                {
                    if (reportListW.Name == word2Translate)
                    {
                        // InnerText keeps the stored spacing, such as the trailing ": " on labels
                        // and the leading space on unit strings.
                        phrase = reportListW.InnerText;
                        break;
                    }
                }
            }

            catch (Exception e)
            {
                MessageBox.Show(e.Message, path_file, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            // The caller concatenates this result directly with values, so a missing key simply
            // shortens the printed text.
            return phrase;
        }

        /// <summary>
        /// Reads the VERSION element from a language file for the Create_* methods. It returns that
        /// element's text, "NONE" when no VERSION child exists, or "ERROR" when loading fails.
        /// Either marker differs from the product version unless that version text happens to equal
        /// it, so the file is deleted and written again.
        /// </summary>
        private string Get_Version_File(string filePath)
        {
            string version = "NONE";
            // An unreadable file takes the catch path. The caller then tries to delete it, and if
            // the file is locked, that delete throws into the caller's own catch and a message box
            // is shown.
            try
            {
                // Open XML file       
                System.Xml.XmlDocument reportDoc = new XmlDocument();
                // Loading parses the whole document, so a file truncated mid-write fails here and
                // leads to regeneration.
                reportDoc.Load(filePath);
                XmlElement root = reportDoc.DocumentElement;

                // Try to find version
                foreach (XmlElement reportListW in root)
                {
                    // First VERSION child wins, matching the single VERSION element each Create_*
                    // method writes.
                    if (reportListW.Name == "VERSION")
                    {
                        version = reportListW.InnerText;
                        break;
                    }
                }

                // Return version 
                return version;
            }
            catch
            {
                // Error reading file... Don't save new version 
                return "ERROR";
            }            
        }

    }
}
