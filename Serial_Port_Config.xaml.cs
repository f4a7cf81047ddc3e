using System.Windows;

namespace Transmitter_Config
{
    /// <summary>
    /// Tools > Serial port: hosts the My_Serial_Port settings control in windowsFormsHost1
    /// </summary>
    public partial class Serial_Port_Config : Window
    {
        /// <summary>
        /// Set after InitializeComponent so the translated text replaces any title from the XAML.
        /// </summary>
        public Serial_Port_Config()
        {
            InitializeComponent();
            Title = new Xml_DataBase().Get_Translation_Phrase("SERIAL_CONFIG");
        }
    }
}
