/*
 * Builds and runs the main WPF window of a device configuration tool. The constructor reads every
 * string from the settings and translation store in DB and builds the menus, the toolbar, a
 * two-level tree of device families and models, and a home grid of model buttons. It also creates
 * one configuration control and one toolbar for each of MSTRANS, MBTRANS and THP101, all hidden at
 * first. Tree selection decides which panel is visible: search-and-connect, opening a file and
 * home-grid clicks select a model node through SearchAndSelectTreeViewItem, and
 * TreeView_Model_SelectedItemChanged then shows the matching pair. Set_Languages re-reads every
 * visible string, and Set_Strings2User relies on the tree and toolbar keeping the child order the
 * constructor created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using Microsoft.Windows.Controls;
using Misc;
using System.Threading;
using Microsoft.Win32;

using MSTRANS;
using MBTRANS;
using THP101;

namespace Transmitter_Config
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Consts

        /// <summary>
        /// Milliseconds the pointer must rest on a control before its tooltip appears; Add_ToolTip
        /// applies it to each control separately.
        /// </summary>
        private const int ToolTip_delay = 300;
        /// <summary>
        /// Milliseconds a tooltip stays open once shown; 5000 gives five seconds.
        /// </summary>
        private const int ToolTip_duration = 5000;
        /// <summary>
        /// Width and height, in device-independent units, given to every menu icon built by
        /// AddMenuItem.
        /// </summary>
        private const int MENU_ICON_SIZE = 18;

        #endregion

        #region global variables

        /// <summary>
        /// Settings and translation store; every visible string is looked up through it by key, so
        /// it must exist before any menu, tree node or button is built.
        /// </summary>
        Xml_DataBase DB;
        /// <summary>
        /// Helper used for loading images, searching serial devices and reading the model name out
        /// of a saved configuration file.
        /// </summary>
        Functions General_Functions;
        string appPath;

        /// <summary>
        /// One configuration control and one toolbar per device model; each pair is created once in
        /// the constructor, kept in grid_Controls for the whole session and only switched between
        /// Hidden and Visible.
        /// </summary>
        MSTRANS.MSTRANS MSTRANSConf;
        MSTRANS.MSTRANS_Toolbar MSTRANSToolbar;

        MBTRANS.MBTRANS MBTRANSConf;
        MBTRANS.MBTRANS_Toolbar MBTRANSToolbar;

        THP101.THP101 THP101TransmitterConf;
        THP101.THP101_Toolbar THP101TransmitterToolbar;



        /// <summary>
        /// Menu items are created here and filled by AddMenuItem in the constructor;
        /// Set_Strings2User later rewrites their headers, so these must remain the same instances.
        /// </summary>
        MenuItem Menu_Serial_Port_Config = new MenuItem();
        MenuItem Menu_Search_Connect = new MenuItem();
        MenuItem Menu_Send_Config = new MenuItem();
        MenuItem Menu_Read_Config = new MenuItem();
        MenuItem Menu_Calibration = new MenuItem();
        MenuItem Menu_Themes = new MenuItem();

        MenuItem subMenu_Open = new MenuItem();
        MenuItem subMenu_Save = new MenuItem();
        MenuItem subMenu_SaveAs = new MenuItem();
        MenuItem subMenu_Close = new MenuItem();

        MenuItem About = new MenuItem();

        Separator Menu_Separator = new Separator();

        MenuItem Menu_BureauBlack = new MenuItem();
        MenuItem Menu_BureauBlue = new MenuItem();
        MenuItem Menu_ExpressionDark = new MenuItem();
        MenuItem Menu_ExpressionLight = new MenuItem();
        MenuItem Menu_ShinyBlue = new MenuItem();
        MenuItem Menu_ShinyRed = new MenuItem();
        MenuItem Menu_WhistlerBlue = new MenuItem();
        MenuItem Menu_Languages = new MenuItem();


        /// <summary>
        /// Application title
        /// </summary>
        string AppTitle = "IXSAVIO Sense Configurator";

        string[] iconNames = { "MSTRANS", "MBTRANS" };

        /// <summary>
        /// Folder of all image files. It starts with a backslash because Path.GetDirectoryName
        /// returns appPath without a trailing separator, so appPath + IconsPath + file forms a full
        /// path.
        /// </summary>
        string IconsPath = @"\images\Icons\";
        /// <summary>
        /// Name passed to the WPF SplashScreen class, which loads the image from the assembly's
        /// resources by this name, not from the icons folder.
        /// </summary>
        string SplashScreenName = "SplashScreen.png";
        string SearchAndConnectIconFile = "SearchAndConnect.png";
        string OpenConfigurationIconFile = "Open.png";
        string CloseApplicationIconFile = "Close.png";
        string SerialPortIconFile = "SerialPort.png";
        string DictionaryIconFile = "Dictionary.png";
        string AboutIconFile = "About.png";
        string AppIcon = "IXSAVIO_icon.png";

        /// <summary>
        /// These become the first and third toolbar items, with a separator between them, and
        /// Set_Strings2User relabels them by those positions, 0 and 2.
        /// </summary>
        Button btn_Open_tool = new Button();
        Button btn_SearchConnect_tool = new Button();

        System.Timers.Timer tmr_splash = new System.Timers.Timer(50);

        /// <summary>
        /// Busy overlay; Show_BusyIndicator and the worker handlers raise its IsBusy flag, and the
        /// completion handler lowers it.
        /// </summary>
        BusyIndicator busy = new BusyIndicator();
        BackgroundWorker bw = new BackgroundWorker();
        #endregion

        public MainWindow()
        {
            // Must run first so the XAML elements used below (toolBar_Global, TreeView_Model, the
            // menus and grids) exist before code adds children to them.
            InitializeComponent();


            // Directory of the running executable, used as the root of every icon path, so images
            // are found whatever the current working directory is.
            appPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            #region General_Functions_Definitions

            // Turns on visual styles for Windows Forms controls, such as the serial port form
            // hosted in Menu_Serial_Port_Config_Click.
            System.Windows.Forms.Application.EnableVisualStyles();
            DB = new Xml_DataBase();
            General_Functions = new Functions();

            // The settings file and the language tables are prepared before any translated text is
            // requested below.
            DB.Create_XML_Settings_File();

            DB.Create_English_Language();
            DB.Create_Portugese_Language();
            DB.Create_Spanish_Language();
            DB.Create_Japonese_Language();



            btn_Open_tool.Click += btn_Open_tool_Click;
            // The Open button is added before the separator and the Search button, which gives the
            // toolbar positions 0, 1 and 2 that Set_Strings2User depends on.
            Add_Toolbar_Button(btn_Open_tool, DB.Get_Translation_Phrase("OPEN_CONFIG"), OpenConfigurationIconFile);
            Add_ToolTip(btn_Open_tool, DB.Get_Translation_Phrase("TOOLTIP_OPEN"));

            Separator sep1 = new Separator();
            toolBar_Global.Items.Add(sep1);

            btn_SearchConnect_tool.Click += btn_SearchConnect_tool_Click;
            Add_Toolbar_Button(btn_SearchConnect_tool, DB.Get_Translation_Phrase("SEARCH_CONNECT"), SearchAndConnectIconFile);
            Add_ToolTip(btn_SearchConnect_tool, DB.Get_Translation_Phrase("TOOLTIP_SEARCH_CONNECT"));


            SplashScreen bmp_splashScreen = new SplashScreen(SplashScreenName);

            // Show(true) would close the splash on its own once the application has loaded. The
            // explicit Close starts a two-second fade at once, and the Sleep below holds the UI
            // thread for the same two seconds before construction continues.
            bmp_splashScreen.Show(true);
            bmp_splashScreen.Close(new TimeSpan(0, 0, 2));

            Thread.Sleep(2000);

            grpBox_Trans_Models.Header = DB.Get_Translation_Phrase("TRANS_MODEL");

            // One top node per family carries the translated family name and no icon; under it
            // goes one child per model, with its icon and translated name. This order fixes the
            // indices Set_Strings2User later walks by position.
            string[] deviceFamilies = DB.Get_Device_Families();
            TreeViewItem treeNode;
            string[] deviceModels;
            List<string> homeScreenModels = new List<string>();   // the models of every family

            for (int i = 0; i < deviceFamilies.Length; i++)
            {

               treeNode =  addTreeviewItem(TreeView_Model, "", DB.Get_Translation_Phrase(deviceFamilies[i]));
                deviceModels = DB.Get_Device_Models(deviceFamilies[i]);
                // Models of every family are gathered in tree order, and that order sets their
                // cells in the home grid.
                homeScreenModels.AddRange(deviceModels);
                for (int j = 0; j < deviceModels.Length; j++)
                {
                    string icon = DB.Get_Device_Models_ICONS(deviceFamilies[i], deviceModels[j]);
                    string modelTrans = DB.Get_Translation_Phrase(deviceModels[j]);
                    
                    addTreeviewItem(treeNode, icon, modelTrans);
                }
             }


            // The home grid shows at most 16 buttons; see createIconsHomeScreen.
            createIconsHomeScreen(homeScreenModels.ToArray());

            #region Headers_Translation

            Menu_File.Header = DB.Get_Translation_Phrase("FILE");

            // Menu icons get the full path here, while the toolbar and tree helpers prepend
            // appPath and IconsPath themselves.
            AddMenuItem(subMenu_Open, DB.Get_Translation_Phrase("OPEN_CONFIG"), appPath + IconsPath + OpenConfigurationIconFile);
            subMenu_Open.Click += subMenu_Open_Click;
            Menu_File.Items.Add(subMenu_Open);

            // A WPF element can have only one logical parent, so this Separator can't be reused;
            // the Tools menu creates its own sep2 and sep3 for that reason.
            Menu_File.Items.Add(Menu_Separator);

            AddMenuItem(subMenu_Close, DB.Get_Translation_Phrase("CLOSE"), appPath + IconsPath + CloseApplicationIconFile);
            subMenu_Close.Click += subMenu_Close_Click;
            Menu_File.Items.Add(subMenu_Close);

            #region Tools_Menu

            AddMenuItem(Menu_Search_Connect, DB.Get_Translation_Phrase("SEARCH_CONNECT"), appPath + IconsPath + SearchAndConnectIconFile);
            Menu_Search_Connect.Click += Menu_Search_Connect_Click;
            Menu_Search_Connect.IsEnabled = true;
            Menu_Tools.Items.Add(Menu_Search_Connect);

            Separator sep2 = new Separator();
            Menu_Tools.Items.Add(sep2);

            AddMenuItem(Menu_Serial_Port_Config, DB.Get_Translation_Phrase("SERIAL_CONFIG"), appPath + IconsPath + SerialPortIconFile);
            Menu_Serial_Port_Config.Click += Menu_Serial_Port_Config_Click;
            Menu_Tools.Items.Add(Menu_Serial_Port_Config);

            Separator sep3 = new Separator();
            Menu_Tools.Items.Add(sep3);



            Menu_Tools.Header = DB.Get_Translation_Phrase("TOOLS");

            // Theme
            Menu_Themes.Header = DB.Get_Translation_Phrase("THEMES");
            Menu_Themes.Click += Menu_Themes_Click;

            // Theme names are fixed English text, and Set_Strings2User does not retranslate them.
            Menu_BureauBlack.Header = "Bureau Black";
            Menu_BureauBlack.Click += Menu_BureauBlack_Click;
            Menu_Themes.Items.Add(Menu_BureauBlack);

            Menu_BureauBlue.Header = "Bureau Blue";
            Menu_BureauBlue.Click += Menu_BureauBlue_Click;
            Menu_Themes.Items.Add(Menu_BureauBlue);

            Menu_ExpressionDark.Header = "Expression Dark ";
            Menu_ExpressionDark.Click += Menu_ExpressionDark_Click;
            Menu_Themes.Items.Add(Menu_ExpressionDark);

            Menu_ExpressionLight.Header = "Expression Light";
            Menu_ExpressionLight.Click += Menu_ExpressionLight_Click;
            Menu_Themes.Items.Add(Menu_ExpressionLight);

            Menu_ShinyBlue.Header = "Shiny Blue";
            Menu_ShinyBlue.Click += Menu_ShinyBlue_Click;
            Menu_Themes.Items.Add(Menu_ShinyBlue);

            Menu_ShinyRed.Header = "Shiny Red";
            Menu_ShinyRed.Click += Menu_ShinyRed_Click;
            Menu_Themes.Items.Add(Menu_ShinyRed);

            Menu_WhistlerBlue.Header = "Whistler Blue";
            Menu_WhistlerBlue.Click += Menu_WhistlerBlue_Click;
            Menu_Themes.Items.Add(Menu_WhistlerBlue);
            Menu_Tools.Items.Add(Menu_Themes);


            // Languages
            AddMenuItem(Menu_Languages, DB.Get_Translation_Phrase("LANGUAGE"), appPath + IconsPath + DictionaryIconFile);
            Menu_Tools.Items.Add(Menu_Languages);

            // Languages and icons are parallel arrays: the icon for Languages[i] is icons[i] +
            // ".png", so icons needs at least as many entries as Languages. Each item's header,
            // the language name, is the key Menu_language_Click later looks up.
            string[] Languages = DB.Get_Languages_Availables();
            string[] icons = DB.Get_Languages_Icons();
            for (int i = 0; i < Languages.Length; i++)
            {
                MenuItem addNew_language = new MenuItem();
                AddMenuItem(addNew_language, Languages[i], appPath + IconsPath + icons[i] + ".png");

                addNew_language.Click += Menu_language_Click;
                Menu_Languages.Items.Add(addNew_language);

            }

            // Help menu
            Menu_Help.Header = DB.Get_Translation_Phrase("HELP");

            AddMenuItem(About, DB.Get_Translation_Phrase("ABOUT"), appPath + IconsPath + AboutIconFile);
            About.Click += About_Click;
            Menu_Help.Items.Add(About);



            // Also called after the serial port dialog closes, so it runs again whenever the port
            // settings may have changed.
            DB.Copy_Serial_Port_Name();
            


            // Each device control is created with its toolbar and placed hidden in grid_Controls,
            // and its FileNameChanged event drives the title. All three share
            // DeviceConf_FileNameChanged, so the title shows whichever device reported a name
            // last.
            MSTRANSConf = new MSTRANS.MSTRANS(MSTRANS.Device_Models.MSTRANS);
            MSTRANSToolbar = new MSTRANS.MSTRANS_Toolbar(MSTRANSConf);
            AddDeviceControls(MSTRANSToolbar, MSTRANSConf);
            MSTRANSConf.FileNameChanged += DeviceConf_FileNameChanged;


            MBTRANSConf = new MBTRANS.MBTRANS();
            MBTRANSToolbar = new MBTRANS.MBTRANS_Toolbar(MBTRANSConf);
            AddDeviceControls(MBTRANSToolbar, MBTRANSConf);
            MBTRANSConf.FileNameChanged += DeviceConf_FileNameChanged;


            THP101TransmitterConf = new THP101.THP101(THP101.Device_Models.THP101);
            THP101TransmitterToolbar = new THP101.THP101_Toolbar(THP101TransmitterConf);
            AddDeviceControls(THP101TransmitterToolbar, THP101TransmitterConf);
            THP101TransmitterConf.FileNameChanged += DeviceConf_FileNameChanged;

  
           
            #endregion

            #endregion

            #endregion
            
        }

        void About_Click(object sender, RoutedEventArgs e)
        {
            // Modal about box owned by this window, with the application icon loaded from the
            // icons folder.
            WPFAboutBox1 aboutBox = new WPFAboutBox1(this);
            aboutBox.Icon = General_Functions.LoadImageFromFile(appPath + IconsPath + AppIcon);
            aboutBox.ShowDialog();
        }

        private void Show_BusyIndicator()
        {
            // Callable from any thread. Off the UI thread it queues itself on the busy control's
            // dispatcher with BeginInvoke and returns at once, so IsBusy is set only on the UI
            // thread.
            if (!this.busy.Dispatcher.CheckAccess())
            {
                this.busy.Dispatcher.BeginInvoke(new Action(Show_BusyIndicator));
                return;
            }
            busy.IsBusy = true;
        }

        /// <summary>
        /// Runs on the worker thread. If cancellation was requested it marks the result cancelled;
        /// otherwise it raises the busy overlay through the window dispatcher and reports progress
        /// value 1.
        /// </summary>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
                busy.IsBusy = false;
                return;
            }

            // Invoke blocks the worker until the UI thread has set IsBusy, because the indicator
            // may only be changed on its own thread.
            this.Dispatcher.Invoke((Action)(() =>
            {
                busy.IsBusy = true;
            }));
            worker.ReportProgress(1);
        }

        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        // this is called at the end of the backgroundwoker thread
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled, failed and finished runs all end the same way, by clearing the busy
            // overlay.
            if (e.Cancelled == true)
            {
                busy.IsBusy = false;
            }
            else if (e.Error != null)
            {
                busy.IsBusy = false;
            }
            else
            {
                busy.IsBusy = false;
            }
        }

        /// <summary>
        /// Raised by any of the three device controls with the name to show; for example, "a.xml"
        /// gives the title AppTitle + "  -  a.xml".
        /// </summary>
        private void DeviceConf_FileNameChanged(string FileName)
        {
            this.Title = AppTitle + "  -  " + FileName;
        }



        /// <summary>
        /// The calibration item is enabled only while a model item is selected.
        /// </summary>
        void Model_Item_Unselected(object sender, RoutedEventArgs e)
        {
            Menu_Calibration.IsEnabled = false;

        }

        void Model_Item_Selected(object sender, RoutedEventArgs e)
        {
            Menu_Calibration.IsEnabled = true;

        }

        /// <summary>
        /// Hides all device panels and the home grid. Callers then make at most one of them
        /// visible, so panels sharing the same cells of grid_Controls don't overlap.
        /// </summary>
        private void HideProgramControls()
        {
            MSTRANSConf.Visibility = System.Windows.Visibility.Hidden;
            MSTRANSToolbar.Visibility = System.Windows.Visibility.Hidden;
            

            MBTRANSConf.Visibility = System.Windows.Visibility.Hidden;
            MBTRANSToolbar.Visibility = System.Windows.Visibility.Hidden;

            THP101TransmitterConf.Visibility = System.Windows.Visibility.Hidden;
            THP101TransmitterToolbar.Visibility = System.Windows.Visibility.Hidden;

            grid_Home.Visibility = System.Windows.Visibility.Hidden;
            

       }

        private void TreeView_Model_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Each tree header is a horizontal StackPanel of [Image, TextBlock] built by
            // addTreeViewItemCommon, so Children[1] holds the translated name shown.
            TreeViewItem childItem = (TreeViewItem)TreeView_Model.SelectedItem;
            StackPanel parent = (StackPanel)childItem.Header;
            
            
            // The match is on translated text. A node whose text equals the translation of a
            // Device_Models name selects that device; any other node brings back the home grid.
            string DeviceFamily = ((TextBlock)parent.Children[1]).Text;

            HideProgramControls();

            // For example, if the current language renders "MSTRANS" as some text X, a node
            // showing X reveals the MSTRANS toolbar and control.
            if (DeviceFamily == DB.Get_Translation_Phrase(Device_Models.MSTRANS.ToString()))
            {
                MSTRANSToolbar.Visibility = System.Windows.Visibility.Visible;
                MSTRANSConf.Visibility = System.Windows.Visibility.Visible;
            }
            else if (DeviceFamily == DB.Get_Translation_Phrase(Device_Models.MBTRANS.ToString()))
            {
                MBTRANSToolbar.Visibility = System.Windows.Visibility.Visible;
                MBTRANSConf.Visibility = System.Windows.Visibility.Visible;
            }
            else if (DeviceFamily == DB.Get_Translation_Phrase(Device_Models.THP101.ToString()))
            {
                THP101TransmitterToolbar.Visibility = System.Windows.Visibility.Visible;
                THP101TransmitterConf.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                grid_Home.Visibility = System.Windows.Visibility.Visible;
            }
            


        }

        /// <summary>
        /// The toolbar button and the Tools menu entry both call SearchAndConnect, and both Open
        /// entries call OpenConfiguration, so behaviour is the same whichever is used.
        /// </summary>
        private void btn_SearchConnect_tool_Click(object sender, RoutedEventArgs e)
        {
            SearchAndConnect();
            
        }
        private void btn_Open_tool_Click(object sender, RoutedEventArgs e)
        {
            OpenConfiguration();
        }

        private void Menu_Search_Connect_Click(object sender, RoutedEventArgs e)
        {
            SearchAndConnect();
           
        }

        private void Menu_Send_Config_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void Menu_Read_Config_Click(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Selects itemToSelect among the direct items of parentContainer. ItemContainerGenerator
        /// returns null for an item whose container has not been generated, for example under a
        /// collapsed parent, and then the result is false. Any exception is swallowed and also
        /// gives false. On success the node is selected, scrolled into view and focused.
        /// </summary>
        static bool ExpandAndSelectItem(ItemsControl parentContainer, object itemToSelect)
        {
            try
            {
                foreach (object o in parentContainer.Items)
                {
                    TreeViewItem childNode = parentContainer.ItemContainerGenerator.ContainerFromItem(o) as TreeViewItem;
                    // Reference comparison: the tree is filled with TreeViewItem objects directly,
                    // so the node the caller passes is also the entry in Items.
                    if (o == itemToSelect)
                    {
                        if (childNode != null)
                        {
                            childNode.IsSelected = true;
                            childNode.BringIntoView();
                            childNode.Focus();
                            return true;
                        }
                    }
                }
            }
            catch { }
            return false;
        }

        private void addNew_language_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The header of the clicked item is the language name set in the constructor. DB maps it
        /// to a language file, which Set_Languages applies to the window and to every device
        /// control.
        /// </summary>
        private void Menu_language_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mnitem = (MenuItem)sender;
            string lang = (string)mnitem.Header;
            string filename = DB.Get_Language_File(lang);
            Set_Languages(filename);
        }

        private void subMenu_Open_Click(object sender, RoutedEventArgs e)
        {
            OpenConfiguration();
            
        }

        private void subMenu_Save_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void subMenu_SaveAs_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void subMenu_Close_Click(object sender, RoutedEventArgs e)
        {
            // Close goes through the normal Closing sequence, so a Closing handler such as
            // Main_Window_Closing can still cancel the exit.
            this.Close();
        }

        private void Menu_WhistlerBlue_Click(object sender, RoutedEventArgs e)
        {
            // Each theme handler replaces the Source of the application resource dictionary with a
            // different theme file; only the file name differs between the seven handlers.
            Application.Current.Resources.Source = new Uri(@"../../Themes/WhistlerBlue.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_ShinyRed_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri(@"../../Themes/ShinyRed.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_ShinyBlue_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri(@"../../Themes/ShinyBlue.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_ExpressionLight_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri(@"../../Themes/ExpressionLight.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_ExpressionDark_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri(@"../../Themes/ExpressionDark.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_BureauBlue_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri(@"../../Themes/BureauBlue.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_BureauBlack_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri(@"../../Themes/BureauBlack.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_Themes_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Menu_Serial_Port_Config_Click(object sender, RoutedEventArgs e)
        {
            // The Windows Forms serial port form is hosted in a WPF window through its
            // WindowsFormsHost, and the window takes the form's size. ShowDialog blocks until the
            // window closes, and then the port name is copied again.
            My_Serial_Port.My_Serial_Port_conf MY_Serial_Port_Conf_Form = new My_Serial_Port.My_Serial_Port_conf();
            Serial_Port_Config serialPortWindow = new Serial_Port_Config();

            serialPortWindow.windowsFormsHost1.Child = MY_Serial_Port_Conf_Form;
            serialPortWindow.Width = MY_Serial_Port_Conf_Form.Width;
            serialPortWindow.Height = MY_Serial_Port_Conf_Form.Height;
            
            serialPortWindow.ShowDialog();
            DB.Copy_Serial_Port_Name();

        }

       

        #region Auxiliar_Functions

        /// <summary>
        /// The language stored in the settings is applied once the window has loaded, after the
        /// constructor has built every element Set_Strings2User updates.
        /// </summary>
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Set_Languages(DB.Language_Selected);
        }

        /// <summary>
        /// Two overloads add a node either at the tree root or under another node. Both return the
        /// new node, so the constructor can hang models under their family.
        /// </summary>
        private TreeViewItem addTreeviewItem(TreeView Parent, string ImagePath,  string Header)
        {
            TreeViewItem treeNode = addTreeViewItemCommon(ImagePath, Header);
            Parent.Items.Add(treeNode);
            return treeNode;


        }
        private TreeViewItem addTreeviewItem(TreeViewItem Parent, string ImagePath, string Header)
        {
            TreeViewItem subnode = addTreeViewItemCommon(ImagePath, Header);
            Parent.Items.Add(subnode);
            return subnode;

        }
        /// <summary>
        /// Builds a tree node whose header is [Image, TextBlock]. Three other methods read
        /// Children[1] for the text, so this order must be kept.
        /// </summary>
        private TreeViewItem addTreeViewItemCommon(string ImagePath, string Header)
        {
            TreeViewItem treeNode = new TreeViewItem();

            StackPanel sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;

            #region Icons

            Image img = new Image();
            try
            {
                // With an empty ImagePath the combined path names the icons folder, not a file, so
                // File.Exists is false and no image is loaded.
                if (File.Exists(appPath + IconsPath + ImagePath))
                {
                    img.Source = General_Functions.LoadImageFromFile(appPath + IconsPath + ImagePath);
                }
                // Only nodes given an icon reserve 18×18; the unsized, empty Image of a family
                // node takes no space, so its text is not pushed right.
                if (ImagePath != "")
                {
                    img.Width = 18;
                    img.Height = 18;
                }

                DropShadowEffect myDropShadowEffect = new DropShadowEffect();
                myDropShadowEffect.Color = Colors.Black;
                myDropShadowEffect.BlurRadius = 3;
                myDropShadowEffect.ShadowDepth = 3;
                myDropShadowEffect.Opacity = 0.8;
                img.Effect = myDropShadowEffect;
            }
            catch { }
            #endregion

            TextBlock tb = new TextBlock();
            tb.Margin = new Thickness(6, 2, 2, 2);
            tb.Text = Header;

            sp.Children.Add(img);
            sp.Children.Add(tb);

            treeNode.Header = sp;
            // Expanded at creation so every model shows without a click.
            treeNode.IsExpanded = true;

            return treeNode;

        }

        /// <summary>
        /// Button content is a DockPanel with a 20×20 image at the top and the label below;
        /// Set_Strings2User reads Children[1] as the label. The image keeps its size even when the
        /// file is missing, so buttons keep the same layout.
        /// </summary>
        private void Add_Toolbar_Button(Button btn, String Message, String Image_file)
        {


            DockPanel btnPanel = new DockPanel();

            Image btnImage = new Image();

            if (File.Exists(appPath + IconsPath + Image_file))
            {
                btnImage.Source = General_Functions.LoadImageFromFile(appPath + IconsPath + Image_file);
            }

            btnImage.Width = 20;
            btnImage.Height = 20;
            btnImage.SetValue(DockPanel.DockProperty, Dock.Top);
            btnPanel.Children.Add(btnImage);

            TextBlock btnText = new TextBlock();
            btnText.MinWidth = 60;
            btnText.TextAlignment = TextAlignment.Center;
            btnText.SetValue(DockPanel.DockProperty, Dock.Bottom);
            btnText.Text = Message;
            btnText.FontSize = 12;
            btnPanel.Children.Add(btnText);

            btn.Content = btnPanel;


            toolBar_Global.Items.Add(btn);
        }

        /// <summary>
        /// Two overloads exist because TextBlock is not a Control. Both attach a ToolTip that
        /// appears after ToolTip_delay and stays for ToolTip_duration.
        /// </summary>
        public void Add_ToolTip(Control Cont, string TooltipContent)
        {
            ToolTip tooltip = new ToolTip();
            tooltip.Content = TooltipContent;
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = tooltip;
        }
        public void Add_ToolTip(TextBlock txtBlock, string TooltipContent)
        {
            ToolTip tooltip = new ToolTip();
            tooltip.Content = TooltipContent;
            ToolTipService.SetShowDuration(txtBlock, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(txtBlock, ToolTip_delay);
            txtBlock.ToolTip = tooltip;
        }
        /// <summary>
        /// Looks for a device on the TDU ports first, and on the SARC ports only when the result is
        /// TDU_NOT_FOUND. Each search fills its array; on EXCEPTION, element 0 holds the message
        /// text shown to the user. The wait cursor is application-wide and is cleared on every way
        /// out.
        /// </summary>
        private void SearchAndConnect()
        {

            FUNC_RET searchResult;
            string[] sarcPorts = null;
            string[] tduPorts = null;

            Mouse.OverrideCursor = Cursors.Wait;

            searchResult = General_Functions.SearchTDU(ref tduPorts);

            if (searchResult == FUNC_RET.EXCEPTION)
            {
                System.Windows.Forms.MessageBox.Show(tduPorts[0], "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                Mouse.OverrideCursor = null;
                return;
            }

            if (searchResult == FUNC_RET.TDU_NOT_FOUND)
            {

                searchResult = General_Functions.SearchSARC(ref sarcPorts);

                if (searchResult == FUNC_RET.EXCEPTION)
                {
                    System.Windows.Forms.MessageBox.Show(sarcPorts[0], "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    Mouse.OverrideCursor = null;
                    return;
                }

            }

            // The SARC ports are checked first, and the TDU ports are used only when that gives
            // NONE.
            Device_Models deviceType;
            deviceType = General_Functions.FindDevice(sarcPorts);
            if (deviceType == Device_Models.NONE)
            {
                deviceType = General_Functions.FindDevice(tduPorts);
            }
            // On DEVICE_FOUND the matching model node is selected, and the selection handler shows
            // its panel.
            switch (deviceType)
            {
                case Device_Models.MSTRANS:
                    if (MSTRANSConf.Search_Connect() == MSTRANS.Func_Return.DEVICE_FOUND)
                    {
                        SearchAndSelectTreeViewItem((DB.Get_Translation_Phrase(deviceType.ToString())));
                    }
                break;

             
                

                case Device_Models.THP101:
                    if (THP101TransmitterConf.Search_Connect() == THP101.Func_Return.DEVICE_FOUND)
                    {
                        SearchAndSelectTreeViewItem((DB.Get_Translation_Phrase(deviceType.ToString())));
                    }
                break;
                default:
                    System.Windows.MessageBox.Show(DB.Get_Translation_Phrase("DEVICE_NOT_RECOGNIZED"), "Search and Connect", MessageBoxButton.OK, MessageBoxImage.Warning);
                break;
            }

            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// Searches only the second level, the models under each family, comparing
        /// case-insensitively through ToUpper. Each match calls ExpandAndSelectItem, so with
        /// several matches each is selected in turn and the result of the last one is returned.
        /// </summary>
        private bool SearchAndSelectTreeViewItem(string Item2Search)
        {
            bool found = false;
            foreach (TreeViewItem childNodes in TreeView_Model.Items)
            {
                foreach (TreeViewItem grChildNodes in childNodes.Items)
                {
                    if (((TextBlock)((StackPanel)grChildNodes.Header).Children[1]).Text.ToUpper() == Item2Search.ToUpper())
                    {

                        found = ExpandAndSelectItem(childNodes, grChildNodes);
                        
                    }
                }
            }
            return found;
        }
        /// <summary>
        /// Loads a configuration file chosen by the user into the device control for the model
        /// named inside the file, not the one implied by the file name.
        /// </summary>
        private void OpenConfiguration()
        {
            try
            {
                // Create and configure the file picker

                OpenFileDialog FilePickerDialog = new OpenFileDialog();
                FilePickerDialog.CheckPathExists = true;
                FilePickerDialog.DefaultExt = ".xml";
                FilePickerDialog.Filter = "XML files|*.xml";


                // ShowDialog returns a nullable bool, which is true only when the user confirmed a
                // file; cancelling leaves everything unchanged.
                if (FilePickerDialog.ShowDialog().Value == true)
                {

                    string modelName;

                    // The result is compared exactly with upper-case enum names; for example, a
                    // file reporting "MSTRANS" matches Device_Models.MSTRANS.ToString().ToUpper().
                    modelName = General_Functions.GetModelFromConfiguration(FilePickerDialog.FileName);

                    // All panels are hidden before the unsaved check; the chosen panel comes back
                    // when SearchAndSelectTreeViewItem selects its model.
                    HideProgramControls();

                    if (modelName == Device_Models.MSTRANS.ToString().ToUpper())
                    {
                        #region UnsavedFile   
                        // Unsaved changes prompt: Yes saves first and stops unless the save
                        // reports FILE_SAVED, No discards and continues, and Cancel stops. The two
                        // branches below follow the same pattern.
                        if (MSTRANSConf.allConfigsSaved() == false)
                        {
                            string fileName = MSTRANSConf.GetFileName();
                            MessageBoxResult result = FileOpenOrUnsaved(fileName);
                            if (result == MessageBoxResult.Yes)
                            {
                                if (MSTRANSConf.Save_Configuration() != MSTRANS.Func_Return.FILE_SAVED)
                                    return;
                            }
                            else if (result == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }

                        #endregion

                        // The full path is used to read the file, and SafeFileName, the name
                        // without its folder, is passed as the second argument.
                        MSTRANSConf.OpenConfiguration(FilePickerDialog.FileName, FilePickerDialog.SafeFileName);
                        SearchAndSelectTreeViewItem((DB.Get_Translation_Phrase(modelName)));
                    }

                    else if (modelName == Device_Models.MBTRANS.ToString().ToUpper())
                    {
                        #region UnsavedFile   
                        if (MBTRANSConf.allConfigsSaved() == false)
                        {
                            string fileName = MBTRANSConf.GetFileName();
                            MessageBoxResult result = FileOpenOrUnsaved(fileName);
                            if (result == MessageBoxResult.Yes)
                            {
                                if (MBTRANSConf.Save_Configuration() != MBTRANS.Func_Return.FILE_SAVED)
                                    return;
                            }
                            else if (result == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }

                        #endregion

                        MBTRANSConf.OpenConfiguration(FilePickerDialog.FileName, FilePickerDialog.SafeFileName);
                        SearchAndSelectTreeViewItem((DB.Get_Translation_Phrase(modelName)));
                    }


                    else if (modelName == Device_Models.THP101.ToString().ToUpper())
                    {
                        #region UnsavedFile   
                        if (THP101TransmitterConf.allConfigsSaved() == false)
                        {
                            string fileName = THP101TransmitterConf.GetFileName();
                            MessageBoxResult result = FileOpenOrUnsaved(fileName);
                            if (result == MessageBoxResult.Yes)
                            {
                                if (THP101TransmitterConf.Save_Configuration() != THP101.Func_Return.FILE_SAVED)
                                    return;
                            }
                            else if (result == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }

                        #endregion

                        THP101TransmitterConf.OpenConfiguration(FilePickerDialog.FileName, FilePickerDialog.SafeFileName);
                        SearchAndSelectTreeViewItem((DB.Get_Translation_Phrase(modelName)));
                    }


                    else
                    {
                        // For an unknown model the home grid comes back and a translated warning
                        // is shown.
                        grid_Home.Visibility = System.Windows.Visibility.Visible;
                        System.Windows.MessageBox.Show(DB.Get_Translation_Phrase("INVALID_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception from the dialog, from reading the model or from loading is shown as
                // a warning instead of propagating.
                System.Windows.MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }


        private void SplashScreen_Run()
        {
        }


        /// <summary>
        /// Checks MSTRANS, MBTRANS and THP101 in that order. The first Cancel or failed save sets
        /// e.Cancel and stops, so later devices are not asked and the window stays open; No
        /// discards that device's changes and moves on to the next.
        /// </summary>
        private void Main_Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string fileName = null;
            #region UnsavedFile
            if (MSTRANSConf.allConfigsSaved() == false)
            {
                fileName = MSTRANSConf.GetFileName();
                MessageBoxResult result = FileOpenOrUnsaved(fileName);
                if (result == MessageBoxResult.Yes)
                {
                    if (MSTRANSConf.Save_Configuration() != MSTRANS.Func_Return.FILE_SAVED)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            if (MBTRANSConf.allConfigsSaved() == false)
            {
                fileName = MBTRANSConf.GetFileName();
                MessageBoxResult result = FileOpenOrUnsaved(fileName);
                if (result == MessageBoxResult.Yes)
                {
                    if (MBTRANSConf.Save_Configuration() != MBTRANS.Func_Return.FILE_SAVED)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            if (THP101TransmitterConf.allConfigsSaved() == false)
            {
                fileName = THP101TransmitterConf.GetFileName();
                MessageBoxResult result = FileOpenOrUnsaved(fileName);
                if (result == MessageBoxResult.Yes)
                {
                    if (THP101TransmitterConf.Save_Configuration() != THP101.Func_Return.FILE_SAVED)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            #endregion

        }        

        /// <summary>
        /// Yes/No/Cancel question built from the translated phrase, the file name and " ?", for
        /// example "&lt;phrase&gt; config.xml ?", titled with AppTitle. Callers treat Yes as save,
        /// No as go on and Cancel as stop.
        /// </summary>
        private MessageBoxResult FileOpenOrUnsaved(string fileName)
        {      
            return System.Windows.MessageBox.Show(DB.Get_Translation_Phrase("UNSAVED_QUESTION") + " " + fileName + " ?", AppTitle, MessageBoxButton.YesNoCancel, MessageBoxImage.Question); 
        }

        #region ConvertImageToBitmapSource
        /// <summary>
        /// GDI DeleteObject, imported to release bitmap handles.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Convert Image object to BitmapSource which can be used in WPF.
        /// </summary>
        /// <param name="source">Image to be converted.</param>
        /// <returns></returns>
        /// 

        public static ImageSource ToBitmapSource(System.Drawing.Bitmap source)
        {

            // GetHbitmap creates a GDI bitmap that the caller owns. CreateBitmapSourceFromHBitmap
            // copies its pixels into a WPF bitmap, so the handle can be deleted right after. The
            // source Bitmap is disposed as well, so callers must not use it afterwards.
            IntPtr ip = source.GetHbitmap();
            ImageSource bs = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(ip, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(ip);
            source.Dispose();
            return bs;
            
        }

        /// <summary>
        /// Converts by encoding to PNG in memory and decoding with WPF. Off the UI thread, the
        /// decoding is handed synchronously to the application dispatcher. A null bitmap throws,
        /// while a missing dispatcher or any failure returns null.
        /// </summary>
        public static BitmapSource CreateBitmapSourceFromBitmap(System.Drawing.Bitmap bitmap)
        {
            if (bitmap == null)
                throw new ArgumentNullException("bitmap");

            if (System.Windows.Application.Current.Dispatcher == null)
            {
                return null;
            }

            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    bitmap.Save(stream,System.Drawing.Imaging.ImageFormat.Png);
                    // Rewinds so the decoder reads the PNG just written from its first byte.
                    stream.Seek(0, SeekOrigin.Begin);
                    
                    if (InvokeRequired)
                    {
                        // Invoke blocks until the UI thread has decoded the stream, so the stream
                        // is still open inside the using block while it is read.
                        return (BitmapSource)System.Windows.Application.Current.Dispatcher.Invoke(
                            new Func<Stream, BitmapSource>(CreateBitmapSourceFromBitmap), System.Windows.Threading.DispatcherPriority.Normal, stream);
                    }

                    return CreateBitmapSourceFromBitmap(stream);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Dispatcher.CurrentDispatcher returns the calling thread's dispatcher, creating one if
        /// needed, so it differs from the application's on any thread other than the UI thread.
        /// </summary>
        private static bool InvokeRequired
        {
            get { return System.Windows.Threading.Dispatcher.CurrentDispatcher != System.Windows.Application.Current.Dispatcher; }
        }
        private static BitmapSource CreateBitmapSourceFromBitmap(Stream stream)
        {
            // OnLoad makes the decoder read all pixel data now, so the bitmap no longer needs the
            // stream once the using block disposes it. Single() throws unless there is exactly one
            // frame; a PNG written by Save has one.
            BitmapDecoder bitmapDecoder = BitmapDecoder.Create(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);

            // This will disconnect the stream from the image completely...
            WriteableBitmap writable = new WriteableBitmap(bitmapDecoder.Frames.Single());
            // A frozen bitmap is read-only and can be used from any thread.
            writable.Freeze();

            return writable;
        }
        #endregion


        /// <summary>
        /// Re-reads every visible string from DB in the current language. The tree and toolbar are
        /// updated by position, on the layout the constructor created.
        /// </summary>
        private void Set_Strings2User()
        {
            // Tooltips become plain strings here; the delay and duration from Add_ToolTip remain,
            // because they are stored on the buttons.
            btn_SearchConnect_tool.ToolTip = DB.Get_Translation_Phrase("TOOLTIP_SEARCH_CONNECT");
            btn_Open_tool.ToolTip = DB.Get_Translation_Phrase("TOOLTIP_OPEN");


            // Headers
            // Help menu
            Menu_Help.Header = DB.Get_Translation_Phrase("HELP");
            About.Header = DB.Get_Translation_Phrase("ABOUT");


            Menu_File.Header = DB.Get_Translation_Phrase("FILE");
            subMenu_Open.Header = DB.Get_Translation_Phrase("OPEN_CONFIG");
            subMenu_Close.Header = DB.Get_Translation_Phrase("CLOSE");

            Menu_Search_Connect.Header = DB.Get_Translation_Phrase("SEARCH_CONNECT");

            Menu_Tools.Header = DB.Get_Translation_Phrase("TOOLS");
            Menu_Themes.Header = DB.Get_Translation_Phrase("THEMES");

            Menu_Languages.Header = DB.Get_Translation_Phrase("LANGUAGE");

            Menu_Serial_Port_Config.Header = DB.Get_Translation_Phrase("SERIAL_CONFIG");
            grpBox_HomeGrid.Header = DB.Get_Translation_Phrase("PRODUCT_LIST");
            grpBox_Trans_Models.Header = DB.Get_Translation_Phrase("TRANS_MODEL");
            

            // The tree is walked by index: family i is TreeView_Model.Items[i] and its model j is
            // Items[j]. This holds only while DB returns families and models in the same order as
            // when the tree was built.
            string[] deviceFamilies = DB.Get_Device_Families();

            for (int i = 0; i < deviceFamilies.Length; i++)
            {

                TreeViewItem treeNode = (TreeViewItem)TreeView_Model.Items[i];
                StackPanel sp = (StackPanel)treeNode.Header;
                
                TextBlock tb = (TextBlock)sp.Children[1];
                tb.Text = DB.Get_Translation_Phrase(deviceFamilies[i]);

               string[] deviceModels = DB.Get_Device_Models(deviceFamilies[i]);
                for (int j = 0; j < deviceModels.Length; j++)
                {
                    TreeViewItem subtreeNode = (TreeViewItem)treeNode.Items[j];
                    StackPanel subSp = (StackPanel)subtreeNode.Header;

                    TextBlock subTb = (TextBlock)subSp.Children[1];
                    subTb.Text = DB.Get_Translation_Phrase(deviceModels[j]);
                }
            }



            // Toolbar
            var controlTxt = GetLogicalChildCollection<TextBlock>(grid_home_groupbox);
            // Every TextBlock under grid_home_groupbox is retranslated with its Name as the key.
            // createButtonInGrid names each label after its model, so the label named "MSTRANS"
            // gets the translation of "MSTRANS".
            foreach (TextBlock txtblock in controlTxt)
            {
                txtblock.Text = DB.Get_Translation_Phrase(txtblock.Name);
            }

                // Toolbar Items[0] is the Open button, Items[1] the separator and Items[2] the
                // Search button; in each button's DockPanel, Children[1] is the label.
                Button btnTemp = (Button)toolBar_Global.Items[0];
                DockPanel btnPanel = (DockPanel)btnTemp.Content;
                TextBlock btnTxtblock = (TextBlock)btnPanel.Children[1];

                btnTxtblock.Text = DB.Get_Translation_Phrase("OPEN_CONFIG");

                btnTemp = (Button)toolBar_Global.Items[2];
                btnPanel = (DockPanel)btnTemp.Content;
                btnTxtblock = (TextBlock)btnPanel.Children[1];

                btnTxtblock.Text = DB.Get_Translation_Phrase("SEARCH_CONNECT");
        }




        /// <summary>
        /// Collects every logical descendant of type T, depth-first, with each parent listed before
        /// its own descendants.
        /// </summary>
        public static List<T> GetLogicalChildCollection<T>(object parent) where T : DependencyObject
        {
            List<T> logicalCollection = new List<T>();
            GetLogicalChildCollection(parent as DependencyObject, logicalCollection);
            return logicalCollection;
        }
        private static void GetLogicalChildCollection<T>(DependencyObject parent, List<T> logicalCollection) where T : DependencyObject
        {
            System.Collections.IEnumerable children = LogicalTreeHelper.GetChildren(parent);

            foreach (object child in children)
            {
                // Logical children can be plain objects, such as string content, and these are
                // skipped. Recursion also continues below matching elements, so nested T elements
                // are collected too.
                if (child is DependencyObject)
                {
                    DependencyObject depChild = child as DependencyObject;
                    if (child is T)
                    {
                        logicalCollection.Add(child as T);
                    }
                    GetLogicalChildCollection(depChild, logicalCollection);
                }
            }
        }



        /// <summary>
        /// Order matters: DB switches language first so Set_Strings2User reads the new phrases,
        /// then each device control gets the language before it and its toolbar refresh.
        /// </summary>
        private void Set_Languages(string language)
        {
            DB.Set_Language_Selected(language);
            Set_Strings2User();


            MSTRANSConf.Set_Language(language);
            MSTRANSToolbar.Set_Strings2User();
            MSTRANSConf.Set_Strings2User();

            MBTRANSConf.Set_Language(language);
            MBTRANSConf.Set_Strings2User();

            MBTRANSToolbar.Set_Strings2User();

            THP101TransmitterConf.Set_Language(language);
            THP101TransmitterToolbar.Set_Strings2User();
            THP101TransmitterConf.Set_Strings2User();
        }

        /// <summary>
        /// Places models row by row in a 4×4 grid. The column moves on for every entry, so an empty
        /// name leaves a gap, and the loop stops after the 16th cell. Example with six models: the
        /// first four fill row 0, columns 0 to 3, the fifth goes to row 1, column 0, and the sixth
        /// to row 1, column 1.
        /// </summary>
        private void createIconsHomeScreen(string [] icons2create)
        {
            int column = 0;
            int row = 0;
            
            int numColumns = 4;
            int numRows = 4;

            for (int i = 0; i < icons2create.Length; i++)
            {
                if (icons2create[i] != "")
                {
                    createButtonInGrid(icons2create[i], column, row);
                    
                }
                column++;
                if (column == numColumns)
                {
                    column = 0;
                    row++;

                    if (row == numRows)
                    {
                        return;
                    }
                }
            }

        }
        
        /// <summary>
        /// Builds one home-grid cell, a picture button above a label. Both get the model name as
        /// Name: the button uses it to select the tree node, and the label uses it for its web link
        /// and as its translation key in Set_Strings2User.
        /// </summary>
        private void createButtonInGrid(string name, int column, int row)
        {
            StackPanel stackPanel = new StackPanel();
            stackPanel.Orientation = Orientation.Vertical;
            stackPanel.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            StackPanel insideStackPanel = new StackPanel();
            insideStackPanel.Orientation = Orientation.Horizontal;
            insideStackPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            
            Button btn = new Button();
            // FindResource throws when "HomeButtonStyle" cannot be found in the window's or the
            // application's resources.
            btn.Style = (Style)FindResource("HomeButtonStyle");
            
            // WPF accepts only valid identifiers as element names, so model names used here must
            // also be valid names.
            btn.Name = name;
            // Content holds the name, but the transparent foreground hides it, so only the
            // background image shows; without a PNG the button stays plain and styled.
            btn.Content = name;
            btn.Foreground = Brushes.Transparent;

            if (File.Exists(appPath + IconsPath + name + ".png"))
            {
                ImageBrush imageBrush = new ImageBrush(General_Functions.LoadImageFromFile(appPath + IconsPath + name + ".png"));
                btn.Background = imageBrush;
            }
            btn.Width =60;
            btn.Height = 60;

            btn.BorderBrush = Brushes.Transparent;
            Add_ToolTip(btn, DB.Get_Translation_Phrase("GOTOPRODUCT"));

            btn.Click += new RoutedEventHandler(ButtonHomeGrid_Click);
            btn.MouseEnter += new MouseEventHandler(newButton_MouseEnter);
            btn.MouseLeave += new MouseEventHandler(newButton_MouseLeave);
            stackPanel.Children.Add(btn);

            stackPanel.Children.Add(insideStackPanel);


            TextBlock txtBlock = new TextBlock();
            txtBlock.Name = name;
            txtBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            txtBlock.FontSize = 14;
            txtBlock.MouseEnter += new MouseEventHandler(newLabel_MouseEnter);
            txtBlock.MouseLeave += new MouseEventHandler(newLabel_MouseLeave);
            txtBlock.MouseLeftButtonUp += new MouseButtonEventHandler(newLabel_MouseLeftButtonUp);
            txtBlock.Text = DB.Get_Translation_Phrase(name);

            insideStackPanel.Children.Add(txtBlock);
            Add_ToolTip(txtBlock, DB.Get_Translation_Phrase("WEBLINK"));

            Grid.SetColumn(stackPanel, column);
            Grid.SetRow(stackPanel, row);
            grid_home_groupbox.Children.Add(stackPanel);


        }
        #region Image and Label to open website
        /// <summary>
        /// Clicking a label looks up the product link under its upper-case Name and passes it to
        /// Process.Start. A null link does nothing, and exceptions are ignored, so a failed launch
        /// does not stop the application.
        /// </summary>
        private void newLabel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TextBlock temp = (TextBlock)sender;
            
            try
            {
                string link = DB.GetProductLink(temp.Name.ToString().ToUpper());
                if (link != null)
                {
                    System.Diagnostics.Process.Start(link);
                }
            }
            catch
            { }
            

        }

        /// <summary>
        /// Undoes the MouseEnter styling and the application-wide hand cursor.
        /// </summary>
        private void newLabel_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock temp = (TextBlock)sender;

            temp.Foreground = Brushes.Black;
            temp.FontWeight = FontWeights.Normal;
            temp.TextDecorations = null;
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Styles the label like a hyperlink while hovered: semibold, blue and underlined, since a
        /// new TextDecoration defaults to an underline. Mouse.OverrideCursor applies to the whole
        /// application, so the leave handler has to reset it to null.
        /// </summary>
        private void newLabel_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock temp = (TextBlock)sender;
            temp.FontWeight = FontWeights.SemiBold;
            temp.Foreground = Brushes.Blue;

            TextDecorationCollection dec = new TextDecorationCollection();
            TextDecoration td = new TextDecoration();
            dec.Add(td);
            temp.TextDecorations = dec;
            Mouse.OverrideCursor = Cursors.Hand;

        }

        /// <summary>
        /// Builds a TextBlock with a gray underline; with FontRecommended, the pen thickness of 1
        /// is a multiple of the thickness the font recommends.
        /// </summary>
        private TextBlock CreateUnderlinedTextBlock(string text)
        {
            // based on the MSDN article 'Working with Text Effects' http://msdn.microsoft.com/en-us/library/ms745015.aspx
            // Create the Gray underline 
            var gray = new TextDecoration();
            gray.Pen = new Pen(Brushes.Gray, 1);
            gray.PenThicknessUnit = TextDecorationUnit.FontRecommended;

            var decorations = new TextDecorationCollection();
            decorations.Add(gray);

            // Set the underline on a textblock
            return new TextBlock { TextDecorations = decorations, Text = text };
        }


        /// <summary>
        /// The hand cursor over a home button is application-wide while shown, so leaving the
        /// button sets it back to null.
        /// </summary>
        private void newButton_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }
        private void newButton_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
        }

        /// <summary>
        /// Same link behaviour as the labels, for Image elements, looked up by their upper-case
        /// Name.
        /// </summary>
        private void img_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Image temp = (Image)sender;
            try
            {
                string link = DB.GetProductLink(temp.Name.ToString().ToUpper());
                if (link != null)
                {
                    System.Diagnostics.Process.Start(link);
                }
            }
            catch
            { }
            
        }

        private void img_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        private void img_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
        }


        #endregion




        /// <summary>
        /// The icon is always 18×18, even when the file is missing, so menu headers stay aligned.
        /// ImagePath here is already a full path.
        /// </summary>
        private void AddMenuItem(MenuItem menuItem, string MenuHeader, string ImagePath)
        {
            var img = new Image();
            if (File.Exists(ImagePath))
            {
                img.Source = General_Functions.LoadImageFromFile(ImagePath);
            }
            img.Width = img.Height =MENU_ICON_SIZE;

            menuItem.Icon = img;
            menuItem.Header = MenuHeader;

        }
        /// <summary>
        /// The configuration control takes column 2, row 2, spanning two rows and two columns; the
        /// toolbar takes row 1 from column 0 across three columns. All three device pairs share
        /// these cells, stacked and hidden, so visibility decides which one shows. A null argument
        /// is skipped.
        /// </summary>
        private void AddDeviceControls(UIElement toolbar, UIElement ConfigurationControl)
        {
            if (ConfigurationControl != null)
            {
                Grid.SetColumn(ConfigurationControl, 2);
                Grid.SetRow(ConfigurationControl, 2);
                Grid.SetRowSpan(ConfigurationControl, 2);
                Grid.SetColumnSpan(ConfigurationControl, 2);

                grid_Controls.Children.Add(ConfigurationControl);
                ConfigurationControl.Visibility = Visibility.Hidden;
            }

            if (toolbar != null)
            {
                Grid.SetRow(toolbar, 1);
                Grid.SetColumnSpan(toolbar, 3);

                grid_Controls.Children.Add(toolbar);
                toolbar.Visibility = Visibility.Hidden;
            }


        }
        /// <summary>
        /// The button's Name is a model name. Its translation is searched in the tree, and
        /// selecting that model node brings up the model's panel.
        /// </summary>
        private void ButtonHomeGrid_Click(object sender, RoutedEventArgs e)
        {
            Button temp = (Button)sender;
            SearchAndSelectTreeViewItem(DB.Get_Translation_Phrase(temp.Name));
        }

        private void wGW11031_Loaded(object sender, RoutedEventArgs e)
        {

        }


        #endregion
    }
}
