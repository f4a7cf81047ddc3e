/*
 * Builds a WPF toolbar of five buttons, each showing an icon and a translated caption. Each click
 * is passed to a method on the owning configurator: open, save, save-as, PDF report or load
 * defaults. The constructor gets the configurator's Functions helper, which supplies translated
 * phrases, tooltips and image loading. Separators go between the buttons, so the buttons sit at
 * indices 0, 2, 4, 6 and 8 of toolBar1.Items. Set_Strings2User depends on that layout to write
 * freshly translated captions and tooltips into the existing buttons. The constructor also shows
 * or hides the configurator's chk_dalnelor checkbox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;

namespace MBTRANS
{
    public partial class MBTRANS_Toolbar : UserControl
    {
        /// <summary>
        /// Only the value 1 makes chk_dalnelor visible; any other value, including the 0 set here,
        /// hides it.
        /// </summary>
        private int DALNELOR_BUTTON_ON = 0; 
        private MBTRANS MBTRANSconfigurator = null;
        public MBTRANSFunctions Functions;
        private string appPath;

        private string IconsPath = "/images/Icons/";
        private string OpenIconFile = "Open.png";
        private string SaveIconFile = "Save.png";
        private string SaveAsIconFile = "SaveAs.png";
        private string PDFReportIconFile = "PDFReport.png";
        private string DefaultConfigurationsIconFile = "DefaultConfigurations.png";

        public MBTRANS_Toolbar(MBTRANS MBTRANSConfigurator)
        {
            InitializeComponent();
            // Icon paths are built by plain string concatenation, for example appPath +
            // "/images/Icons/" + "Open.png".
            appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            // Functions must be assigned before any Add_Toolbar_Button call, because that method
            // uses it to load images.
            Functions = MBTRANSConfigurator.Functions;

            MBTRANSconfigurator = MBTRANSConfigurator;

            if (DALNELOR_BUTTON_ON == 1)
            {
                MBTRANSconfigurator.chk_dalnelor.Visibility = System.Windows.Visibility.Visible;
            }
            else 
            {
                // Hidden keeps the checkbox's layout space, unlike Collapsed, so the surrounding
                // layout does not shift.
                MBTRANSconfigurator.chk_dalnelor.Visibility = System.Windows.Visibility.Hidden;
            }

            // The order in which items are added fixes the indices that Set_Strings2User casts by:
            // Open at 0, separator at 1, Save at 2, and so on. Inserting or reordering items here
            // breaks those casts.
            Button btn_open = new Button();
            btn_open.Click += new RoutedEventHandler(btn_Open_Click);
            Add_Toolbar_Button(btn_open, Functions.Get_Translation_Phrase("OPEN_CONFIG"), OpenIconFile);
            Functions.Add_ToolTip(btn_open, Functions.Get_Translation_Phrase("TOOLTIP_OPEN"));

            Separator sep1 = new Separator();
            toolBar1.Items.Add(sep1);            

            Button btn_Save = new Button();
            btn_Save.Click += new RoutedEventHandler(btn_Save_Click);
            Add_Toolbar_Button(btn_Save, Functions.Get_Translation_Phrase("SAVE_CONFIG"), SaveIconFile);
            Functions.Add_ToolTip(btn_Save, Functions.Get_Translation_Phrase("TOOLTIP_SAVE"));            

            Separator sep2 = new Separator();
            toolBar1.Items.Add(sep2);           

            Button btn_Save_As = new Button();
            btn_Save_As.Click += new RoutedEventHandler(btn_Save_As_Click);
            Add_Toolbar_Button(btn_Save_As, Functions.Get_Translation_Phrase("SAVE_CONFIG_AS"), SaveAsIconFile);
            Functions.Add_ToolTip(btn_Save_As, Functions.Get_Translation_Phrase("TOOLTIP_SAVE_AS"));            
            
            Separator sep3 = new Separator();
            toolBar1.Items.Add(sep3);

            Button btn_pdf = new Button();
            btn_pdf.Click += new RoutedEventHandler(btn_PDF_Click);
            Add_Toolbar_Button(btn_pdf, Functions.Get_Translation_Phrase("BTN_PDF"), PDFReportIconFile);
            Functions.Add_ToolTip(btn_pdf, Functions.Get_Translation_Phrase("TOOLTIP_PDF"));

            Separator sep4 = new Separator();
            toolBar1.Items.Add(sep4);

            Button btn_load_def = new Button();
            btn_load_def.Click += new RoutedEventHandler(btn_Load_def_Click);
            Add_Toolbar_Button(btn_load_def, Functions.Get_Translation_Phrase("BTN_LOAD_DEF"), DefaultConfigurationsIconFile);
            Functions.Add_ToolTip(btn_load_def, Functions.Get_Translation_Phrase("TOOLTIP_LOAD_DEFAULT"));
        }

        /// <summary>
        /// Each click handler forwards to the configurator without inspecting the sender or the
        /// event arguments.
        /// </summary>
        private void btn_Open_Click(Object sender, RoutedEventArgs e)
        {
            MBTRANSconfigurator.OpenConfiguration();
        }

        private void btn_Save_As_Click(Object sender, RoutedEventArgs e)
        {
            MBTRANSconfigurator.SaveAs_Configuration();
        }

        private void btn_PDF_Click(Object sender, RoutedEventArgs e)
        {
            MBTRANSconfigurator.createPDF();
        }

        private void btn_Load_def_Click(Object sender, RoutedEventArgs e)
        {
            MBTRANSconfigurator.Load_DefaultSettings();
        }

        private void btn_Save_Click(Object sender, RoutedEventArgs e)
        {
            MBTRANSconfigurator.Save_Configuration();
        }

        private void Add_Toolbar_Button(Button btn, string Message, string Image_file)
        {
            // The image is added first and docked top, and the label second and docked bottom, so
            // the label is always child 1 of the panel.
            DockPanel panel = new DockPanel();

            System.Windows.Controls.Image img = new System.Windows.Controls.Image();
            img.Width = 20;
            img.Height = 20;
            // If an icon file is missing, the image is left without a source instead of failing.
            // It still reserves 20x20, so captions stay aligned.
            if (File.Exists(appPath + IconsPath + Image_file))
            {
                img.Source = Functions.LoadImageFromFile(appPath + IconsPath + Image_file);
            }
            img.SetValue(DockPanel.DockProperty, Dock.Top);
            panel.Children.Add(img);

            System.Windows.Controls.TextBlock lbl = new System.Windows.Controls.TextBlock();
            // MinWidth 60 gives buttons with short captions a common minimum width.
            lbl.MinWidth = 60;
            lbl.TextAlignment = TextAlignment.Center;
            lbl.SetValue(DockPanel.DockProperty, Dock.Bottom);
            lbl.Text = Message;
            lbl.FontSize = 12;
            panel.Children.Add(lbl);

            btn.Content = panel;

            toolBar1.Items.Add(btn);
        }

        /// <summary>
        /// Uses the same phrase keys as the constructor, so captions and tooltips match the current
        /// translation. The fixed-position casts throw if toolBar1.Items no longer holds buttons at
        /// even indices with a DockPanel whose second child is a TextBlock.
        /// </summary>
        public void Set_Strings2User()
        {
            ItemCollection items = toolBar1.Items;

            Button btn;
            DockPanel panel;
            System.Windows.Controls.TextBlock lbl;

            btn = (Button)items[0];
            panel = (DockPanel)btn.Content;
            UIElementCollection col = panel.Children;
            lbl = (System.Windows.Controls.TextBlock)col[1];
            lbl.Text = Functions.Get_Translation_Phrase("OPEN_CONFIG");
            // This assigns the tooltip as a plain string, replacing whatever the constructor set
            // through Functions.Add_ToolTip.
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_OPEN"); 

            btn = (Button)items[2];
            panel = (DockPanel)btn.Content;
            col = panel.Children;
            lbl = (System.Windows.Controls.TextBlock)col[1];
            lbl.Text = Functions.Get_Translation_Phrase("SAVE_CONFIG");
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_SAVE"); 

            btn = (Button)items[4];
            panel = (DockPanel)btn.Content;
            col = panel.Children;
            lbl = (System.Windows.Controls.TextBlock)col[1];
            lbl.Text = Functions.Get_Translation_Phrase("SAVE_CONFIG_AS"); 
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_SAVE_AS");

            btn = (Button)items[6];
            panel = (DockPanel)btn.Content;
            col = panel.Children;
            lbl = (System.Windows.Controls.TextBlock)col[1];
            lbl.Text = Functions.Get_Translation_Phrase("BTN_PDF"); 
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_PDF"); 

            // Index 8 is the last item, the load-defaults button.
            btn = (Button)items[8];
            panel = (DockPanel)btn.Content;
            col = panel.Children;
            lbl = (System.Windows.Controls.TextBlock)col[1];
            lbl.Text = Functions.Get_Translation_Phrase("BTN_LOAD_DEF");
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_LOAD_DEFAULT"); 
        }
    }
}
