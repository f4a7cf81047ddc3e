using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using My_Serial_Port;
using TransmitterStandIn;

namespace IXSAVIOSenseConfigurator.Tests
{
    /// <summary>
    /// The serial cable: two linked pseudo-terminals (socat); the program's serial settings name one end,
    /// the transmitter stand-in answers on the other.
    /// </summary>
    public sealed class SerialLine : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "serial-line-" + Guid.NewGuid().ToString("N"));
        private readonly Process socat;
        private SerialPort devicePort;
        private Thread device;
        private volatile bool answering;

        public readonly string DeviceEnd, ProgramEnd;

        public SerialLine()
        {
            Directory.CreateDirectory(folder);
            DeviceEnd = Path.Combine(folder, "ttyDEVICE");
            ProgramEnd = Path.Combine(folder, "ttyPC");
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + DeviceEnd + " pty,raw,echo=0,link=" + ProgramEnd) { UseShellExecute = false });
            // Waits up to 100 × 50 ms, about 5 s, for socat to create both links.
            for (int i = 0; i < 100 && !(File.Exists(DeviceEnd) && File.Exists(ProgramEnd)); i++) Thread.Sleep(50);

            My_Serial_Port_conf serialPort = new My_Serial_Port_conf();
            // Only Name is changed; the other saved serial settings are written back as they were
            // read.
            My_Serial_Port_conf.Serial_Settings settings = serialPort.Read_Settings_File();
            settings.Name = ProgramEnd;
            serialPort.Write_Settings_file(settings);
        }

        /// <summary>Starts the stand-in of the model on the device end</summary>
        public void Answer_As(string model)
        {
            Transmitter transmitter = new Transmitter(model);
            devicePort = new SerialPort(DeviceEnd);
            devicePort.Open();
            answering = true;
            device = new Thread(() => transmitter.Serve(devicePort, () => answering)) { IsBackground = true };
            device.Start();
        }

        public void Dispose()
        {
            // Serve checks answering between reads that time out after 100 ms, so Join returns
            // soon after, and the port is closed only once the thread has stopped reading from it.
            answering = false;
            if (device != null) device.Join();
            if (devicePort != null) devicePort.Close();
            // The links live in the folder, so socat is ended and awaited before the folder is
            // deleted.
            if (!socat.HasExited) socat.Kill();
            socat.WaitForExit();
            Directory.Delete(folder, true);
        }
    }
}
