/*
 * Shows an About window owned by the calling window, with the owner's title as the product name
 * and the executable's version. The window title and the close button text are looked up by key
 * through Xml_DataBase.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using Transmitter_Config;

namespace Misc
{
    /// <summary>
    /// Help > About: the product name and the version of the executable
    /// </summary>
    public partial class WPFAboutBox1 : Window
    {
        public WPFAboutBox1(Window owner)
        {
            InitializeComponent();
            Xml_DataBase DB = new Xml_DataBase();

            Owner = owner;
            Title = DB.Get_Translation_Phrase("ABOUT");
            txt_Product.Text = owner.Title;
            // ProductVersion comes from the version resource of the running executable's file, not
            // from the assembly version attribute, so it reads as a string exactly as it was
            // stamped.
            txt_Version.Text = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
            btn_Close.Content = DB.Get_Translation_Phrase("CLOSE");
        }

        private void btn_Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
