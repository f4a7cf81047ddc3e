/*
 * Keeps the program's settings and interface text in XML files beside the executable and answers
 * lookups against them. Xml_DataBase rebuilds the system settings file and four per-language
 * phrase files whenever the VERSION stored in one of them differs from the running assembly's
 * product version, so a new build resets that file to its built-in defaults. The readers reload
 * their file from disk on every call and walk the root's direct children by element name. Some
 * then read grandchildren by position, which ties them to the element order the create methods
 * write. The constructor resolves the paths and then reads LANG_CHOSEN, which names the phrase
 * file Get_Translation_Phrase opens. Most failures are shown in a warning message box or ignored,
 * and the method then returns its default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

namespace Transmitter_Config
{
    public enum Set_Get { SET, GET };

    /// <summary>
    /// Holds the absolute file paths and the selected language as instance state. Every method
    /// opens its file afresh, so nothing read from disk is cached between calls, and a change saved
    /// through one instance is seen by another on its next call.
    /// </summary>
    class Xml_DataBase
    {
        /// <summary>
        /// One serial line setup, filled by Get_Serial_Port_Configs from a CONFIGn element.
        /// baudRate and Databits are parsed to int, while Parity and StopBits keep the element text
        /// as written, such as "NONE" and "1".
        /// </summary>
        public struct Ser_Conf
        {
            public int baudRate;
            public string Parity;
            public string StopBits;
            public int Databits;
        }
        #region Variable Declaration

        /// <summary>
        /// Directory that every file path is resolved against, including the phrase file path that
        /// Get_Translation_Phrase builds on each call.
        /// </summary>
        public string appPath;

        /// <summary>
        /// These start as bare file names. The constructor replaces them with appPath plus a
        /// backslash plus the name, so any code reading them after construction gets the absolute
        /// form.
        /// </summary>
        public string Xml_System_Settings = "SystemSettings.xml";
        public string Xml_Serial_Settings = "Serial_Settings.xml";
        public string Xml_English = "ENGLISH.xml";
        public string Xml_Portugues = "PORTUGUESE.xml";
        public string Xml_Spanish = "SPANISH.xml";
        public string Xml_Japonese = "JAPANESE.xml";

        /// <summary>
        /// Product version string of the executing assembly. Each create method writes it into
        /// VERSION and compares it with the VERSION already on disk to decide whether to keep or
        /// rebuild the file.
        /// </summary>
        private string AssemblyVersion;
        /// <summary>
        /// Text of LANG_CHOSEN, upper-cased when set through Set_Language_Selected.
        /// Get_Translation_Phrase appends ".xml" to it to pick the phrase file, so with default
        /// settings it holds "ENGLISH" and ENGLISH.xml is read.
        /// </summary>
        public string Language_Selected;

        #endregion

        /// <summary>
        /// Order matters here. AssemblyVersion and the absolute paths must be set before
        /// Get_Language_Selected runs, because that call rebuilds the settings file if needed and
        /// then loads it by path. Only the settings file is ensured here; the phrase files are
        /// written only when a Create_*_Language method is called.
        /// </summary>
        public Xml_DataBase()
        {
            // GetExecutingAssembly is the assembly holding this class, and its Location is the
            // file whose version resource is read on the next line.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
            // ProductVersion is the product version string from the file's version resource. It is
            // compared as plain text, so any difference at all, even in formatting, triggers a
            // rebuild.
            AssemblyVersion = fileVersionInfo.ProductVersion;

            // Taken from the main module of the current process, so files are sought beside the
            // executable rather than in the current working directory.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            // update full path of the files
            Xml_System_Settings = appPath + @"\" + Xml_System_Settings;
            Xml_Serial_Settings = appPath + @"\" + Xml_Serial_Settings;
            Xml_English = appPath + @"\" + Xml_English;
            Xml_Portugues = appPath + @"\" + Xml_Portugues;
            Xml_Spanish = appPath + @"\" + Xml_Spanish;
            // Paths are joined with a literal backslash rather than Path.Combine, so they take
            // Windows separator form.
            Xml_Japonese = appPath + @"\" + Xml_Japonese;

            // get the current Language Selected
            Language_Selected = Get_Language_Selected();
        }

        #region Method to Create the XML


        /// <summary>
        /// Writes the default system settings document: VERSION, the language table, LANG_CHOSEN,
        /// SERIAL_PORT, two driver flags, the device tree, serial interface setups, device commands
        /// and product links. A file that already carries the current VERSION is kept as is, so
        /// user changes survive until the product version changes. Any other existing file,
        /// including one that cannot be parsed, is deleted and replaced with defaults.
        /// </summary>
        public void Create_XML_Settings_File()
        {
            try
            {
                if (File.Exists(Xml_System_Settings))
                {
                    // Get_Version_File returns "NONE" when there is no VERSION element and "ERROR"
                    // when the file will not load. Both of those fall through to deletion and
                    // rebuild.
                    if (AssemblyVersion == Get_Version_File(Xml_System_Settings)) return;
                    // The old file is deleted before the new tree is built, so it is gone even if
                    // building or saving fails below.
                    File.Delete(Xml_System_Settings);
                }

                XmlDocument xmlDoc = new XmlDocument();
                // The declaration names UTF-16, and XmlDocument.Save to a path writes with the
                // encoding named in the declaration. The file on disk is therefore UTF-16, which
                // carries the non-ASCII language names as they are.
                XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(docNode);

                // Every reader below iterates the direct children of this ROOT element, so new
                // top-level settings belong here as its siblings.
                XmlNode rootNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(rootNode);

                #region Get Version
                {
                    // Kept as a direct child of ROOT because Get_Version_File looks only at the
                    // root's own children.
                    XmlNode versionNode = xmlDoc.CreateElement("VERSION");
                    versionNode.InnerText = AssemblyVersion;
                    rootNode.AppendChild(versionNode);
                }
                #endregion

                #region Languages
                // Each LANGUAGE holds STRING, the display name, followed by FILE, the base name of
                // the phrase file. Get_Language_File depends on STRING coming before FILE inside
                // each LANGUAGE. Get_Languages_Availables and Get_Languages_Icons size their
                // result by the number of LANGUAGE elements.
                XmlNode languagesNode = xmlDoc.CreateElement("LANGUAGES");
                rootNode.AppendChild(languagesNode);

                #region ENGLISH
                XmlNode langEnglishNode = xmlDoc.CreateElement("LANGUAGE");
                languagesNode.AppendChild(langEnglishNode);
                {
                    XmlNode langNode = xmlDoc.CreateElement("STRING");
                    langNode.InnerText = "ENGLISH";
                    langEnglishNode.AppendChild(langNode);

                    XmlNode fileNode = xmlDoc.CreateElement("FILE");
                    fileNode.InnerText = "ENGLISH";
                    langEnglishNode.AppendChild(fileNode);
                }
                #endregion

                #region PORTUGUESE
                XmlNode langPortugueseNode = xmlDoc.CreateElement("LANGUAGE");
                languagesNode.AppendChild(langPortugueseNode);
                {
                    XmlNode langNode = xmlDoc.CreateElement("STRING");
                    langNode.InnerText = "PORTUGUÊS";
                    langPortugueseNode.AppendChild(langNode);

                    XmlNode fileNode = xmlDoc.CreateElement("FILE");
                    fileNode.InnerText = "PORTUGUESE";
                    langPortugueseNode.AppendChild(fileNode);
                }
                #endregion

                #region SPANISH
                XmlNode langSpanishNode = xmlDoc.CreateElement("LANGUAGE");
                languagesNode.AppendChild(langSpanishNode);
                {
                    XmlNode langNode = xmlDoc.CreateElement("STRING");
                    langNode.InnerText = "ESPAÑOL";
                    langSpanishNode.AppendChild(langNode);

                    XmlNode fileNode = xmlDoc.CreateElement("FILE");
                    fileNode.InnerText = "SPANISH";
                    langSpanishNode.AppendChild(fileNode);
                }
                #endregion

                #region JAPANESE
                XmlNode langJaponeseNode = xmlDoc.CreateElement("LANGUAGE");
                languagesNode.AppendChild(langJaponeseNode);
                {
                    XmlNode langNode = xmlDoc.CreateElement("STRING");
                    langNode.InnerText = "日本語";
                    langJaponeseNode.AppendChild(langNode);

                    XmlNode fileNode = xmlDoc.CreateElement("FILE");
                    fileNode.InnerText = "JAPANESE";
                    langJaponeseNode.AppendChild(fileNode);
                }
                #endregion


                #endregion

                #region LANG_CHOSEN
                XmlNode langChosenNode = xmlDoc.CreateElement("LANG_CHOSEN");
                // FirstChild of the English entry is its STRING node, so LANG_CHOSEN starts as
                // "ENGLISH", which Get_Translation_Phrase turns into ENGLISH.xml. Swapping the
                // order of STRING and FILE above would change this default.
                langChosenNode.InnerText = langEnglishNode.FirstChild.InnerText;

                rootNode.AppendChild(langChosenNode);
                #endregion

                #region SERIAL_PORT
                XmlNode serialPortNode = xmlDoc.CreateElement("SERIAL_PORT");
                // Default port name. Copy_Serial_Port_Name overwrites it with the NAME read from
                // the serial settings file, and a version rebuild resets it to this value.
                serialPortNode.InnerText = "COM1";
                rootNode.AppendChild(serialPortNode);
                #endregion

                #region FTDI DRIVER
                // Stored as upper-case text. GetFTDIDriverState treats only the exact text "TRUE"
                // as set, and SetFTDIDriverState writes "TRUE" or "FALSE" in the same form.
                XmlNode FTDIdriverNode = xmlDoc.CreateElement("FTDI_DRIVERS");
                FTDIdriverNode.InnerText = "FALSE";
                rootNode.AppendChild(FTDIdriverNode);
                #endregion

                #region MICROCHIP  DRIVER
                // Same text convention as FTDI_DRIVERS, read by GetMICROCHIPDriverState and
                // written by SetMicrochipDriverState.
                XmlNode MICROCHIPdriverNode = xmlDoc.CreateElement("MICROCHIP_DRIVERS");
                MICROCHIPdriverNode.InnerText = "FALSE";
                rootNode.AppendChild(MICROCHIPdriverNode);
                #endregion


                #region Devices
                // The tree is DEVICES, then a family (DEVICE_LIST), then one element per model
                // named after it, each with an ICON child. Get_Device_Families lists the families,
                // Get_Device_Models the models of a family, and Get_Device_Models_ICONS the ICON
                // text of one model. Element names are the lookup keys, so a model name must also
                // be a valid XML name.
                XmlNode devicesNode = xmlDoc.CreateElement("DEVICES");
                rootNode.AppendChild(devicesNode);

                    #region Devices_List
                    XmlNode deviceListNode = xmlDoc.CreateElement("DEVICE_LIST");
                    devicesNode.AppendChild(deviceListNode);

                    #region MSTrans
                    XmlNode MSTransNode = xmlDoc.CreateElement("MSTRANS");
                    deviceListNode.AppendChild(MSTransNode);
                    {
                        XmlNode iconNode = xmlDoc.CreateElement("ICON");
                        iconNode.InnerText = "MSTRANS.png";
                        MSTransNode.AppendChild(iconNode);
                    }
                    #endregion

                    #region MBtrans
                    XmlNode MBTransNode = xmlDoc.CreateElement("MBTRANS");
                    deviceListNode.AppendChild(MBTransNode);
                    {
                        XmlNode iconNode = xmlDoc.CreateElement("ICON");
                        iconNode.InnerText = "MBTRANS.png";
                        MBTransNode.AppendChild(iconNode);
                    }
                    #endregion

                    #region THP101
                    XmlNode THP101Node = xmlDoc.CreateElement("THP101");
                    deviceListNode.AppendChild(THP101Node);
                    {
                        XmlNode iconNode = xmlDoc.CreateElement("ICON");
                        iconNode.InnerText = "THP101.png";
                        THP101Node.AppendChild(iconNode);
                    }
                    #endregion
                    #endregion
                #endregion

                #region Interfaces
                // USB-COM holds a NAME followed by CONFIGn elements. Get_Serial_Port_Configs
                // counts only children whose name contains "CONFIG", so NAME is skipped, and a
                // further setup can be added as CONFIG3 without changing the reader.
                XmlNode InterfacesNode = xmlDoc.CreateElement("INTERFACES");
                rootNode.AppendChild(InterfacesNode);

                    #region Serial Port
                    XmlNode SerialPortNode = xmlDoc.CreateElement("USB-COM");
                    InterfacesNode.AppendChild(SerialPortNode);
                    {
                        XmlNode nameNode = xmlDoc.CreateElement("NAME");
                        nameNode.InnerText = "USB Serial Port";
                        SerialPortNode.AppendChild(nameNode);

                        #region Configs

                        #region CONFIG1
                        // The children must stay in this order: BAUDRATE, DATABITS, STOPBITS,
                        // PARITY. Get_Serial_Port_Configs reads them by position 0 to 3, not by
                        // name, and BAUDRATE and DATABITS must hold integers or the whole read
                        // fails.
                        XmlNode config1Node = xmlDoc.CreateElement("CONFIG1");
                        SerialPortNode.AppendChild(config1Node);
                        {
                            XmlNode BaudRateNode = xmlDoc.CreateElement("BAUDRATE");
                            BaudRateNode.InnerText = "1200";
                            config1Node.AppendChild(BaudRateNode);

                            XmlNode DataBitsNode = xmlDoc.CreateElement("DATABITS");
                            DataBitsNode.InnerText = "8";
                            config1Node.AppendChild(DataBitsNode);

                            XmlNode StopBitsNode = xmlDoc.CreateElement("STOPBITS");
                            StopBitsNode.InnerText = "1";
                            config1Node.AppendChild(StopBitsNode);

                            XmlNode ParityNode = xmlDoc.CreateElement("PARITY");
                            ParityNode.InnerText = "NONE";
                            config1Node.AppendChild(ParityNode);
                        }
                        #endregion

                        #region CONFIG
                        // Second setup. With these defaults Get_Serial_Port_Configs returns two
                        // entries, 1200 then 9600 baud, both with 8 data bits, stop bits "1" and
                        // parity "NONE".
                        XmlNode config2Node = xmlDoc.CreateElement("CONFIG2");
                        SerialPortNode.AppendChild(config2Node);
                        {
                            XmlNode BaudRateNode = xmlDoc.CreateElement("BAUDRATE");
                            BaudRateNode.InnerText = "9600";
                            config2Node.AppendChild(BaudRateNode);

                            XmlNode DataBitsNode = xmlDoc.CreateElement("DATABITS");
                            DataBitsNode.InnerText = "8";
                            config2Node.AppendChild(DataBitsNode);

                            XmlNode StopBitsNode = xmlDoc.CreateElement("STOPBITS");
                            StopBitsNode.InnerText = "1";
                            config2Node.AppendChild(StopBitsNode);

                            XmlNode ParityNode = xmlDoc.CreateElement("PARITY");
                            ParityNode.InnerText = "NONE";
                            config2Node.AppendChild(ParityNode);
                        }
                        #endregion

                        #endregion

                    }
                    #endregion


                #endregion

                #region Commands
                // Get_Command_Info looks up each command element by name and reads it by position.
                // Child 0 is the hex COMMAND, child 1 TIMEOUT and child 2 RETRIES, so a new
                // command must keep that child order.
                XmlNode commandsNode = xmlDoc.CreateElement("COMMANDS");
                rootNode.AppendChild(commandsNode);

                    #region GetTransInfo
                    XmlNode getTransInfoNode = xmlDoc.CreateElement("GET_DEVICE_INFO");
                    commandsNode.AppendChild(getTransInfoNode);
                    {

                        // The bytes are stored as text through Convert_ByteArray2String: two
                        // upper-case hex digits per byte, joined by semicolons.
                        // ConvertCommand2ByteArray turns that text back into the same bytes when
                        // the command is read.
                        byte[] byte_array = new byte[4];
                        byte_array[0] = 0x3A;
                        byte_array[1] = 0x01;
                        byte_array[2] = 0x00;
                        byte_array[3] = 0x3B;

                        XmlElement GetTransInfocmdNode = xmlDoc.CreateElement("COMMAND");
                        GetTransInfocmdNode.InnerText = Convert_ByteArray2String(byte_array);
                        getTransInfoNode.AppendChild(GetTransInfocmdNode);

                        // Timeout
                        XmlElement getTransInfotimeoutNode = xmlDoc.CreateElement("TIMEOUT");
                        // Stored as decimal text and parsed with Convert.ToInt32 in
                        // Get_Command_Info. A non-numeric value makes that lookup stop at its
                        // message box.
                        getTransInfotimeoutNode.InnerText = "1000";
                        getTransInfoNode.AppendChild(getTransInfotimeoutNode);

                        // Retries
                        XmlElement getTransInforetriesNode = xmlDoc.CreateElement("RETRIES");
                        getTransInforetriesNode.InnerText = "5";
                        getTransInfoNode.AppendChild(getTransInforetriesNode);

                    }
                    #endregion



                #endregion

                #region ProductLInks
                // Each child is named after a product model and holds its link text.
                // GetProductLink matches the element name exactly and returns null for models not
                // listed here.
                XmlNode productlinksNode = xmlDoc.CreateElement("PRODLINKS");
                rootNode.AppendChild(productlinksNode);

                {
                    System.Xml.XmlNode Prod_MSTrans = xmlDoc.CreateElement("MSTRANS");
                    Prod_MSTrans.InnerText = "http://vendor.example/products/solar-radiation-and-photonic-sensors/pyranometers/ms-4-20ma-converter";
                    productlinksNode.AppendChild(Prod_MSTrans);
                }
                #endregion

                // Save happens only after the whole tree is built, so a failure while building
                // writes no partial file.
                xmlDoc.Save(Xml_System_Settings);
            }
            catch (Exception exception)
            {
                // Failures surface only as a warning box, and the method returns normally. The
                // readers then meet a missing or stale file and fall back to their own defaults.
                System.Windows.MessageBox.Show(exception.Message, "Creating Settings.xml", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Writes ENGLISH.xml: a flat ROOT whose children are VERSION plus one element per phrase
        /// key, with the key as element name and the phrase as its text. Get_Translation_Phrase
        /// looks phrases up by that name, so the same keys need to appear in all four phrase files.
        /// The file is rebuilt only when its VERSION differs from the running product version.
        /// </summary>
        public void Create_English_Language()
        {
            try
            {
                if (File.Exists(Xml_English))
                {
                    // Same keep-or-rebuild rule as the settings file: a readable file with the
                    // current VERSION is left untouched.
                    if (AssemblyVersion == Get_Version_File(Xml_English)) return;
                    File.Delete(Xml_English);
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(docNode);

                XmlNode rootNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(rootNode);

                #region VERSION
                XmlNode VersionNode = xmlDoc.CreateElement("VERSION");
                VersionNode.InnerText = AssemblyVersion;
                rootNode.AppendChild(VersionNode);
                #endregion

                #region GENERAL
                XmlNode fileNode = xmlDoc.CreateElement("FILE");
                fileNode.InnerText = "File";
                rootNode.AppendChild(fileNode);

                XmlNode openConfigNode = xmlDoc.CreateElement("OPEN_CONFIG");
                openConfigNode.InnerText = "Open Configuration";
                rootNode.AppendChild(openConfigNode);

                XmlNode saveConfigNode = xmlDoc.CreateElement("SAVE_CONFIG");
                saveConfigNode.InnerText = "Save Configuration";
                rootNode.AppendChild(saveConfigNode);

                XmlNode saveConfigAsNode = xmlDoc.CreateElement("SAVE_CONFIG_AS");
                saveConfigAsNode.InnerText = "Save Configuration As";
                rootNode.AppendChild(saveConfigAsNode);

                XmlNode closeNode = xmlDoc.CreateElement("CLOSE");
                closeNode.InnerText = "Close";
                rootNode.AppendChild(closeNode);

                XmlNode toolsNode = xmlDoc.CreateElement("TOOLS");
                toolsNode.InnerText = "Tools";
                rootNode.AppendChild(toolsNode);

                XmlNode getConfigNode = xmlDoc.CreateElement("GET_CONFIG");
                getConfigNode.InnerText = "Read Configuration";
                rootNode.AppendChild(getConfigNode);

                getConfigNode = xmlDoc.CreateElement("SEND_CONFIG");
                getConfigNode.InnerText = "Write Configuration";
                rootNode.AppendChild(getConfigNode);

                XmlNode searchConnectNode = xmlDoc.CreateElement("SEARCH_CONNECT");
                searchConnectNode.InnerText = "Search and Connect";
                rootNode.AppendChild(searchConnectNode);


                XmlNode themesNode = xmlDoc.CreateElement("THEMES");
                themesNode.InnerText = "Themes";
                rootNode.AppendChild(themesNode);

                XmlNode serialConfigNode = xmlDoc.CreateElement("SERIAL_CONFIG");
                serialConfigNode.InnerText = "Serial Port Configuration";
                rootNode.AppendChild(serialConfigNode);

                XmlNode TransCalibNode = xmlDoc.CreateElement("TRANS_CALIB");
                TransCalibNode.InnerText = "Transmitter Calibration";
                rootNode.AppendChild(TransCalibNode);

                XmlNode langNode = xmlDoc.CreateElement("LANGUAGE");
                langNode.InnerText = "Language";
                rootNode.AppendChild(langNode);
                #endregion

                #region ADD_NEW
                XmlNode addNewNode = xmlDoc.CreateElement("ADD_NEW");
                addNewNode.InnerText = "Add New";
                rootNode.AppendChild(addNewNode);
                #endregion

                #region HELP
                XmlNode helpNode = xmlDoc.CreateElement("HELP");
                helpNode.InnerText = "Help";
                rootNode.AppendChild(helpNode);

                XmlNode aboutNode = xmlDoc.CreateElement("ABOUT");
                aboutNode.InnerText = "About";
                rootNode.AppendChild(aboutNode);
                #endregion

                #region TRANSMITTERS
                // The keys from here on carry device labels, status and error messages, tooltips
                // and product-list texts. All are plain elements directly under ROOT and are found
                // by name wherever they sit among its children.
                XmlNode transmittersNode = xmlDoc.CreateElement("TRANS_MODEL");
                transmittersNode.InnerText = "IXSAVIO Sense Devices";
                rootNode.AppendChild(transmittersNode);
				
                XmlNode configurationNode = xmlDoc.CreateElement("CONFIGURATION");
                configurationNode.InnerText = "Configuration";
                rootNode.AppendChild(configurationNode);

                XmlNode transmitterListNode = xmlDoc.CreateElement("DEVICE_LIST");
                transmitterListNode.InnerText = "Transmitters";
                rootNode.AppendChild(transmitterListNode);

                XmlNode mstransNode = xmlDoc.CreateElement("MSTRANS");
                mstransNode.InnerText = "4-20mA";
                rootNode.AppendChild(mstransNode);

                XmlNode mbtransNode = xmlDoc.CreateElement("MBTRANS");
                mbtransNode.InnerText = "Modbus RTU";
                rootNode.AppendChild(mbtransNode);

                XmlNode thp101Node = xmlDoc.CreateElement("THP101");
                thp101Node.InnerText = "IXSAVIO PT100";
                rootNode.AppendChild(thp101Node);

                XmlNode DINNode = xmlDoc.CreateElement("DIN");
                DINNode.InnerText = "DIN Rail";
                rootNode.AppendChild(DINNode);

                XmlNode WirelessNode = xmlDoc.CreateElement("WIRELESS");
                WirelessNode.InnerText = "Wireless";
                rootNode.AppendChild(WirelessNode);

                XmlNode GET_DEVICE_INFO_NODE = xmlDoc.CreateElement("GET_DEVICE_INFO");
                GET_DEVICE_INFO_NODE.InnerText = "No device info was found. Please retry. If the problem persist, please contact your product supplier.";
                rootNode.AppendChild(GET_DEVICE_INFO_NODE);

                XmlNode SEND_CONFIG_NODE = xmlDoc.CreateElement("SEND_CONFIG");
                SEND_CONFIG_NODE.InnerText = "Sending configuration was failed. Please retry. If the problem persist, please contact your product supplier.";
                rootNode.AppendChild(SEND_CONFIG_NODE);

                XmlNode COMUNICATION_ERROR_NODE = xmlDoc.CreateElement("COMUNICATION_ERROR");
                COMUNICATION_ERROR_NODE.InnerText = "Communication Error.";
                rootNode.AppendChild(COMUNICATION_ERROR_NODE);

                XmlNode DEVICE_NOT_RECOGNIZED = xmlDoc.CreateElement("DEVICE_NOT_RECOGNIZED");
                DEVICE_NOT_RECOGNIZED.InnerText = "The device was not recognized or is not connected. Please verify if the device is correctly connected. If the problem persist, please contact your product supplier.";
                rootNode.AppendChild(DEVICE_NOT_RECOGNIZED);

                XmlNode UNSAVED_QUESTION = xmlDoc.CreateElement("UNSAVED_QUESTION");
                UNSAVED_QUESTION.InnerText = "Do you want to save the changes made to";
                rootNode.AppendChild(UNSAVED_QUESTION);

                XmlNode INVALID_FILE = xmlDoc.CreateElement("INVALID_FILE");
                INVALID_FILE.InnerText = "The model found was not recognized, or the file is invalid. Please select another file.";
                rootNode.AppendChild(INVALID_FILE);

                XmlNode TOOLTIP_OPEN = xmlDoc.CreateElement("TOOLTIP_OPEN");
                TOOLTIP_OPEN.InnerText = "Click to open a saved configuration";
                rootNode.AppendChild(TOOLTIP_OPEN);

                XmlNode TOOLTIP_SEARCH_CONNECT = xmlDoc.CreateElement("TOOLTIP_SEARCH_CONNECT");
                TOOLTIP_SEARCH_CONNECT.InnerText = "Click to search and connect to the device";
                rootNode.AppendChild(TOOLTIP_SEARCH_CONNECT);

                XmlNode FTDI_MESSAGE = xmlDoc.CreateElement("FTDI_MESSAGE");
                FTDI_MESSAGE.InnerText = "FT232R Drivers not installed. Please install the FT232R drivers, or contact your product supplier.";
                rootNode.AppendChild(FTDI_MESSAGE);

                XmlNode MCP_MESSAGE = xmlDoc.CreateElement("MCP_MESSAGE");
                MCP_MESSAGE.InnerText = "MCP2200 Drivers not installed. Please install the MCP2200 drivers, or contact your product supplier.";
                rootNode.AppendChild(MCP_MESSAGE);

                XmlNode SEARCH_AND_CONNECT = xmlDoc.CreateElement("SEARCH_AND_CONNECT");
                SEARCH_AND_CONNECT.InnerText = "Search and Connect";
                rootNode.AppendChild(SEARCH_AND_CONNECT);

                XmlNode PRODUCT_LIST = xmlDoc.CreateElement("PRODUCT_LIST");
                PRODUCT_LIST.InnerText = "Product List";
                rootNode.AppendChild(PRODUCT_LIST);

                XmlNode WEBLINK = xmlDoc.CreateElement("WEBLINK");
                WEBLINK.InnerText = "Click to open the product web page.";
                rootNode.AppendChild(WEBLINK);

                XmlNode GOTOPRODUCT = xmlDoc.CreateElement("GOTOPRODUCT");
                GOTOPRODUCT.InnerText = "Click to open product configuration.";
                rootNode.AppendChild(GOTOPRODUCT);

                #endregion

                // Saved only after the tree is complete, with the UTF-16 encoding taken from the
                // declaration.
                xmlDoc.Save(Xml_English);
            }
            catch (Exception exception)
            {
                // As with the settings file, a failure is shown and then swallowed. If no file was
                // written, Get_Translation_Phrase later fails to load it and returns an empty
                // string for every key.
                System.Windows.MessageBox.Show(exception.Message, "Creating English Language File", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }
        /// <summary>
        /// Writes PORTUGUESE.xml with the same keys as the English file and its own VERSION. Each
        /// phrase file is therefore checked and rebuilt independently of the others and of the
        /// settings file.
        /// </summary>
        public void Create_Portugese_Language()
        {
            try
            {
                if (File.Exists(Xml_Portugues))
                {
                    // A hand-edited phrase file survives only while its VERSION still matches the
                    // running product version; after that it is replaced by the texts below.
                    if (AssemblyVersion == Get_Version_File(Xml_Portugues)) return;
                    File.Delete(Xml_Portugues);
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(docNode);

                XmlNode rootNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(rootNode);

                #region VERSION
                XmlNode VersionNode = xmlDoc.CreateElement("VERSION");
                VersionNode.InnerText = AssemblyVersion;
                rootNode.AppendChild(VersionNode);
                #endregion

                #region GENERAL
                XmlNode fileNode = xmlDoc.CreateElement("FILE");
                fileNode.InnerText = "Ficheiro";
                rootNode.AppendChild(fileNode);

                XmlNode openConfigNode = xmlDoc.CreateElement("OPEN_CONFIG");
                openConfigNode.InnerText = "Abrir Configuração";
                rootNode.AppendChild(openConfigNode);

                XmlNode saveConfigNode = xmlDoc.CreateElement("SAVE_CONFIG");
                saveConfigNode.InnerText = "Guardar Configuração";
                rootNode.AppendChild(saveConfigNode);

                XmlNode saveConfigAsNode = xmlDoc.CreateElement("SAVE_CONFIG_AS");
                saveConfigAsNode.InnerText = "Guardar Configuração Como...";
                rootNode.AppendChild(saveConfigAsNode);

                XmlNode closeNode = xmlDoc.CreateElement("CLOSE");
                closeNode.InnerText = "Fechar";
                rootNode.AppendChild(closeNode);

                XmlNode toolsNode = xmlDoc.CreateElement("TOOLS");
                toolsNode.InnerText = "Ferramentas";
                rootNode.AppendChild(toolsNode);

                XmlNode getConfigNode = xmlDoc.CreateElement("GET_CONFIG");
                getConfigNode.InnerText = "Ler Configuração";
                rootNode.AppendChild(getConfigNode);

                getConfigNode = xmlDoc.CreateElement("SEND_CONFIG");
                getConfigNode.InnerText = "Escrever Configuração";
                rootNode.AppendChild(getConfigNode);

                XmlNode searchConnectNode = xmlDoc.CreateElement("SEARCH_CONNECT");
                searchConnectNode.InnerText = "Procurar e Ligar";
                rootNode.AppendChild(searchConnectNode);

                XmlNode themesNode = xmlDoc.CreateElement("THEMES");
                themesNode.InnerText = "Temas";
                rootNode.AppendChild(themesNode);

                XmlNode serialConfigNode = xmlDoc.CreateElement("SERIAL_CONFIG");
                serialConfigNode.InnerText = "Configurar Porta Serie";
                rootNode.AppendChild(serialConfigNode);

                XmlNode TransCalibNode = xmlDoc.CreateElement("TRANS_CALIB");
                // Verbatim string literal; it holds no backslashes, so the @ changes nothing here.
                TransCalibNode.InnerText = @"Calibração Transmissor";
                rootNode.AppendChild(TransCalibNode);

                XmlNode langNode = xmlDoc.CreateElement("LANGUAGE");
                langNode.InnerText = "Língua";
                rootNode.AppendChild(langNode);
                #endregion

                #region ADD_NEW
                XmlNode addNewNode = xmlDoc.CreateElement("ADD_NEW");
                addNewNode.InnerText = "Adicionar Novo";
                rootNode.AppendChild(addNewNode);
                #endregion

                #region HELP
                XmlNode helpNode = xmlDoc.CreateElement("HELP");
                helpNode.InnerText = "Ajuda";
                rootNode.AppendChild(helpNode);

                XmlNode aboutNode = xmlDoc.CreateElement("ABOUT");
                aboutNode.InnerText = "Acerca";
                rootNode.AppendChild(aboutNode);
                #endregion

                #region TRANSMITTERS
                XmlNode transmittersNode = xmlDoc.CreateElement("TRANS_MODEL");
                transmittersNode.InnerText = "Dispositivos";
                rootNode.AppendChild(transmittersNode);

                XmlNode configurationNode = xmlDoc.CreateElement("CONFIGURATION");
                configurationNode.InnerText = "Configuração";
                rootNode.AppendChild(configurationNode);

                XmlNode transmitterListNode = xmlDoc.CreateElement("DEVICE_LIST");
                transmitterListNode.InnerText = "Transmissores";
                rootNode.AppendChild(transmitterListNode);

                XmlNode mstransNode = xmlDoc.CreateElement("MSTRANS");
                mstransNode.InnerText = "4-20mA";
                rootNode.AppendChild(mstransNode);

                XmlNode mbtransNode = xmlDoc.CreateElement("MBTRANS");
                mbtransNode.InnerText = "Modbus RTU";
                rootNode.AppendChild(mbtransNode);

                XmlNode thp101Node = xmlDoc.CreateElement("THP101");
                thp101Node.InnerText = "IXSAVIO PT100";
                rootNode.AppendChild(thp101Node);

                XmlNode DINNode = xmlDoc.CreateElement("DIN");
                DINNode.InnerText = "Calha DIN";
                rootNode.AppendChild(DINNode);

                XmlNode WirelessNode = xmlDoc.CreateElement("WIRELESS");
                WirelessNode.InnerText = "Sem Fios";
                rootNode.AppendChild(WirelessNode);

                XmlNode GET_DEVICE_INFO_NODE = xmlDoc.CreateElement("GET_DEVICE_INFO");
                GET_DEVICE_INFO_NODE.InnerText = "Não foi encontrado nenhum dispositivo. Tente novamente por favor. Se o problema persistir contacte o seu fornecedor.";
                rootNode.AppendChild(GET_DEVICE_INFO_NODE);

                XmlNode SEND_CONFIG_NODE = xmlDoc.CreateElement("SEND_CONFIG");
                // The message is split over two literals, which the compiler joins into one text.
                SEND_CONFIG_NODE.InnerText = "O envio da configuração falhou. Tente novamente por favor."+
                                              "Se o problema persistir contacte o seu fornecedor.";
                rootNode.AppendChild(SEND_CONFIG_NODE);

                XmlNode COMUNICATION_ERROR_NODE = xmlDoc.CreateElement("COMUNICATION_ERROR");
                COMUNICATION_ERROR_NODE.InnerText = "Erro de Comunicação";
                rootNode.AppendChild(COMUNICATION_ERROR_NODE);

                XmlNode DEVICE_NOT_RECOGNIZED = xmlDoc.CreateElement("DEVICE_NOT_RECOGNIZED");
                DEVICE_NOT_RECOGNIZED.InnerText = " Dispositivo não conectado ou não reconhecido. Por favor verifique se o seu dispositivo se encontra correctamente conectado. Se o problema persistir contacte o seu fornecedor.";
                rootNode.AppendChild(DEVICE_NOT_RECOGNIZED);

                XmlNode UNSAVED_QUESTION = xmlDoc.CreateElement("UNSAVED_QUESTION");
                UNSAVED_QUESTION.InnerText = "Pretende guardar as alterações feitas no ficheiro ";
                rootNode.AppendChild(UNSAVED_QUESTION);

                XmlNode INVALID_FILE = xmlDoc.CreateElement("INVALID_FILE");
                INVALID_FILE.InnerText = "O modelo encontrado não foi reconhecido ou o ficheiro é inválido. Verifique se seleccionou o ficheiro correcto e tente novamente.";
                rootNode.AppendChild(INVALID_FILE);

                XmlNode TOOLTIP_OPEN = xmlDoc.CreateElement("TOOLTIP_OPEN");
                TOOLTIP_OPEN.InnerText = "Clicar para abrir uma configuração já guardada";
                rootNode.AppendChild(TOOLTIP_OPEN);

                XmlNode TOOLTIP_SEARCH_CONNECT = xmlDoc.CreateElement("TOOLTIP_SEARCH_CONNECT");
                TOOLTIP_SEARCH_CONNECT.InnerText = "Clicar para procurar e ligar a um dispositivo";
                rootNode.AppendChild(TOOLTIP_SEARCH_CONNECT);

                XmlNode FTDI_MESSAGE = xmlDoc.CreateElement("FTDI_MESSAGE");
                FTDI_MESSAGE.InnerText = "Os drivers do FT232R não se encontram instalados. Por favor, instale os drivers do FT232R ou contacte o seu fornecedor.";
                rootNode.AppendChild(FTDI_MESSAGE);

                XmlNode MCP_MESSAGE = xmlDoc.CreateElement("MCP_MESSAGE");
                MCP_MESSAGE.InnerText = "Os drivers do MCP2200 não se encontram instalados. Por favor, instale os drivers do MCP2200 ou contacte o seu fornecedor.";
                rootNode.AppendChild(MCP_MESSAGE);

                XmlNode SEARCH_AND_CONNECT = xmlDoc.CreateElement("SEARCH_AND_CONNECT");
                SEARCH_AND_CONNECT.InnerText = "Procurar e Ligar";
                rootNode.AppendChild(SEARCH_AND_CONNECT);

                XmlNode PRODUCT_LIST = xmlDoc.CreateElement("PRODUCT_LIST");
                PRODUCT_LIST.InnerText = "Lista de Produtos";
                rootNode.AppendChild(PRODUCT_LIST);

                XmlNode WEBLINK = xmlDoc.CreateElement("WEBLINK");
                WEBLINK.InnerText = @"Clique para abrir a página web do produto";
                rootNode.AppendChild(WEBLINK);

                XmlNode GOTOPRODUCT = xmlDoc.CreateElement("GOTOPRODUCT");
                GOTOPRODUCT.InnerText = @"Clique para ir para a configuração do produto";
                rootNode.AppendChild(GOTOPRODUCT);

                #endregion

                xmlDoc.Save(Xml_Portugues);
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Creating Portugese Language File", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }
        /// <summary>
        /// Writes SPANISH.xml with the same keys and layout. After
        /// Set_Language_Selected("Spanish"), Get_Translation_Phrase reads this file.
        /// </summary>
        public void Create_Spanish_Language()
        {
            try
            {
                if (File.Exists(Xml_Spanish))
                {
                    if (AssemblyVersion == Get_Version_File(Xml_Spanish)) return;
                    File.Delete(Xml_Spanish);
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(docNode);

                XmlNode rootNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(rootNode);

                #region VERSION
                XmlNode VersionNode = xmlDoc.CreateElement("VERSION");
                VersionNode.InnerText = AssemblyVersion;
                rootNode.AppendChild(VersionNode);
                #endregion

                #region GENERAL
                XmlNode fileNode = xmlDoc.CreateElement("FILE");
                fileNode.InnerText = "Archivo";
                rootNode.AppendChild(fileNode);

                XmlNode openConfigNode = xmlDoc.CreateElement("OPEN_CONFIG");
                openConfigNode.InnerText = "Abrir Configuración";
                rootNode.AppendChild(openConfigNode);

                XmlNode saveConfigNode = xmlDoc.CreateElement("SAVE_CONFIG");
                saveConfigNode.InnerText = "Guardar Configuración";
                rootNode.AppendChild(saveConfigNode);

                XmlNode saveConfigAsNode = xmlDoc.CreateElement("SAVE_CONFIG_AS");
                saveConfigAsNode.InnerText = "Guardar Configuración Como...";
                rootNode.AppendChild(saveConfigAsNode);

                XmlNode closeNode = xmlDoc.CreateElement("CLOSE");
                closeNode.InnerText = "Cerrar";
                rootNode.AppendChild(closeNode);

                XmlNode toolsNode = xmlDoc.CreateElement("TOOLS");
                toolsNode.InnerText = "Herramientas";
                rootNode.AppendChild(toolsNode);

                XmlNode getConfigNode = xmlDoc.CreateElement("GET_CONFIG");
                getConfigNode.InnerText = "Leer Configuración";
                rootNode.AppendChild(getConfigNode);

                getConfigNode = xmlDoc.CreateElement("SEND_CONFIG");
                getConfigNode.InnerText = "Escribir Configuración";
                rootNode.AppendChild(getConfigNode);

                XmlNode searchConnectNode = xmlDoc.CreateElement("SEARCH_CONNECT");
                searchConnectNode.InnerText = "Buscar y Conectarse";
                rootNode.AppendChild(searchConnectNode);

                XmlNode themesNode = xmlDoc.CreateElement("THEMES");
                themesNode.InnerText = "Temas";
                rootNode.AppendChild(themesNode);

                XmlNode serialConfigNode = xmlDoc.CreateElement("SERIAL_CONFIG");
                serialConfigNode.InnerText = "Configurar Puerto Serie";
                rootNode.AppendChild(serialConfigNode);
                
                XmlNode TransCalibNode = xmlDoc.CreateElement("TRANS_CALIB");
                TransCalibNode.InnerText = @"Calibração Transmissor";
                rootNode.AppendChild(TransCalibNode);

                XmlNode langNode = xmlDoc.CreateElement("LANGUAGE");
                langNode.InnerText = "Idioma";
                rootNode.AppendChild(langNode);
                #endregion

                #region ADD_NEW
                XmlNode addNewNode = xmlDoc.CreateElement("ADD_NEW");
                addNewNode.InnerText = "Adicionar Novo";
                rootNode.AppendChild(addNewNode);
                #endregion

                #region HELP
                XmlNode helpNode = xmlDoc.CreateElement("HELP");
                helpNode.InnerText = @"Ayuda";
                rootNode.AppendChild(helpNode);

                XmlNode aboutNode = xmlDoc.CreateElement("ABOUT");
                aboutNode.InnerText = "Sobre";
                rootNode.AppendChild(aboutNode);
                #endregion

                #region TRANSMITTERS
                XmlNode transmittersNode = xmlDoc.CreateElement("TRANS_MODEL");
                transmittersNode.InnerText = "Dispositivos";
                rootNode.AppendChild(transmittersNode);

                XmlNode configurationNode = xmlDoc.CreateElement("CONFIGURATION");
                configurationNode.InnerText = "Configuración";
                rootNode.AppendChild(configurationNode);

                XmlNode transmitterListNode = xmlDoc.CreateElement("DEVICE_LIST");
                transmitterListNode.InnerText = "Transmisores";
                rootNode.AppendChild(transmitterListNode);

                XmlNode mstransNode = xmlDoc.CreateElement("MSTRANS");
                mstransNode.InnerText = "4-20mA";
                rootNode.AppendChild(mstransNode);

                XmlNode mbtransNode = xmlDoc.CreateElement("MBTRANS");
                mbtransNode.InnerText = "Modbus RTU";
                rootNode.AppendChild(mbtransNode);

                XmlNode thp101Node = xmlDoc.CreateElement("THP101");
                thp101Node.InnerText = "IXSAVIO PT100";
                rootNode.AppendChild(thp101Node);

                XmlNode DINNode = xmlDoc.CreateElement("DIN");
                DINNode.InnerText = "Carril DIN";
                rootNode.AppendChild(DINNode);

                XmlNode WirelessNode = xmlDoc.CreateElement("WIRELESS");
                WirelessNode.InnerText = "Inalambrico";
                rootNode.AppendChild(WirelessNode);

                XmlNode GET_DEVICE_INFO_NODE = xmlDoc.CreateElement("GET_DEVICE_INFO");
                GET_DEVICE_INFO_NODE.InnerText = "No se encontró dispositivo. Inténtelo de nuevo, por favor. Si el problema persiste, póngase en contacto con su distribuidor.";
                rootNode.AppendChild(GET_DEVICE_INFO_NODE);

                XmlNode SEND_CONFIG_NODE = xmlDoc.CreateElement("SEND_CONFIG");
                SEND_CONFIG_NODE.InnerText = "Envío de la configuración ha fallado. Inténtelo de nuevo favor. Se el problema persiste, contacte con su distribuidor.";
                rootNode.AppendChild(SEND_CONFIG_NODE);

                XmlNode COMUNICATION_ERROR_NODE = xmlDoc.CreateElement("COMUNICATION_ERROR");
                COMUNICATION_ERROR_NODE.InnerText = "Error de comunicación";
                rootNode.AppendChild(COMUNICATION_ERROR_NODE);

                XmlNode DEVICE_NOT_RECOGNIZED = xmlDoc.CreateElement("DEVICE_NOT_RECOGNIZED");
                DEVICE_NOT_RECOGNIZED.InnerText = "El dispositivo no está conectado o no se reconoce. Por favor, asegúrese de que su dispositivo esté conectado correctamente. Si el problema persiste, póngase en contacto con su distribuidor.";
                rootNode.AppendChild(DEVICE_NOT_RECOGNIZED);

                XmlNode UNSAVED_QUESTION = xmlDoc.CreateElement("UNSAVED_QUESTION");
                // Verbatim literal. The text ends with a space before the closing quote, and that
                // space is kept in the stored phrase.
                UNSAVED_QUESTION.InnerText = @"¿Desea guardar los cambios realizados en el archivo "; 
                rootNode.AppendChild(UNSAVED_QUESTION);

                XmlNode INVALID_FILE = xmlDoc.CreateElement("INVALID_FILE");
                INVALID_FILE.InnerText = "El dispositivo no se reconoce o el archivo no es válido. Asegúrese de haber seleccionado el archivo correcto y vuelva a intentarlo.";
                rootNode.AppendChild(INVALID_FILE);

                XmlNode TOOLTIP_OPEN = xmlDoc.CreateElement("TOOLTIP_OPEN");
                TOOLTIP_OPEN.InnerText = "Haga clic para abrir una configuración ya guardada";
                rootNode.AppendChild(TOOLTIP_OPEN);

                XmlNode TOOLTIP_SEARCH_CONNECT = xmlDoc.CreateElement("TOOLTIP_SEARCH_CONNECT");
                TOOLTIP_SEARCH_CONNECT.InnerText = "Haga clic para buscar y conectarse a un dispositivo";
                rootNode.AppendChild(TOOLTIP_SEARCH_CONNECT);

                XmlNode FTDI_MESSAGE = xmlDoc.CreateElement("FTDI_MESSAGE");
                FTDI_MESSAGE.InnerText = "Los controladores del FT232R no están instalados. Por favor, instale los controladores del FT232R o póngase en contacto con su distribuidor.";
                rootNode.AppendChild(FTDI_MESSAGE);

                XmlNode MCP_MESSAGE = xmlDoc.CreateElement("MCP_MESSAGE");
                MCP_MESSAGE.InnerText = "Los controladores del MCP2200 no están instalados. Por favor, instale los controladores del MCP2200 o póngase en contacto con su distribuidor.";
                rootNode.AppendChild(MCP_MESSAGE);

                XmlNode SEARCH_AND_CONNECT = xmlDoc.CreateElement("SEARCH_AND_CONNECT");
                SEARCH_AND_CONNECT.InnerText = "Buscar y Conectarse";
                rootNode.AppendChild(SEARCH_AND_CONNECT);

                XmlNode PRODUCT_LIST = xmlDoc.CreateElement("PRODUCT_LIST");
                PRODUCT_LIST.InnerText = "Lista de Productos";
                rootNode.AppendChild(PRODUCT_LIST);

                XmlNode WEBLINK = xmlDoc.CreateElement("WEBLINK");
                WEBLINK.InnerText = @"Haga clic para abrir la página web del producto";
                rootNode.AppendChild(WEBLINK);

                XmlNode GOTOPRODUCT = xmlDoc.CreateElement("GOTOPRODUCT");
                GOTOPRODUCT.InnerText = @"Haga clic para ir a la configuración del producto";
                rootNode.AppendChild(GOTOPRODUCT);

                #endregion

                xmlDoc.Save(Xml_Spanish);
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Creating Spanish Language File", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }
        /// <summary>
        /// Writes JAPANESE.xml. Its phrases are non-ASCII throughout; the UTF-16 declaration and
        /// save encoding carry them without character references.
        /// </summary>
        public void Create_Japonese_Language()
        {
            try
            {
                if (File.Exists(Xml_Japonese))
                {
                    if (AssemblyVersion == Get_Version_File(Xml_Japonese)) return;
                    File.Delete(Xml_Japonese);
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(docNode);

                XmlNode rootNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(rootNode);

                #region VERSION
                XmlNode VersionNode = xmlDoc.CreateElement("VERSION");
                VersionNode.InnerText = AssemblyVersion;
                rootNode.AppendChild(VersionNode);
                #endregion

                #region GENERAL
                XmlNode fileNode = xmlDoc.CreateElement("FILE");
                fileNode.InnerText = "ファイル";
                rootNode.AppendChild(fileNode);

                XmlNode openConfigNode = xmlDoc.CreateElement("OPEN_CONFIG");
                openConfigNode.InnerText = "開く";
                rootNode.AppendChild(openConfigNode);

                XmlNode saveConfigNode = xmlDoc.CreateElement("SAVE_CONFIG");
                saveConfigNode.InnerText = "上書き保存";
                rootNode.AppendChild(saveConfigNode);

                XmlNode saveConfigAsNode = xmlDoc.CreateElement("SAVE_CONFIG_AS");
                saveConfigAsNode.InnerText = "名前を変更して保存";
                rootNode.AppendChild(saveConfigAsNode);

                XmlNode closeNode = xmlDoc.CreateElement("CLOSE");
                closeNode.InnerText = "閉じる";
                rootNode.AppendChild(closeNode);

                XmlNode toolsNode = xmlDoc.CreateElement("TOOLS");
                toolsNode.InnerText = "ツール";
                rootNode.AppendChild(toolsNode);

                XmlNode getConfigNode = xmlDoc.CreateElement("GET_CONFIG");
                getConfigNode.InnerText = "読込み";
                rootNode.AppendChild(getConfigNode);

                getConfigNode = xmlDoc.CreateElement("SEND_CONFIG");
                getConfigNode.InnerText = "設定を送信";
                rootNode.AppendChild(getConfigNode);

                XmlNode searchConnectNode = xmlDoc.CreateElement("SEARCH_CONNECT");
                searchConnectNode.InnerText = "デバイス検索と接続";
                rootNode.AppendChild(searchConnectNode);

                XmlNode themesNode = xmlDoc.CreateElement("THEMES");
                themesNode.InnerText = "テーマ";
                rootNode.AppendChild(themesNode);

                XmlNode serialConfigNode = xmlDoc.CreateElement("SERIAL_CONFIG");
                serialConfigNode.InnerText = "シリアルポートの設定";
                rootNode.AppendChild(serialConfigNode);

                XmlNode TransCalibNode = xmlDoc.CreateElement("TRANS_CALIB");
                TransCalibNode.InnerText = "送信機のキャリブレーション";
                rootNode.AppendChild(TransCalibNode);

                XmlNode langNode = xmlDoc.CreateElement("LANGUAGE");
                langNode.InnerText = "言語";
                rootNode.AppendChild(langNode);
                #endregion

                #region ADD_NEW
                XmlNode addNewNode = xmlDoc.CreateElement("ADD_NEW");
                addNewNode.InnerText = "新規追加";
                rootNode.AppendChild(addNewNode);
                #endregion

                #region HELP
                XmlNode helpNode = xmlDoc.CreateElement("HELP");
                helpNode.InnerText = "ヘルプ";
                rootNode.AppendChild(helpNode);

                XmlNode aboutNode = xmlDoc.CreateElement("ABOUT");
                aboutNode.InnerText = "バージョン情報";
                rootNode.AppendChild(aboutNode);
                #endregion

                #region TRANSMITTERS
                XmlNode transmittersNode = xmlDoc.CreateElement("TRANS_MODEL");
                transmittersNode.InnerText = "デバイス";
                rootNode.AppendChild(transmittersNode);

                XmlNode configurationNode = xmlDoc.CreateElement("CONFIGURATION");
                configurationNode.InnerText = "設定";
                rootNode.AppendChild(configurationNode);

                XmlNode transmitterListNode = xmlDoc.CreateElement("DEVICE_LIST");
                transmitterListNode.InnerText = "信号変換器";
                rootNode.AppendChild(transmitterListNode);

                XmlNode mstransNode = xmlDoc.CreateElement("MSTRANS");
                mstransNode.InnerText = "4-20mA";
                rootNode.AppendChild(mstransNode);

                XmlNode mbtransNode = xmlDoc.CreateElement("MBTRANS");
                mbtransNode.InnerText = "Modbus RTU";
                rootNode.AppendChild(mbtransNode);

                XmlNode thp101Node = xmlDoc.CreateElement("THP101");
                thp101Node.InnerText = "IXSAVIO PT100";
                rootNode.AppendChild(thp101Node);

                XmlNode DINNode = xmlDoc.CreateElement("DIN");
                DINNode.InnerText = "DINレール";
                rootNode.AppendChild(DINNode);

                XmlNode WirelessNode = xmlDoc.CreateElement("WIRELESS");
                WirelessNode.InnerText = "ワイヤレス";
                rootNode.AppendChild(WirelessNode);

                XmlNode GET_DEVICE_INFO_NODE = xmlDoc.CreateElement("GET_DEVICE_INFO");
                GET_DEVICE_INFO_NODE.InnerText = "デバイスが見つかりません。もう一度やり直してください。";
                rootNode.AppendChild(GET_DEVICE_INFO_NODE);

                XmlNode SEND_CONFIG_NODE = xmlDoc.CreateElement("SEND_CONFIG");
                SEND_CONFIG_NODE.InnerText = "設定を送信することはできませんでした。もう一度やり直してください。";
                rootNode.AppendChild(SEND_CONFIG_NODE);

                XmlNode COMUNICATION_ERROR_NODE = xmlDoc.CreateElement("COMUNICATION_ERROR");
                COMUNICATION_ERROR_NODE.InnerText = "通信エラー";
                rootNode.AppendChild(COMUNICATION_ERROR_NODE);

                XmlNode DEVICE_NOT_RECOGNIZED = xmlDoc.CreateElement("DEVICE_NOT_RECOGNIZED");
                DEVICE_NOT_RECOGNIZED.InnerText = @"デバイスが接続されていないか認識されません。お使いのデバイスが正しく接続されていることを確認してください。";
                rootNode.AppendChild(DEVICE_NOT_RECOGNIZED);

                XmlNode UNSAVED_QUESTION = xmlDoc.CreateElement("UNSAVED_QUESTION");
                UNSAVED_QUESTION.InnerText = "ファイルに変更を保存したい ";
                rootNode.AppendChild(UNSAVED_QUESTION);

                XmlNode INVALID_FILE = xmlDoc.CreateElement("INVALID_FILE");
                INVALID_FILE.InnerText = "ファイルが認識されなかったか、間違っています。正しいファイルを選択し、もう一度やり直してください。";
                rootNode.AppendChild(INVALID_FILE);

                XmlNode TOOLTIP_OPEN = xmlDoc.CreateElement("TOOLTIP_OPEN");
                TOOLTIP_OPEN.InnerText = "保存した設定を開きます";
                rootNode.AppendChild(TOOLTIP_OPEN);

                XmlNode TOOLTIP_SEARCH_CONNECT = xmlDoc.CreateElement("TOOLTIP_SEARCH_CONNECT");
                TOOLTIP_SEARCH_CONNECT.InnerText = "デバイスを検索し接続します";
                rootNode.AppendChild(TOOLTIP_SEARCH_CONNECT);

                XmlNode FTDI_MESSAGE = xmlDoc.CreateElement("FTDI_MESSAGE");
                FTDI_MESSAGE.InnerText = "FT232Rドライバがインストールされていません。 FT232R用のドライバをインストールしてください。";
                rootNode.AppendChild(FTDI_MESSAGE);

                XmlNode MCP_MESSAGE = xmlDoc.CreateElement("MCP_MESSAGE");
                MCP_MESSAGE.InnerText = "MCP2200ドライバがインストールされていません。 MCP2200用のドライバをインストールしてください。";
                rootNode.AppendChild(MCP_MESSAGE);

                XmlNode SEARCH_AND_CONNECT = xmlDoc.CreateElement("SEARCH_AND_CONNECT");
                SEARCH_AND_CONNECT.InnerText = "検索と接続";
                rootNode.AppendChild(SEARCH_AND_CONNECT);

                XmlNode PRODUCT_LIST = xmlDoc.CreateElement("PRODUCT_LIST");
                PRODUCT_LIST.InnerText = "製品一覧";
                rootNode.AppendChild(PRODUCT_LIST);

                XmlNode WEBLINK = xmlDoc.CreateElement("WEBLINK");
                WEBLINK.InnerText = "製品のWebページを開きます";
                rootNode.AppendChild(WEBLINK);

                XmlNode GOTOPRODUCT = xmlDoc.CreateElement("GOTOPRODUCT");
                GOTOPRODUCT.InnerText = "製品紹介ページに移動するにはクリックしてください";
                rootNode.AppendChild(GOTOPRODUCT);

                #endregion

                xmlDoc.Save(Xml_Japonese);
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Creating Japonese Language File", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }

        #endregion

        #region Methods to manipulate the XML
        /// <summary>
        /// Returns the text of the first VERSION child of the root. It returns "NONE" when the file
        /// loads but has no VERSION, and "ERROR" when loading or walking fails. The loop casts each
        /// root child to XmlElement, so a comment or text node before VERSION throws and also gives
        /// "ERROR", which the create methods treat as outdated.
        /// </summary>
        private string Get_Version_File(string filePath)
        {
            string Version = "NONE";

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);

                XmlElement root = xmlDoc.DocumentElement;

                foreach (XmlElement node in root)
                {
                    if (node.Name == "VERSION")
                    {
                        Version = node.InnerText;
                        break;
                    }
                }

                return Version;
            }
            catch
            {
                return "ERROR";
            }
        }
        /// <summary>
        /// Finds COMMANDS among the root's children, then the child whose element name equals
        /// Name.ToString(), and fills the command from its first three children by position. If
        /// nothing matches, the freshly constructed command comes back unchanged. On a load or
        /// parse failure a warning is shown and whatever was filled so far is returned.
        /// </summary>
        public Command_struct Get_Command_Info(Command_Names Name)
        {
            Command_struct command = new Command_struct();

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlElement root = xmlDoc.DocumentElement;

                foreach (XmlElement node in root)
                {
                    if (node.Name == "COMMANDS")
                    {
                        foreach (XmlElement command_node in node)
                        {
                            // Enum names are matched to element names case-sensitively, so a
                            // Command_Names member must be spelled exactly like its element, such
                            // as GET_DEVICE_INFO.
                            if (command_node.Name == Name.ToString())
                            {
                                // ConvertCommand2ByteArray catches its own parse errors. Bad hex
                                // text therefore shows that method's warning and yields a
                                // zero-padded array, and the timeout and retries are still read.
                                command.Command_bytes = ConvertCommand2ByteArray(command_node.ChildNodes[0].InnerText);
                                command.Timeout = Convert.ToInt32(command_node.ChildNodes[1].InnerText);
                                command.Retries = Convert.ToInt32(command_node.ChildNodes[2].InnerText);

                                break;
                            }
                        }

                        // Only the first COMMANDS element is searched, whether or not the command
                        // was found in it.
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Getting Command", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }

            return command;
        }

        #region Transmitters
        /// <summary>
        /// Returns the element names of the children of DEVICES, which are the device families;
        /// with default settings that is the single entry "DEVICE_LIST". It returns null when there
        /// is no DEVICES element or the file cannot be read, and an empty array when DEVICES has no
        /// children.
        /// </summary>
        public string[] Get_Device_Families()
        {
            string[] Model = null;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode trans in root)
                {
                    if (trans.Name == "DEVICES")
                    {
                        // ChildNodes.Count includes comment and text nodes. Each of them also gets
                        // a slot holding its node name, such as "#comment".
                        Model = new string[trans.ChildNodes.Count];

                        int i = 0;
                        foreach (XmlNode child in trans)
                        {
                            Model[i++] = child.Name;
                        }

                        // Returns from inside the loop, so only the first DEVICES element is used.
                        return Model;
                    }
                }
            }
            catch
            {
                Model = null;
            }

            return Model;
        }
        /// <summary>
        /// Lists the element names under the given family inside DEVICES. For "DEVICE_LIST" the
        /// defaults give MSTRANS, MBTRANS and THP101 in file order. The family is matched
        /// case-sensitively, and an unknown family or an unreadable file gives null.
        /// </summary>
        public string[] Get_Device_Models(string family)
        {
            string[] Model = null;
            try
            {
                XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode devices in root)
                {
                    if (devices.Name == "DEVICES")
                    {
                        foreach (XmlNode trans in devices)
                        {
                            if (trans.Name == family)
                            {
                                int i = 0;

                                Model = new string[trans.ChildNodes.Count];

                                foreach (XmlNode child in trans)
                                {
                                    Model[i++] = child.Name;
                                }

                                return Model;
                            }
                        }

                    }
                }
            }
            catch
            {
                Model = null;
            }

            return Model;

        }
        /// <summary>
        /// Walks DEVICES, then the family, then the model, and returns the text of the model's
        /// first ICON child. For family "DEVICE_LIST" and model "MSTRANS" that is "MSTRANS.png". It
        /// returns null when the model has no ICON, when nothing matches, or when the file cannot
        /// be read.
        /// </summary>
        public string Get_Device_Models_ICONS(string family, string Model)
        {
            string Model_icon = null;
            try
            {
                XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode devices in root)
                {
                    if (devices.Name == "DEVICES")
                    {
                        foreach (XmlNode trans in devices)
                        {
                            if (trans.Name == family)
                            {
                                foreach (XmlNode child in trans)
                                {
                                    if (child.Name == Model)
                                    {

                                        foreach (XmlNode childs in child)
                                        {
                                            if (childs.Name == "ICON")
                                            {
                                                Model_icon = childs.InnerText;
                                                break;
                                            }
                                        }

                                        // Returns as soon as the model is found, so a second
                                        // element with the same model name is never considered.
                                        return Model_icon;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch
            {
                Model_icon = null;
            }

            return Model_icon;

        }
        /// <summary>
        /// Overload that goes one level deeper: inside the family it finds the element named group
        /// and returns the names of its children other than ICON. With the default file every model
        /// holds only an ICON, so ("DEVICE_LIST", "MSTRANS") gives an empty array rather than null.
        /// </summary>
        public string[] Get_Device_Models(string family, string group)
        {
            string[] Item = null;
            try
            {
                XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode devices in root)
                {
                    if (devices.Name == "DEVICES")
                    {
                        foreach (XmlNode trans in devices)
                        {
                            if (trans.Name == family)
                            {
                                foreach (XmlNode device in trans)
                                {
                                    if (device.Name == group)
                                    {
                                        // First pass counts the non-ICON children, so the result
                                        // array is allocated at its final length before the second
                                        // pass fills it in the same order.
                                        int i = 0;

                                        foreach (XmlNode child in device)
                                        {
                                            if (child.Name != "ICON")
                                            {
                                                i++;
                                            }
                                        }

                                        Item = new string[i];
                                        i = 0;

                                        foreach (XmlNode child in device)
                                        {
                                            if (child.Name != "ICON")
                                            {
                                                Item[i++] = child.Name;
                                            }
                                        }

                                        return Item;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch
            {
                Item = null;
            }

            return Item;

        }
        /// <summary>
        /// Like the two-argument Get_Device_Models, but for each non-ICON child of group it
        /// collects the text of that child's own children rather than the child's name. The array
        /// has one slot per non-ICON child. Two grandchildren under one such child run past the
        /// array, and the caught exception turns the result into null.
        /// </summary>
        public string[] Get_Device_Icons(string family, string group)
        {
            string[] Item = null;
            try
            {
                XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode devices in root)
                {
                    if (devices.Name == "DEVICES")
                    {
                        foreach (XmlNode trans in devices)
                        {
                            if (trans.Name == family)
                            {
                                foreach (XmlNode device in trans)
                                {
                                    if (device.Name == group)
                                    {
                                        int i = 0;

                                        foreach (XmlNode child in device)
                                        {
                                            if (child.Name != "ICON")
                                            {
                                                i++;
                                            }
                                        }

                                        Item = new string[i];
                                        i = 0;

                                        foreach (XmlNode child in device)
                                        {
                                            if (child.Name != "ICON")
                                            {
                                                // Each grandchild's inner text fills the next slot.
                                                // A child with no grandchildren takes no slot, so
                                                // the unused slots at the end of the array stay
                                                // null.
                                                foreach (XmlNode child2 in child)
                                                {
                                                    Item[i++] = child2.InnerText;
                                                }

                                            }
                                        }

                                        return Item;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch
            {
                Item = null;
            }

            return Item;

        }
        #endregion
        #region Languages
        /// <summary>
        /// Called from the constructor. It first runs Create_XML_Settings_File, so a missing or
        /// outdated settings file is rebuilt before LANG_CHOSEN is read. The stored text is
        /// returned as written, "ENGLISH" for a fresh file; "English" is returned only when no
        /// LANG_CHOSEN exists or reading fails.
        /// </summary>
        private string Get_Language_Selected()
        {
            string language = "English";

            try
            {
                // Through the constructor this call creates the settings file on first run, before
                // any other reader can load it.
                Create_XML_Settings_File();

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        language = node.InnerText;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Getting Language Selected", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }

            return language;
        }
        /// <summary>
        /// Stores the upper-cased name both in LANG_CHOSEN and in Language_Selected, so
        /// Set_Language_Selected("Spanish") writes "SPANISH" and later phrase lookups read
        /// SPANISH.xml. The settings file is ensured first; if it gets rebuilt for a new version,
        /// every other setting returns to its default at the same time.
        /// </summary>
        public void Set_Language_Selected(string Language)
        {
            try
            {
                Create_XML_Settings_File();

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        // ToUpper uses the current culture's casing rules, and the result is used
                        // later as part of a file name.
                        node.InnerText = Language.ToUpper();
                        break;
                    }
                }

                // Saved even when no LANG_CHOSEN was found; the file is then rewritten unchanged,
                // yet Language_Selected below is still updated.
                xmlDoc.Save(Xml_System_Settings);

                Language_Selected = Language.ToUpper();
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Error Setting the language to " + Language + ".", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }
        /// <summary>
        /// Maps a language display name to its phrase-file base name through the LANGUAGES table.
        /// Content remembers the last STRING seen, and a FILE is taken when that STRING upper-cased
        /// equals the argument upper-cased. For "Español" both sides are "ESPAÑOL", so it returns
        /// "SPANISH"; an unknown name returns null.
        /// </summary>
        public string Get_Language_File(string Language)
        {
            string fileName = null;
            string Content = null;

            try
            {
                // Unlike most readers, which load the file directly, this one ensures the settings
                // file exists and is current before loading it.
                Create_XML_Settings_File();

                XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode Languages in root)
                {
                    if (Languages.Name == "LANGUAGES")
                    {
                        foreach (XmlNode Lang in Languages)
                        {
                            foreach (XmlNode elem in Lang)
                            {
                                if (elem.Name == "STRING")
                                {
                                    Content = elem.InnerText.ToUpper();
                                }

                                if ((elem.Name == "FILE") && (Content == Language.ToUpper()))
                                {
                                    fileName = elem.InnerText.ToUpper();
                                    // Ends only the scan of the current LANGUAGE. The remaining
                                    // LANGUAGE entries are still walked, and a later entry that
                                    // also matches would replace fileName.
                                    break;
                                }
                            }
                        }

                        // Only the first LANGUAGES element is used.
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Getting available languages", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }

            return fileName;
        }
        /// <summary>
        /// Loads the phrase file named after Language_Selected on every call and returns the text
        /// of the first root child whose element name equals word2Translate, compared
        /// case-sensitively. An absent key returns an empty string. A file that cannot be loaded
        /// shows a warning and also returns an empty string, so the result alone does not tell the
        /// two cases apart.
        /// </summary>
        public string Get_Translation_Phrase(string word2Translate)
        {
            string word = "";

            try
            {

                XmlDocument xmlDoc = new XmlDocument();
                // The path is rebuilt from Language_Selected rather than taken from the Xml_*
                // fields. With the default "ENGLISH" it is appPath\ENGLISH.xml, the same file
                // Create_English_Language writes.
                xmlDoc.Load(appPath + @"\" + Language_Selected.ToUpper() + ".xml");

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == word2Translate)
                    {
                        word = node.InnerText;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Loading Translation File " + Language_Selected.ToUpper() + ".xml", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }

            return word;
        }
        #endregion

        /// <summary>
        /// Copies the port name from the serial settings file into SERIAL_PORT of the system
        /// settings file. The read finishes before the write begins, so if the serial file is
        /// missing or unreadable the exception is caught before the settings file is touched.
        /// </summary>
        public void Copy_Serial_Port_Name()
        {
            try
            {
                string port = "";


                #region Read Serial Settings File
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(Xml_Serial_Settings);

                    XmlNode root = xmlDoc.DocumentElement;

                    foreach (XmlNode node in root)
                    {
                        // There is no break here. When several NAME elements sit under the root
                        // the last one wins; when none exists, port stays empty and SERIAL_PORT is
                        // cleared.
                        if (node.Name == "NAME")
                        {
                            port = node.InnerText;
                        }
                    }

                }
                #endregion

                #region Write SystemSettings File
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(Xml_System_Settings);

                    XmlNode root = xmlDoc.DocumentElement;

                    foreach (XmlNode node in root)
                    {
                        // Every SERIAL_PORT directly under the root gets the value, not only the
                        // first.
                        if (node.Name == "SERIAL_PORT")
                        {
                            node.InnerText = port;
                        }
                    }

                    xmlDoc.Save(Xml_System_Settings);
                }
                #endregion
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Serial Port Copy" + Language_Selected.ToUpper() + ".xml", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Returns the LANGUAGES display names in file order, recased to an upper-case first letter
        /// and lower-case rest. "PORTUGUÊS" becomes "Português", while "日本語" passes through
        /// unchanged because those characters have no case. Until LANGUAGES is found, the fallback
        /// is the single entry "English".
        /// </summary>
        public string[] Get_Languages_Availables()
        {
            string[] languages = new string[1] { "English" };

            try
            {

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode Languages in root)
                {
                    if (Languages.Name == "LANGUAGES")
                    {
                        // The array is replaced before filling. If a later step fails, the caught
                        // exception leaves this partly filled array, with null slots, as the
                        // result.
                        languages = new string[Languages.ChildNodes.Count];

                        int i = 0;

                        foreach (XmlNode Lang in Languages)
                        {
                            foreach (XmlNode elem in Lang)
                            {
                                if (elem.Name == "STRING")
                                {
                                    languages[i] = elem.InnerText.ToLower();
                                    // The first character is upper-cased and Substring(1) supplies
                                    // the rest. A one-character name works; an empty STRING has no
                                    // index 0 and throws into the catch below.
                                    languages[i] = Char.ToUpper(languages[i][0]) + languages[i].Substring(1);
                                    i++;
                                }
                            }
                        }

                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Getting available languages", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }

            return languages;
        }
        /// <summary>
        /// Same walk as Get_Languages_Availables but over the FILE texts, giving "English",
        /// "Portuguese", "Spanish" and "Japanese" for the defaults. Failures are ignored silently,
        /// so the result is then either the upper-case fallback "ENGLISH" or the partly filled
        /// array.
        /// </summary>
        public string[] Get_Languages_Icons()
        {
            string[] languages = new string[1] { "ENGLISH" };

            try
            {

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode Languages in root)
                {
                    if (Languages.Name == "LANGUAGES")
                    {
                        languages = new string[Languages.ChildNodes.Count];

                        int i = 0;

                        foreach (XmlNode Lang in Languages)
                        {
                            foreach (XmlNode elem in Lang)
                            {
                                if (elem.Name == "FILE")
                                {
                                    languages[i] = elem.InnerText.ToLower();
                                    languages[i] = Char.ToUpper(languages[i][0]) + languages[i].Substring(1);
                                    i++;
                                }
                            }
                        }

                        break;
                    }
                }
            }
            catch
            {

            }

            return languages;
        }
        #endregion

        #region Serial Port Configs

        /// <summary>
        /// Formats each byte as two upper-case hex digits with ";" between them, so { 0x0A, 0xFF }
        /// becomes "0A;FF" and an empty array becomes an empty string. ConvertCommand2ByteArray
        /// reverses this.
        /// </summary>
        private string Convert_ByteArray2String(byte[] array)
        {
            string command = "";

            for (int i = 0; i < array.Length; i++)
            {
                command += array[i].ToString("X2");

                // The separator is added only between bytes, so splitting the text on ";" gives
                // exactly one piece per byte.
                if (i < array.Length - 1) command += ";"; // no ';' char at the end of string
            }

            return command;
        }

        /// <summary>
        /// Finds INTERFACES, then USB-COM, and builds one Ser_Conf per child whose name contains
        /// "CONFIG", in file order. A failure shows a warning and returns an empty array, and a
        /// file without these elements also gives an empty array.
        /// </summary>
        public Ser_Conf[] Get_Serial_Port_Configs()
        {
            Ser_Conf[] Configs = new Ser_Conf[0];

            int count = 0;
            int item = 0;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlElement root = xmlDoc.DocumentElement;


                foreach (XmlElement iface in root)
                {
                    if (iface.Name == "INTERFACES")
                    {
                        foreach (XmlElement child in iface)
                        {
                            if (child.Name == "USB-COM")
                            {
                                foreach (XmlElement Conf_node in child)
                                {
                                    // Contains is a substring test, so any child with CONFIG
                                    // anywhere in its name, such as CONFIG10, is counted and then
                                    // read with the same four positional children.
                                    if (Conf_node.Name.Contains("CONFIG")) count++;
                                }

                                Configs = new Ser_Conf[count];

                                foreach (XmlElement Conf_node in child)
                                {
                                    if (Conf_node.Name.Contains("CONFIG"))
                                    {
                                        // Positions 0 to 3 map to BAUDRATE, DATABITS, STOPBITS and
                                        // PARITY in the order the settings file writes them.
                                        // Convert.ToInt32 throws on non-numeric text, and the
                                        // catch then discards every setup read so far.
                                        Configs[item].baudRate = Convert.ToInt32(Conf_node.ChildNodes[0].InnerText);
                                        Configs[item].Databits = Convert.ToInt32(Conf_node.ChildNodes[1].InnerText);
                                        Configs[item].StopBits = Conf_node.ChildNodes[2].InnerText;
                                        Configs[item].Parity = Conf_node.ChildNodes[3].InnerText;
                                        item++;
                                    }
                                }
                            }
                        }

                        // Only the first INTERFACES element is searched.
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Get Serial Port Configurations", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                Configs = new Ser_Conf[0];
            }

            return Configs;
        }

        /// <summary>
        /// Splits on ";" and parses each piece as hex, so "0A;FF" becomes { 0x0A, 0xFF }. The array
        /// is sized before parsing. If a piece is not valid hex or does not fit a byte, a warning
        /// is shown and that byte and every later one stay zero. An empty string splits into one
        /// empty piece, which fails to parse and leaves a single zero byte.
        /// </summary>
        private byte[] ConvertCommand2ByteArray(string Command)
        {
            // string to byte[] Array
            string[] Split = Command.Split(';');
            byte[] CommandByte = new byte[Split.Length];
            try
            {
                for (int i = 0; i < Split.Length; i++)
                {
                    CommandByte[i] = Convert.ToByte(Split[i], 16);
                }
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message, "Converting Command", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }

            return CommandByte;
        }

        #endregion

        #region Config FT232R Driver Installed
        /// <summary>
        /// Returns true only when the first FTDI_DRIVERS element directly under the root holds
        /// exactly "TRUE". Lower case, a missing element or an unreadable file all give false.
        /// </summary>
        public bool GetFTDIDriverState()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "FTDI_DRIVERS")
                    {
                        if (node.InnerText == "TRUE")
                        {
                            return true;
                        }

                        break;
                    }
                }

            }
            catch
            {
                // nothing to do. return false...
            }


            return false;

        }
        #endregion

        #region Config MCP2200 Driver Installed
        /// <summary>
        /// Same rule for MICROCHIP_DRIVERS: only the exact text "TRUE" counts, and everything else,
        /// including a failure, gives false.
        /// </summary>
        public bool GetMICROCHIPDriverState()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "MICROCHIP_DRIVERS")
                    {
                        if (node.InnerText == "TRUE")
                        {
                            return true;
                        }

                        break;
                    }
                }

            }
            catch
            {
                // nothing to do. return false...
            }


            return false;

        }
        #endregion


        #region This method is to set the state of FT232R - Installed or not
        /// <summary>
        /// Writes "TRUE" or "FALSE" into FTDI_DRIVERS, the form GetFTDIDriverState tests for. The
        /// file is saved even if the element is missing, and any failure is ignored, so the caller
        /// gets no sign when the flag was not stored.
        /// </summary>
        public void SetFTDIDriverState(bool value)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "FTDI_DRIVERS")
                    {
                        // bool.ToString gives "True" or "False", and ToUpper turns it into the
                        // "TRUE" or "FALSE" form the getter compares against.
                        node.InnerText = value.ToString().ToUpper();
                        break;
                    }
                }

                xmlDoc.Save(Xml_System_Settings);
            }
            catch
            {
                //nothing to do
            }
        }
        #endregion
        #region This method is to set the state of Microchip - Installed or not
        /// <summary>
        /// Same as SetFTDIDriverState but for MICROCHIP_DRIVERS. Failures are ignored in the same
        /// way.
        /// </summary>
        public void SetMicrochipDriverState(bool value)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "MICROCHIP_DRIVERS")
                    {
                        node.InnerText = value.ToString().ToUpper();
                        break;
                    }
                }

                xmlDoc.Save(Xml_System_Settings);
            }
            catch
            {
                //nothing to do
            }
        }
        #endregion

        /// <summary>
        /// Searches every PRODLINKS element under the root for a child named exactly ProductModel
        /// and returns its text. With default settings only "MSTRANS" has an entry. An unlisted
        /// model, or a file that cannot be read, gives null.
        /// </summary>
        public string GetProductLink(string ProductModel)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Xml_System_Settings);

                XmlNode root = xmlDoc.DocumentElement;

                foreach (XmlNode productLinksNode in root)
                {
                    if (productLinksNode.Name == "PRODLINKS")
                    {
                        foreach (XmlNode node in productLinksNode)
                        {
                            if (node.Name == ProductModel)
                            {
                                string linkUrl = node.InnerText;

                                return linkUrl;
                            }
                        }
                    }
                }

            }
            catch
            {
                // nothing to do. return null...
            }


            return null;

        }
    }
}
