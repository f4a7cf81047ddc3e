// Stand-in for an IXSAVIO transmitter (MSTRANS or THP101) on a serial port: no device exists on these machines.
// It answers the transmitter protocol as MSTRANS_Functions.cs and THP101_Functions.cs implement it:
// frames ':' cmd len payload checksum, checksum = sum of the preceding bytes mod 256.
// It keeps one configuration in memory: SEND_CONFIG stores it, GET_TOTAL_INFO returns it.
//
//   mono TransmitterStandIn.exe <serial port> <MSTRANS|THP101>
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace TransmitterStandIn
{
    public class Transmitter
    {
        private const byte ACK = 0xFF;
        private const byte NOT_VALID = 0xFE;

        private readonly string Model;
        private readonly ushort ModelCode;
        private readonly uint SerialNumber = 123456;
        private readonly byte[] Firmware;
        private readonly byte[] Hardware = { 1, 0, 0 };
        private byte[] Configuration;
        private int PWM_4mA = 800;
        private int PWM_20mA = 4000;

        public Transmitter(string model)
        {
            Model = model.ToUpperInvariant();
            if (Model == "MSTRANS") { ModelCode = 5; Firmware = new byte[] { 2, 0, 1 }; }
            else if (Model == "THP101") { ModelCode = 9; Firmware = new byte[] { 1, 0, 0 }; }
            else throw new ArgumentException("Model must be MSTRANS or THP101: " + model);
            Configuration = Default_Configuration();
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: TransmitterStandIn <serial port> <MSTRANS|THP101>");
                Environment.Exit(2);
            }
            SerialPort port = new SerialPort(args[0], 1200, Parity.None, 8, StopBits.Two);
            port.Open();
            Console.WriteLine(args[1] + " stand-in answering on " + args[0]);
            new Transmitter(args[1]).Serve(port, () => true);
        }

        /// <summary>
        /// Answers every frame that arrives on the port while running() is true
        /// </summary>
        public void Serve(SerialPort port, Func<bool> running)
        {
            List<byte> frame = new List<byte>();
            byte[] buffer = new byte[512];
            port.ReadTimeout = 100;
            while (running())
            {
                int count;
                try
                {
                    count = port.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                for (int i = 0; i < count; i++)
                {
                    if (frame.Count == 0 && buffer[i] != ':') continue;
                    frame.Add(buffer[i]);
                    if (frame.Count >= 3 && frame.Count == frame[2] + 4)
                    {
                        byte[] answer = Answer(frame.ToArray());
                        port.Write(answer, 0, answer.Length);
                        frame.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// The answer frame to one request frame
        /// </summary>
        public byte[] Answer(byte[] request)
        {
            byte cmd = request[1];
            byte[] payload = new byte[request[2]];
            Array.Copy(request, 3, payload, 0, payload.Length);
            if (Checksum(request, request.Length - 1) != request[request.Length - 1]) return Frame(NOT_VALID);

            switch (cmd)
            {
                case 0x01: // GET_DEVICE_INFO: model, serial number (big-endian), firmware, hardware
                    return Frame(cmd, (byte)(ModelCode >> 8), (byte)ModelCode, (byte)(SerialNumber >> 24), (byte)(SerialNumber >> 16),
                        (byte)(SerialNumber >> 8), (byte)SerialNumber, Firmware[0], Firmware[1], Firmware[2], Hardware[0], Hardware[1], Hardware[2]);
                case 0x02: // CONFIG_ENTER
                    return Frame(ACK);
                case 0x05: PWM_4mA++; return Frame(cmd, (byte)(PWM_4mA >> 8), (byte)PWM_4mA);    // INCREMENT_PWM4MA
                case 0x06: PWM_4mA--; return Frame(cmd, (byte)(PWM_4mA >> 8), (byte)PWM_4mA);    // DECREMENT_PWM4MA
                case 0x0E: PWM_20mA++; return Frame(cmd, (byte)(PWM_20mA >> 8), (byte)PWM_20mA); // INCREMENT_PWM20MA
                case 0x0F: PWM_20mA--; return Frame(cmd, (byte)(PWM_20mA >> 8), (byte)PWM_20mA); // DECREMENT_PWM20MA
                case 0x09: // GET_TOTAL_INFO
                    return Frame(cmd, Configuration);
                case 0x0A: // SEND_CONFIG: the same layout as GET_TOTAL_INFO
                    if (payload.Length != Configuration.Length) return Frame(NOT_VALID);
                    Configuration = payload;
                    return Frame(cmd);
                case 0x0B: // GET_TEMP: temperature x 100, big-endian
                    return Frame(cmd, BigEndian(2350));
                case 0x13: // MEASURE_RES_CABLE: ohms x 100, big-endian
                    return Frame(cmd, BigEndian(120));
                case 0x16: // CALIB_VOLTAGE_REF
                    return Frame(cmd, BitConverter.GetBytes(2.5f));
                case 0x17: // LOAD_DEFAULT
                    Configuration = Default_Configuration();
                    return Frame(cmd);
                case 0x21: case 0x22: case 0x23: // THP101 CALIB_COMP_LINE_1..3: ADC counts, big-endian
                    if (Model != "THP101") return Frame(NOT_VALID);
                    return Frame(cmd, (byte)(cmd - 0x20), 0x2C);
                case 0x24: // MSTRANS GET_MV_IRR_TMP: millivolts, irradiance, temperature
                    if (Model != "MSTRANS") return Frame(NOT_VALID);
                    List<byte> values = new List<byte>(BitConverter.GetBytes(8.5f));
                    values.AddRange(BitConverter.GetBytes(850f));
                    values.AddRange(BitConverter.GetBytes(23.5f));
                    return Frame(cmd, values.ToArray());
                case 0x03: case 0x04: case 0x07: case 0x08: case 0x0C: case 0x0D:
                case 0x10: case 0x11: case 0x12: case 0x14: case 0x15:
                    return Frame(cmd);
                default:
                    return Frame(NOT_VALID);
            }
        }

        /// <summary>
        /// The configuration of a new transmitter, in the GET_TOTAL_INFO layout of its model (MSTRANS 140 bytes, THP101 74)
        /// </summary>
        private byte[] Default_Configuration()
        {
            List<byte> c = new List<byte>();
            c.AddRange(BitConverter.GetBytes(ModelCode));          // Transmitter_Type
            c.AddRange(Text(Model, 16));                            // descriptor
            if (Model == "MSTRANS")
            {
                c.AddRange(BitConverter.GetBytes((short)1600));     // input maximum
                c.AddRange(BitConverter.GetBytes((short)0));        // input minimum
                c.AddRange(new byte[] { 200, 40, 205, 38, 32, 216 }); // current max, min, upper and lower limits, down and up scale errors
                c.AddRange(BitConverter.GetBytes((short)0));        // current offset
                c.Add(5);                                           // family IRRADIANCE
                c.Add(35);                                          // type IXSAVIO_MODEL_1
                c.AddRange(Text("SR05", 10));                       // sensor model
                c.Add(0);                                           // calibration
                c.AddRange(BitConverter.GetBytes(10.0f));           // sensitivity
                for (int i = 0; i < 11; i++) c.AddRange(BitConverter.GetBytes(0f)); // TC1..TC7, INL1..INL4
                c.Add(1);                                           // equation I
                c.AddRange(BitConverter.GetBytes(0f));              // DAC offset
                c.AddRange(BitConverter.GetBytes(1f));              // DAC gain
                c.AddRange(BitConverter.GetBytes(2.5f));            // voltage reference
                c.AddRange(BitConverter.GetBytes(100f));            // reference resistance
                c.AddRange(BitConverter.GetBytes((ushort)25));      // production test temperature
                c.AddRange(BitConverter.GetBytes(SerialNumber));
                c.AddRange(Text("IX000123", 16));                   // IXSAVIO serial number
            }
            else
            {
                c.AddRange(BitConverter.GetBytes((short)100));      // temperature maximum
                c.AddRange(BitConverter.GetBytes((short)-50));      // temperature minimum
                c.AddRange(new byte[] { 200, 40, 205, 38, 216 });   // current max, min, upper and lower limits, fault
                c.Add(0);                                           // family RTD
                c.Add(10);                                          // type PT100
                c.AddRange(BitConverter.GetBytes((ushort)1000));    // refresh time
                c.Add(0);                                           // calibration byte
                c.AddRange(BitConverter.GetBytes((ushort)PWM_4mA));
                c.AddRange(BitConverter.GetBytes((ushort)PWM_20mA));
                c.Add(0);                                           // current offset
                c.AddRange(BitConverter.GetBytes(1f));              // gain
                c.AddRange(BitConverter.GetBytes(0f));              // offset
                c.AddRange(BitConverter.GetBytes(1f));              // gain 2
                c.AddRange(BitConverter.GetBytes(0f));              // offset 2
                c.AddRange(BitConverter.GetBytes((ushort)2048));    // ADC set point
                c.AddRange(BitConverter.GetBytes(0f));              // cable resistance
                c.AddRange(BitConverter.GetBytes(SerialNumber));
            }
            c.AddRange(Firmware);
            c.AddRange(Hardware);
            c.AddRange(new byte[] { 10, 12, 26 });                  // production date
            if (Model == "THP101") c.Add(1);                        // test result
            c.Add(Checksum(c.ToArray(), c.Count));                  // CHK
            return c.ToArray();
        }

        private static byte[] Text(string text, int size)
        {
            byte[] bytes = new byte[size];
            for (int i = 0; i < size; i++) bytes[i] = i < text.Length ? (byte)text[i] : (byte)0xFF;
            return bytes;
        }

        private static byte[] BigEndian(int value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static byte[] Frame(byte cmd, params byte[] payload)
        {
            byte[] frame = new byte[payload.Length + 4];
            frame[0] = (byte)':';
            frame[1] = cmd;
            frame[2] = (byte)payload.Length;
            payload.CopyTo(frame, 3);
            frame[frame.Length - 1] = Checksum(frame, frame.Length - 1);
            return frame;
        }

        private static byte Checksum(byte[] bytes, int count)
        {
            byte sum = 0;
            for (int i = 0; i < count; i++) sum += bytes[i];
            return sum;
        }
    }
}
