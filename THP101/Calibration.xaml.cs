using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

using System.Windows.Threading;
using Timer = System.Timers.Timer;

using My_Serial_Port;
using System.ComponentModel;
using System.Threading;

namespace THP101
{
	/// <summary>
	/// User control for calibrating the THP101 device
	/// </summary>
	public partial class Calibration : System.Windows.Controls.UserControl
	{
		#region Variable Declaration

		THP101_Functions.Command_struct command = new THP101_Functions.Command_struct();
		THP101_Functions Functions = new THP101_Functions();

		/// <summary>
		/// Current state
		/// </summary>
		private enum PWM_UNDER_CALIBRATION   { PWM_4MA, PWM_20MA}
		private PWM_UNDER_CALIBRATION Calibrating_PWM;
				
		/// <summary>
		/// True if calibration is running
		/// </summary>
		private bool Calibration_Running = false;
		/// <summary>
		/// Used only for its ProgressChanged event. The adjust handlers call ReportProgress
		/// whenever the worker is not busy.
		/// </summary>
		BackgroundWorker background = new BackgroundWorker();
		
		#endregion Variable Declaration

		/// <summary>
		/// Constructor:
		///		Initializes the controls
		/// </summary>
		public Calibration()
		{
			InitializeComponent();

			// The first Save stores the 4 mA point and moves on to 20 mA. A successful Restart
			// puts it back here.
			Calibrating_PWM = PWM_UNDER_CALIBRATION.PWM_4MA;
			// Adjust, Save and Close stay disabled until CALIB_ENTER succeeds in
			// btn_restart_Click.
			btn_PWM_Decrement.IsEnabled = false;
			btn_PWM_Increment.IsEnabled = false;
			btn_Save.IsEnabled = false;
			btn_close.IsEnabled = false;

			// Translations
			btn_restart.Content = Functions.Get_Translation_Phrase("START");
			btn_close.Content = Functions.Get_Translation_Phrase("CLOSE");
			btn_PWM_Increment.Content = Functions.Get_Translation_Phrase("INCREMENT");
			btn_PWM_Decrement.Content = Functions.Get_Translation_Phrase("DECREMENT");
			btn_Save.Content = Functions.Get_Translation_Phrase("SAVE");
			grpBox_Adjust.Header = Functions.Get_Translation_Phrase("ADJUST_CURRENT");
			grpBox_Commands.Header = Functions.Get_Translation_Phrase("COMMANDS");
			chk_continuos.Content = Functions.Get_Translation_Phrase("CONTINUOS");

			// Move list of messages because there are no steps
			lst_Messages.Margin = new Thickness(0, 105, 0, 0);
			
			// Hide steps
			pgrBar_Steps.Visibility = Visibility.Hidden;

			// Progress goes 0 -> 50 -> 100 across the two Save steps.
			pgrBar_Steps.Maximum = 100;
			pgrBar_Steps.Minimum = 0;


			lbl_state.Visibility = Visibility.Hidden;

			background.WorkerSupportsCancellation = true;
			// ReportProgress throws InvalidOperationException unless this is true, and the adjust
			// buttons call it on every step.
			background.WorkerReportsProgress = true;
			background.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);			
		}

