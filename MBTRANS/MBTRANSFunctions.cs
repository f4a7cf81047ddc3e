/*
 * Manages the configurator's text resources and configuration files, plus a few WPF display
 * helpers. The constructor finds the executable's folder and product version. It then makes sure a
 * settings XML and four language XMLs exist beside the executable, rebuilding any file whose
 * VERSION element differs from the running product version, and finally reads the chosen language
 * into Language_Selected. Get_Translation_Phrase maps a key such as REFRESH to display text by
 * loading the language file named from Model and Language_Selected, and Set_Language_Selected
 * updates the settings file and that field together. Open_Configuration and Save_Configuration
 * move a Transmitter_struct and a Modbus_Serial_Conf to and from a flat ROOT XML document tagged
 * with the device model.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Xml;


namespace MBTRANS
{
    /// <summary>
    /// Holds no static state: every instance rebuilds its paths and rechecks all five resource
    /// files in its constructor. Creating several instances repeats that disk work, and each
    /// instance keeps its own copy of Language_Selected.
    /// </summary>
    public class MBTRANSFunctions
    {
        //Files/
        #region "Files variables and functions"
        private string Model = Device_Models.MBTRANS.ToString();

        /// <summary>
        /// Absolute path of the settings XML, built in the constructor from appPath, a backslash,
        /// Model and the suffix below. Get_Language_Selected and Set_Language_Selected both read
        /// and write through this field.
        /// </summary>
        private string Settings_File_path;
        /// <summary>
        /// Suffix placed after Model, so with Model equal to MBTRANS the settings file is
        /// MBTRANS_Settings.xml in the executable's folder.
        /// </summary>
        private const string Settings_file = "_Settings.xml";
        /// <summary>
        /// The four language paths follow the same pattern as the settings path.
        /// Get_Translation_Phrase does not use these fields; it rebuilds the file name from
        /// Language_Selected. The suffixes must therefore keep the form _NAME.xml, where NAME
        /// equals the upper-cased language string, for example _PORTUGUESE.xml for PORTUGUESE.
        /// </summary>
        private string English_File_path;
        private const string English_file = "_ENGLISH.xml";
        private string Portugues_File_path;
        private const string Portugues_file = "_PORTUGUESE.xml";
        private string Spanish_File_path;
        private const string Spanish_file = "_SPANISH.xml";
        private string Japanese_File_path;
        private const string Japanese_file = "_JAPANESE.xml";
        //Executable info
        private string appPath;
        /// <summary>
        /// Product version of the running executable. It is written into every generated file's
        /// VERSION element, and on startup it is compared with that element to decide whether the
        /// file is kept or rebuilt.
        /// </summary>
        private string AssemblyVersion;
        //Ttool-tip
        private int ToolTip_delay = 300;
        /// <summary>
        /// Tooltip timings in milliseconds, used by both Add_ToolTip overloads: a tooltip opens
        /// after 300 ms of hover (the delay above) and closes after 5000 ms.
        /// </summary>
        private int ToolTip_duration = 5000;
        #endregion
        //Sensor configurations
        #region "Sensor configurations"
        public string Language_Selected;
        #endregion
        #region "Constructor"
        /// <summary>
        /// Order matters here. The version and folder must be known before any path is built or any
        /// file is checked, and the settings file must exist before Get_Language_Selected reads it
        /// at the end.
        /// </summary>
        public MBTRANSFunctions()
        {
            //Variables initialization
            #region "Variables initialization"
            System.Reflection.Assembly exe = System.Reflection.Assembly.GetExecutingAssembly();
            // FileVersionInfo reads the version resource of the assembly file on disk, found
            // through the executing assembly's Location.
            System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(exe.Location);
            // ProductVersion is compared verbatim as a string, with no parsing. Any change in it,
            // even a trailing build part, makes all five resource files be deleted and regenerated
            // on the next start.
            AssemblyVersion = version.ProductVersion;
            
            // This is the folder of the process's main executable, not the current working
            // directory, so the resource files are found beside the program wherever it is
            // launched from.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            //Device Settings xml file
            Settings_File_path = appPath + "\\" + Model + Settings_file;

            //Device Language xml files
            English_File_path = appPath + "\\" + Model + English_file;
            Portugues_File_path = appPath + "\\" + Model + Portugues_file;
            Spanish_File_path = appPath + "\\" + Model + Spanish_file;
            Japanese_File_path = appPath + "\\" + Model + Japanese_file;
            #endregion
            //Check for xml Language files. If != exists then create it
            #region "Check for Language files"
            Create_Settings_File(Settings_File_path);
            // Each creator wraps its work in its own try block. A failure while writing one file
            // shows a message box, and the remaining files are still checked and written.
            Create_English_File(English_File_path);
            Create_Portuguese_File(Portugues_File_path);
            Create_Spanish_File(Spanish_File_path);
            Create_Japanese_File(Japanese_File_path);
            #endregion

            // Read only after the files are ensured. If reading fails, the method returns English,
            // which Get_Translation_Phrase upper-cases to ENGLISH, so lookups still resolve to
            // MBTRANS_ENGLISH.xml.
            Language_Selected = Get_Language_Selected();
        }
        #endregion
        #region "Load Image"
        /// <summary>
        /// Turns any image file GDI+ can decode into a WPF BitmapImage. It re-encodes the picture
        /// as PNG into memory, so the returned bitmap no longer needs the source file to stay open.
        /// </summary>
        public BitmapImage LoadImageFromFile(string imgPath)
        {
            // Image.FromFile keeps the source file locked while the Image object lives; the
            // Dispose below releases it. A missing or undecodable file throws here, and the
            // exception reaches the caller because this method has no catch.
            System.Drawing.Image image = System.Drawing.Image.FromFile(imgPath);
            BitmapImage bitmap = new BitmapImage();
            // BeginInit and EndInit bracket the property setup. The BitmapImage only starts using
            // StreamSource once EndInit runs.
            bitmap.BeginInit();

            // The stream is not disposed, because the BitmapImage holds it as StreamSource and may
            // still read from it after this method returns.
            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            // Re-encoding to PNG hands WPF a format it decodes whatever format GDI+ read, and PNG
            // can keep an alpha channel.
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            // The file lock is released here. From this point the pixels exist only in the memory
            // stream.
            image.Dispose();
            // Saving leaves the stream position at its end. Without rewinding to 0, the decoder
            // would start reading past the data and EndInit would fail.
            stream.Seek(0, System.IO.SeekOrigin.Begin);

            // StreamSource must be assigned between BeginInit and EndInit to take effect.
            bitmap.StreamSource = stream;

            bitmap.EndInit();
            return bitmap;
        }
        /// <summary>
        /// Fills a WPF Image control from a file path and always sizes it and adds a shadow. When
        /// the file does not exist, Source is left as it was, so a previous picture or an empty
        /// control remains, but Width, Height and the shadow are still applied.
        /// </summary>
        public void LoadImageFromFile2ImageControl(System.Windows.Controls.Image img, string imgPath, int width, int height)
        {
            // The existence check only covers a missing file. A file that exists but cannot be
            // decoded still throws inside LoadImageFromFile.
            if (System.IO.File.Exists(imgPath))
            {
                img.Source = LoadImageFromFile(imgPath);
            }

            // Width and height are in device-independent units. For example, 48 and 48 give a 48
            // by 48 box, inside which WPF scales the bitmap according to the control's Stretch
            // setting.
            img.Width = width;
            img.Height = height;
            //Add shadow
            System.Windows.Media.Effects.DropShadowEffect e = new System.Windows.Media.Effects.DropShadowEffect();
            // A black shadow with BlurRadius 5, ShadowDepth 5 and Opacity 0.6, that is 60 percent.
            // Direction keeps its WPF default of 315 degrees, so the shadow falls down and to the
            // right.
            e.Color = System.Windows.Media.Colors.Black;
            e.BlurRadius = 5;
            e.ShadowDepth = 5;
            e.Opacity = 0.6;
            // Assigning a new effect replaces any previous one, so calling this twice on the same
            // control still leaves a single shadow.
            img.Effect = e;
        }
        #endregion
        #region "ToolTip Items"
        /// <summary>
        /// Attaches a plain-text tooltip to a WPF Control, using the class-wide delay and duration.
        /// Text obtained from Get_Translation_Phrase gives a tooltip in the selected language.
        /// </summary>
        public void Add_ToolTip(System.Windows.Controls.Control Cont, string TooltipContent)
        {
            System.Windows.Controls.ToolTip tip = new System.Windows.Controls.ToolTip();
            tip.Content = TooltipContent;
            // ToolTipService settings are attached properties set on the owning element, not on
            // the ToolTip object. They therefore apply to whatever tooltip the element shows.
            System.Windows.Controls.ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            // With ToolTip_delay at 300, the tooltip appears about a third of a second after the
            // pointer comes to rest on the control.
            System.Windows.Controls.ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            // Assigning replaces any earlier tooltip, so repeated calls, for example after a
            // language change, leave only the latest text.
            Cont.ToolTip = tip;
        }
        /// <summary>
        /// Separate overload because System.Windows.Controls.Image derives from FrameworkElement,
        /// not from Control, so the first overload does not accept it. The body is otherwise the
        /// same.
        /// </summary>
        public void Add_ToolTip(System.Windows.Controls.Image Cont, string TooltipContent)
        {
            System.Windows.Controls.ToolTip tip = new System.Windows.Controls.ToolTip();
            tip.Content = TooltipContent;
            System.Windows.Controls.ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            System.Windows.Controls.ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = tip;
        }
        #endregion
        #region "XML Settings"

        /// <summary>
        /// Makes sure the settings XML exists and matches the running product version; otherwise
        /// rebuilds it with ENGLISH as both the only listed language and the chosen one. A rebuild
        /// after a product version change therefore replaces any language chosen earlier through
        /// Set_Language_Selected with ENGLISH.
        /// </summary>
        private void Create_Settings_File(string FileName)
        {
            try
            {
                // All five creators use the same guard. An existing file whose VERSION text equals
                // AssemblyVersion is kept untouched. Any other existing file, including one that
                // Get_Version_File reports as NONE or ERROR, is deleted and rewritten.
                if (System.IO.File.Exists(FileName))
                {
                    //Check if file version is the same as executable.
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;
                    //delete the file if it exists
                    System.IO.File.Delete(FileName);
                }
                // The document is built in memory and written only at the end. An exception before
                // Save leaves no new file, although the old one may already have been deleted
                // above.
                XmlDocument doc = new XmlDocument();

                // The declaration names UTF-16, and XmlDocument.Save to a path writes the file in
                // the encoding the declaration names.
                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                // ROOT is the document element. The readers look only at its direct children,
                // which is why LANG_CHOSEN sits directly under ROOT rather than inside LANGUAGES.
                XmlNode productsNode = doc.CreateElement("ROOT");
                doc.AppendChild(productsNode);

                // VERSION is the element Get_Version_File looks for. Storing the current
                // AssemblyVersion here means the next start of the same product version keeps this
                // file.
                XmlNode nameNode = doc.CreateElement("VERSION");
                nameNode.InnerText = AssemblyVersion;
                productsNode.AppendChild(nameNode);

                // LANGUAGES nests LANGUAGE_1 one level down, out of reach of the direct-child
                // scans used by the reader methods.
                XmlNode LanguagesNode = doc.CreateElement("LANGUAGES");
                productsNode.AppendChild(LanguagesNode);

                XmlNode LanguageNode1 = doc.CreateElement("LANGUAGE_1");
                LanguageNode1.InnerText = "ENGLISH";
                LanguagesNode.AppendChild(LanguageNode1);

                // Get_Language_Selected reads LANG_CHOSEN, and Set_Language_Selected rewrites it.
                // Its first value is copied from LANGUAGE_1, giving ENGLISH.
                XmlNode LangChosen = doc.CreateElement("LANG_CHOSEN");
                LangChosen.InnerText = LanguageNode1.InnerText;
                productsNode.AppendChild(LangChosen);

                // Save overwrites FileName. A failure such as a folder that cannot be written to
                // throws an exception, which is handled below.
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                // The error is shown and then swallowed, so the constructor carries on.
                // Get_Language_Selected then falls back to English if the settings file cannot be
                // read.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating " + Model + " Settings.xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Writes the English language file: a flat ROOT whose child element names are the lookup
        /// keys for Get_Translation_Phrase and whose text is the English display string. The other
        /// three creators write largely the same keys with translated text. A key missing from one
        /// file makes Get_Translation_Phrase return an empty string for it in that language.
        /// Because files are only rebuilt when the product version changes, edits to this text
        /// reach existing installations only after a version change.
        /// </summary>
        private void Create_English_File(string FileName)
        {
            try
            {
                // A file whose VERSION matches the running product version is reused as is, so
                // hand edits to its text survive until the product version changes.
                if (System.IO.File.Exists(FileName))
                {
                    //Check if file version is the same as executable.
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;

                    //delete the file if it exists
                    System.IO.File.Delete(FileName);
                }
                // Every element below is created, given its text and appended straight to ROOT.
                // The append order becomes the order in the saved file, but lookups do not depend
                // on it.
                XmlDocument doc = new XmlDocument();

                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                XmlNode productsNode = doc.CreateElement("ROOT");
                doc.AppendChild(productsNode);

                XmlNode nameNode = doc.CreateElement("VERSION");
                nameNode.InnerText = AssemblyVersion;
                productsNode.AppendChild(nameNode);

                // LOG_DATA and LOGGING are the first text keys after VERSION.
                // Get_Translation_Phrase compares element names exactly and is case-sensitive, so
                // a caller must pass LOG_DATA, not log_data.
                XmlNode Log_Data = doc.CreateElement("LOG_DATA");
                Log_Data.InnerText = "Log Data";
                productsNode.AppendChild(Log_Data);

                XmlNode Logging = doc.CreateElement("LOGGING");
                Logging.InnerText = "Logging data...";
                productsNode.AppendChild(Logging);
                #region "General State LAbels"
                // Labels for the serial link and node selection. GTWADDRESS here and ADDRESS
                // further down are separate keys even though their English text is the same.
                XmlNode Label_Port_name = doc.CreateElement("PORTNAME");
                Label_Port_name.InnerText = "Port Name:";
                productsNode.AppendChild(Label_Port_name);

                XmlNode Label_Baudrate = doc.CreateElement("BAUDRATE");
                Label_Baudrate.InnerText = "Baudrate:";
                productsNode.AppendChild(Label_Baudrate);

                XmlNode Label_Parity = doc.CreateElement("PARITY");
                Label_Parity.InnerText = "Parity:";
                productsNode.AppendChild(Label_Parity);

                XmlNode Label_refreshTime = doc.CreateElement("REFRESHTIME");
                Label_refreshTime.InnerText = "Refresh Time";
                productsNode.AppendChild(Label_refreshTime);

                XmlNode Label_Address = doc.CreateElement("GTWADDRESS");
                Label_Address.InnerText = "Address";
                productsNode.AppendChild(Label_Address);

                XmlNode Label_Gateway = doc.CreateElement("GATEWAY");
                Label_Gateway.InnerText = "Gateway"; ;
                productsNode.AppendChild(Label_Gateway);

                XmlNode Label_Node = doc.CreateElement("NODE");
                Label_Node.InnerText = "Node";
                productsNode.AppendChild(Label_Node);

                XmlNode Label_NodeIndex = doc.CreateElement("NODEINDEX");
                Label_NodeIndex.InnerText = "Node Index";
                productsNode.AppendChild(Label_NodeIndex);

                XmlNode Label_Value = doc.CreateElement("VALUE");
                Label_Value.InnerText = "Value";
                productsNode.AppendChild(Label_Value);
                #endregion
                #region "Labels"
                // Unit and field labels. Some keys, such as CENTIGRADE and TEMPERATURE_CELSIUS,
                // hold the same symbol, and each is looked up on its own.
                XmlNode Label_add = doc.CreateElement("ADDRESS");
                Label_add.InnerText = "Address";
                productsNode.AppendChild(Label_add);

                XmlNode Label_C = doc.CreateElement("CENTIGRADE");
                Label_C.InnerText = "ºC";
                productsNode.AppendChild(Label_C);

                XmlNode Label_F = doc.CreateElement("FAHRENHEIT");
                Label_F.InnerText = "F";
                productsNode.AppendChild(Label_F);

                XmlNode Label_K = doc.CreateElement("KELVIN");
                Label_K.InnerText = "K";
                productsNode.AppendChild(Label_K);

                XmlNode label_s = doc.CreateElement("SECONDS");
                label_s.InnerText = "mV";
                productsNode.AppendChild(label_s);

                // Superscripts and the degree sign, as in W/m² and ºC, are stored as ordinary
                // characters. The UTF-16 encoding of the file represents them without escaping.
                XmlNode label_irra_unity = doc.CreateElement("IRRAD_UNIT");
                label_irra_unity.InnerText = "W/m²";
                productsNode.AppendChild(label_irra_unity);

                XmlNode label_sens_unity = doc.CreateElement("SENS_UNIT");
                label_sens_unity.InnerText = "uV/W/m²";
                productsNode.AppendChild(label_sens_unity);

                XmlNode label_dBm = doc.CreateElement("DBM");
                label_dBm.InnerText = "dBm";
                productsNode.AppendChild(label_dBm);

                XmlNode label_serialNumber = doc.CreateElement("SERIALNUMBER");
                label_serialNumber.InnerText = "Serial Num.";
                productsNode.AppendChild(label_serialNumber);

                XmlNode label_tranInt = doc.CreateElement("TRANSINT");
                label_tranInt.InnerText = "Sensor Model";
                productsNode.AppendChild(label_tranInt);

                XmlNode label_irra_min = doc.CreateElement("IRRAD_MIN");
                label_irra_min.InnerText = "Irrad. Min.";
                productsNode.AppendChild(label_irra_min);

                XmlNode label_irra_max = doc.CreateElement("IRRAD_MAX");
                label_irra_max.InnerText = "Irrad. Max";
                productsNode.AppendChild(label_irra_max);

                XmlNode label_aqui_mode = doc.CreateElement("AQUI_MODE");
                label_aqui_mode.InnerText = "Acqui. Mode";
                productsNode.AppendChild(label_aqui_mode);

                XmlNode label_sens = doc.CreateElement("SENSITIVITY");
                label_sens.InnerText = "Sensitivity";
                productsNode.AppendChild(label_sens);

                XmlNode label_boardTemp = doc.CreateElement("BOARDTEMP");
                label_boardTemp.InnerText = "Board Temp.";
                productsNode.AppendChild(label_boardTemp);

                // STATUS is written with empty text in every language file. Looking it up
                // therefore returns an empty string, the same result as a missing key.
                XmlNode label_status = doc.CreateElement("STATUS");
                label_status.InnerText = "";
                productsNode.AppendChild(label_status);

                // MODBUS and REFRESH are the section and button captions for the serial
                // configuration area.
                XmlNode label_Modbus = doc.CreateElement("MODBUS");
                label_Modbus.InnerText = "ModBus Configuration";
                productsNode.AppendChild(label_Modbus);

                XmlNode Refresh_comport_node = doc.CreateElement("REFRESH");
                Refresh_comport_node.InnerText = "Refresh Serial Ports";
                productsNode.AppendChild(Refresh_comport_node);

                XmlNode Temp_Format_node = doc.CreateElement("TEMP_FORMAT");
                Temp_Format_node.InnerText = "Temp. Format";
                productsNode.AppendChild(Temp_Format_node);

                XmlNode milivolts_Unity = doc.CreateElement("MILIVOLTS_UNIT");
                milivolts_Unity.InnerText = "mV";
                productsNode.AppendChild(milivolts_Unity);

                XmlNode Milivolts_Node = doc.CreateElement("MILIVOLTS");
                Milivolts_Node.InnerText = "Millivolts";
                productsNode.AppendChild(Milivolts_Node);

                XmlNode Irradiance_node = doc.CreateElement("IRRADIANCE");
                Irradiance_node.InnerText = "Irradiance";
                productsNode.AppendChild(Irradiance_node);

                XmlNode Irradiance_unit_node = doc.CreateElement("IRRADIANCE_UNIT");
                Irradiance_unit_node.InnerText = "W/m²";
                productsNode.AppendChild(Irradiance_unit_node);

                XmlNode Temp_node = doc.CreateElement("TEMPERATURE");
                Temp_node.InnerText = "Temperature";
                productsNode.AppendChild(Temp_node);

                XmlNode Temp_node_c = doc.CreateElement("TEMPERATURE_CELSIUS");
                Temp_node_c.InnerText = "ºC";
                productsNode.AppendChild(Temp_node_c);

                XmlNode Temp_node_k = doc.CreateElement("TEMPERATURE_KELVIN");
                Temp_node_k.InnerText = "K";
                productsNode.AppendChild(Temp_node_k);

                XmlNode Temp_node_f = doc.CreateElement("TEMPERATURE_FAHRENHEIT");
                Temp_node_f.InnerText = "F";
                productsNode.AppendChild(Temp_node_f);

                // PASSWORD holds only the field caption; no password value is stored in these
                // files.
                XmlNode Password = doc.CreateElement("PASSWORD");
                Password.InnerText = "Password";
                productsNode.AppendChild(Password);

                // TC_a to TC_g label the seven temperature-compensation coefficients. They line up
                // with TC_coef1 to TC_coef7 in Transmitter_struct and with the polynomial text in
                // TT_TC.
                XmlNode label_tc1 = doc.CreateElement("TC_a");
                label_tc1.InnerText = "TC-a";
                productsNode.AppendChild(label_tc1);

                XmlNode label_tc2 = doc.CreateElement("TC_b");
                label_tc2.InnerText = "TC-b";
                productsNode.AppendChild(label_tc2);

                XmlNode label_tc3 = doc.CreateElement("TC_c");
                label_tc3.InnerText = "TC-c";
                productsNode.AppendChild(label_tc3);

                XmlNode label_tc4 = doc.CreateElement("TC_d");
                label_tc4.InnerText = "TC-d";
                productsNode.AppendChild(label_tc4);

                XmlNode label_tc5 = doc.CreateElement("TC_e");
                label_tc5.InnerText = "TC-e";
                productsNode.AppendChild(label_tc5);

                XmlNode label_tc6 = doc.CreateElement("TC_f");
                label_tc6.InnerText = "TC-f";
                productsNode.AppendChild(label_tc6);

                XmlNode label_tc7 = doc.CreateElement("TC_g");
                label_tc7.InnerText = "TC-g";
                productsNode.AppendChild(label_tc7);

                // NL_k1 to NL_k4 label the four non-linear coefficients. They line up with
                // NonLinear_coef1 to NonLinear_coef4 and with k1 to k4 in TT_NL.
                XmlNode label_nl_k1 = doc.CreateElement("NL_k1");
                label_nl_k1.InnerText = "NL-k1";
                productsNode.AppendChild(label_nl_k1);

                XmlNode label_nl_k2 = doc.CreateElement("NL_k2");
                label_nl_k2.InnerText = "NL-k2";
                productsNode.AppendChild(label_nl_k2);

                XmlNode label_nl_k3 = doc.CreateElement("NL_k3");
                label_nl_k3.InnerText = "NL-k3";
                productsNode.AppendChild(label_nl_k3);

                XmlNode label_nl_k4 = doc.CreateElement("NL_k4");
                label_nl_k4.InnerText = "NL-k4";
                productsNode.AppendChild(label_nl_k4);

                XmlNode label_volt_ref = doc.CreateElement("VOLTAGE_REF");
                label_volt_ref.InnerText = "Volt. Ref.";
                productsNode.AppendChild(label_volt_ref);

                XmlNode label_res_ref_2f = doc.CreateElement("RESISTANCE_REF_2F");
                label_res_ref_2f.InnerText = "Res 4F";
                productsNode.AppendChild(label_res_ref_2f);

                XmlNode label_res_ref_3f = doc.CreateElement("RESISTANCE_REF_3F");
                label_res_ref_3f.InnerText = "Res 3F";
                productsNode.AppendChild(label_res_ref_3f);

                XmlNode label_resist = doc.CreateElement("RESISTANCE");
                label_resist.InnerText = "Resistance";
                productsNode.AppendChild(label_resist);

                XmlNode label_Configuration = doc.CreateElement("CONFIGURATION");
                label_Configuration.InnerText = "Configuration";
                productsNode.AppendChild(label_Configuration);

                // Long texts are built from literal parts joined with a carriage return, so the
                // stored text holds a carriage return between sentences.
                XmlNode Config_tootip = doc.CreateElement("TTCONFIGURATION");
                Config_tootip.InnerText = "Check this box to communicate with the device in configuration mode." + "\r " +
                                          "The configuration mode is available only 5 seconds after power up the device.";
                productsNode.AppendChild(Config_tootip);

                // READING_FAIL is a single element whose text holds a heading plus three checks,
                // so a caller gets the whole block from one lookup.
                XmlNode ReadingFail_message = doc.CreateElement("READING_FAIL");
                ReadingFail_message.InnerText = "An error occurred trying read the device. Please, verify the following settings: " + "\r"
                                                + " - The device is powered " + "\r"
                                                + " - The device is connected to PC " + "\r"
                                                + " - The modbus serial port configuration is correct";
                productsNode.AppendChild(ReadingFail_message);
                #endregion
                #region "Report Labels"
                //Report Labels
                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                // Report labels. MB_ID is also the element name for the Modbus ID in saved
                // configuration files, but the two kinds of document are loaded separately and
                // never mixed.
                Report_Title.InnerText = "Irradiance Transmitter Modbus";
                productsNode.AppendChild(Report_Title);

                XmlNode label_mb_id = doc.CreateElement("MB_ID");
                label_mb_id.InnerText = "mb ID";
                productsNode.AppendChild(label_mb_id);

                XmlNode label_mb_bdr = doc.CreateElement("MB_BDR");
                label_mb_bdr.InnerText = "mb Baud.";
                productsNode.AppendChild(label_mb_bdr);

                XmlNode label_mb_par = doc.CreateElement("MB_PAR");
                label_mb_par.InnerText = "mb Par.";
                productsNode.AppendChild(label_mb_par);
                #endregion
                #region "TOOLTIPs"
                // Tooltip texts. The parity entries TT_MB_NONE, TT_MB_EVEN and TT_MB_ODD number
                // the options 1, 2 and 3, the same numbering as the MODBUS_PARITY_1 to
                // MODBUS_PARITY_3 keys.
                XmlNode Tooltip_modbus_Parity = doc.CreateElement("TT_MB_PARITY");
                Tooltip_modbus_Parity.InnerText = "Modbus parity:";
                productsNode.AppendChild(Tooltip_modbus_Parity);

                XmlNode Tooltip_modbus_Parity1 = doc.CreateElement("TT_MB_NONE");
                Tooltip_modbus_Parity1.InnerText = "1 - NONE";
                productsNode.AppendChild(Tooltip_modbus_Parity1);

                XmlNode Tooltip_modbus_Parity2 = doc.CreateElement("TT_MB_EVEN");
                Tooltip_modbus_Parity2.InnerText = "2 - EVEN";
                productsNode.AppendChild(Tooltip_modbus_Parity2);

                XmlNode Tooltip_modbus_Parity3 = doc.CreateElement("TT_MB_ODD");
                Tooltip_modbus_Parity3.InnerText = "3 - ODD";
                productsNode.AppendChild(Tooltip_modbus_Parity3);

                XmlNode Tooltip_modbus_id = doc.CreateElement("TT_MB_ID");
                Tooltip_modbus_id.InnerText = "Modbus address at normal operation mode";
                productsNode.AppendChild(Tooltip_modbus_id);

                XmlNode Tooltip_modbus_Baudrate = doc.CreateElement("TT_MB_BAUDRATE");
                Tooltip_modbus_Baudrate.InnerText = "Modbus baudrate at normal operation mode";
                productsNode.AppendChild(Tooltip_modbus_Baudrate);

                XmlNode ToolTip_NodeIndex = doc.CreateElement("TTNODEINDEX");
                ToolTip_NodeIndex.InnerText = "Device Modbus address to communicate";
                productsNode.AppendChild(ToolTip_NodeIndex);

                XmlNode ToolTip_Interval = doc.CreateElement("TTINTERVAL");
                ToolTip_Interval.InnerText = "Period of communication";
                productsNode.AppendChild(ToolTip_Interval);

                XmlNode ToolTip_ProbeType = doc.CreateElement("TTPROBETYPE");
                ToolTip_ProbeType.InnerText = "Acquisition mode:";
                productsNode.AppendChild(ToolTip_ProbeType);

                XmlNode ToolTip_WriteModbus = doc.CreateElement("WRITEMODBUS");
                ToolTip_WriteModbus.InnerText = "Write all the data to Modbus device";
                productsNode.AppendChild(ToolTip_WriteModbus);


                XmlNode ToolTip_PortName = doc.CreateElement("TTPORTNAME");
                ToolTip_PortName.InnerText = "Select the ModBus Port to communicate with the device";
                productsNode.AppendChild(ToolTip_PortName);

                XmlNode ToolTip_Parity = doc.CreateElement("TTPARITY");
                ToolTip_Parity.InnerText = "Select the ModBus Parity to communicate with the device";
                productsNode.AppendChild(ToolTip_Parity);

                XmlNode ToolTip_Baudrate = doc.CreateElement("TTBAUDRATE");
                ToolTip_Baudrate.InnerText = "Select the ModBus Baudrate to communicate with the device";
                productsNode.AppendChild(ToolTip_Baudrate);

                XmlNode ToolTip_RefreshTime = doc.CreateElement("TTREFRESHTIME");
                ToolTip_RefreshTime.InnerText = "Set the Period Time to ask for new values to device";
                productsNode.AppendChild(ToolTip_RefreshTime);

                XmlNode ToolTip_GateWay = doc.CreateElement("TTGATEWAYADD");
                ToolTip_GateWay.InnerText = "Set the device Modbus address";
                productsNode.AppendChild(ToolTip_GateWay);

                XmlNode ToolTip_Refresh = doc.CreateElement("TTREFRESH");
                ToolTip_Refresh.InnerText = "Click to refresh all Serial Ports of the system ";
                productsNode.AppendChild(ToolTip_Refresh);

                XmlNode Tooltip_ImageConnect = doc.CreateElement("TTIMAGECONNECT");
                Tooltip_ImageConnect.InnerText = "Click to connect to device over Modbus";
                productsNode.AppendChild(Tooltip_ImageConnect);

                XmlNode Tooltip_ImageWrite = doc.CreateElement("TTIMAGEWRITE");
                Tooltip_ImageWrite.InnerText = "Click to send the new data to device over Modbus";
                productsNode.AppendChild(Tooltip_ImageWrite);

                XmlNode Tooltip_ImageLogg = doc.CreateElement("TTIMAGELOGG");
                Tooltip_ImageLogg.InnerText = "Click to start logging data from this node";
                productsNode.AppendChild(Tooltip_ImageLogg);

                XmlNode WarningLogger = doc.CreateElement("WRNLOGGER");
                WarningLogger.InnerText = "Logging data is running. Do you want to stop?";
                productsNode.AppendChild(WarningLogger);

                XmlNode WarningTittle = doc.CreateElement("WARNING");
                WarningTittle.InnerText = "Warning";
                productsNode.AppendChild(WarningTittle);

                // The probe-type texts number the five acquisition modes 1 to 5, like
                // AQUISITION_MODE_1 to AQUISITION_MODE_5 further down.
                XmlNode Probe_type_1 = doc.CreateElement("mV_NTC");
                Probe_type_1.InnerText = "1 - mV and NTC";
                productsNode.AppendChild(Probe_type_1);

                XmlNode Probe_type_2 = doc.CreateElement("mV_PT100_2W");
                Probe_type_2.InnerText = "2 - mV and PT100 2W";
                productsNode.AppendChild(Probe_type_2);

                XmlNode Probe_type_3 = doc.CreateElement("PT100_2W");
                Probe_type_3.InnerText = "3 - PT100 2W";
                productsNode.AppendChild(Probe_type_3);

                XmlNode Probe_type_4 = doc.CreateElement("PT100_3W");
                Probe_type_4.InnerText = "4 - PT100 3W";
                productsNode.AppendChild(Probe_type_4);

                XmlNode Probe_type_5 = doc.CreateElement("PT100_4W");
                Probe_type_5.InnerText = "5 - PT100 4W";
                productsNode.AppendChild(Probe_type_5);

                XmlNode Tooltip_serialNumber = doc.CreateElement("TTSERIALNUMBER");
                Tooltip_serialNumber.InnerText = "Set the serial number of the device";
                productsNode.AppendChild(Tooltip_serialNumber);

                XmlNode Tooltip_sensorModel = doc.CreateElement("TTDEVICEMODEL");
                Tooltip_sensorModel.InnerText = "Set the sensor model";
                productsNode.AppendChild(Tooltip_sensorModel);

                XmlNode Tooltip_irradMax = doc.CreateElement("TTIRRADMAX");
                Tooltip_irradMax.InnerText = "Set the maximum Irradiance of the sensor";
                productsNode.AppendChild(Tooltip_irradMax);

                XmlNode Tooltip_irradMin = doc.CreateElement("TTIRRADMIN");
                Tooltip_irradMin.InnerText = "Set the minimum Irradiance of the sensor";
                productsNode.AppendChild(Tooltip_irradMin);

                XmlNode Tooltip_sens = doc.CreateElement("TTSENS");
                Tooltip_sens.InnerText = "Set the minimum sensitivity of the sensor";
                productsNode.AppendChild(Tooltip_sens);

                // Temperature format texts: 1 Celsius, 2 Fahrenheit and 3 Kelvin, the codes that
                // Temp_Format takes in Transmitter_struct.
                XmlNode ToolTip_Temp_Format = doc.CreateElement("TTTEMPFORMAT");
                ToolTip_Temp_Format.InnerText = "Temperature format:";
                productsNode.AppendChild(ToolTip_Temp_Format);

                XmlNode Temp_format1 = doc.CreateElement("TTCELSIUS");
                Temp_format1.InnerText = "1 - Celsius";
                productsNode.AppendChild(Temp_format1);

                XmlNode Temp_format2 = doc.CreateElement("TTFAREN");
                Temp_format2.InnerText = "2 - Fahrenheit";
                productsNode.AppendChild(Temp_format2);

                XmlNode Temp_format3 = doc.CreateElement("TTKELVIN");
                Temp_format3.InnerText = "3 - Kelvin";
                productsNode.AppendChild(Temp_format3);

                XmlNode Tooltip_milivolts = doc.CreateElement("TTMILIVOLTS");
                Tooltip_milivolts.InnerText = "Shows the acquired milivolts";
                productsNode.AppendChild(Tooltip_milivolts);

                XmlNode Tooltip_irradiance = doc.CreateElement("TTIRRADIANCE");
                Tooltip_irradiance.InnerText = "Shows the acquired irradiance";
                productsNode.AppendChild(Tooltip_irradiance);

                XmlNode Tooltip_temperature = doc.CreateElement("TTTEMPERATURE");
                Tooltip_temperature.InnerText = "Shows the acquired temperature";
                productsNode.AppendChild(Tooltip_temperature);

                XmlNode Tooltip_Password = doc.CreateElement("TTPASSWORD");
                Tooltip_Password.InnerText = "Unlocks the access to advanced configurations";
                productsNode.AppendChild(Tooltip_Password);

                // TT_TC and TT_NL hold formula strings that are only displayed; nothing here
                // evaluates them. They are identical in all four language files.
                XmlNode Temp_Compensation_Eq = doc.CreateElement("TT_TC");
                Temp_Compensation_Eq.InnerText = "TC1(T) = a + bT + cT² + dT³ + eT⁴ + fT⁵ + gT⁶";
                productsNode.AppendChild(Temp_Compensation_Eq);

                XmlNode Non_Linear_Compensation_Eq = doc.CreateElement("TT_NL");
                Non_Linear_Compensation_Eq.InnerText = "I(E,T) = k1 + k2(ETC/S) + k3(ETC/S)² + k4(ETC/S)³";
                productsNode.AppendChild(Non_Linear_Compensation_Eq);
                #endregion
                #region "MODBUS ERROR MESSAGES"
                // Status and error texts keyed by short upper-case names. The keys WRITINGSUCESS
                // and UNKNOWERROR are spelled this way in every file, and callers must use these
                // exact spellings because lookups compare names exactly.
                XmlNode label_Error_timeout = doc.CreateElement("TIMEOUT");
                label_Error_timeout.InnerText = "Timeout";
                productsNode.AppendChild(label_Error_timeout);

                XmlNode label_Error_unknow = doc.CreateElement("UNKNOWERROR");
                label_Error_unknow.InnerText = "Unknown Error";
                productsNode.AppendChild(label_Error_unknow);

                XmlNode label_Error_io = doc.CreateElement("IOERROR");
                label_Error_io.InnerText = "I/O Error";
                productsNode.AppendChild(label_Error_io);

                XmlNode label_Error_exeption = doc.CreateElement("EXCEPTION");
                label_Error_exeption.InnerText = "Exception";
                productsNode.AppendChild(label_Error_exeption);

                XmlNode label_Error_port = doc.CreateElement("PORTNOTAVAILABLE");
                label_Error_port.InnerText = "Port Not Available";
                productsNode.AppendChild(label_Error_port);

                XmlNode label_readsuccess = doc.CreateElement("READINGSUCCESS");
                label_readsuccess.InnerText = "Reading Success";
                productsNode.AppendChild(label_readsuccess);

                XmlNode label_com_on = doc.CreateElement("COMMUNICATIONON");
                label_com_on.InnerText = "Communication ON";
                productsNode.AppendChild(label_com_on);

                XmlNode label_com_off = doc.CreateElement("COMMUNICATIONOFF");
                label_com_off.InnerText = "Communication OFF";
                productsNode.AppendChild(label_com_off);

                XmlNode label_Error_write = doc.CreateElement("WRITINGERROR");
                label_Error_write.InnerText = "Writing Error";
                productsNode.AppendChild(label_Error_write);

                XmlNode label_write_success = doc.CreateElement("WRITINGSUCESS");
                label_write_success.InnerText = "Writing Success";
                productsNode.AppendChild(label_write_success);

                XmlNode label_writenode = doc.CreateElement("WRITINGNODE");
                label_writenode.InnerText = "Writing Node";
                productsNode.AppendChild(label_writenode);

                XmlNode label_Error_read = doc.CreateElement("READINGERROR");
                label_Error_read.InnerText = "Reading Error";
                productsNode.AppendChild(label_Error_read);

                XmlNode label_Error_invalid = doc.CreateElement("INVALIDVALUE");
                label_Error_invalid.InnerText = "Invalid value. Please, set a valid value and try again.";
                productsNode.AppendChild(label_Error_invalid);

                XmlNode label_readSlave = doc.CreateElement("READSLAVE");
                label_readSlave.InnerText = "Reading Slave";
                productsNode.AppendChild(label_readSlave);
                #endregion
                #region "Buttons"
                // Button captions come in pairs with their tooltips, for example OPEN_CONFIG with
                // TOOLTIP_OPEN and BTN_PDF with TOOLTIP_PDF.
                XmlNode label_open = doc.CreateElement("OPEN_CONFIG");
                label_open.InnerText = "Open";
                productsNode.AppendChild(label_open);

                XmlNode label_Tooltip_open = doc.CreateElement("TOOLTIP_OPEN");
                label_Tooltip_open.InnerText = "Click to open a saved configuration";
                productsNode.AppendChild(label_Tooltip_open);

                XmlNode label_save = doc.CreateElement("SAVE_CONFIG");
                label_save.InnerText = "Save";
                productsNode.AppendChild(label_save);

                XmlNode label_Tooltip_save = doc.CreateElement("TOOLTIP_SAVE");
                label_Tooltip_save.InnerText = "Click to save the current configuration";
                productsNode.AppendChild(label_Tooltip_save);

                XmlNode label_save_as = doc.CreateElement("SAVE_CONFIG_AS");
                label_save_as.InnerText = "Save As";
                productsNode.AppendChild(label_save_as);

                XmlNode label_Tooltip_save_as = doc.CreateElement("TOOLTIP_SAVE_AS");
                label_Tooltip_save_as.InnerText = "Click to save the current configuration";
                productsNode.AppendChild(label_Tooltip_save_as);

                XmlNode label_btn_pdf = doc.CreateElement("BTN_PDF");
                label_btn_pdf.InnerText = "Report";
                productsNode.AppendChild(label_btn_pdf);

                XmlNode label_Tooltip_pdf = doc.CreateElement("TOOLTIP_PDF");
                label_Tooltip_pdf.InnerText = "Click to print a PDF report";
                productsNode.AppendChild(label_Tooltip_pdf);

                XmlNode label_btn_load_default = doc.CreateElement("BTN_LOAD_DEF");
                label_btn_load_default.InnerText = "Load default";
                productsNode.AppendChild(label_btn_load_default);

                XmlNode label_Tooltip_load_default = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                label_Tooltip_load_default.InnerText = "Click to load default factory settings";
                productsNode.AppendChild(label_Tooltip_load_default);
                #endregion
                #region "MESSAGE BOXES"
                // Message box texts. Each is a complete sentence except UNSAVED_QUESTION, whose
                // English text stops before a file name.
                XmlNode Parameters_error = doc.CreateElement("PARAMETER_ERROR");
                Parameters_error.InnerText = "Invalid values detected. Please verify the values and try again.";
                productsNode.AppendChild(Parameters_error);

                XmlNode InvalidConfigFile = doc.CreateElement("INVALID_CONFIG");
                InvalidConfigFile.InnerText = "This file is invalid for this model.";
                productsNode.AppendChild(InvalidConfigFile);

                XmlNode Corrupt_file = doc.CreateElement("CORRUPT_FILE");
                Corrupt_file.InnerText = "This file is invalid for this model or is corrupted.";
                productsNode.AppendChild(Corrupt_file);

                XmlNode unsaved_question = doc.CreateElement("UNSAVED_QUESTION");
                unsaved_question.InnerText = "Do you want to save the changes made to";
                productsNode.AppendChild(unsaved_question);

                // AQUISITION_MODE_1 to _5 are the short names of the five acquisition modes, and
                // MODBUS_PARITY_1 to _3 the three parity names. Each trailing digit matches the
                // numeric code shown in the tooltips above.
                XmlNode acquisition_mode_1 = doc.CreateElement("AQUISITION_MODE_1");
                acquisition_mode_1.InnerText = "mV + NTC10K";
                productsNode.AppendChild(acquisition_mode_1);

                XmlNode acquisition_mode_2 = doc.CreateElement("AQUISITION_MODE_2");
                acquisition_mode_2.InnerText = "mV + PT100 2-Wires";
                productsNode.AppendChild(acquisition_mode_2);

                XmlNode acquisition_mode_3 = doc.CreateElement("AQUISITION_MODE_3");
                acquisition_mode_3.InnerText = "PT100 2-Wires";
                productsNode.AppendChild(acquisition_mode_3);

                XmlNode acquisition_mode_4 = doc.CreateElement("AQUISITION_MODE_4");
                acquisition_mode_4.InnerText = "PT100 3-Wires";
                productsNode.AppendChild(acquisition_mode_4);

                XmlNode acquisition_mode_5 = doc.CreateElement("AQUISITION_MODE_5");
                acquisition_mode_5.InnerText = "PT100 4-Wires";
                productsNode.AppendChild(acquisition_mode_5);

                XmlNode modbus_parity_1 = doc.CreateElement("MODBUS_PARITY_1");
                modbus_parity_1.InnerText = "NONE";
                productsNode.AppendChild(modbus_parity_1);

                XmlNode modbus_parity_2 = doc.CreateElement("MODBUS_PARITY_2");
                modbus_parity_2.InnerText = "EVEN";
                productsNode.AppendChild(modbus_parity_2);

                XmlNode modbus_parity_3 = doc.CreateElement("MODBUS_PARITY_3");
                modbus_parity_3.InnerText = "ODD";
                productsNode.AppendChild(modbus_parity_3);

                XmlNode load_def_confirmation = doc.CreateElement("LOAD_DEF_CONFIRM");
                load_def_confirmation.InnerText = "Do you really want set the default factory settings?";
                productsNode.AppendChild(load_def_confirmation);

                XmlNode device_not_ready = doc.CreateElement("DEVICE_NOT_READY");
                // DEVICE_NOT_READY and CONFIG_NOK both concern loading factory defaults. The first
                // lists three numbered checks; the second names only configuration mode.
                device_not_ready.InnerText = "The device is not ready to load the default factory settings." + "\r"
                                                        + " Please check the following settings: " + "\r"
                                                        + "1 - The device is connected to the computer " + "\r"
                                                        + "2 - The Modbus COM Port is correct" + "\r"
                                                        + "3 - The device is in configuration mode.";
                productsNode.AppendChild(device_not_ready);

                XmlNode config_nok = doc.CreateElement("CONFIG_NOK");
                config_nok.InnerText = "The device is not in configuration mode." + " "
                                                      + "Please set it to configuration mode to load default factory settings.";
                productsNode.AppendChild(config_nok);

                XmlNode send_config = doc.CreateElement("SEND_CONFIG");
                send_config.InnerText = "Send Config.";
                productsNode.AppendChild(send_config);

                XmlNode aqui_mode_2 = doc.CreateElement("AQUI_MODE_2");
                aqui_mode_2.InnerText = "The acquisition mode 2 requires a PT100 connected to device for better accuracy." + "\r"
                                            + " If a PT100 is not connected to device, please use aquisition mode 1." + "\r"
                                            + " Do you want to continue?";
                productsNode.AppendChild(aqui_mode_2);
                #endregion
                // Written once every element has been appended. The new file carries the current
                // VERSION, so the next start does not regenerate it.
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                // Any failure while building or saving is shown under the English file's title and
                // swallowed. Get_Translation_Phrase reports its own error later if it cannot load
                // the file.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating " + Model + " English Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// Writes the Portuguese language file, with the same version guard and ROOT layout as the
        /// English one. It has no GATEWAY or DBM element, so those keys return an empty string
        /// while PORTUGUESE is the selected language.
        /// </summary>
        private void Create_Portuguese_File(string FileName)
        {
            try
            {
                if (System.IO.File.Exists(FileName))
                {
                    //Check if file version is the same as executable.
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;

                    //delete the file if it exists
                    System.IO.File.Delete(FileName);
                }

                // A fresh document is built each time; nothing from the deleted file is merged in.
                XmlDocument doc = new XmlDocument();

                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                XmlNode productsNode = doc.CreateElement("ROOT");
                doc.AppendChild(productsNode);

                XmlNode nameNode = doc.CreateElement("VERSION");
                nameNode.InnerText = AssemblyVersion;
                productsNode.AppendChild(nameNode);

                XmlNode Log_Data = doc.CreateElement("LOG_DATA");
                // Only the text differs from the English file. The element names are what
                // Get_Translation_Phrase matches on, so they stay untranslated.
                Log_Data.InnerText = "Reg. Dados";
                productsNode.AppendChild(Log_Data);

                XmlNode Logging = doc.CreateElement("LOGGING");
                Logging.InnerText = "A registar...";
                productsNode.AppendChild(Logging);
                #region "General State LAbels"
                XmlNode Label_Port_name = doc.CreateElement("PORTNAME");
                Label_Port_name.InnerText = "Porta:";
                productsNode.AppendChild(Label_Port_name);

                XmlNode Label_Baudrate = doc.CreateElement("BAUDRATE");
                Label_Baudrate.InnerText = "Baudrate:";
                productsNode.AppendChild(Label_Baudrate);

                XmlNode Label_Parity = doc.CreateElement("PARITY");
                Label_Parity.InnerText = "Paridade:";
                productsNode.AppendChild(Label_Parity);

                XmlNode Label_refreshTime = doc.CreateElement("REFRESHTIME");
                Label_refreshTime.InnerText = "Período de Leitura";
                productsNode.AppendChild(Label_refreshTime);

                XmlNode Label_Address = doc.CreateElement("GTWADDRESS");
                Label_Address.InnerText = "Endereço";
                productsNode.AppendChild(Label_Address);

                // Here the keys go straight from GTWADDRESS to NODE; the English and Japanese
                // files have a GATEWAY element between them.
                XmlNode Label_Node = doc.CreateElement("NODE");
                Label_Node.InnerText = "Nodo";
                productsNode.AppendChild(Label_Node);

                XmlNode Label_NodeIndex = doc.CreateElement("NODEINDEX");
                Label_NodeIndex.InnerText = "Endereço Nodo";
                productsNode.AppendChild(Label_NodeIndex);

                XmlNode Label_Value = doc.CreateElement("VALUE");
                Label_Value.InnerText = "Valor";
                productsNode.AppendChild(Label_Value);
                #endregion
                #region "Labels"
                XmlNode Label_add = doc.CreateElement("ADDRESS");
                Label_add.InnerText = "Endereço";
                productsNode.AppendChild(Label_add);

                XmlNode Label_C = doc.CreateElement("CENTIGRADE");
                Label_C.InnerText = "ºC";
                productsNode.AppendChild(Label_C);

                XmlNode Label_F = doc.CreateElement("FAHRENHEIT");
                Label_F.InnerText = "F";
                productsNode.AppendChild(Label_F);

                XmlNode Label_K = doc.CreateElement("KELVIN");
                Label_K.InnerText = "K";
                productsNode.AppendChild(Label_K);

                XmlNode label_s = doc.CreateElement("SECONDS");
                label_s.InnerText = "mV";
                productsNode.AppendChild(label_s);

                XmlNode label_irra_unity = doc.CreateElement("IRRAD_UNIT");
                label_irra_unity.InnerText = "W/m²";
                productsNode.AppendChild(label_irra_unity);

                XmlNode label_sens_unity = doc.CreateElement("SENS_UNIT");
                label_sens_unity.InnerText = "uV/W/m²";
                productsNode.AppendChild(label_sens_unity);

                // SERIALNUMBER follows SENS_UNIT directly; this file has no DBM key in between.
                XmlNode label_serialNumber = doc.CreateElement("SERIALNUMBER");
                label_serialNumber.InnerText = "Núm. Série";
                productsNode.AppendChild(label_serialNumber);

                XmlNode label_tranInt = doc.CreateElement("TRANSINT");
                label_tranInt.InnerText = "Modelo Sensor";
                productsNode.AppendChild(label_tranInt);

                XmlNode label_irra_min = doc.CreateElement("IRRAD_MIN");
                label_irra_min.InnerText = "Irrad. Min.";
                productsNode.AppendChild(label_irra_min);

                XmlNode label_irra_max = doc.CreateElement("IRRAD_MAX");
                label_irra_max.InnerText = "Irrad. Max";
                productsNode.AppendChild(label_irra_max);

                XmlNode label_aqui_mode = doc.CreateElement("AQUI_MODE");
                label_aqui_mode.InnerText = "Modo Aqui.";
                productsNode.AppendChild(label_aqui_mode);

                XmlNode label_sens = doc.CreateElement("SENSITIVITY");
                label_sens.InnerText = "Sensibilidade";
                productsNode.AppendChild(label_sens);

                XmlNode label_boardTemp = doc.CreateElement("BOARDTEMP");
                label_boardTemp.InnerText = "Temp. da Placa";
                productsNode.AppendChild(label_boardTemp);

                XmlNode label_status = doc.CreateElement("STATUS");
                label_status.InnerText = "";
                productsNode.AppendChild(label_status);

                XmlNode label_Modbus = doc.CreateElement("MODBUS");
                label_Modbus.InnerText = "Configuração ModBus";
                productsNode.AppendChild(label_Modbus);

                XmlNode Refresh_comport_node = doc.CreateElement("REFRESH");
                Refresh_comport_node.InnerText = "Ler Portas Série";
                productsNode.AppendChild(Refresh_comport_node);

                XmlNode Temp_Format_node = doc.CreateElement("TEMP_FORMAT");
                Temp_Format_node.InnerText = "Unidade Temp.";
                productsNode.AppendChild(Temp_Format_node);

                XmlNode label_milivolts_Unity = doc.CreateElement("MILIVOLTS_UNIT");
                label_milivolts_Unity.InnerText = "mV";
                productsNode.AppendChild(label_milivolts_Unity);

                XmlNode label_Milivolts = doc.CreateElement("MILIVOLTS");
                label_Milivolts.InnerText = "Milivolts";
                productsNode.AppendChild(label_Milivolts);

                XmlNode label_Irradiance = doc.CreateElement("IRRADIANCE");
                label_Irradiance.InnerText = "Irradiância";
                productsNode.AppendChild(label_Irradiance);

                XmlNode Irradiance_unit_node = doc.CreateElement("IRRADIANCE_UNIT");
                Irradiance_unit_node.InnerText = "W/m²";
                productsNode.AppendChild(Irradiance_unit_node);

                XmlNode label_Temp = doc.CreateElement("TEMPERATURE");
                label_Temp.InnerText = "Temperatura";
                productsNode.AppendChild(label_Temp);

                XmlNode label_Temp_node_c = doc.CreateElement("TEMPERATURE_CELSIUS");
                label_Temp_node_c.InnerText = "ºC";
                productsNode.AppendChild(label_Temp_node_c);

                XmlNode label_Temp_node_k = doc.CreateElement("TEMPERATURE_KELVIN");
                label_Temp_node_k.InnerText = "K";
                productsNode.AppendChild(label_Temp_node_k);

                XmlNode label_Temp_node_f = doc.CreateElement("TEMPERATURE_FAHRENHEIT");
                label_Temp_node_f.InnerText = "F";
                productsNode.AppendChild(label_Temp_node_f);

                XmlNode label_Password = doc.CreateElement("PASSWORD");
                label_Password.InnerText = "Password";
                productsNode.AppendChild(label_Password);

                XmlNode label_tc1 = doc.CreateElement("TC_a");
                label_tc1.InnerText = "TC-a";
                productsNode.AppendChild(label_tc1);

                XmlNode label_tc2 = doc.CreateElement("TC_b");
                label_tc2.InnerText = "TC-b";
                productsNode.AppendChild(label_tc2);

                XmlNode label_tc3 = doc.CreateElement("TC_c");
                label_tc3.InnerText = "TC-c";
                productsNode.AppendChild(label_tc3);

                XmlNode label_tc4 = doc.CreateElement("TC_d");
                label_tc4.InnerText = "TC-d";
                productsNode.AppendChild(label_tc4);

                XmlNode label_tc5 = doc.CreateElement("TC_e");
                label_tc5.InnerText = "TC-e";
                productsNode.AppendChild(label_tc5);

                XmlNode label_tc6 = doc.CreateElement("TC_f");
                label_tc6.InnerText = "TC-f";
                productsNode.AppendChild(label_tc6);

                XmlNode label_tc7 = doc.CreateElement("TC_g");
                label_tc7.InnerText = "TC-g";
                productsNode.AppendChild(label_tc7);

                XmlNode label_nl_k1 = doc.CreateElement("NL_k1");
                label_nl_k1.InnerText = "NL-k1";
                productsNode.AppendChild(label_nl_k1);

                XmlNode label_nl_k2 = doc.CreateElement("NL_k2");
                label_nl_k2.InnerText = "NL-k2";
                productsNode.AppendChild(label_nl_k2);

                XmlNode label_nl_k3 = doc.CreateElement("NL_k3");
                label_nl_k3.InnerText = "NL-k3";
                productsNode.AppendChild(label_nl_k3);

                XmlNode label_nl_k4 = doc.CreateElement("NL_k4");
                label_nl_k4.InnerText = "NL-k4";
                productsNode.AppendChild(label_nl_k4);

                XmlNode label_volt_ref = doc.CreateElement("VOLTAGE_REF");
                label_volt_ref.InnerText = "Volt. Ref.";
                productsNode.AppendChild(label_volt_ref);

                XmlNode label_res_ref_2f = doc.CreateElement("RESISTANCE_REF_2F");
                label_res_ref_2f.InnerText = "Res 4F";
                productsNode.AppendChild(label_res_ref_2f);

                XmlNode label_res_ref_3f = doc.CreateElement("RESISTANCE_REF_3F");
                label_res_ref_3f.InnerText = "Res 3F";
                productsNode.AppendChild(label_res_ref_3f);

                XmlNode label_resist = doc.CreateElement("RESISTANCE");
                label_resist.InnerText = "Resist.";
                productsNode.AppendChild(label_resist);

                XmlNode label_Configuration = doc.CreateElement("CONFIGURATION");
                label_Configuration.InnerText = "Configuração";
                productsNode.AppendChild(label_Configuration);

                // Accented Portuguese characters are stored as they are. The file is written in
                // UTF-16 and read back through XmlDocument.Load, which decodes them again.
                XmlNode Config_tootip = doc.CreateElement("TTCONFIGURATION");
                Config_tootip.InnerText = "Seleccione esta opção para comunicar com o dispositivo em modo configuração." + "\r "
                                        + "O modo de configuração está disponivel apenas durante 5 segundos após o dispositivo ser ligado.";
                productsNode.AppendChild(Config_tootip);

                XmlNode ReadingFail_message = doc.CreateElement("READING_FAIL");
                ReadingFail_message.InnerText = "Ocorreu um erro ao tentar ler o dispositivo. Por favor, verifique os seguintes aspectos: " + "\r"
                                                + " - O dispositivo está alimentado" + "\r"
                                                + " - O dispositivo está ligado ao computador" + "\r"
                                                + " - As configurações da porta série Modbus estão correctas ";
                productsNode.AppendChild(ReadingFail_message);
                #endregion
                #region "Report Labels"
                //Report Labels
                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                Report_Title.InnerText = "Transmissor de Irradiância Modbus";
                productsNode.AppendChild(Report_Title);

                XmlNode label_mb_id = doc.CreateElement("MB_ID");
                label_mb_id.InnerText = "ID mb";
                productsNode.AppendChild(label_mb_id);

                XmlNode label_mb_bdr = doc.CreateElement("MB_BDR");
                label_mb_bdr.InnerText = "Baud. mb";
                productsNode.AppendChild(label_mb_bdr);

                XmlNode label_mb_par = doc.CreateElement("MB_PAR");
                label_mb_par.InnerText = "Par. mb";
                productsNode.AppendChild(label_mb_par);
                #endregion
                #region "TOOLTIPs"
                // Tooltip keys and the option numbering are the same as in the English file; only
                // the descriptions are translated.
                XmlNode Tooltip_modbus_Parity = doc.CreateElement("TT_MB_PARITY");
                Tooltip_modbus_Parity.InnerText = "Paridade Modbus:";
                productsNode.AppendChild(Tooltip_modbus_Parity);

                XmlNode Tooltip_modbus_Parity1 = doc.CreateElement("TT_MB_NONE");
                Tooltip_modbus_Parity1.InnerText = "1 - NONE";
                productsNode.AppendChild(Tooltip_modbus_Parity1);

                XmlNode Tooltip_modbus_Parity2 = doc.CreateElement("TT_MB_EVEN");
                Tooltip_modbus_Parity2.InnerText = "2 - EVEN";
                productsNode.AppendChild(Tooltip_modbus_Parity2);

                XmlNode Tooltip_modbus_Parity3 = doc.CreateElement("TT_MB_ODD");
                Tooltip_modbus_Parity3.InnerText = "3 - ODD";
                productsNode.AppendChild(Tooltip_modbus_Parity3);

                XmlNode Tooltip_modbus_id = doc.CreateElement("TT_MB_ID");
                Tooltip_modbus_id.InnerText = "Endereço modbus do dispositivo em funcionamento normal";
                productsNode.AppendChild(Tooltip_modbus_id);

                XmlNode Tooltip_modbus_Baudrate = doc.CreateElement("TT_MB_BAUDRATE");
                Tooltip_modbus_Baudrate.InnerText = "Baudrate de comunicação modbus em funcionamento normal";
                productsNode.AppendChild(Tooltip_modbus_Baudrate);

                XmlNode ToolTip_NodeIndex = doc.CreateElement("TTNODEINDEX");
                ToolTip_NodeIndex.InnerText = "Endereço do dispositivo Modbus";
                productsNode.AppendChild(ToolTip_NodeIndex);

                XmlNode ToolTip_Interval = doc.CreateElement("TTINTERVAL");
                ToolTip_Interval.InnerText = "Período de Comunicação";
                productsNode.AppendChild(ToolTip_Interval);

                XmlNode ToolTip_ProbeType = doc.CreateElement("TTPROBETYPE");
                ToolTip_ProbeType.InnerText = "Modo de Aquisição:";
                productsNode.AppendChild(ToolTip_ProbeType);

                XmlNode ToolTip_WriteModbus = doc.CreateElement("WRITEMODBUS");
                ToolTip_WriteModbus.InnerText = "Escrever via Modbus todos os dados";
                productsNode.AppendChild(ToolTip_WriteModbus);

                XmlNode ToolTip_PortName = doc.CreateElement("TTPORTNAME");
                ToolTip_PortName.InnerText = "Seleccionar a porta Modbus para comunicação";
                productsNode.AppendChild(ToolTip_PortName);

                XmlNode ToolTip_Parity = doc.CreateElement("TTPARITY");
                ToolTip_Parity.InnerText = "Seleccionar a paridade de comunicação Modbus";
                productsNode.AppendChild(ToolTip_Parity);

                XmlNode ToolTip_Baudrate = doc.CreateElement("TTBAUDRATE");
                ToolTip_Baudrate.InnerText = "Seleccionar o baudrate de comunicação";
                productsNode.AppendChild(ToolTip_Baudrate);

                XmlNode ToolTip_RefreshTime = doc.CreateElement("TTREFRESHTIME");
                ToolTip_RefreshTime.InnerText = "Definir o período de leitura do dispositivo modbus";
                productsNode.AppendChild(ToolTip_RefreshTime);

                XmlNode ToolTip_GateWay = doc.CreateElement("TTGATEWAYADD");
                ToolTip_GateWay.InnerText = "Seleccionar o endereço do dispostivo modbus";
                productsNode.AppendChild(ToolTip_GateWay);

                XmlNode ToolTip_Refresh = doc.CreateElement("TTREFRESH");
                ToolTip_Refresh.InnerText = "Clique para ler todas as portas dos sistema ";
                productsNode.AppendChild(ToolTip_Refresh);

                XmlNode Tooltip_ImageConnect = doc.CreateElement("TTIMAGECONNECT");
                Tooltip_ImageConnect.InnerText = "Clique para se conectar via modbus";
                productsNode.AppendChild(Tooltip_ImageConnect);

                XmlNode Tooltip_ImageWrite = doc.CreateElement("TTIMAGEWRITE");
                Tooltip_ImageWrite.InnerText = "Click para enviar novos dados via modbus";
                productsNode.AppendChild(Tooltip_ImageWrite);

                XmlNode Tooltip_ImageLogg = doc.CreateElement("TTIMAGELOGG");
                Tooltip_ImageLogg.InnerText = "Click para começar a registar dados recebidos via modbus ";
                productsNode.AppendChild(Tooltip_ImageLogg);

                XmlNode WarningLogger = doc.CreateElement("WRNLOGGER");
                WarningLogger.InnerText = "O registo de dados está em execução. Pretende terminar?";
                productsNode.AppendChild(WarningLogger);

                XmlNode WarningTittle = doc.CreateElement("WARNING");
                WarningTittle.InnerText = "Aviso";
                productsNode.AppendChild(WarningTittle);

                // The probe-type texts keep the leading numbers 1 to 5, so a mode code maps to its
                // text the same way in every language.
                XmlNode Probe_type_1 = doc.CreateElement("mV_NTC");
                Probe_type_1.InnerText = "1 - mV e NTC";
                productsNode.AppendChild(Probe_type_1);

                XmlNode Probe_type_2 = doc.CreateElement("mV_PT100_2W");
                Probe_type_2.InnerText = "2 - mV e PT100 2W";
                productsNode.AppendChild(Probe_type_2);

                XmlNode Probe_type_3 = doc.CreateElement("PT100_2W");
                Probe_type_3.InnerText = "3 - PT100 2W";
                productsNode.AppendChild(Probe_type_3);

                XmlNode Probe_type_4 = doc.CreateElement("PT100_3W");
                Probe_type_4.InnerText = "4 - PT100 3W";
                productsNode.AppendChild(Probe_type_4);

                XmlNode Probe_type_5 = doc.CreateElement("PT100_4W");
                Probe_type_5.InnerText = "5 - PT100 4W";
                productsNode.AppendChild(Probe_type_5);

                XmlNode Tooltip_serialNumber = doc.CreateElement("TTSERIALNUMBER");
                Tooltip_serialNumber.InnerText = "Define o número de série do dispositivo ";
                productsNode.AppendChild(Tooltip_serialNumber);

                XmlNode Tooltip_sensorModel = doc.CreateElement("TTDEVICEMODEL");
                Tooltip_sensorModel.InnerText = "Define o modelo do sensor";
                productsNode.AppendChild(Tooltip_sensorModel);

                XmlNode Tooltip_irradMax = doc.CreateElement("TTIRRADMAX");
                Tooltip_irradMax.InnerText = "Define a irradiância máxima sentida pelo sensor";
                productsNode.AppendChild(Tooltip_irradMax);

                XmlNode Tooltip_irradMin = doc.CreateElement("TTIRRADMIN");
                Tooltip_irradMin.InnerText = "Define a irradiância mínima sentida pelo sensor";
                productsNode.AppendChild(Tooltip_irradMin);

                XmlNode Tooltip_sens = doc.CreateElement("TTSENS");
                Tooltip_sens.InnerText = "Define a sensibilidade do sensor.";
                productsNode.AppendChild(Tooltip_sens);

                XmlNode ToolTip_Temp_Format = doc.CreateElement("TTTEMPFORMAT");
                ToolTip_Temp_Format.InnerText = "Formato da Temperatura:";
                productsNode.AppendChild(ToolTip_Temp_Format);

                XmlNode Temp_format1 = doc.CreateElement("TTCELSIUS");
                Temp_format1.InnerText = "1 - Celsius";
                productsNode.AppendChild(Temp_format1);

                XmlNode Temp_format2 = doc.CreateElement("TTFAREN");
                Temp_format2.InnerText = "2 - Fahrenheit";
                productsNode.AppendChild(Temp_format2);

                XmlNode Temp_format3 = doc.CreateElement("TTKELVIN");
                Temp_format3.InnerText = "3 - Kelvin";
                productsNode.AppendChild(Temp_format3);

                XmlNode Tooltip_milivolts = doc.CreateElement("TTMILIVOLTS");
                Tooltip_milivolts.InnerText = "Mosta os milivolts adquiridos";
                productsNode.AppendChild(Tooltip_milivolts);

                XmlNode Tooltip_irradiance = doc.CreateElement("TTIRRADIANCE");
                Tooltip_irradiance.InnerText = "Mostra a irradiância adquirida";
                productsNode.AppendChild(Tooltip_irradiance);

                XmlNode Tooltip_temperature = doc.CreateElement("TTTEMPERATURE");
                Tooltip_temperature.InnerText = "Mostra a temperatura adquirida";
                productsNode.AppendChild(Tooltip_temperature);

                XmlNode Tooltip_Password = doc.CreateElement("TTPASSWORD");
                Tooltip_Password.InnerText = "Permite acesso às configurações avançadas";
                productsNode.AppendChild(Tooltip_Password);

                // Formula strings copied unchanged from the English file.
                XmlNode Temp_Compensation_Eq = doc.CreateElement("TT_TC");
                Temp_Compensation_Eq.InnerText = "TC1(T) = a + bT + cT² + dT³ + eT⁴ + fT⁵ + gT⁶";
                productsNode.AppendChild(Temp_Compensation_Eq);

                XmlNode Non_Linear_Compensation_Eq = doc.CreateElement("TT_NL");
                Non_Linear_Compensation_Eq.InnerText = "I(E,T) = k1 + k2(ETC/S) + k3(ETC/S)² + k4(ETC/S)³";
                productsNode.AppendChild(Non_Linear_Compensation_Eq);
                #endregion
                #region "MODBUS ERROR MESSAGES"
                // Status keys use the English spellings, including WRITINGSUCESS and UNKNOWERROR,
                // because lookups compare element names exactly.
                XmlNode label_Error_timeout = doc.CreateElement("TIMEOUT");
                label_Error_timeout.InnerText = "Timeout";
                productsNode.AppendChild(label_Error_timeout);

                XmlNode label_Error_unknow = doc.CreateElement("UNKNOWERROR");
                label_Error_unknow.InnerText = "Erro desconhecido";
                productsNode.AppendChild(label_Error_unknow);

                XmlNode label_Error_io = doc.CreateElement("IOERROR");
                label_Error_io.InnerText = "Erro de I/O ";
                productsNode.AppendChild(label_Error_io);

                XmlNode label_Error_exeption = doc.CreateElement("EXCEPTION");
                label_Error_exeption.InnerText = "Excepção";
                productsNode.AppendChild(label_Error_exeption);

                XmlNode label_Error_port = doc.CreateElement("PORTNOTAVAILABLE");
                label_Error_port.InnerText = "Porta indisponível";
                productsNode.AppendChild(label_Error_port);

                XmlNode label_readsuccess = doc.CreateElement("READINGSUCCESS");
                label_readsuccess.InnerText = "Leitura com sucesso";
                productsNode.AppendChild(label_readsuccess);

                XmlNode label_com_on = doc.CreateElement("COMMUNICATIONON");
                label_com_on.InnerText = "Comunicação ON";
                productsNode.AppendChild(label_com_on);

                XmlNode label_com_off = doc.CreateElement("COMMUNICATIONOFF");
                label_com_off.InnerText = "Comunicação OFF";
                productsNode.AppendChild(label_com_off);

                XmlNode label_Error_write = doc.CreateElement("WRITINGERROR");
                label_Error_write.InnerText = "Erro de escrita";
                productsNode.AppendChild(label_Error_write);

                XmlNode label_write_success = doc.CreateElement("WRITINGSUCESS");
                label_write_success.InnerText = "Escrita com sucesso";
                productsNode.AppendChild(label_write_success);

                XmlNode label_writenode = doc.CreateElement("WRITINGNODE");
                label_writenode.InnerText = "A escrever...";
                productsNode.AppendChild(label_writenode);

                XmlNode label_Error_read = doc.CreateElement("READINGERROR");
                label_Error_read.InnerText = "Erro de leitura";
                productsNode.AppendChild(label_Error_read);

                XmlNode label_Error_invalid = doc.CreateElement("INVALIDVALUE");
                label_Error_invalid.InnerText = "Valor inválido. Por favor, defina um valor válido e volte a tentar.";
                productsNode.AppendChild(label_Error_invalid);

                XmlNode label_readSlave = doc.CreateElement("READSLAVE");
                label_readSlave.InnerText = "A ler...";
                productsNode.AppendChild(label_readSlave);
                #endregion
                #region "Buttons"
                // Button captions with their tooltip texts, paired as in the English file.
                XmlNode label_open = doc.CreateElement("OPEN_CONFIG");
                label_open.InnerText = "Abrir";
                productsNode.AppendChild(label_open);

                XmlNode label_Tooltip_open = doc.CreateElement("TOOLTIP_OPEN");
                label_Tooltip_open.InnerText = "Clique para abrir uma configuração guardada";
                productsNode.AppendChild(label_Tooltip_open);

                XmlNode label_save = doc.CreateElement("SAVE_CONFIG");
                label_save.InnerText = "Guardar";
                productsNode.AppendChild(label_save);

                XmlNode label_Tooltip_save = doc.CreateElement("TOOLTIP_SAVE");
                label_Tooltip_save.InnerText = "Clique para guardar a configuração corrente";
                productsNode.AppendChild(label_Tooltip_save);

                XmlNode label_save_as = doc.CreateElement("SAVE_CONFIG_AS");
                label_save_as.InnerText = "Guardar como";
                productsNode.AppendChild(label_save_as);

                XmlNode label_Tooltip_save_as = doc.CreateElement("TOOLTIP_SAVE_AS");
                label_Tooltip_save_as.InnerText = "Clique para guardar a configuração corrente";
                productsNode.AppendChild(label_Tooltip_save_as);

                XmlNode label_btn_pdf = doc.CreateElement("BTN_PDF");
                label_btn_pdf.InnerText = "Relatório";
                productsNode.AppendChild(label_btn_pdf);

                XmlNode label_Tooltip_pdf = doc.CreateElement("TOOLTIP_PDF");
                label_Tooltip_pdf.InnerText = "Clique para imprimir o relatório de configuração em PDF";
                productsNode.AppendChild(label_Tooltip_pdf);

                XmlNode label_btn_load_default = doc.CreateElement("BTN_LOAD_DEF");
                label_btn_load_default.InnerText = "Definições Fábrica";
                productsNode.AppendChild(label_btn_load_default);

                XmlNode label_Tooltip_load_default = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                label_Tooltip_load_default.InnerText = "Clique para escrever as configurações de fábrica";
                productsNode.AppendChild(label_Tooltip_load_default);
                #endregion
                #region "MESSAGE BOXES"
                // Message box texts. INVALID_CONFIG here is longer than the English version and
                // also asks the user to choose another file.
                XmlNode Parameters_error = doc.CreateElement("PARAMETER_ERROR");
                Parameters_error.InnerText = "Foram detectados valores inválidos. Por favor, verifique os valores e volte a tentar.";
                productsNode.AppendChild(Parameters_error);

                XmlNode InvalidConfigFile = doc.CreateElement("INVALID_CONFIG");
                InvalidConfigFile.InnerText = "O ficheiro que pretende abrir não corresponde ao modelo do equipamento seleccionado. "
                                        + "Por favor, seleccione outro ficheiro e volte a tentar.";
                productsNode.AppendChild(InvalidConfigFile);

                XmlNode Corrupt_file = doc.CreateElement("CORRUPT_FILE");
                Corrupt_file.InnerText = "O ficheiro que prentende abrir não corresponde ao modelo selecionado ou encontra-se danificado.";
                productsNode.AppendChild(Corrupt_file);

                XmlNode unsaved_question = doc.CreateElement("UNSAVED_QUESTION");
                unsaved_question.InnerText = "Pretende guardar as alterações feitas no ficheiro ";
                productsNode.AppendChild(unsaved_question);

                // The acquisition mode and parity keys keep the same trailing digits as in the
                // other languages.
                XmlNode acquisition_mode_1 = doc.CreateElement("AQUISITION_MODE_1");
                acquisition_mode_1.InnerText = "mV + NTC10K";
                productsNode.AppendChild(acquisition_mode_1);

                XmlNode acquisition_mode_2 = doc.CreateElement("AQUISITION_MODE_2");
                acquisition_mode_2.InnerText = "mV + PT100 2-Fios";
                productsNode.AppendChild(acquisition_mode_2);

                XmlNode acquisition_mode_3 = doc.CreateElement("AQUISITION_MODE_3");
                acquisition_mode_3.InnerText = "PT100 2-Fios";
                productsNode.AppendChild(acquisition_mode_3);

                XmlNode acquisition_mode_4 = doc.CreateElement("AQUISITION_MODE_4");
                acquisition_mode_4.InnerText = "PT100 3-Fios";
                productsNode.AppendChild(acquisition_mode_4);

                XmlNode acquisition_mode_5 = doc.CreateElement("AQUISITION_MODE_5");
                acquisition_mode_5.InnerText = "PT100 4-Fios";
                productsNode.AppendChild(acquisition_mode_5);

                XmlNode modbus_parity_1 = doc.CreateElement("MODBUS_PARITY_1");
                modbus_parity_1.InnerText = "NONE";
                productsNode.AppendChild(modbus_parity_1);

                XmlNode modbus_parity_2 = doc.CreateElement("MODBUS_PARITY_2");
                modbus_parity_2.InnerText = "EVEN";
                productsNode.AppendChild(modbus_parity_2);

                XmlNode modbus_parity_3 = doc.CreateElement("MODBUS_PARITY_3");
                modbus_parity_3.InnerText = "ODD";
                productsNode.AppendChild(modbus_parity_3);

                XmlNode load_def_confirmation = doc.CreateElement("LOAD_DEF_CONFIRM");
                load_def_confirmation.InnerText = "Tem a certeza que pretende escrever as configurações de fábrica?";
                productsNode.AppendChild(load_def_confirmation);

                XmlNode device_not_ready = doc.CreateElement("DEVICE_NOT_READY");
                device_not_ready.InnerText = "O dispositivo não está pronto para escrever as configurações de fábrica." + "\r"
                                            + " Por favor reveja os seguintes pontos: " + "\r"
                                            + "1 - O dispositivo está conectado ao computador " + "\r"
                                            + "2 - A porta COM escolhida para o Modbus está correcta " + "\r"
                                            + "3 - O dispositivo está em modo de configuração";
                productsNode.AppendChild(device_not_ready);

                XmlNode config_nok = doc.CreateElement("CONFIG_NOK");
                config_nok.InnerText = "O dispositivo não está em modo de configuração." + " "
                                     + "Por favor, coloque o dispositivo em modo de configuração antes de escrever as configurações de fábrica.";
                productsNode.AppendChild(config_nok);

                XmlNode send_config = doc.CreateElement("SEND_CONFIG");
                send_config.InnerText = "Enviar Conf.";
                productsNode.AppendChild(send_config);

                XmlNode aqui_mode_2 = doc.CreateElement("AQUI_MODE_2");
                aqui_mode_2.InnerText = "No modo de aquisição 2 é necessária uma PT100 conectada ao dispositivo" + " "
                                            + "para garantir leituras mais exatas." + "\r"
                                            + "Se não tem tiver uma PT100 conetada ao dispositivo use o modo de aquisição 1." + "\r"
                                            + "Deseja continuar?";
                productsNode.AppendChild(aqui_mode_2);
                #endregion
                // Saving stamps the current AssemblyVersion into this file, so later starts of the
                // same product version keep it.
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                // Errors are shown with a Portuguese title and then swallowed, as in the other
                // creators.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Ocorreu uma excepção ao criar o ficheiro " + Model + "_Portuguese.xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Writes the Spanish language file, with the same version guard and ROOT layout. Like the
        /// Portuguese file, it has no GATEWAY or DBM element, so those keys return an empty string
        /// while SPANISH is selected.
        /// </summary>
        private void Create_Spanish_File(string FileName)
        {
            try
            {
                if (System.IO.File.Exists(FileName))
                {
                    //Check if file version is the same as executable.
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;

                    //delete the file if it exists
                    System.IO.File.Delete(FileName);
                }

                // A fresh document, so the file is rewritten completely rather than patched.
                XmlDocument doc = new XmlDocument();

                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                XmlNode productsNode = doc.CreateElement("ROOT");
                doc.AppendChild(productsNode);

                XmlNode nameNode = doc.CreateElement("VERSION");
                nameNode.InnerText = AssemblyVersion;
                productsNode.AppendChild(nameNode);

                XmlNode Log_Data = doc.CreateElement("LOG_DATA");
                // Element names stay in English upper case; only InnerText is Spanish.
                Log_Data.InnerText = "Reg. Datos";
                productsNode.AppendChild(Log_Data);

                XmlNode Logging = doc.CreateElement("LOGGING");
                Logging.InnerText = "En registo...";
                productsNode.AppendChild(Logging);
                #region "General State LAbels"
                XmlNode Label_Port_name = doc.CreateElement("PORTNAME");
                Label_Port_name.InnerText = "Puerto:";
                productsNode.AppendChild(Label_Port_name);

                XmlNode Label_Baudrate = doc.CreateElement("BAUDRATE");
                Label_Baudrate.InnerText = "Baudrate:";
                productsNode.AppendChild(Label_Baudrate);

                XmlNode Label_Parity = doc.CreateElement("PARITY");
                Label_Parity.InnerText = "Paridad:";
                productsNode.AppendChild(Label_Parity);

                XmlNode Label_refreshTime = doc.CreateElement("REFRESHTIME");
                Label_refreshTime.InnerText = "Período de lectura";
                productsNode.AppendChild(Label_refreshTime);

                XmlNode Label_Address = doc.CreateElement("GTWADDRESS");
                Label_Address.InnerText = "Dirección";
                productsNode.AppendChild(Label_Address);

                // NODE follows GTWADDRESS directly; this file has no GATEWAY key.
                XmlNode Label_Node = doc.CreateElement("NODE");
                Label_Node.InnerText = "Nodo";
                productsNode.AppendChild(Label_Node);

                XmlNode Label_NodeIndex = doc.CreateElement("NODEINDEX");
                Label_NodeIndex.InnerText = "Dirección del Nodo";
                productsNode.AppendChild(Label_NodeIndex);

                XmlNode Label_Value = doc.CreateElement("VALUE");
                Label_Value.InnerText = "Valor";
                productsNode.AppendChild(Label_Value);
                #endregion
                #region "Labels"
                XmlNode Label_add = doc.CreateElement("ADDRESS");
                Label_add.InnerText = "Dirección";
                productsNode.AppendChild(Label_add);

                XmlNode Label_C = doc.CreateElement("CENTIGRADE");
                Label_C.InnerText = "ºC";
                productsNode.AppendChild(Label_C);

                XmlNode Label_F = doc.CreateElement("FAHRENHEIT");
                Label_F.InnerText = "F";
                productsNode.AppendChild(Label_F);

                XmlNode Label_K = doc.CreateElement("KELVIN");
                Label_K.InnerText = "K";
                productsNode.AppendChild(Label_K);

                XmlNode label_s = doc.CreateElement("SECONDS");
                label_s.InnerText = "mV";
                productsNode.AppendChild(label_s);

                XmlNode label_irra_unity = doc.CreateElement("IRRAD_UNIT");
                label_irra_unity.InnerText = "W/m²";
                productsNode.AppendChild(label_irra_unity);

                XmlNode label_sens_unity = doc.CreateElement("SENS_UNIT");
                label_sens_unity.InnerText = "uV/W/m²";
                productsNode.AppendChild(label_sens_unity);

                // SERIALNUMBER follows SENS_UNIT directly; this file has no DBM key.
                XmlNode label_serialNumber = doc.CreateElement("SERIALNUMBER");
                label_serialNumber.InnerText = "Núm. Serie";
                productsNode.AppendChild(label_serialNumber);

                XmlNode label_tranInt = doc.CreateElement("TRANSINT");
                label_tranInt.InnerText = "Modelo Sensor";
                productsNode.AppendChild(label_tranInt);

                XmlNode label_irra_min = doc.CreateElement("IRRAD_MIN");
                label_irra_min.InnerText = "Irrad. Min.";
                productsNode.AppendChild(label_irra_min);

                XmlNode label_irra_max = doc.CreateElement("IRRAD_MAX");
                label_irra_max.InnerText = "Irrad. Max";
                productsNode.AppendChild(label_irra_max);

                XmlNode label_aqui_mode = doc.CreateElement("AQUI_MODE");
                label_aqui_mode.InnerText = "Modo Aqui.";
                productsNode.AppendChild(label_aqui_mode);

                XmlNode label_sens = doc.CreateElement("SENSITIVITY");
                label_sens.InnerText = "Sensibilidad";
                productsNode.AppendChild(label_sens);

                XmlNode label_boardTemp = doc.CreateElement("BOARDTEMP");
                label_boardTemp.InnerText = "Temp. da Placa";
                productsNode.AppendChild(label_boardTemp);

                XmlNode label_status = doc.CreateElement("STATUS");
                label_status.InnerText = "";
                productsNode.AppendChild(label_status);

                XmlNode label_Modbus = doc.CreateElement("MODBUS");
                label_Modbus.InnerText = "Configuración ModBus";
                productsNode.AppendChild(label_Modbus);

                XmlNode Refresh_comport_node = doc.CreateElement("REFRESH");
                Refresh_comport_node.InnerText = "Leer Puertas Serial";
                productsNode.AppendChild(Refresh_comport_node);

                XmlNode Temp_Format_node = doc.CreateElement("TEMP_FORMAT");
                Temp_Format_node.InnerText = "Unidad Temp.";
                productsNode.AppendChild(Temp_Format_node);

                XmlNode milivolts_Unity = doc.CreateElement("MILIVOLTS_UNIT");
                milivolts_Unity.InnerText = "mV";
                productsNode.AppendChild(milivolts_Unity);

                XmlNode Milivolts_Node = doc.CreateElement("MILIVOLTS");
                Milivolts_Node.InnerText = "Milivolts";
                productsNode.AppendChild(Milivolts_Node);

                XmlNode Irradiance_node = doc.CreateElement("IRRADIANCE");
                Irradiance_node.InnerText = "Irradiancia";
                productsNode.AppendChild(Irradiance_node);

                XmlNode Irradiance_unit_node = doc.CreateElement("IRRADIANCE_UNIT");
                Irradiance_unit_node.InnerText = "W/m²";
                productsNode.AppendChild(Irradiance_unit_node);

                XmlNode Temp_node = doc.CreateElement("TEMPERATURE");
                Temp_node.InnerText = "Temperatura";
                productsNode.AppendChild(Temp_node);

                XmlNode Temp_node_c = doc.CreateElement("TEMPERATURE_CELSIUS");
                Temp_node_c.InnerText = "ºC";
                productsNode.AppendChild(Temp_node_c);

                XmlNode Temp_node_k = doc.CreateElement("TEMPERATURE_KELVIN");
                Temp_node_k.InnerText = "K";
                productsNode.AppendChild(Temp_node_k);

                XmlNode Temp_node_f = doc.CreateElement("TEMPERATURE_FAHRENHEIT");
                Temp_node_f.InnerText = "F";
                productsNode.AppendChild(Temp_node_f);

                XmlNode Password = doc.CreateElement("PASSWORD");
                Password.InnerText = "Password";
                productsNode.AppendChild(Password);

                XmlNode label_tc1 = doc.CreateElement("TC_a");
                label_tc1.InnerText = "TC-a";
                productsNode.AppendChild(label_tc1);

                XmlNode label_tc2 = doc.CreateElement("TC_b");
                label_tc2.InnerText = "TC-b";
                productsNode.AppendChild(label_tc2);

                XmlNode label_tc3 = doc.CreateElement("TC_c");
                label_tc3.InnerText = "TC-c";
                productsNode.AppendChild(label_tc3);

                XmlNode label_tc4 = doc.CreateElement("TC_d");
                label_tc4.InnerText = "TC-d";
                productsNode.AppendChild(label_tc4);

                XmlNode label_tc5 = doc.CreateElement("TC_e");
                label_tc5.InnerText = "TC-e";
                productsNode.AppendChild(label_tc5);

                XmlNode label_tc6 = doc.CreateElement("TC_f");
                label_tc6.InnerText = "TC-f";
                productsNode.AppendChild(label_tc6);

                XmlNode label_tc7 = doc.CreateElement("TC_g");
                label_tc7.InnerText = "TC-g";
                productsNode.AppendChild(label_tc7);

                XmlNode label_nl_k1 = doc.CreateElement("NL_k1");
                label_nl_k1.InnerText = "NL-k1";
                productsNode.AppendChild(label_nl_k1);

                XmlNode label_nl_k2 = doc.CreateElement("NL_k2");
                label_nl_k2.InnerText = "NL-k2";
                productsNode.AppendChild(label_nl_k2);

                XmlNode label_nl_k3 = doc.CreateElement("NL_k3");
                label_nl_k3.InnerText = "NL-k3";
                productsNode.AppendChild(label_nl_k3);

                XmlNode label_nl_k4 = doc.CreateElement("NL_k4");
                label_nl_k4.InnerText = "NL-k4";
                productsNode.AppendChild(label_nl_k4);

                XmlNode label_volt_ref = doc.CreateElement("VOLTAGE_REF");
                label_volt_ref.InnerText = "Volt. Ref.";
                productsNode.AppendChild(label_volt_ref);

                XmlNode label_res_ref_2f = doc.CreateElement("RESISTANCE_REF_2F");
                label_res_ref_2f.InnerText = "Res 4F";
                productsNode.AppendChild(label_res_ref_2f);

                XmlNode label_res_ref_3f = doc.CreateElement("RESISTANCE_REF_3F");
                label_res_ref_3f.InnerText = "Res 3F";
                productsNode.AppendChild(label_res_ref_3f);

                XmlNode label_resist = doc.CreateElement("RESISTANCE");
                label_resist.InnerText = "Resist.";
                productsNode.AppendChild(label_resist);

                XmlNode label_Configuration = doc.CreateElement("CONFIGURATION");
                label_Configuration.InnerText = "Configuración";
                productsNode.AppendChild(label_Configuration);

                // Multi-sentence texts are joined with carriage returns, as in the other language
                // files.
                XmlNode Config_tootip = doc.CreateElement("TTCONFIGURATION");
                Config_tootip.InnerText = "Marque esta opción para comunicarse con el dispositivo en el modo de configuración." + "\r "
                                        + "El modo de configuración está disponible sólo 5 segundos después de encender el dispositivo.";
                productsNode.AppendChild(Config_tootip);

                XmlNode ReadingFail_message = doc.CreateElement("READING_FAIL");
                ReadingFail_message.InnerText = "Se produjo un error al leer el dispositivo. Por favor, compruebe los siguientes ajustes: " + "\r"
                                                + " - El dispositivo es alimentado " + "\r"
                                                + " - El dispositivo está conectado al equipo " + "\r"
                                                + " - La configuración del puerto serie Modbus es correcta";
                productsNode.AppendChild(ReadingFail_message);
                #endregion
                #region "Report Labels"
                //Report Labels
                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                Report_Title.InnerText = "Transmisor de Irradiancia Modbus";
                productsNode.AppendChild(Report_Title);

                XmlNode label_mb_id = doc.CreateElement("MB_ID");
                label_mb_id.InnerText = "ID mb";
                productsNode.AppendChild(label_mb_id);

                XmlNode label_mb_bdr = doc.CreateElement("MB_BDR");
                label_mb_bdr.InnerText = "Baud. mb";
                productsNode.AppendChild(label_mb_bdr);

                XmlNode label_mb_par = doc.CreateElement("MB_PAR");
                label_mb_par.InnerText = "Par. mb";
                productsNode.AppendChild(label_mb_par);
                #endregion
                #region "TOOLTIPs"
                // Tooltip section with the same keys as the English file. The parity option texts
                // keep the 1, 2, 3 numbering.
                XmlNode Tooltip_modbus_Parity = doc.CreateElement("TT_MB_PARITY");
                Tooltip_modbus_Parity.InnerText = "Paridade Modbus:";
                productsNode.AppendChild(Tooltip_modbus_Parity);

                XmlNode Tooltip_modbus_Parity1 = doc.CreateElement("TT_MB_NONE");
                Tooltip_modbus_Parity1.InnerText = "1 - NONE";
                productsNode.AppendChild(Tooltip_modbus_Parity1);

                XmlNode Tooltip_modbus_Parity2 = doc.CreateElement("TT_MB_EVEN");
                Tooltip_modbus_Parity2.InnerText = "2 - EVEN";
                productsNode.AppendChild(Tooltip_modbus_Parity2);

                XmlNode Tooltip_modbus_Parity3 = doc.CreateElement("TT_MB_ODD");
                Tooltip_modbus_Parity3.InnerText = "3 - ODD";
                productsNode.AppendChild(Tooltip_modbus_Parity3);

                XmlNode Tooltip_modbus_id = doc.CreateElement("TT_MB_ID");
                Tooltip_modbus_id.InnerText = "Dirección Modbus en modo de operación normal";
                productsNode.AppendChild(Tooltip_modbus_id);

                XmlNode Tooltip_modbus_Baudrate = doc.CreateElement("TT_MB_BAUDRATE");
                Tooltip_modbus_Baudrate.InnerText = "Velocidad de transmisión Modbus en modo de operación normal";
                productsNode.AppendChild(Tooltip_modbus_Baudrate);

                XmlNode ToolTip_NodeIndex = doc.CreateElement("TTNODEINDEX");
                ToolTip_NodeIndex.InnerText = "Dirección del dispositivo Modbus";
                productsNode.AppendChild(ToolTip_NodeIndex);

                XmlNode ToolTip_Interval = doc.CreateElement("TTINTERVAL");
                ToolTip_Interval.InnerText = "Período de Comunicación";
                productsNode.AppendChild(ToolTip_Interval);

                XmlNode ToolTip_ProbeType = doc.CreateElement("TTPROBETYPE");
                ToolTip_ProbeType.InnerText = "Modo de adquisición:";
                productsNode.AppendChild(ToolTip_ProbeType);

                XmlNode ToolTip_WriteModbus = doc.CreateElement("WRITEMODBUS");
                ToolTip_WriteModbus.InnerText = "Escribe todos los datos a través de Modbus";
                productsNode.AppendChild(ToolTip_WriteModbus);

                XmlNode ToolTip_PortName = doc.CreateElement("TTPORTNAME");
                ToolTip_PortName.InnerText = "Seleccionar a porta Modbus para comunicação";
                productsNode.AppendChild(ToolTip_PortName);

                XmlNode ToolTip_Parity = doc.CreateElement("TTPARITY");
                ToolTip_Parity.InnerText = "Seleccione el puerto de comunicación Modbus";
                productsNode.AppendChild(ToolTip_Parity);

                XmlNode ToolTip_Baudrate = doc.CreateElement("TTBAUDRATE");
                ToolTip_Baudrate.InnerText = "Seleccione la velocidad de transmisión de la comunicación";
                productsNode.AppendChild(ToolTip_Baudrate);

                XmlNode ToolTip_RefreshTime = doc.CreateElement("TTREFRESHTIME");
                ToolTip_RefreshTime.InnerText = "Establezca el período dispositivo Modbus lectura";
                productsNode.AppendChild(ToolTip_RefreshTime);

                XmlNode ToolTip_GateWay = doc.CreateElement("TTGATEWAYADD");
                ToolTip_GateWay.InnerText = "Seleccione la dirección del dispositivo Modbus";
                productsNode.AppendChild(ToolTip_GateWay);

                XmlNode ToolTip_Refresh = doc.CreateElement("TTREFRESH");
                ToolTip_Refresh.InnerText = "Haga clic para leer todas las puertas del sistema";
                productsNode.AppendChild(ToolTip_Refresh);

                XmlNode Tooltip_ImageConnect = doc.CreateElement("TTIMAGECONNECT");
                Tooltip_ImageConnect.InnerText = "Haga clic para conectar a través de Modbus";
                productsNode.AppendChild(Tooltip_ImageConnect);

                XmlNode Tooltip_ImageWrite = doc.CreateElement("TTIMAGEWRITE");
                Tooltip_ImageWrite.InnerText = "Haga clic para enviar los nuevos datos a través de Modbus";
                productsNode.AppendChild(Tooltip_ImageWrite);

                XmlNode Tooltip_ImageLogg = doc.CreateElement("TTIMAGELOGG");
                Tooltip_ImageLogg.InnerText = "Haga clic para iniciar el registro de datos recibidos a través de Modbus";
                productsNode.AppendChild(Tooltip_ImageLogg);

                XmlNode WarningLogger = doc.CreateElement("WRNLOGGER");
                WarningLogger.InnerText = "El registro está en marcha. ¿Quieres terminar?";
                productsNode.AppendChild(WarningLogger);

                XmlNode WarningTittle = doc.CreateElement("WARNING");
                WarningTittle.InnerText = "Aviso";
                productsNode.AppendChild(WarningTittle);

                // The ampersand is stored in InnerText as a plain character. The XML writer
                // escapes it as &amp; on save, and loading turns it back into the same character.
                XmlNode Probe_type_1 = doc.CreateElement("mV_NTC");
                Probe_type_1.InnerText = "1 - mV & NTC";
                productsNode.AppendChild(Probe_type_1);

                XmlNode Probe_type_2 = doc.CreateElement("mV_PT100_2W");
                Probe_type_2.InnerText = "2 - mV & PT100 2W";
                productsNode.AppendChild(Probe_type_2);

                XmlNode Probe_type_3 = doc.CreateElement("PT100_2W");
                Probe_type_3.InnerText = "3 - PT100 2W";
                productsNode.AppendChild(Probe_type_3);

                XmlNode Probe_type_4 = doc.CreateElement("PT100_3W");
                Probe_type_4.InnerText = "4 - PT100 3W";
                productsNode.AppendChild(Probe_type_4);

                XmlNode Probe_type_5 = doc.CreateElement("PT100_4W");
                Probe_type_5.InnerText = "5 - PT100 4W";
                productsNode.AppendChild(Probe_type_5);

                XmlNode Tooltip_serialNumber = doc.CreateElement("TTSERIALNUMBER");
                Tooltip_serialNumber.InnerText = "Establece el número de serie del dispositivo";
                productsNode.AppendChild(Tooltip_serialNumber);

                XmlNode Tooltip_sensorModel = doc.CreateElement("TTDEVICEMODEL");
                Tooltip_sensorModel.InnerText = "Establece el modelo de sensor";
                productsNode.AppendChild(Tooltip_sensorModel);

                XmlNode Tooltip_irradMax = doc.CreateElement("TTIRRADMAX");
                Tooltip_irradMax.InnerText = "Define a Irradiância máxima senstida pelo sensor";
                productsNode.AppendChild(Tooltip_irradMax);

                XmlNode Tooltip_irradMin = doc.CreateElement("TTIRRADMIN");
                Tooltip_irradMin.InnerText = "Establece la irradiancia máxima experimentada por el sensor";
                productsNode.AppendChild(Tooltip_irradMin);

                XmlNode Tooltip_sens = doc.CreateElement("TTSENS");
                Tooltip_sens.InnerText = "Define la sensibilidad del sensor";
                productsNode.AppendChild(Tooltip_sens);

                XmlNode ToolTip_Temp_Format = doc.CreateElement("TTTEMPFORMAT");
                ToolTip_Temp_Format.InnerText = "Formato de la Temperatura:";
                productsNode.AppendChild(ToolTip_Temp_Format);

                XmlNode Temp_format1 = doc.CreateElement("TTCELSIUS");
                Temp_format1.InnerText = "1 - Celsius";
                productsNode.AppendChild(Temp_format1);

                XmlNode Temp_format2 = doc.CreateElement("TTFAREN");
                Temp_format2.InnerText = "2 - Fahrenheit";
                productsNode.AppendChild(Temp_format2);

                XmlNode Temp_format3 = doc.CreateElement("TTKELVIN");
                Temp_format3.InnerText = "3 - Kelvin";
                productsNode.AppendChild(Temp_format3);

                XmlNode Tooltip_milivolts = doc.CreateElement("TTMILIVOLTS");
                Tooltip_milivolts.InnerText = "Muestra los milivoltios adquiridos";
                productsNode.AppendChild(Tooltip_milivolts);

                XmlNode Tooltip_irradiance = doc.CreateElement("TTIRRADIANCE");
                Tooltip_irradiance.InnerText = "Muestra la irradiancia adquirida";
                productsNode.AppendChild(Tooltip_irradiance);

                XmlNode Tooltip_temperature = doc.CreateElement("TTTEMPERATURE");
                Tooltip_temperature.InnerText = "Muestra la temperatura adquirida";
                productsNode.AppendChild(Tooltip_temperature);

                XmlNode Tooltip_Password = doc.CreateElement("TTPASSWORD");
                Tooltip_Password.InnerText = "Permite acceder a la configuración avanzada";
                productsNode.AppendChild(Tooltip_Password);

                // Formula strings identical to those in the other three language files.
                XmlNode Temp_Compensation_Eq = doc.CreateElement("TT_TC");
                Temp_Compensation_Eq.InnerText = "TC1(T) = a + bT + cT² + dT³ + eT⁴ + fT⁵ + gT⁶";
                productsNode.AppendChild(Temp_Compensation_Eq);

                XmlNode Non_Linear_Compensation_Eq = doc.CreateElement("TT_NL");
                Non_Linear_Compensation_Eq.InnerText = "I(E,T) = k1 + k2(ETC/S) + k3(ETC/S)² + k4(ETC/S)³";
                productsNode.AppendChild(Non_Linear_Compensation_Eq);
                #endregion
                #region "MODBUS ERROR MESSAGES"
                // Status and error texts with the shared key spellings.
                XmlNode label_Error_timeout = doc.CreateElement("TIMEOUT");
                label_Error_timeout.InnerText = "Timeout";
                productsNode.AppendChild(label_Error_timeout);

                XmlNode label_Error_unknow = doc.CreateElement("UNKNOWERROR");
                label_Error_unknow.InnerText = "Error desconocido";
                productsNode.AppendChild(label_Error_unknow);

                XmlNode label_Error_io = doc.CreateElement("IOERROR");
                label_Error_io.InnerText = "I/O Error";
                productsNode.AppendChild(label_Error_io);

                XmlNode label_Error_exeption = doc.CreateElement("EXCEPTION");
                label_Error_exeption.InnerText = "Excepción";
                productsNode.AppendChild(label_Error_exeption);

                XmlNode label_Error_port = doc.CreateElement("PORTNOTAVAILABLE");
                label_Error_port.InnerText = "Puerto no disponible";
                productsNode.AppendChild(label_Error_port);

                XmlNode label_readsuccess = doc.CreateElement("READINGSUCCESS");
                label_readsuccess.InnerText = "Lectura correcta";
                productsNode.AppendChild(label_readsuccess);

                XmlNode label_com_on = doc.CreateElement("COMMUNICATIONON");
                label_com_on.InnerText = "Comunicación ON";
                productsNode.AppendChild(label_com_on);

                XmlNode label_com_off = doc.CreateElement("COMMUNICATIONOFF");
                label_com_off.InnerText = "Comunicación OFF";
                productsNode.AppendChild(label_com_off);

                XmlNode label_Error_write = doc.CreateElement("WRITINGERROR");
                label_Error_write.InnerText = "Error de escrito";
                productsNode.AppendChild(label_Error_write);

                XmlNode label_write_success = doc.CreateElement("WRITINGSUCESS");
                label_write_success.InnerText = "Escribir con éxito";
                productsNode.AppendChild(label_write_success);

                XmlNode label_writenode = doc.CreateElement("WRITINGNODE");
                label_writenode.InnerText = "A escribir...";
                productsNode.AppendChild(label_writenode);

                XmlNode label_Error_read = doc.CreateElement("READINGERROR");
                label_Error_read.InnerText = "Error de lectura";
                productsNode.AppendChild(label_Error_read);

                XmlNode label_Error_invalid = doc.CreateElement("INVALIDVALUE");
                label_Error_invalid.InnerText = "Valor no válido. Por favor, establece un valor válido y vuelva a intentarlo.";
                productsNode.AppendChild(label_Error_invalid);

                XmlNode label_readSlave = doc.CreateElement("READSLAVE");
                label_readSlave.InnerText = "A leer...";
                productsNode.AppendChild(label_readSlave);
                #endregion
                #region "Buttons"
                // Button captions and their tooltip texts.
                XmlNode label_open = doc.CreateElement("OPEN_CONFIG");
                label_open.InnerText = "Abrir";
                productsNode.AppendChild(label_open);

                XmlNode label_Tooltip_open = doc.CreateElement("TOOLTIP_OPEN");
                label_Tooltip_open.InnerText = "Abrir una configuración guardada";
                productsNode.AppendChild(label_Tooltip_open);

                XmlNode label_save = doc.CreateElement("SAVE_CONFIG");
                label_save.InnerText = "Guardar";
                productsNode.AppendChild(label_save);

                XmlNode label_Tooltip_save = doc.CreateElement("TOOLTIP_SAVE");
                label_Tooltip_save.InnerText = "Guardar la configuración actual";
                productsNode.AppendChild(label_Tooltip_save);

                XmlNode label_save_as = doc.CreateElement("SAVE_CONFIG_AS");
                label_save_as.InnerText = "Guardar como";
                productsNode.AppendChild(label_save_as);

                XmlNode label_Tooltip_save_as = doc.CreateElement("TOOLTIP_SAVE_AS");
                label_Tooltip_save_as.InnerText = "Guardar la configuración actual en otro archivo";
                productsNode.AppendChild(label_Tooltip_save_as);

                XmlNode label_btn_pdf = doc.CreateElement("BTN_PDF");
                label_btn_pdf.InnerText = "Informe";
                productsNode.AppendChild(label_btn_pdf);

                XmlNode label_Tooltip_pdf = doc.CreateElement("TOOLTIP_PDF");
                label_Tooltip_pdf.InnerText = "Generar un informe de configuración en formato PDF";
                productsNode.AppendChild(label_Tooltip_pdf);

                XmlNode label_btn_load_default = doc.CreateElement("BTN_LOAD_DEF");
                label_btn_load_default.InnerText = "Definiciones Originales";
                productsNode.AppendChild(label_btn_load_default);

                XmlNode label_Tooltip_load_default = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                label_Tooltip_load_default.InnerText = "Escribir las configuraciones de fábrica";
                productsNode.AppendChild(label_Tooltip_load_default);
                #endregion
                #region "MESSAGE BOXES"
                // Message box texts for validation, file checks and factory defaults.
                XmlNode Parameters_error = doc.CreateElement("PARAMETER_ERROR");
                Parameters_error.InnerText = "Se han detectado valores no válidos. Por favor, verifique los valores e inténtelo de nuevo.";
                productsNode.AppendChild(Parameters_error);

                XmlNode InvalidConfigFile = doc.CreateElement("INVALID_CONFIG");
                InvalidConfigFile.InnerText = "El archivo que desea abrir no coincide con el modelo del equipo seleccionado. "
                                        + "Por favor seleccione otro archivo y vuelva a intentarlo.";
                productsNode.AppendChild(InvalidConfigFile);

                XmlNode Corrupt_file = doc.CreateElement("CORRUPT_FILE");
                Corrupt_file.InnerText = "El archivo que desea abrir no coincide con el modelo seleccionado o está dañado.";
                productsNode.AppendChild(Corrupt_file);

                XmlNode unsaved_question = doc.CreateElement("UNSAVED_QUESTION");
                unsaved_question.InnerText = "¿Desea guardar los cambios realizados en el archivo ";
                productsNode.AppendChild(unsaved_question);

                // Acquisition mode names 1 to 5 and parity names 1 to 3, using the same key names
                // as the other files.
                XmlNode acquisition_mode_1 = doc.CreateElement("AQUISITION_MODE_1");
                acquisition_mode_1.InnerText = "mV + NTC10K";
                productsNode.AppendChild(acquisition_mode_1);

                XmlNode acquisition_mode_2 = doc.CreateElement("AQUISITION_MODE_2");
                acquisition_mode_2.InnerText = "mV + PT100 2-Hilos";
                productsNode.AppendChild(acquisition_mode_2);

                XmlNode acquisition_mode_3 = doc.CreateElement("AQUISITION_MODE_3");
                acquisition_mode_3.InnerText = "PT100 2-Hilos";
                productsNode.AppendChild(acquisition_mode_3);

                XmlNode acquisition_mode_4 = doc.CreateElement("AQUISITION_MODE_4");
                acquisition_mode_4.InnerText = "PT100 3-Hilos";
                productsNode.AppendChild(acquisition_mode_4);

                XmlNode acquisition_mode_5 = doc.CreateElement("AQUISITION_MODE_5");
                acquisition_mode_5.InnerText = "PT100 4-Hilos";
                productsNode.AppendChild(acquisition_mode_5);

                XmlNode modbus_parity_1 = doc.CreateElement("MODBUS_PARITY_1");
                modbus_parity_1.InnerText = "NONE";
                productsNode.AppendChild(modbus_parity_1);

                XmlNode modbus_parity_2 = doc.CreateElement("MODBUS_PARITY_2");
                modbus_parity_2.InnerText = "EVEN";
                productsNode.AppendChild(modbus_parity_2);

                XmlNode modbus_parity_3 = doc.CreateElement("MODBUS_PARITY_3");
                modbus_parity_3.InnerText = "ODD";
                productsNode.AppendChild(modbus_parity_3);

                XmlNode load_def_confirmation = doc.CreateElement("LOAD_DEF_CONFIRM");
                load_def_confirmation.InnerText = "¿Está seguro de que desea escribir la configuración de fábrica?";
                productsNode.AppendChild(load_def_confirmation);

                XmlNode device_not_ready = doc.CreateElement("DEVICE_NOT_READY");
                device_not_ready.InnerText = "El dispositivo no está listo para escribir los ajustes de fábrica." + "\r"
                                            + " Por favor, compruebe los siguientes puntos: " + "\r"
                                            + "1 - El dispositivo está conectado a la computadora " + "\r"
                                            + "2 - El puerto COM seleccionado es el correcto para Modbus " + "\r"
                                            + "3 - El dispositivo se encuentra en modo de configuración";
                productsNode.AppendChild(device_not_ready);

                XmlNode config_nok = doc.CreateElement("CONFIG_NOK");
                config_nok.InnerText = "El dispositivo no está en modo de configuración." + " "
                                     + "Por favor poner el dispositivo en modo de configuración antes de escribir la configuración de fábrica.";
                productsNode.AppendChild(config_nok);

                XmlNode send_config = doc.CreateElement("SEND_CONFIG");
                send_config.InnerText = "Enviar Conf.";
                productsNode.AppendChild(send_config);

                XmlNode aqui_mode_2 = doc.CreateElement("AQUI_MODE_2");
                aqui_mode_2.InnerText = "En el modo de adquisición 2 se requiere PT100 conectado al dispositivo" + " "
                                            + "para asegurar lecturas más precisas." + "\r"
                                            + " Si no tiene una PT100 conectada al dispositivo utilizar el modo de adquisición 1." + "\r"
                                            + " ¿Quieres continuar?";
                productsNode.AppendChild(aqui_mode_2);
                #endregion
                // Written with the current VERSION, which completes the Spanish file.
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                // A failure is reported under an English title that names the Spanish file, and
                // then swallowed.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating " + Model + " Spanish Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }


        //Japanese
        private void Create_Japanese_File(string FileName)
        {
            // Writes the Japanese language file under the same version guard. It includes both
            // GATEWAY and DBM, as the English file does. Its WRITEMODBUS element is empty, so that
            // lookup returns an empty string while JAPANESE is selected.
            try
            {

                if (System.IO.File.Exists(FileName))
                {
                    //Check if file version is the same as executable.
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;

                    //delete the file if it exists
                    System.IO.File.Delete(FileName);
                }

                // The whole document is rebuilt in memory and written by the single Save at the
                // end.
                XmlDocument doc = new XmlDocument();

                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                XmlNode productsNode = doc.CreateElement("ROOT");
                doc.AppendChild(productsNode);

                XmlNode nameNode = doc.CreateElement("VERSION");
                nameNode.InnerText = AssemblyVersion;
                productsNode.AppendChild(nameNode);

                XmlNode Log_Data = doc.CreateElement("LOG_DATA");
                // Japanese text is stored as plain characters, which the UTF-16 encoding named in
                // the declaration covers.
                Log_Data.InnerText = "ログ記録";
                productsNode.AppendChild(Log_Data);

                XmlNode Logging = doc.CreateElement("LOGGING");
                Logging.InnerText = "検層データ...";
                productsNode.AppendChild(Logging);
                #region "General State LAbels"
                XmlNode Label_Port_name = doc.CreateElement("PORTNAME");
                Label_Port_name.InnerText = "ポート:";
                productsNode.AppendChild(Label_Port_name);

                XmlNode Label_Baudrate = doc.CreateElement("BAUDRATE");
                Label_Baudrate.InnerText = "通信速度:";
                productsNode.AppendChild(Label_Baudrate);

                XmlNode Label_Parity = doc.CreateElement("PARITY");
                Label_Parity.InnerText = "パリティ:";
                productsNode.AppendChild(Label_Parity);

                XmlNode Label_refreshTime = doc.CreateElement("REFRESHTIME");
                Label_refreshTime.InnerText = "データ更新時間";
                productsNode.AppendChild(Label_refreshTime);

                XmlNode Label_Address = doc.CreateElement("GTWADDRESS");
                Label_Address.InnerText = "アドレス";
                productsNode.AppendChild(Label_Address);

                // GATEWAY is present here, as in the English file.
                XmlNode Label_Gateway = doc.CreateElement("GATEWAY");
                Label_Gateway.InnerText = "ゲートウェイ";
                productsNode.AppendChild(Label_Gateway);

                XmlNode Label_Node = doc.CreateElement("NODE");
                Label_Node.InnerText = "デバイス設定";
                productsNode.AppendChild(Label_Node);

                XmlNode Label_NodeIndex = doc.CreateElement("NODEINDEX");
                Label_NodeIndex.InnerText = "ノード";
                productsNode.AppendChild(Label_NodeIndex);

                XmlNode Label_Value = doc.CreateElement("VALUE");
                Label_Value.InnerText = "値";
                productsNode.AppendChild(Label_Value);
                #endregion
                #region "Labels"
                XmlNode Label_add = doc.CreateElement("ADDRESS");
                Label_add.InnerText = "アドレス";
                productsNode.AppendChild(Label_add);

                XmlNode Label_C = doc.CreateElement("CENTIGRADE");
                Label_C.InnerText = "ºC";
                productsNode.AppendChild(Label_C);

                XmlNode Label_F = doc.CreateElement("FAHRENHEIT");
                Label_F.InnerText = "F";
                productsNode.AppendChild(Label_F);

                XmlNode Label_K = doc.CreateElement("KELVIN");
                Label_K.InnerText = "K";
                productsNode.AppendChild(Label_K);

                XmlNode label_s = doc.CreateElement("SECONDS");
                label_s.InnerText = "mV";
                productsNode.AppendChild(label_s);

                XmlNode label_irra_unity = doc.CreateElement("IRRAD_UNIT");
                label_irra_unity.InnerText = "W/m²";
                productsNode.AppendChild(label_irra_unity);

                XmlNode label_sens_unity = doc.CreateElement("SENS_UNIT");
                label_sens_unity.InnerText = "uV/W/m²";
                productsNode.AppendChild(label_sens_unity);

                // DBM is present here, as in the English file.
                XmlNode label_dBm = doc.CreateElement("DBM");
                label_dBm.InnerText = "dBm";
                productsNode.AppendChild(label_dBm);

                XmlNode label_serialNumber = doc.CreateElement("SERIALNUMBER");
                label_serialNumber.InnerText = "シリアル No.";
                productsNode.AppendChild(label_serialNumber);

                XmlNode label_tranInt = doc.CreateElement("TRANSINT");
                label_tranInt.InnerText = "日射計型式";
                productsNode.AppendChild(label_tranInt);

                XmlNode label_irra_min = doc.CreateElement("IRRAD_MIN");
                label_irra_min.InnerText = "最小日射強度";
                productsNode.AppendChild(label_irra_min);

                XmlNode label_irra_max = doc.CreateElement("IRRAD_MAX");
                label_irra_max.InnerText = "最大日射強度";
                productsNode.AppendChild(label_irra_max);

                XmlNode label_aqui_mode = doc.CreateElement("AQUI_MODE");
                label_aqui_mode.InnerText = "計測モード";
                productsNode.AppendChild(label_aqui_mode);

                XmlNode label_sens = doc.CreateElement("SENSITIVITY");
                label_sens.InnerText = "感度定数";
                productsNode.AppendChild(label_sens);

                XmlNode label_boardTemp = doc.CreateElement("BOARDTEMP");
                label_boardTemp.InnerText = "基板温度";
                productsNode.AppendChild(label_boardTemp);

                XmlNode label_status = doc.CreateElement("STATUS");
                label_status.InnerText = "";
                productsNode.AppendChild(label_status);

                XmlNode label_Modbus = doc.CreateElement("MODBUS");
                label_Modbus.InnerText = "通信設定";
                productsNode.AppendChild(label_Modbus);

                XmlNode Refresh_comport_node = doc.CreateElement("REFRESH");
                Refresh_comport_node.InnerText = "ポート情報の再取得";
                productsNode.AppendChild(Refresh_comport_node);

                XmlNode Temp_Format_node = doc.CreateElement("TEMP_FORMAT");
                Temp_Format_node.InnerText = "温度単位";
                productsNode.AppendChild(Temp_Format_node);

                XmlNode milivolts_Unity = doc.CreateElement("MILIVOLTS_UNIT");
                milivolts_Unity.InnerText = "mV";
                productsNode.AppendChild(milivolts_Unity);

                XmlNode Milivolts_Node = doc.CreateElement("MILIVOLTS");
                Milivolts_Node.InnerText = "入力電圧";
                productsNode.AppendChild(Milivolts_Node);

                XmlNode Irradiance_node = doc.CreateElement("IRRADIANCE");
                Irradiance_node.InnerText = "日射強度";
                productsNode.AppendChild(Irradiance_node);

                XmlNode Irradiance_unit_node = doc.CreateElement("IRRADIANCE_UNIT");
                Irradiance_unit_node.InnerText = "W/m²";
                productsNode.AppendChild(Irradiance_unit_node);

                XmlNode Temp_node = doc.CreateElement("TEMPERATURE");
                Temp_node.InnerText = "温度";
                productsNode.AppendChild(Temp_node);

                XmlNode Temp_node_c = doc.CreateElement("TEMPERATURE_CELSIUS");
                Temp_node_c.InnerText = "ºC";
                productsNode.AppendChild(Temp_node_c);

                XmlNode Temp_node_k = doc.CreateElement("TEMPERATURE_KELVIN");
                Temp_node_k.InnerText = "K";
                productsNode.AppendChild(Temp_node_k);

                XmlNode Temp_node_f = doc.CreateElement("TEMPERATURE_FAHRENHEIT");
                Temp_node_f.InnerText = "F";
                productsNode.AppendChild(Temp_node_f);


                XmlNode Password = doc.CreateElement("PASSWORD");
                Password.InnerText = "パスワード";
                productsNode.AppendChild(Password);

                XmlNode label_tc1 = doc.CreateElement("TC_a");
                label_tc1.InnerText = "TC-a";
                productsNode.AppendChild(label_tc1);

                XmlNode label_tc2 = doc.CreateElement("TC_b");
                label_tc2.InnerText = "TC-b";
                productsNode.AppendChild(label_tc2);

                XmlNode label_tc3 = doc.CreateElement("TC_c");
                label_tc3.InnerText = "TC-c";
                productsNode.AppendChild(label_tc3);

                XmlNode label_tc4 = doc.CreateElement("TC_d");
                label_tc4.InnerText = "TC-d";
                productsNode.AppendChild(label_tc4);

                XmlNode label_tc5 = doc.CreateElement("TC_e");
                label_tc5.InnerText = "TC-e";
                productsNode.AppendChild(label_tc5);

                XmlNode label_tc6 = doc.CreateElement("TC_f");
                label_tc6.InnerText = "TC-f";
                productsNode.AppendChild(label_tc6);

                XmlNode label_tc7 = doc.CreateElement("TC_g");
                label_tc7.InnerText = "TC-g";
                productsNode.AppendChild(label_tc7);

                XmlNode label_nl_k1 = doc.CreateElement("NL_k1");
                label_nl_k1.InnerText = "NL-k1";
                productsNode.AppendChild(label_nl_k1);

                XmlNode label_nl_k2 = doc.CreateElement("NL_k2");
                label_nl_k2.InnerText = "NL-k2";
                productsNode.AppendChild(label_nl_k2);

                XmlNode label_nl_k3 = doc.CreateElement("NL_k3");
                label_nl_k3.InnerText = "NL-k3";
                productsNode.AppendChild(label_nl_k3);

                XmlNode label_nl_k4 = doc.CreateElement("NL_k4");
                label_nl_k4.InnerText = "NL-k4";
                productsNode.AppendChild(label_nl_k4);

                XmlNode label_volt_ref = doc.CreateElement("VOLTAGE_REF");
                label_volt_ref.InnerText = "基準電圧";
                productsNode.AppendChild(label_volt_ref);

                XmlNode label_res_ref_2f = doc.CreateElement("RESISTANCE_REF_2F");
                label_res_ref_2f.InnerText = "Res 4F";
                productsNode.AppendChild(label_res_ref_2f);

                XmlNode label_res_ref_3f = doc.CreateElement("RESISTANCE_REF_3F");
                label_res_ref_3f.InnerText = "RES 3F";
                productsNode.AppendChild(label_res_ref_3f);

                XmlNode label_resist = doc.CreateElement("RESISTANCE");
                label_resist.InnerText = "抵抗";
                productsNode.AppendChild(label_resist);

                XmlNode label_Configuration = doc.CreateElement("CONFIGURATION");
                label_Configuration.InnerText = "設定モード";
                productsNode.AppendChild(label_Configuration);

                // Multi-line texts are joined with carriage returns. Some parts start with spaces,
                // and those spaces are kept in the stored text.
                XmlNode Config_tootip = doc.CreateElement("TTCONFIGURATION");
                Config_tootip.InnerText = "設定モードでデバイスと通信する場合は、このチェックボックスをオンにしてください。" + "\r "
                                            + "デバイスの電源を入れた後、5秒以内に接続してください。";
                productsNode.AppendChild(Config_tootip);

                XmlNode ReadingFail_message = doc.CreateElement("READING_FAIL");
                ReadingFail_message.InnerText = "デバイス接続時にエラーが発生しました。 次の事を確認してください。: " + "\r"
                                                + " - デバイスの電源が入っている  " + "\r"
                                                + "  - デバイスがPCに接続されている  " + "\r"
                                                + " - ポートの設定が正しい";
                productsNode.AppendChild(ReadingFail_message);
                #endregion
                #region "Report Labels"
                //Report Labels
                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                Report_Title.InnerText = "Modbusデジタル出力変換器";
                productsNode.AppendChild(Report_Title);

                XmlNode label_mb_id = doc.CreateElement("MB_ID");
                label_mb_id.InnerText = "ノード";
                productsNode.AppendChild(label_mb_id);

                XmlNode label_mb_bdr = doc.CreateElement("MB_BDR");
                label_mb_bdr.InnerText = "通信速度";
                productsNode.AppendChild(label_mb_bdr);

                XmlNode label_mb_par = doc.CreateElement("MB_PAR");
                label_mb_par.InnerText = "パリティ";
                productsNode.AppendChild(label_mb_par);
                #endregion
                #region "TOOLTIPs"
                XmlNode Tooltip_modbus_Parity = doc.CreateElement("TT_MB_PARITY");
                Tooltip_modbus_Parity.InnerText = "パリティを選択します";
                productsNode.AppendChild(Tooltip_modbus_Parity);

                XmlNode Tooltip_modbus_Parity1 = doc.CreateElement("TT_MB_NONE");
                Tooltip_modbus_Parity1.InnerText = "1 - NONE";
                productsNode.AppendChild(Tooltip_modbus_Parity1);

                XmlNode Tooltip_modbus_Parity2 = doc.CreateElement("TT_MB_EVEN");
                Tooltip_modbus_Parity2.InnerText = "2 - EVEN";
                productsNode.AppendChild(Tooltip_modbus_Parity2);

                XmlNode Tooltip_modbus_Parity3 = doc.CreateElement("TT_MB_ODD");
                Tooltip_modbus_Parity3.InnerText = "3 - ODD";
                productsNode.AppendChild(Tooltip_modbus_Parity3);

                XmlNode Tooltip_modbus_id = doc.CreateElement("TT_MB_ID");
                Tooltip_modbus_id.InnerText = "ノード番号を入力します";
                productsNode.AppendChild(Tooltip_modbus_id);

                XmlNode Tooltip_modbus_Baudrate = doc.CreateElement("TT_MB_BAUDRATE");
                Tooltip_modbus_Baudrate.InnerText = "ボーレートを選択します";
                productsNode.AppendChild(Tooltip_modbus_Baudrate);

                XmlNode ToolTip_NodeIndex = doc.CreateElement("TTNODEINDEX");
                ToolTip_NodeIndex.InnerText = "通信するデバイスのノード番号を入力します";
                productsNode.AppendChild(ToolTip_NodeIndex);

                XmlNode ToolTip_Interval = doc.CreateElement("TTINTERVAL");
                ToolTip_Interval.InnerText = "データ更新時間";
                productsNode.AppendChild(ToolTip_Interval);

                XmlNode ToolTip_ProbeType = doc.CreateElement("TTPROBETYPE");
                ToolTip_ProbeType.InnerText = "計測モードを入力します";
                productsNode.AppendChild(ToolTip_ProbeType);

                XmlNode ToolTip_WriteModbus = doc.CreateElement("WRITEMODBUS");
                // WRITEMODBUS is written with empty text in this file, so looking it up under
                // JAPANESE gives an empty string.
                ToolTip_WriteModbus.InnerText = "";
                productsNode.AppendChild(ToolTip_WriteModbus);

                XmlNode ToolTip_PortName = doc.CreateElement("TTPORTNAME");
                ToolTip_PortName.InnerText = "ポートを選択します";
                productsNode.AppendChild(ToolTip_PortName);

                XmlNode ToolTip_Parity = doc.CreateElement("TTPARITY");
                ToolTip_Parity.InnerText = "パリティを選択します";
                productsNode.AppendChild(ToolTip_Parity);

                XmlNode ToolTip_Baudrate = doc.CreateElement("TTBAUDRATE");
                ToolTip_Baudrate.InnerText = "通信速度を選択します";
                productsNode.AppendChild(ToolTip_Baudrate);

                XmlNode ToolTip_RefreshTime = doc.CreateElement("TTREFRESHTIME");
                ToolTip_RefreshTime.InnerText = "データ更新時間間隔を設定します";
                productsNode.AppendChild(ToolTip_RefreshTime);

                XmlNode ToolTip_GateWay = doc.CreateElement("TTGATEWAYADD");
                ToolTip_GateWay.InnerText = "機器のアドレスを設定します";
                productsNode.AppendChild(ToolTip_GateWay);

                XmlNode ToolTip_Refresh = doc.CreateElement("TTREFRESH");
                ToolTip_Refresh.InnerText = "ポートを更新します";
                productsNode.AppendChild(ToolTip_Refresh);

                XmlNode Tooltip_ImageConnect = doc.CreateElement("TTIMAGECONNECT");
                Tooltip_ImageConnect.InnerText = "デバイスに接続/切断します";
                productsNode.AppendChild(Tooltip_ImageConnect);

                XmlNode Tooltip_ImageWrite = doc.CreateElement("TTIMAGEWRITE");
                Tooltip_ImageWrite.InnerText = "デバイスに設定内容を書き込みます";
                productsNode.AppendChild(Tooltip_ImageWrite);

                XmlNode Tooltip_ImageLogg = doc.CreateElement("TTIMAGELOGG");
                Tooltip_ImageLogg.InnerText = "ロギングの開始/停止をします";
                productsNode.AppendChild(Tooltip_ImageLogg);

                XmlNode WarningLogger = doc.CreateElement("WRNLOGGER");
                WarningLogger.InnerText = "ログの記録を停止しますか？";
                productsNode.AppendChild(WarningLogger);

                XmlNode WarningTittle = doc.CreateElement("WARNING");
                WarningTittle.InnerText = "警告";
                productsNode.AppendChild(WarningTittle);

                // The probe texts keep the numeric prefixes 1 to 5 used in the other languages.
                XmlNode Probe_type_1 = doc.CreateElement("mV_NTC");
                Probe_type_1.InnerText = "1 - mV + NTC";
                productsNode.AppendChild(Probe_type_1);

                XmlNode Probe_type_2 = doc.CreateElement("mV_PT100_2W");
                Probe_type_2.InnerText = "2 - mV + PT1002W";
                productsNode.AppendChild(Probe_type_2);

                XmlNode Probe_type_3 = doc.CreateElement("PT100_2W");
                Probe_type_3.InnerText = "3 - PT100 2W";
                productsNode.AppendChild(Probe_type_3);

                XmlNode Probe_type_4 = doc.CreateElement("PT100_3W");
                Probe_type_4.InnerText = "4 - PT100 3W";
                productsNode.AppendChild(Probe_type_4);

                XmlNode Probe_type_5 = doc.CreateElement("PT100_4W");
                Probe_type_5.InnerText = "5 - PT100 4W";
                productsNode.AppendChild(Probe_type_5);

                XmlNode Tooltip_serialNumber = doc.CreateElement("TTSERIALNUMBER");
                Tooltip_serialNumber.InnerText = "デバイスのシリアルNo.を入力します";
                productsNode.AppendChild(Tooltip_serialNumber);

                XmlNode Tooltip_sensorModel = doc.CreateElement("TTDEVICEMODEL");
                Tooltip_sensorModel.InnerText = "日射計型式を入力します";
                productsNode.AppendChild(Tooltip_sensorModel);

                XmlNode Tooltip_irradMax = doc.CreateElement("TTIRRADMAX");
                Tooltip_irradMax.InnerText = "最大日射強度出力値を入力します";
                productsNode.AppendChild(Tooltip_irradMax);

                XmlNode Tooltip_irradMin = doc.CreateElement("TTIRRADMIN");
                Tooltip_irradMin.InnerText = "最小日射強度出力値を入力します";
                productsNode.AppendChild(Tooltip_irradMin);

                XmlNode Tooltip_sens = doc.CreateElement("TTSENS");
                Tooltip_sens.InnerText = "日射計の感度を入力します";
                productsNode.AppendChild(Tooltip_sens);

                XmlNode ToolTip_Temp_Format = doc.CreateElement("TTTEMPFORMAT");
                ToolTip_Temp_Format.InnerText = "温度単位:";
                productsNode.AppendChild(ToolTip_Temp_Format);

                XmlNode Temp_format1 = doc.CreateElement("TTCELSIUS");
                Temp_format1.InnerText = "1 - Celsius";
                productsNode.AppendChild(Temp_format1);

                XmlNode Temp_format2 = doc.CreateElement("TTFAREN");
                Temp_format2.InnerText = "2 - Fahrenheit";
                productsNode.AppendChild(Temp_format2);

                XmlNode Temp_format3 = doc.CreateElement("TTKELVIN");
                Temp_format3.InnerText = "3 - Kelvin";
                productsNode.AppendChild(Temp_format3);

                XmlNode Tooltip_milivolts = doc.CreateElement("TTMILIVOLTS");
                Tooltip_milivolts.InnerText = "日射計出力電圧を表示します";
                productsNode.AppendChild(Tooltip_milivolts);

                XmlNode Tooltip_irradiance = doc.CreateElement("TTIRRADIANCE");
                Tooltip_irradiance.InnerText = "日射強度を表示します";
                productsNode.AppendChild(Tooltip_irradiance);

                XmlNode Tooltip_temperature = doc.CreateElement("TTTEMPERATURE");
                Tooltip_temperature.InnerText = "温度を表示します";
                productsNode.AppendChild(Tooltip_temperature);

                XmlNode Tooltip_Password = doc.CreateElement("TTPASSWORD");
                Tooltip_Password.InnerText = "パスワードを入力することでオプション設定変更が有効になります。";
                productsNode.AppendChild(Tooltip_Password);

                // Formula strings shared unchanged with the other language files.
                XmlNode Temp_Compensation_Eq = doc.CreateElement("TT_TC");
                Temp_Compensation_Eq.InnerText = "TC1(T) = a + bT + cT² + dT³ + eT⁴ + fT⁵ + gT⁶";
                productsNode.AppendChild(Temp_Compensation_Eq);

                XmlNode Non_Linear_Compensation_Eq = doc.CreateElement("TT_NL");
                Non_Linear_Compensation_Eq.InnerText = "I(E,T) = k1 + k2(ETC/S) + k3(ETC/S)² + k4(ETC/S)³";
                productsNode.AppendChild(Non_Linear_Compensation_Eq);
                #endregion
                #region "MODBUS ERROR MESSAGES"
                // Status keys with the same exact spellings as elsewhere, including WRITINGSUCESS.
                XmlNode label_Error_timeout = doc.CreateElement("TIMEOUT");
                label_Error_timeout.InnerText = "タイムアウト";
                productsNode.AppendChild(label_Error_timeout);

                XmlNode label_Error_unknow = doc.CreateElement("UNKNOWERROR");
                label_Error_unknow.InnerText = "不明なエラー";
                productsNode.AppendChild(label_Error_unknow);

                XmlNode label_Error_io = doc.CreateElement("IOERROR");
                label_Error_io.InnerText = "I/Oエラー";
                productsNode.AppendChild(label_Error_io);

                XmlNode label_Error_exeption = doc.CreateElement("EXCEPTION");
                label_Error_exeption.InnerText = "例外エラー";
                productsNode.AppendChild(label_Error_exeption);

                XmlNode label_Error_port = doc.CreateElement("PORTNOTAVAILABLE");
                label_Error_port.InnerText = "使用できないポート";
                productsNode.AppendChild(label_Error_port);

                XmlNode label_readsuccess = doc.CreateElement("READINGSUCCESS");
                label_readsuccess.InnerText = "接続完了";
                productsNode.AppendChild(label_readsuccess);

                XmlNode label_com_on = doc.CreateElement("COMMUNICATIONON");
                label_com_on.InnerText = "接続中";
                productsNode.AppendChild(label_com_on);

                XmlNode label_com_off = doc.CreateElement("COMMUNICATIONOFF");
                label_com_off.InnerText = "未接続";
                productsNode.AppendChild(label_com_off);

                XmlNode label_Error_write = doc.CreateElement("WRITINGERROR");
                label_Error_write.InnerText = "書込みエラー";
                productsNode.AppendChild(label_Error_write);

                XmlNode label_write_success = doc.CreateElement("WRITINGSUCESS");
                label_write_success.InnerText = "書込み成功";
                productsNode.AppendChild(label_write_success);

                XmlNode label_writenode = doc.CreateElement("WRITINGNODE");
                label_writenode.InnerText = "書込み対象ノード";
                productsNode.AppendChild(label_writenode);

                XmlNode label_Error_read = doc.CreateElement("READINGERROR");
                label_Error_read.InnerText = "読込みエラー";
                productsNode.AppendChild(label_Error_read);

                XmlNode label_Error_invalid = doc.CreateElement("INVALIDVALUE");
                label_Error_invalid.InnerText = "値が無効です。 有効な値を設定して、もう一度やり直してください。";
                productsNode.AppendChild(label_Error_invalid);

                XmlNode label_readSlave = doc.CreateElement("READSLAVE");
                label_readSlave.InnerText = "読取りスレーブ";
                productsNode.AppendChild(label_readSlave);
                #endregion
                #region "Buttons"
                // Button captions and their tooltip texts.
                XmlNode label_open = doc.CreateElement("OPEN_CONFIG");
                label_open.InnerText = "開く";
                productsNode.AppendChild(label_open);

                XmlNode label_Tooltip_open = doc.CreateElement("TOOLTIP_OPEN");
                label_Tooltip_open.InnerText = "保存された設定ファイルを開きます";
                productsNode.AppendChild(label_Tooltip_open);

                XmlNode label_save = doc.CreateElement("SAVE_CONFIG");
                label_save.InnerText = "上書き保存"; 
                productsNode.AppendChild(label_save);

                XmlNode label_Tooltip_save = doc.CreateElement("TOOLTIP_SAVE");
                label_Tooltip_save.InnerText = "現在の設定を上書き保存します";
                productsNode.AppendChild(label_Tooltip_save);

                XmlNode label_save_as = doc.CreateElement("SAVE_CONFIG_AS");
                label_save_as.InnerText = "名前を付けて保存";
                productsNode.AppendChild(label_save_as);

                XmlNode label_Tooltip_save_as = doc.CreateElement("TOOLTIP_SAVE_AS");
                label_Tooltip_save_as.InnerText = "現在の設定を名前を付けて保存します";
                productsNode.AppendChild(label_Tooltip_save_as);

                XmlNode label_btn_pdf = doc.CreateElement("BTN_PDF");
                label_btn_pdf.InnerText = "レポート";
                productsNode.AppendChild(label_btn_pdf);

                XmlNode label_Tooltip_pdf = doc.CreateElement("TOOLTIP_PDF");
                label_Tooltip_pdf.InnerText = "現在の設定をPDFに出力します";
                productsNode.AppendChild(label_Tooltip_pdf);

                XmlNode label_btn_load_default = doc.CreateElement("BTN_LOAD_DEF");
                label_btn_load_default.InnerText = "工場出荷時設定に戻す";
                productsNode.AppendChild(label_btn_load_default);

                XmlNode label_Tooltip_load_default = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                label_Tooltip_load_default.InnerText = "工場出荷時設定に戻します";
                productsNode.AppendChild(label_Tooltip_load_default);
                #endregion
                #region "MESSAGE BOXES"
                // Message box texts for validation, file checks and factory defaults.
                XmlNode Parameters_error = doc.CreateElement("PARAMETER_ERROR");
                Parameters_error.InnerText = "無効な値が検出されました。値を確認して、もう一度やり直してください。";
                productsNode.AppendChild(Parameters_error);

                XmlNode InvalidConfigFile = doc.CreateElement("INVALID_CONFIG");
                InvalidConfigFile.InnerText = "選択したファイルが機器のモデルと一致していません。"
                                            + "別のファイルを選択し、もう一度やり直してください。";
                productsNode.AppendChild(InvalidConfigFile);

                XmlNode Corrupt_file = doc.CreateElement("CORRUPT_FILE");
                Corrupt_file.InnerText = "開きたいファイルが選択されたモデルと一致していないか、破損しています。";
                productsNode.AppendChild(Corrupt_file);

                XmlNode unsaved_question = doc.CreateElement("UNSAVED_QUESTION");
                unsaved_question.InnerText = "ファイルへの変更を保存しますか？ ";
                productsNode.AppendChild(unsaved_question);

                // Acquisition mode names keep their mV and PT100 parts, as in the other languages.
                XmlNode acquisition_mode_1 = doc.CreateElement("AQUISITION_MODE_1");
                acquisition_mode_1.InnerText = "mV + NTC10K";
                productsNode.AppendChild(acquisition_mode_1);

                XmlNode acquisition_mode_2 = doc.CreateElement("AQUISITION_MODE_2");
                acquisition_mode_2.InnerText = "mV + PT100 2線式";
                productsNode.AppendChild(acquisition_mode_2);

                XmlNode acquisition_mode_3 = doc.CreateElement("AQUISITION_MODE_3");
                acquisition_mode_3.InnerText = "PT100 2線式";
                productsNode.AppendChild(acquisition_mode_3);

                XmlNode acquisition_mode_4 = doc.CreateElement("AQUISITION_MODE_4");
                acquisition_mode_4.InnerText = "PT100 3線式";
                productsNode.AppendChild(acquisition_mode_4);

                XmlNode acquisition_mode_5 = doc.CreateElement("AQUISITION_MODE_5");
                acquisition_mode_5.InnerText = "PT100 4線式";
                productsNode.AppendChild(acquisition_mode_5);

                XmlNode modbus_parity_1 = doc.CreateElement("MODBUS_PARITY_1");
                modbus_parity_1.InnerText = "NONE";
                productsNode.AppendChild(modbus_parity_1);

                XmlNode modbus_parity_2 = doc.CreateElement("MODBUS_PARITY_2");
                modbus_parity_2.InnerText = "EVEN";
                productsNode.AppendChild(modbus_parity_2);

                XmlNode modbus_parity_3 = doc.CreateElement("MODBUS_PARITY_3");
                modbus_parity_3.InnerText = "ODD";
                productsNode.AppendChild(modbus_parity_3);

                XmlNode load_def_confirmation = doc.CreateElement("LOAD_DEF_CONFIRM");
                load_def_confirmation.InnerText = "工場出荷時設定に戻しますか？" ;
                productsNode.AppendChild(load_def_confirmation);

                XmlNode device_not_ready = doc.CreateElement("DEVICE_NOT_READY");
                device_not_ready.InnerText = "工場出荷時設定に戻せません。" + "\r"
                                            + "  以下の設定を確認してください。 " + "\r"
                                            + "  1 - デバイスがPCに接続されている " + "\r"
                                            + " 2 - ポートが正しい " + "\r"
                                            + " 3 - 設定モードで動作している";
                productsNode.AppendChild(device_not_ready);

                XmlNode config_nok = doc.CreateElement("CONFIG_NOK");
                config_nok.InnerText = "設定モードで動作していません。" + "\r"
                                     + " 工場出荷時設定に戻すには設定モードで動作させてください。";
                productsNode.AppendChild(config_nok);

                XmlNode send_config = doc.CreateElement("SEND_CONFIG");
                send_config.InnerText = "書込み";
                productsNode.AppendChild(send_config);

                XmlNode aqui_mode_2 = doc.CreateElement("AQUI_MODE_2");
                aqui_mode_2.InnerText = "計測モード2が選択されています。" + "\r"
                                            + "Pt-100のセンサーを必ず変換器に接続してください。" + "\r"
                                            + "Pt-100のセンサーを接続しないで、日射計を接続する場合は計測モード1を選択してください。" + "\r"
                                            + " 計測モード2を設定しますか？";
                productsNode.AppendChild(aqui_mode_2);
                #endregion
                // Saves the Japanese file with the current VERSION.
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                // A failure is reported and swallowed, as in the other creators.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating " + Model + " Japanese Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Reads the VERSION text from an XML file for the creators' keep-or-rebuild test. It
        /// returns the text of the first direct child of the root named VERSION, NONE if there is
        /// no such child, and ERROR if loading or scanning throws. Unless the product version
        /// string were itself NONE or ERROR, both of these results fail the comparison and trigger
        /// a rebuild.
        /// </summary>
        private string Get_Version_File(string filePath)
        {
            try
            {
                // Default returned when the loop finds no VERSION element, for instance when ROOT
                // is empty.
                string Version = "NONE";

                XmlDocument doc = new XmlDocument();
                // Load throws for a missing file, an unreadable file or malformed XML. The catch
                // turns every one of these into ERROR.
                doc.Load(filePath);


                XmlElement root = doc.DocumentElement;

                // The loop variable is typed XmlElement, so each direct child is cast to it. A
                // child of another node type, such as a comment, makes the cast throw, and the
                // method returns ERROR. Only the root's direct children are checked, and the first
                // VERSION found wins.
                foreach (XmlElement Node in root)
                {
                    if (Node.Name == "VERSION")
                    {
                        Version = Node.InnerText;
                        break;
                    }
                }
                // An empty VERSION element returns an empty string, which also differs from any
                // non-empty product version.
                return Version;
            }
            catch
            {
                // Callers compare this with AssemblyVersion, so ERROR simply leads to the file
                // being deleted and regenerated.
                return "ERROR";
            }
        }
        /// <summary>
        /// Looks up a UI string by key in the language file named after Language_Selected. The file
        /// is loaded from disk on every call. The first direct child of ROOT whose element name
        /// equals the key exactly, case included, supplies the text; an empty string comes back
        /// when the key is absent or loading fails. Example: with Language_Selected set to
        /// PORTUGUESE and the key REFRESH, it opens MBTRANS_PORTUGUESE.xml and returns Ler Portas
        /// Série.
        /// </summary>
        public string Get_Translation_Phrase(string word2Translate)
        {
            // Returned unchanged when no node matches or an exception occurs. Callers therefore
            // cannot tell a missing key from a key with empty text, such as STATUS.
            string translatedString = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                // The path is rebuilt on each call from appPath, a backslash, Model, an
                // underscore, the upper-cased language and .xml. A stored value of English becomes
                // ENGLISH and selects the file written by Create_English_File. A language with no
                // matching file makes Load throw, which ends in the catch.
                doc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");

                XmlElement root = doc.DocumentElement;

                // Scans only ROOT's direct children, in file order, and stops at the first name
                // match.
                foreach (XmlNode Node in root)
                {
                    if (Node.Name == word2Translate)
                    {
                        // InnerText joins all the text under the element, which for these flat
                        // files is just the stored string.
                        translatedString = Node.InnerText;
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                // A failed load shows a message box on every call, so while the file is missing
                // each lookup during screen setup raises its own box.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Loading Translation File " + Language_Selected.ToUpper() + ".xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            // Returns the found text, or the empty string when nothing matched.
            return translatedString;
        }

        /// <summary>
        /// Reads the chosen language from the LANG_CHOSEN element of the settings file. It returns
        /// English if the file cannot be loaded or has no such element. Otherwise it returns the
        /// stored text, which Set_Language_Selected writes in upper case, for example SPANISH.
        /// </summary>
        public string Get_Language_Selected()
        {
            // Fallback value; Get_Translation_Phrase upper-cases it, so it still selects the
            // ENGLISH file.
            string language = "English";
            try
            {
                XmlDocument doc = new XmlDocument();
                // Relies on Settings_File_path having been set. The constructor calls this method
                // only after building that path and running Create_Settings_File.
                doc.Load(Settings_File_path);


                XmlElement root = doc.DocumentElement;

                // Scans only ROOT's direct children. Create_Settings_File puts LANG_CHOSEN there,
                // not inside LANGUAGES.
                foreach (XmlNode Node in root)
                {
                    if (Node.Name == "LANG_CHOSEN")
                    {
                        // The text is returned as stored, with no check that a matching language
                        // file exists.
                        language = Node.InnerText;
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                // The error is shown, and the default English is returned below.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Language Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            // The constructor assigns this result to Language_Selected.
            return language;
        }


        /// <summary>
        /// Saves a new language choice and updates Language_Selected so that later
        /// Get_Translation_Phrase calls use it. The value is upper-cased first, so Japanese becomes
        /// JAPANESE, and it must match the upper-case part of a language file name for lookups to
        /// succeed. Nothing here checks that such a file exists.
        /// </summary>
        public void Set_Language_Selected(string Language)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // Loads the current settings document so that only LANG_CHOSEN changes while
                // VERSION and LANGUAGES are kept.
                doc.Load(Settings_File_path);

                XmlElement root = doc.DocumentElement;

                foreach (XmlNode Node in root)
                {
                    // If no LANG_CHOSEN element is found, the document is saved unchanged, yet
                    // Language_Selected is still updated below. The choice then lasts only until
                    // the next start.
                    if (Node.Name == "LANG_CHOSEN")
                    {
                        // Stored in upper case, matching the form Get_Translation_Phrase builds
                        // file names from.
                        Node.InnerText = Language.ToUpper();
                        break;
                    }
                }
                // Saved before the field is updated. If Load or Save throws, Language_Selected
                // keeps its old value.
                doc.Save(Settings_File_path);

                // Updating the field affects later calls only; text already shown stays as it is
                // until it is looked up again.
                Language_Selected = Language.ToUpper();

            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed, and the caller is not told whether the change
                // took effect.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Setting Language Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        #endregion
        #region "Configuration Read/Write"

        /// <summary>
        /// Device parameters exchanged with Open_Configuration and Save_Configuration. The
        /// configuration file carries String_ID, Sensor_Model, the minimum and maximum values,
        /// acquisition mode, sensitivity and temperature format. It also carries the seven TC and
        /// four non-linear coefficients, the Modbus ID, baud rate and parity, and the Configuration
        /// flag. Transmitter_Model, Password, Voltage_Reference, Resist_ref, Serial_Number, both
        /// version fields and State are neither written nor read by those two methods.
        /// </summary>
        public struct Transmitter_struct
        {
            /// <summary>
            /// Not stored in the configuration file; the model check there uses the Device_Models
            /// argument instead.
            /// </summary>
            public string Transmitter_Model;
            /// <summary>
            /// Stored under the SERIAL_NUMBER element as free text, separate from the numeric
            /// Serial_Number field.
            /// </summary>
            public string String_ID;
            /// <summary>
            /// Signed 16-bit value stored under INPUT_MAX and parsed with Convert.ToInt16, so the
            /// value in the file must lie between -32768 and 32767.
            /// </summary>
            public short MaximumSensorVal;
            /// <summary>
            /// Stored under INPUT_MIN, with the same Int16 range.
            /// </summary>
            public short MinimumSensorVal;

            /// <summary>
            /// Saved through ToString. When this field is null, that call throws, and
            /// Save_Configuration returns EXCEPTION without writing the file.
            /// </summary>
            public string Sensor_Model;

            /// <summary>
            /// Acquisition mode code stored under AQUISITION_MODE; the language files describe the
            /// codes 1 to 5.
            /// </summary>
            public ushort Aquisition_Mode;
            /// <summary>
            /// Stored under SENSITIVITY as text formatted in the current culture.
            /// </summary>
            public float SensorSensivity;
            /// <summary>
            /// Temperature format code stored under TEMPERATURE_FORMAT. The tooltips list 1
            /// Celsius, 2 Fahrenheit and 3 Kelvin.
            /// </summary>
            public ushort Temp_Format;
            /// <summary>
            /// Not part of the saved configuration file.
            /// </summary>
            public ushort Password;

            //Temperature Compensation Coeficients
            public float TC_coef1;
            /// <summary>
            /// TC_coef1 to TC_coef7 are stored under the elements TCA to TCG, in that order.
            /// </summary>
            public float TC_coef2;
            public float TC_coef3;
            public float TC_coef4;
            public float TC_coef5;
            public float TC_coef6;
            public float TC_coef7;
            //NonLinear Compensation Coeficients
            public float NonLinear_coef1;
            /// <summary>
            /// NonLinear_coef1 to NonLinear_coef4 are stored under INL1 to INL4.
            /// </summary>
            public float NonLinear_coef2;
            public float NonLinear_coef3;
            public float NonLinear_coef4;

            //Device Configurations
            public float Voltage_Reference;
            /// <summary>
            /// Not written to or read from the configuration file, like Voltage_Reference above.
            /// </summary>
            public float Resist_ref;
            /// <summary>
            /// Unsigned 32-bit device serial number, distinct from the String_ID text and not saved
            /// in the configuration file.
            /// </summary>
            public UInt32 Serial_Number;
            /// <summary>
            /// Each version is held as three bytes. Neither version is saved in the configuration
            /// file.
            /// </summary>
            public Version_struct Firmware_Version;
            public Version_struct Hardware_Version;
            /// <summary>
            /// Modbus ID stored under MB_ID and parsed as UInt16, so negative values or values
            /// above 65535 fail to load.
            /// </summary>
            public ushort Modbus_ID;
            /// <summary>
            /// Baud rate held as a float. A value of 9600 is written as 9600 and read back with
            /// Convert.ToSingle.
            /// </summary>
            public float Modbus_Baudrate;
            /// <summary>
            /// Parity code stored under MB_PARITY; the language files number the options 1 NONE, 2
            /// EVEN and 3 ODD.
            /// </summary>
            public ushort Modbus_Parity;
            /// <summary>
            /// Not part of the saved configuration file.
            /// </summary>
            public ushort State;
            /// <summary>
            /// Stored under CONFIG through bool.ToString, which gives True or False, and restored
            /// by a case-insensitive comparison with TRUE.
            /// </summary>
            public bool Configuration;
        }

        /// <summary>
        /// Three-part version number in the order Major, Midle, Minor; each part is a byte from 0
        /// to 255.
        /// </summary>
        public struct Version_struct
        {
            public byte Major;
            public byte Midle;
            public byte Minor;
        }

        /// <summary>
        /// Serial-link settings used on the PC side, saved next to the device parameters under the
        /// elements ending in _COMM.
        /// </summary>
        public struct Modbus_Serial_Conf
        {
            /// <summary>
            /// ComPort, Baudrate and Parity are kept as text and copied to and from the file
            /// without conversion.
            /// </summary>
            public string ComPort;
            public string Baudrate;
            public string Parity;
            /// <summary>
            /// Saved as text and read back through Convert.ToInt16, which accepts -32768 to 32767.
            /// </summary>
            public int RefreshTime;
            /// <summary>
            /// Reloaded through the same Int16 parsing as RefreshTime.
            /// </summary>
            public int NodeIndex;
        }
        /// <summary>
        /// Day, month and year, each held in a single byte from 0 to 255.
        /// </summary>
        public struct Date_Struct
        {
            public byte Day;
            public byte Month;
            public byte Year;
        }

        /// <summary>
        /// Loads a saved configuration into the caller's structs. It first scans ROOT for a MODEL
        /// element whose text equals DeviceModel's name, and returns MODEL_NOT_SUPPORTED without
        /// touching either struct if none matches. Otherwise it copies every recognised element
        /// into Transmitter or mbus and returns FILE_OPENED. Fields whose elements are missing keep
        /// the values the caller passed in. Any exception shows its full text and returns
        /// EXCEPTION.
        /// </summary>
        public Func_Return Open_Configuration(ref Transmitter_struct Transmitter, ref Modbus_Serial_Conf mbus, string filePath, Device_Models DeviceModel)
        {
            try
            {
                // Set only when a MODEL element matches. A file with no MODEL, or with only MODEL
                // elements naming another device, is rejected before any field is assigned.
                Boolean isModelDetected = false;

                XmlDocument doc = new XmlDocument();
                // With a null XmlResolver, Load does not fetch external DTDs or entities
                // referenced by the file, so loading reads nothing beyond the chosen file itself.
                doc.XmlResolver = null;
                // A missing file or malformed XML throws here and ends in the catch, which returns
                // EXCEPTION.
                doc.Load(filePath);

                XmlElement root = doc.DocumentElement;

                // The first pass stops at the first matching MODEL. Mismatching MODEL elements
                // before it are passed over.
                foreach (XmlNode Node in root)
                {
                    // Compares against DeviceModel.ToString(), the enum member name, which is what
                    // Save_Configuration writes. A file saved for MBTRANS is accepted only when
                    // MBTRANS is passed.
                    if (Node.Name == "MODEL" && Node.InnerText == DeviceModel.ToString())
                    {
                        isModelDetected = true;
                        break;
                    }
                }
                // Rejection happens before any assignment, so the caller's structs stay exactly as
                // they were.
                if (!isModelDetected)
                    return Func_Return.MODEL_NOT_SUPPORTED;

                // Second pass over all direct children. MODEL and unknown element names have no
                // case and are skipped. When an element name repeats, the later occurrence
                // overwrites the earlier value.
                foreach (XmlNode Node in root)
                {
                    // A conversion failure on any element throws in the middle of the loop. Values
                    // already assigned from earlier elements stay in the ref structs, even though
                    // the method returns EXCEPTION.
                    switch (Node.Name)
                    {
                        case "SERIAL_NUMBER":
                            // Text is copied as is; an empty element yields an empty String_ID.
                            Transmitter.String_ID = Node.InnerText;
                            break;
                        case "SENSORMODEL":
                            Transmitter.Sensor_Model = Node.InnerText;
                            break;
                        case "INPUT_MIN":
                            // Convert.ToInt16 accepts only whole numbers from -32768 to 32767 in
                            // the current culture. For example, 40000 throws OverflowException and
                            // 12.5 throws FormatException.
                            Transmitter.MinimumSensorVal = Convert.ToInt16(Node.InnerText);
                            break;
                        case "INPUT_MAX":
                            Transmitter.MaximumSensorVal = Convert.ToInt16(Node.InnerText);
                            break;
                        case "AQUISITION_MODE":
                            // UInt16 parsing rejects negative text, so a value of -1 fails the
                            // whole load.
                            Transmitter.Aquisition_Mode = Convert.ToUInt16(Node.InnerText);
                            break;
                        case "SENSITIVITY":
                            // Parsed as a double in the current culture and narrowed to float.
                            // Save_Configuration also writes in the current culture, so 12.5 saved
                            // as 12,5 on a comma-decimal system reloads correctly there. On a
                            // period-decimal system the comma is taken as a group separator, and
                            // 12,5 reads as 125.
                            Transmitter.SensorSensivity = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "TEMPERATURE_FORMAT":
                            Transmitter.Temp_Format = Convert.ToUInt16(Node.InnerText);
                            break;
                        case "TCA":
                            // TCA to TCG fill TC_coef1 to TC_coef7, using the same
                            // culture-dependent double parsing.
                            Transmitter.TC_coef1 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "TCB":
                            Transmitter.TC_coef2 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "TCC":
                            Transmitter.TC_coef3 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "TCD":
                            Transmitter.TC_coef4 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "TCE":
                            Transmitter.TC_coef5 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "TCF":
                            Transmitter.TC_coef6 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "TCG":
                            Transmitter.TC_coef7 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "INL1":
                            // INL1 to INL4 fill the four non-linear coefficients in the same way.
                            Transmitter.NonLinear_coef1 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "INL2":
                            Transmitter.NonLinear_coef2 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "INL3":
                            Transmitter.NonLinear_coef3 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "INL4":
                            Transmitter.NonLinear_coef4 = (float)Convert.ToDouble(Node.InnerText);
                            break;
                        case "MB_ID":
                            // The transmitter-side Modbus settings (MB_ID, MB_BAUDRATE, MB_PARITY)
                            // are distinct from the PC-side settings ending in _COMM handled
                            // further down.
                            Transmitter.Modbus_ID = Convert.ToUInt16(Node.InnerText);
                            break;
                        case "MB_BAUDRATE":
                            // Convert.ToSingle also follows the current culture. A whole-number
                            // baud rate such as 9600 parses the same way everywhere.
                            Transmitter.Modbus_Baudrate = Convert.ToSingle(Node.InnerText);
                            break;
                        case "MB_PARITY":
                            Transmitter.Modbus_Parity = Convert.ToUInt16(Node.InnerText);
                            break;
                        case "MB_SERIAL_PORT_COMM":
                            // PC serial settings go into mbus as raw text, so any string is
                            // accepted here, including the name of a port that no longer exists.
                            mbus.ComPort = Node.InnerText;
                            break;
                        case "MB_BAUDRATE_COMM":
                            mbus.Baudrate = Node.InnerText;
                            break;
                        case "MB_PARITY_COMM":
                            mbus.Parity = Node.InnerText;
                            break;
                        case "MB_REFRESH_TIME_COMM":
                            // Parsed with Convert.ToInt16, which accepts -32768 to 32767, and
                            // widened to int.
                            mbus.RefreshTime = Convert.ToInt16(Node.InnerText);
                            break;
                        case "MB_NODE_INDEX_COMM":
                            // The node index uses the same Int16 parsing.
                            mbus.NodeIndex = Convert.ToInt16(Node.InnerText);
                            break;
                        case "CONFIG":
                            // Case-insensitive match: the True written by Save_Configuration
                            // upper-cases to TRUE. Any other text, including 1 or an empty
                            // element, sets false.
                            if (Node.InnerText.ToUpper() == "TRUE")
                                Transmitter.Configuration = true;
                            else
                                Transmitter.Configuration = false;
                            break;
                    }
                }
                // Reached only after every element has parsed. The structs now hold the file's
                // values plus any caller values the file did not cover.
                return Func_Return.FILE_OPENED;
            }
            catch (Exception ex)
            {
                // ex.ToString shows the exception type, message and stack trace, unlike the
                // resource creators, which show only the message.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                // The caller gets EXCEPTION whether the failure came from loading or from parsing
                // a field.
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Writes the two structs to filePath as a flat UTF-16 XML document tagged with
        /// DeviceModel, overwriting any existing file. Each field is turned into text with ToString
        /// in the current culture, and Open_Configuration reverses that. The method returns
        /// FILE_SAVED, or EXCEPTION after showing the error; an exception before the final Save
        /// leaves the target file untouched.
        /// </summary>
        public Func_Return Save_Configuration(Transmitter_struct Transmitter, Modbus_Serial_Conf modbus, string filePath, Device_Models DeviceModel)
        {
            try
            {
                // Nothing is merged from an existing file at filePath; the document is built from
                // the structs alone.
                XmlDocument doc = new XmlDocument();

                // Same UTF-16 declaration as the resource files, so Save writes UTF-16.
                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                // A single ROOT with direct children, the flat shape Open_Configuration scans.
                XmlNode productsNode = doc.CreateElement("ROOT");
                doc.AppendChild(productsNode);

                // MODEL is written first. Open_Configuration refuses any file whose MODEL text
                // differs from the device model it is given.
                XmlNode NODE_MODEL = doc.CreateElement("MODEL");
                NODE_MODEL.InnerText = DeviceModel.ToString();
                productsNode.AppendChild(NODE_MODEL);

                XmlNode NODE_SERIAL = doc.CreateElement("SERIAL_NUMBER");
                // String_ID is stored under SERIAL_NUMBER, which Open_Configuration maps back to
                // String_ID.
                NODE_SERIAL.InnerText = Transmitter.String_ID;
                productsNode.AppendChild(NODE_SERIAL);

                XmlNode NODE_SENSORMODEL = doc.CreateElement("SENSORMODEL");
                // Calling ToString on a null Sensor_Model throws and sends control to the catch
                // before anything is saved.
                NODE_SENSORMODEL.InnerText = Transmitter.Sensor_Model.ToString();
                productsNode.AppendChild(NODE_SENSORMODEL);

                XmlNode NODE_INPUT_MIN = doc.CreateElement("INPUT_MIN");
                // Int16 values are written as plain integers such as -5 or 1500, inside the range
                // Open_Configuration can parse back.
                NODE_INPUT_MIN.InnerText = Transmitter.MinimumSensorVal.ToString();
                productsNode.AppendChild(NODE_INPUT_MIN);

                XmlNode NODE_INPUT_MAX = doc.CreateElement("INPUT_MAX");
                NODE_INPUT_MAX.InnerText = Transmitter.MaximumSensorVal.ToString();
                productsNode.AppendChild(NODE_INPUT_MAX);

                XmlNode NODE_AQUI_MODE = doc.CreateElement("AQUISITION_MODE");
                // Acquisition mode written as its numeric code, for example 2, and read back as
                // UInt16.
                NODE_AQUI_MODE.InnerText = Transmitter.Aquisition_Mode.ToString();
                productsNode.AppendChild(NODE_AQUI_MODE);

                XmlNode NODE_SENS = doc.CreateElement("SENSITIVITY");
                // Float ToString in the current culture, so 12.5 becomes 12.5 or 12,5 depending on
                // the decimal separator.
                NODE_SENS.InnerText = Transmitter.SensorSensivity.ToString();
                productsNode.AppendChild(NODE_SENS);

                XmlNode NODE_TEMP_FORMAT = doc.CreateElement("TEMPERATURE_FORMAT");
                // Temperature format written as its numeric code, 1 to 3 in the language files'
                // numbering.
                NODE_TEMP_FORMAT.InnerText = Transmitter.Temp_Format.ToString();
                productsNode.AppendChild(NODE_TEMP_FORMAT);

                XmlNode NODE_TCA = doc.CreateElement("TCA");
                // TC_coef1 to TC_coef7 are written under TCA to TCG, the names Open_Configuration
                // maps back.
                NODE_TCA.InnerText = Transmitter.TC_coef1.ToString();
                productsNode.AppendChild(NODE_TCA);

                XmlNode NODE_TCB = doc.CreateElement("TCB");
                NODE_TCB.InnerText = Transmitter.TC_coef2.ToString();
                productsNode.AppendChild(NODE_TCB);

                XmlNode NODE_TCC = doc.CreateElement("TCC");
                NODE_TCC.InnerText = Transmitter.TC_coef3.ToString();
                productsNode.AppendChild(NODE_TCC);

                XmlNode NODE_TCD = doc.CreateElement("TCD");
                NODE_TCD.InnerText = Transmitter.TC_coef4.ToString();
                productsNode.AppendChild(NODE_TCD);

                XmlNode NODE_TCE = doc.CreateElement("TCE");
                NODE_TCE.InnerText = Transmitter.TC_coef5.ToString();
                productsNode.AppendChild(NODE_TCE);

                XmlNode NODE_TCF = doc.CreateElement("TCF");
                NODE_TCF.InnerText = Transmitter.TC_coef6.ToString();
                productsNode.AppendChild(NODE_TCF);

                XmlNode NODE_TCG = doc.CreateElement("TCG");
                NODE_TCG.InnerText = Transmitter.TC_coef7.ToString();
                productsNode.AppendChild(NODE_TCG);

                XmlNode NODE_INL1 = doc.CreateElement("INL1");
                // NonLinear_coef1 to NonLinear_coef4 go under INL1 to INL4.
                NODE_INL1.InnerText = Transmitter.NonLinear_coef1.ToString();
                productsNode.AppendChild(NODE_INL1);

                XmlNode NODE_INL2 = doc.CreateElement("INL2");
                NODE_INL2.InnerText = Transmitter.NonLinear_coef2.ToString();
                productsNode.AppendChild(NODE_INL2);

                XmlNode NODE_INL3 = doc.CreateElement("INL3");
                NODE_INL3.InnerText = Transmitter.NonLinear_coef3.ToString();
                productsNode.AppendChild(NODE_INL3);

                XmlNode NODE_INL4 = doc.CreateElement("INL4");
                NODE_INL4.InnerText = Transmitter.NonLinear_coef4.ToString();
                productsNode.AppendChild(NODE_INL4);

                XmlNode NODE_TRANSMITTER_MB_ID = doc.CreateElement("MB_ID");
                // The Modbus ID is written as an unsigned integer, for example 1, and read back as
                // UInt16.
                NODE_TRANSMITTER_MB_ID.InnerText = Transmitter.Modbus_ID.ToString();
                productsNode.AppendChild(NODE_TRANSMITTER_MB_ID);

                XmlNode NODE_TRANSMITTER_MB_BAUDRATE = doc.CreateElement("MB_BAUDRATE");
                // Baud rate float written with ToString, so 9600 becomes 9600.
                NODE_TRANSMITTER_MB_BAUDRATE.InnerText = Transmitter.Modbus_Baudrate.ToString();
                productsNode.AppendChild(NODE_TRANSMITTER_MB_BAUDRATE);

                XmlNode NODE_TRANSMITTER_MB_PARITY = doc.CreateElement("MB_PARITY");
                // Parity written as its numeric code, 1 to 3 in the language files' numbering.
                NODE_TRANSMITTER_MB_PARITY.InnerText = Transmitter.Modbus_Parity.ToString();
                productsNode.AppendChild(NODE_TRANSMITTER_MB_PARITY);

                //ModbusRTU COMM
                XmlNode NODE_MB_SERIAL_PORT_COMM = doc.CreateElement("MB_SERIAL_PORT_COMM");
                // PC-side serial settings. ComPort, Baudrate and Parity are strings, and calling
                // ToString on a null one throws and stops the save.
                NODE_MB_SERIAL_PORT_COMM.InnerText = modbus.ComPort.ToString();
                productsNode.AppendChild(NODE_MB_SERIAL_PORT_COMM);

                XmlNode NODE_MB_BAUDRATE_COMM = doc.CreateElement("MB_BAUDRATE_COMM");
                NODE_MB_BAUDRATE_COMM.InnerText = modbus.Baudrate.ToString();
                productsNode.AppendChild(NODE_MB_BAUDRATE_COMM);

                XmlNode NODE_MB_PARITY_COMM = doc.CreateElement("MB_PARITY_COMM");
                NODE_MB_PARITY_COMM.InnerText = modbus.Parity.ToString();
                productsNode.AppendChild(NODE_MB_PARITY_COMM);

                XmlNode NODE_MB_REFRESH_TIME_COMM = doc.CreateElement("MB_REFRESH_TIME_COMM");
                // Written as a plain integer, for example 1000 for the refresh time.
                NODE_MB_REFRESH_TIME_COMM.InnerText = modbus.RefreshTime.ToString();
                productsNode.AppendChild(NODE_MB_REFRESH_TIME_COMM);

                XmlNode NODE_MB_NODE_INDEX_COMM = doc.CreateElement("MB_NODE_INDEX_COMM");
                // Node index written as a plain integer and read back with Int16 parsing.
                NODE_MB_NODE_INDEX_COMM.InnerText = modbus.NodeIndex.ToString();
                productsNode.AppendChild(NODE_MB_NODE_INDEX_COMM);

                XmlNode NODE_CONFIG = doc.CreateElement("CONFIG");
                // bool.ToString gives True or False, which Open_Configuration compares
                // case-insensitively with TRUE.
                NODE_CONFIG.InnerText = Transmitter.Configuration.ToString();
                productsNode.AppendChild(NODE_CONFIG);

                // Save overwrites filePath. A bad path or missing permission throws here and ends
                // in the catch.
                doc.Save(filePath);

                // Returned only after the save has completed.
                return Func_Return.FILE_SAVED;

            }
            catch (Exception ex)
            {
                // Shows the full exception text and returns EXCEPTION; what to tell the user is
                // left to the caller.
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return Func_Return.EXCEPTION;
            }

        }

        #endregion

    }
}
