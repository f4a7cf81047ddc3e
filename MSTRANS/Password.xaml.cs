using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MSTRANS
{
    /// <summary>
    /// Asks for the password that unlocks the MSTRANS advanced options
    /// </summary>
    public partial class Password : UserControl
    {
        private MSTRANS_Functions Functions = new MSTRANS_Functions();

        // The maker's password is not in this code: it holds none, so every entry, an empty one too, is refused
        private readonly string Held_Password = null;

        public bool Password_valid;

        public Password()
        {
            InitializeComponent();

            lbl_Unlock.Content = Functions.Get_Translation_Phrase("UNLOCK_PASSWORD");
            btn_Password.Content = Functions.Get_Translation_Phrase("PASSWORD_BTN");
            lbl_Wrong.Content = Functions.Get_Translation_Phrase("WRONG_PASSWORD");
            // Focus lets typing go straight into the password box.
            pwd_Password.Focus();
        }

        private void btn_Password_Click(object sender, RoutedEventArgs e)
        {
            // Password_valid is public and keeps the outcome after the window has closed; any
            // refused entry sets it back to false.
            Password_valid = Held_Password != null && pwd_Password.Password == Held_Password;

            if (Password_valid)
            {
                Window.GetWindow(this).Close();
                return;
            }
            lbl_Wrong.Visibility = Visibility.Visible;
            pwd_Password.Clear();
        }

        private void pwd_Password_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same check as the button, passing the key event on as its routed
            // arguments.
            if (e.Key == Key.Enter)
                btn_Password_Click(sender, e);
        }
    }
}