		/// <summary>
		/// When the worker is not running, ReportProgress raises this event straight away on the
		/// calling thread, so the call below runs inside the click handler.
		/// </summary>
		void background_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Below input priority, so that the user's clicks (unticking the continuous box) are handled between increments
			Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
		}	

		#region Button Adjust Current

			/// <summary>
			/// Sends one increment, or keeps sending while the continuous box is ticked. The loop
			/// runs on the UI thread, so the ReportProgress call is what lets the click that
			/// unticks the box be processed between steps.
			/// </summary>
			private void btn_PWM_Increment_Click(object sender, RoutedEventArgs e)
			{
				bool again;
				do
				{
					this.PWM_Increment();					

					if (!background.IsBusy)
					{
						// Start BackGround Worker
						background.ReportProgress(0);						
					}
					// Read after each step. A communication error unticks the box inside
					// PWM_Increment and ends the loop. A refused step (result[0] == 0) does not,
					// so continuous mode keeps sending.
					again = chk_continuos.IsChecked == true;

				} while (again);

			}

			/// <summary>
			/// Send a command to THP101 that increments PWM ( 4mA or 20 mA)	
			/// Puts info in the list of messages						
			/// </summary>
			private void PWM_Increment()
			{
				try
				{
					// Send the command		
					if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
						command = Functions.Get_Command_Info(THP101_Functions.Command_Names.INCREMENT_PWM4MA);
					else
						command = Functions.Get_Command_Info(THP101_Functions.Command_Names.INCREMENT_PWM20MA);

					byte[] result;
					result = Functions.Send_Command_to_Device(command);

					// list Message accordingly with the result
					// Not incremented
					if (result[0] == 0)
					{
						ListBoxItem item = new ListBoxItem();
						item.Content = Functions.Get_Translation_Phrase("CURRENT_NOT_INCREMENTED");
						item.Foreground = new SolidColorBrush(Colors.Red);
						lst_Messages.Items.Insert(0, item);
					}
					else
					{
						// put info regarding the command in the list box
						int info;

						// Bytes 3 and 4 form a 16-bit value, high byte first: 0x01, 0x2C gives
						// 300.
						info = result[3] << 8;
						info |= result[4];
						lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CURRENT_INCREMENTED") + " " + info.ToString());
					}
				}
				catch
				{
					ListBoxItem item = new ListBoxItem();
					item.Content = Functions.Get_Translation_Phrase("COMUNICATION_ERROR");
					item.Foreground = new SolidColorBrush(Colors.Red);
					lst_Messages.Items.Insert(0, item);
					if (chk_continuos.IsChecked == true)
						chk_continuos.IsChecked = false;
				}

			}

			/// <summary>
			/// Sends a single step. The continuous box does not repeat it, though a communication
			/// error here still unticks the box.
			/// </summary>
			private void btn_PWM_Decrement_Click(object sender, RoutedEventArgs e)
			{

				PWM_Decrement();

				if (!background.IsBusy)
				{
					// Start BackGround Worker
					background.ReportProgress(0);
				}
			}

			/// <summary>
			/// Send a command to THP101 that decrements PWM ( 4mA or 20 mA)	
			/// Puts info in the list of messages	
			/// </summary>
			private void PWM_Decrement()
			{
				try
				{
					// Send the command		
					if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
						command = Functions.Get_Command_Info(THP101_Functions.Command_Names.DECREMENT_PWM4MA);
					else
						command = Functions.Get_Command_Info(THP101_Functions.Command_Names.DECREMENT_PWM20MA);

					byte[] result;
					result = Functions.Send_Command_to_Device(command);

					// list Message accordingly with the result
					// Not decremented
					if (result[0] == 0)
					{
						ListBoxItem item = new ListBoxItem();
						item.Content = Functions.Get_Translation_Phrase("CURRENT_NOT_DECREMENTED");
						item.Foreground = new SolidColorBrush(Colors.Red);
						lst_Messages.Items.Insert(0, item);
					}
					else
					{
						// put info regarding the command in the list box
						int info;
						// Same high-byte-first decoding as in PWM_Increment.
						info = result[3] << 8;
						info |= result[4];
						lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CURRENT_DECREMENTED") + " " + info.ToString());
					}
				}
				catch
				{
					chk_continuos.IsChecked = false;
					ListBoxItem item = new ListBoxItem();
					item.Content = Functions.Get_Translation_Phrase("COMUNICATION_ERROR");
					item.Foreground = new SolidColorBrush(Colors.Red);
					lst_Messages.Items.Insert(0, item);
				}

			}
		#endregion Button Adjust Current

		#region Buttons Commands


		/// <summary>
		/// Send a command to THP101 that starts the calibration
		///		Put info in the List of Messages
		///		Change the PWM under Calibration to 4mA
		///		Enables all buttons
		///		Compress space for the list of messages
		///		Shows steps
		/// </summary>
		private void btn_restart_Click(object sender, RoutedEventArgs e)
		{
			// Send the command		
			command = Functions.Get_Command_Info(THP101_Functions.Command_Names.CALIB_ENTER);

			// Also serves as Restart: a successful CALIB_ENTER always sends the sequence back to
			// the 4 mA point with progress at 0, whatever step had been reached.
			byte[] result;
			result = Functions.Send_Command_to_Device(command);

			// list Message accordingly with the result
			// Not started
			if (result[0] == 0)
			{
				ListBoxItem item = new ListBoxItem();
				item.Content = Functions.Get_Translation_Phrase("CALIB_NOT_STARTED");
				item.Foreground = new SolidColorBrush(Colors.Red);
				lst_Messages.Items.Insert(0, item);
				// On refusal nothing else changes: buttons, state and the step display stay as
				// they were.
				return;
			}
			else 	// Started
				lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CALIB_STARTED"));
			
			// Re-initializes state
			Calibrating_PWM = PWM_UNDER_CALIBRATION.PWM_4MA;

			// Enables all buttons		
			btn_PWM_Decrement.IsEnabled = true;
			btn_PWM_Increment.IsEnabled = true;
			btn_Save.IsEnabled = true;

			// Translation
			btn_restart.Content = Functions.Get_Translation_Phrase("RESTART");
			
			// Save state of Calibration
			Calibration_Running = true;
			// Close is enabled only from here, and Button_Close_Click also checks
			// Calibration_Running.
			btn_close.IsEnabled = true;

			// Compress space fot the list of messages			
			lst_Messages.Margin = new Thickness(0, 150, 0, 0);

			// Show steps
			lbl_state.Content = Functions.Get_Translation_Phrase("CALIB_STEP_1");
			// The list margin goes to 150 to leave room for the step label and progress bar; the
			// constructor uses 105 while they are hidden.
			lbl_state.Visibility = Visibility.Visible;			
			pgrBar_Steps.Visibility = Visibility.Visible;
			pgrBar_Steps.Value = 0;

		}

		/// <summary>
		/// Send a command to THP101 that saves the calibration and goes forward in steps
		///		Puts info in the list of messages
		///		if the PWM under Calibration is 4mA send a message to save in THP101 this calibration	
		///		if the PWM under Calibration is 20mA send a message to save in THP101 this calibration	
		///		Update the steps
		///		
		/// </summary>
		private void btn_Save_Click(object sender, RoutedEventArgs e)
		{
			// Send the command	 according with the tate
			if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
				command = Functions.Get_Command_Info(THP101_Functions.Command_Names.SAVE_CALIB_4MA);
			else
				command = Functions.Get_Command_Info(THP101_Functions.Command_Names.SAVE_CALIB_20MA);

			byte[] result;
			result = Functions.Send_Command_to_Device(command);

			// list Message accordingly with the result
			// Not saved
			if (result[0] == 0)
			{
				ListBoxItem item = new ListBoxItem();
				item.Content = Functions.Get_Translation_Phrase("CALIB_NOT_SAVED");
				item.Foreground = new SolidColorBrush(Colors.Red);
				lst_Messages.Items.Insert(0, item);
				// A failed save keeps the current step, so Save can be retried for the same point.
				return;
			}

			// Saved
			lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CALIB_SAVED"));

			// Updates state for 20mA adnd  restart progress bar
			if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
			{
				// Switching to 20 mA also moves Increment and Decrement onto the 20 mA commands.
				Calibrating_PWM = PWM_UNDER_CALIBRATION.PWM_20MA;
				lbl_state.Content = Functions.Get_Translation_Phrase("CALIB_STEP_2");
				pgrBar_Steps.Value = 50;
			}
			else 	// Complete progress bar and disables buttons
			{
				// Both points are saved, so adjusting stops. Close stays enabled so CALIB_EXIT can
				// still be sent.
				btn_PWM_Decrement.IsEnabled = false;
				btn_PWM_Increment.IsEnabled = false;
				btn_Save.IsEnabled = false;
				pgrBar_Steps.Value = 100;
				lbl_state.Content = Functions.Get_Translation_Phrase("CALIB_ENDED");
			}
		}

		/// <summary>
		/// Sends a message to THP101 for ending calibration
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_close_Click(object sender, RoutedEventArgs e)
		{
			Button_Close_Click();
		}


		/// <summary>
		/// Sends a command to THP101 for ending Calibration
		/// </summary>
		private void Button_Close_Click()
		{
			// With no successful CALIB_ENTER there is nothing to exit, so no command is sent.
			if (!Calibration_Running)
				return;

			command = Functions.Get_Command_Info(THP101_Functions.Command_Names.CALIB_EXIT);

			byte[] result;
			result = Functions.Send_Command_to_Device(command);

			// list Message accordingly with the result
			// Not ended
			if (result[0] == 0)
			{
				ListBoxItem item = new ListBoxItem();
				item.Content = Functions.Get_Translation_Phrase("CALIB_NOT_ENDED");
				item.Foreground = new SolidColorBrush(Colors.Red);
				lst_Messages.Items.Insert(0, item);
			}
			else
			{
				lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CALIB_ENDED"));
				// Cleared only when the device acknowledges the exit. On refusal Close stays
				// available to retry.
				Calibration_Running = false;
				btn_close.IsEnabled = false;				
				btn_Save.IsEnabled = btn_PWM_Decrement.IsEnabled = btn_PWM_Increment.IsEnabled = false;
			}
		}

		#endregion Button Commands

		#region Calibration de parametros de comp de linha

		private void btn18ohms_Click(object sender, RoutedEventArgs e)
		{
			// Each line-compensation measurement enters configuration mode first. If that is
			// refused, the measurement command is not sent.
			command = Functions.Get_Command_Info(THP101_Functions.Command_Names.CONFIG_ENTER);
			byte[] result;
			result = Functions.Send_Command_to_Device(command);
			if (result[0] != 0)
			{
				command = Functions.Get_Command_Info(THP101_Functions.Command_Names.CALIB_COMP_LINE_1);
				result = Functions.Send_Command_to_Device(command);
				if (result[0] != 0 && result[1] != 0xFC)
				{
					// Bytes 3 and 4 form the reading, high byte first: 0x02, 0x10 gives 528.
					UInt16 temp = result[3];
					temp <<= 8;
					temp |= (result[4]);
					txt18ohms.Text = temp.ToString();
				}
				else  // Erro na calibração
				{
					MessageBox.Show("Calibração mal sucedida.Tente novamente por favor.", "Erro Calibração", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
			else  // Erro na calibração
			{
				MessageBox.Show("Calibração mal sucedida.Tente novamente por favor.", "Erro Calibração", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void btn100ohms_Click(object sender, RoutedEventArgs e)
		{
			command = Functions.Get_Command_Info(THP101_Functions.Command_Names.CONFIG_ENTER);
			byte[] result;
			result = Functions.Send_Command_to_Device(command);
			if (result[0] != 0)
			{
				command = Functions.Get_Command_Info(THP101_Functions.Command_Names.CALIB_COMP_LINE_2);
				result = Functions.Send_Command_to_Device(command);
				if (result[0] != 0)
				{
					UInt16 temp = result[3];
					temp <<= 8;
					temp |= (result[4]);
					txt100ohms.Text = temp.ToString();
				}
				else  // Erro na calibração
				{
					MessageBox.Show("Calibração mal sucedida.Tente novamente por favor.", "Erro Calibração", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
			else  // Erro na calibração
			{
				MessageBox.Show("Calibração mal sucedida.Tente novamente por favor.", "Erro Calibração", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void btn300ohm_Click(object sender, RoutedEventArgs e)
		{
			command = Functions.Get_Command_Info(THP101_Functions.Command_Names.CONFIG_ENTER);
			byte[] result;
			result = Functions.Send_Command_to_Device(command);
			if (result[0] != 0)
			{
				command = Functions.Get_Command_Info(THP101_Functions.Command_Names.CALIB_COMP_LINE_3);
				result = Functions.Send_Command_to_Device(command);
				if (result[0] != 0 && result[1] != 0xFC)
				{
					UInt16 temp = result[3];
					temp <<= 8;
					temp |= (result[4]);
					txt300ohm.Text = temp.ToString();
				}
				else  // Erro na calibração
				{
					MessageBox.Show("Calibração mal sucedida.Tente novamente por favor.", "Erro Calibração", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
			else  // Erro na calibração
			{
				MessageBox.Show("Calibração mal sucedida.Tente novamente por favor.", "Erro Calibração", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		#endregion		
	}

	public static class ExtensionMethods
	{
		private static Action EmptyDelegate = delegate() { };

		/// <summary>
		/// Runs an empty delegate through this element's dispatcher synchronously.
		/// </summary>
		public static void Refresh(this UIElement uiElement)
		{
			// Send is the highest dispatcher priority, so unlike background_ProgressChanged this
			// does not wait for pending input.
			uiElement.Dispatcher.Invoke(DispatcherPriority.Send, EmptyDelegate);			
		}
	}
}
