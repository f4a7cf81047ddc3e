/*
 * Runs a two-step output current calibration on a connected device from a WPF user control,
 * talking to it through its own MSTRANS_Functions instance. Start sends the calibration enter
 * command, and a non-zero first reply byte unlocks the adjust and save buttons at the 4 mA step.
 * Increment and decrement send the command for the current step and list the 16-bit value the
 * device replies with, newest first. The first successful save moves on to the 20 mA step and the
 * second one ends the sequence. Close sends the exit command only while Calibration_Running is
 * set. A separate handler enters configuration mode and shows a reference voltage decoded from the
 * reply.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using My_Serial_Port;
using System.Windows.Threading;
using System.ComponentModel;

namespace MSTRANS
{
    public partial class Calibration : UserControl
    {
        // user control for calibration process
        private enum PWM_UNDER_CALIBRATION
        {
            PWM_4MA = 0,
            PWM_20MA = 1
        }
        /// <summary>
        /// Chooses which command pair increment, decrement and save send. Start resets it to 4 mA
        /// and the first successful save advances it to 20 mA.
        /// </summary>
        private PWM_UNDER_CALIBRATION Calibrating_PWM;
      

        /// <summary>
        /// Every device command and translated text in this control goes through this instance,
        /// which is created here rather than taken from the toolbar.
        /// </summary>
        private MSTRANS_Functions Functions = new MSTRANS_Functions();
        /// <summary>
        /// Shared scratch field that each handler overwrites just before it sends, so no handler
        /// depends on a previous value.
        /// </summary>
        private MSTRANS_Functions.Command_struct command = new MSTRANS_Functions.Command_struct();
        private const int NUM_BYTES_START = 1;
        private const int NUM_BYTES_CMD = 1;
        private const int NUM_BYTES_PAYLOAD = 1;
        /// <summary>
        /// Set only by a successful start and cleared only by a successful exit. Button_Close_Click
        /// sends nothing while it is false.
        /// </summary>
        private bool Calibration_Running;

        private BackgroundWorker background = new BackgroundWorker();

        public Calibration()
        {
            InitializeComponent();
          

            // Begins at 4 mA, with every button except Start disabled until the device accepts
            // CALIB_ENTER.
            Calibrating_PWM = PWM_UNDER_CALIBRATION.PWM_4MA;

            btn_PWM_Decrement.IsEnabled = false;
            btn_PWM_Increment.IsEnabled = false;
            btn_Save.IsEnabled = false;
            btn_close.IsEnabled = false;

           
          
            btn_restart.Content = Functions.Get_Translation_Phrase("START");
            btn_close.Content = Functions.Get_Translation_Phrase("CLOSE");
            btn_PWM_Increment.Content = Functions.Get_Translation_Phrase("INCREMENT");
            btn_PWM_Decrement.Content = Functions.Get_Translation_Phrase("DECREMENT");
            btn_Save.Content = Functions.Get_Translation_Phrase("SAVE");
            grpBox_Adjust.Header = Functions.Get_Translation_Phrase("ADJUST_CURRENT");
            grpBox_Commands.Header = Functions.Get_Translation_Phrase("COMMANDS");
            chk_continuos.Content = Functions.Get_Translation_Phrase("CONTINUOS");

           
            // The list sits at 105 before a start. A successful start moves it to 150, the same
            // moment the step label and progress bar are made visible.
            lst_Messages.Margin = new Thickness(0, 105, 0, 0);

            pgrBar_Steps.Visibility = Visibility.Hidden;
            // The bar only ever shows 0, 50 and 100, for step 1, step 2 and done.
            pgrBar_Steps.Maximum = 100;
            pgrBar_Steps.Minimum = 0;
            lbl_state.Visibility = Visibility.Hidden;
        

            //create an event in order to show the progress bar
            background.WorkerSupportsCancellation = true;
            background.WorkerReportsProgress = true;
            background.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
        }

        void background_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /* calibrate 4mA and 20mA */
        /* increment button click*/
        private void btn_PWM_Increment_Click(object sender, RoutedEventArgs e)
        {
            // The body runs at least once. While the continuous box is checked it repeats on the
            // UI thread, and within this control only the exception handler in PWM_Increment
            // clears the box to end the loop.
            do
            {
                PWM_Increment();
                if (!background.IsBusy)
                {
                    background.ReportProgress(0);
                }
            } while (chk_continuos.IsChecked == true);
        }

        private void PWM_Increment()
        {
 
            try
            {
                if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
                {
                    command = Functions.Get_Command_Info(MSTRANS_Functions.Command_Names.INCREMENT_PWM4MA);
                }
                else
                {
                    command = Functions.Get_Command_Info(MSTRANS_Functions.Command_Names.INCREMENT_PWM20MA);
                }
                // The reply is treated as a failure when its first byte is zero.
                byte[] receive = Functions.Send_Command_to_Device(command);

                if (receive[0] != 0)
                {
                    // Reply bytes 3 and 4 form the new value, high byte first. For example, 0x01
                    // and 0x2C give 256 + 44 = 300.
                    int PWM = receive[3] << 8;
                    PWM |= receive[4];
                    lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CURRENT_INCREMENTED") + " " + PWM.ToString());
                }
                else
                {
                    ListBoxItem Item1 = new ListBoxItem();
                    Item1.Content = Functions.Get_Translation_Phrase("CURRENT_NOT_INCREMENTED");
                    Item1.Foreground = new SolidColorBrush(Colors.Red);
                    lst_Messages.Items.Insert(0, Item1);
                }
            }
            catch
            {
                // Any exception, including an index error from a short reply, clears continuous
                // mode so the increment loop stops, then posts a red message.
                chk_continuos.IsChecked = false;
                ListBoxItem Item1 = new ListBoxItem();
                Item1.Content = Functions.Get_Translation_Phrase("COMUNICATION_ERROR");
                Item1.Foreground = new SolidColorBrush(Colors.Red);
                lst_Messages.Items.Insert(0, Item1);
            }

        }

        private void btn_PWM_Decrement_Click(object sender, RoutedEventArgs e)
        {
            // Runs once per click and, unlike increment, ignores the continuous box.
            PWM_Decrement();
            if (!background.IsBusy)
            {
                background.ReportProgress(0);
            }
        } 
        private void PWM_Decrement()
        {
            try
            {
                if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
                {
                    command = Functions.Get_Command_Info(MSTRANS_Functions.Command_Names.DECREMENT_PWM4MA);
                }
                else
                {
                    command = Functions.Get_Command_Info(MSTRANS_Functions.Command_Names.DECREMENT_PWM20MA);
                }
                byte[] receive = Functions.Send_Command_to_Device(command);

                if (receive[0] != 0)
                {
                    // Same big-endian pair as in PWM_Increment: bytes 3 and 4 give high and low.
                    int PWM = receive[3] << 8;
                    PWM |= receive[4];
                    lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CURRENT_DECREMENTED") + " " + PWM.ToString());
                }
                else
                {
                    ListBoxItem Item1 = new ListBoxItem();
                    Item1.Content = Functions.Get_Translation_Phrase("CURRENT_NOT_DECREMENTED");
                    Item1.Foreground = new SolidColorBrush(Colors.Red);
                    lst_Messages.Items.Insert(0, Item1);
                }
            }
            catch
            {
                chk_continuos.IsChecked = false;
                ListBoxItem Item1 = new ListBoxItem();
                Item1.Content = Functions.Get_Translation_Phrase("COMUNICATION_ERROR");
                Item1.Foreground = new SolidColorBrush(Colors.Red);
                lst_Messages.Items.Insert(0, Item1);
            }

        }

        /** commands of other buttons*/
        private void btn_restart_Click(object sender, RoutedEventArgs e)
        {
            //restart calibration process
            command = Functions.Get_Command_Info(MSTRANS_Functions.Command_Names.CALIB_ENTER);
            byte[] receive = Functions.Send_Command_to_Device(command);

            // On success the step is forced back to 4 mA, so restarting partway through the 20 mA
            // step begins the sequence again.
            if (receive[0] != 0)
            {
                lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CALIB_STARTED"));
                Calibrating_PWM = PWM_UNDER_CALIBRATION.PWM_4MA;
                btn_PWM_Decrement.IsEnabled = true;
                btn_PWM_Increment.IsEnabled = true;
                btn_Save.IsEnabled = true;
                btn_restart.Content = Functions.Get_Translation_Phrase("RESTART");
                Calibration_Running = true;
                btn_close.IsEnabled = true;
                lst_Messages.Margin = new Thickness(0, 150, 0, 0);
                lbl_state.Content = Functions.Get_Translation_Phrase("CALIB_STEP_1");
                lbl_state.Visibility = Visibility.Visible;
                pgrBar_Steps.Visibility = Visibility.Visible;
                pgrBar_Steps.Value = 0;

            }
            else
            {
                ListBoxItem Item1 = new ListBoxItem();
                Item1.Content = Functions.Get_Translation_Phrase("CALIB_NOT_STARTED");
                Item1.Foreground = new SolidColorBrush(Colors.Red);
                lst_Messages.Items.Insert(0, Item1);
            }

        } 
        private void btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Saves whichever step is being adjusted. The step only advances when the device
            // reports success.
            if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
            {
                command = Functions.Get_Command_Info(MSTRANS_Functions.Command_Names.SAVE_CALIB_4MA);
            }
            else
            {
                command = Functions.Get_Command_Info(MSTRANS_Functions.Command_Names.SAVE_CALIB_20MA);
            }
            byte[] receive = Functions.Send_Command_to_Device(command);

            if (receive[0] != 0)
            {
                lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CALIB_SAVED"));

                // After the 4 mA save the control moves to 20 mA at 50%. After the 20 mA save it
                // disables adjusting and saving but leaves Close enabled and Calibration_Running
                // set, so the exit command can still be sent.
                if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
                {
                    Calibrating_PWM = PWM_UNDER_CALIBRATION.PWM_20MA;
                    lbl_state.Content = Functions.Get_Translation_Phrase("CALIB_STEP_2");
                    pgrBar_Steps.Value = 50;
                }
                else
                {
                    btn_PWM_Decrement.IsEnabled = false;
                    btn_PWM_Increment.IsEnabled = false;
                    btn_Save.IsEnabled = false;
                    pgrBar_Steps.Value = 100;
                    lbl_state.Content = Functions.Get_Translation_Phrase("CALIB_ENDED");
                }
            }
            else
            {
                ListBoxItem Item1 = new ListBoxItem();
                Item1.Content = Functions.Get_Translation_Phrase("CALIB_NOT_SAVED");
                Item1.Foreground = new SolidColorBrush(Colors.Red);
                lst_Messages.Items.Insert(0, Item1);
            }

        } 
        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            Button_Close_Click();
        }

        private void Button_Close_Click()
        {
            // Outside a running calibration this does nothing and sends nothing to the device.
            if (Calibration_Running)
            {
                //get out of calibration mode
                command = Functions.Get_Command_Info(MSTRANS_Functions.Command_Names.CALIB_EXIT);
                byte[] receive = Functions.Send_Command_to_Device(command);

                if (receive[0] != 0)
                {
                    lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CALIB_ENDED"));
                    Calibration_Running = false;
                    btn_close.IsEnabled = false;
                    // The chained assignment disables all three adjust and save buttons at once.
                    btn_Save.IsEnabled = btn_PWM_Decrement.IsEnabled = btn_PWM_Increment.IsEnabled = false;

                }
                else
                {
                    ListBoxItem Item1 = new ListBoxItem();
                    Item1.Content = Functions.Get_Translation_Phrase("CALIB_NOT_ENDED");
                    Item1.Foreground = new SolidColorBrush(Colors.Red);
                    lst_Messages.Items.Insert(0, Item1);
                }
            }


        }

        private void btn_calib_volt_ref_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                command = Functions.Get_Command_Info(MSTRANS_Functions.Command_Names.CONFIG_ENTER);
                byte[] receive = Functions.Send_Command_to_Device(command);

                // A reply whose byte 1 equals 255 counts as entry into configuration mode. Any
                // other value leaves the text box unchanged.
                if (receive[1] == 255)
                {
                    command = Functions.Get_Command_Info(MSTRANS_Functions.Command_Names.CALIB_VOLTAGE_REF);
                    receive = Functions.Send_Command_to_Device(command);

                    // The reply must echo byte 1 of the sent command before its payload is
                    // decoded.
                    if (receive[1] == command.Command_bytes[1])
                    {
                        double Fvref;
                        // Reply bytes 3 to 6 are copied in order and decoded by
                        // BitConverter.ToSingle in machine byte order. On a little-endian PC, 00
                        // 00 20 40 gives 2.5, which is shown as "2.5000".
                        byte[] bytes = new byte[4];
                        int i = 3;
                        bytes[0] = receive[i++];
                        bytes[1] = receive[i++];
                        bytes[2] = receive[i++];
                        bytes[3] = receive[i++];

                        Fvref = BitConverter.ToSingle(bytes, 0);
                        txt_Volt_Ref.Text = string.Format("{0:0.0000}", Fvref);
                    }
                }
            }
            catch
            {
                // Any exception, such as no reply or a short reply, shows dashes instead of a
                // value.
                txt_Volt_Ref.Text = "----";
            }
        }
    }
}
