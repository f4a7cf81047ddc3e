// Stand-in for NModbus (namespaces Modbus, Modbus.Device, Modbus.Data, Modbus.IO), which no package registry
// serves: a Modbus RTU master on a SerialPort with only what MBTRANS.xaml.cs calls, function 03 (read holding
// registers) and function 16 (write multiple registers), as real frames with CRC-16.
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using Modbus.Data;
using Modbus.IO;

namespace Modbus
{
    /// <summary>The slave answered with a Modbus exception code.</summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte function, byte code) : base("Modbus slave exception " + code + " to function " + function) { }
    }
}

namespace Modbus.Data
{
    public static class ModbusCrc
    {
        /// <summary>CRC-16/MODBUS (polynomial 0xA001 reflected, initial 0xFFFF) of count bytes.</summary>
        public static ushort Calculate(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}

namespace Modbus.IO
{
    public class ModbusSerialTransport
    {
        private readonly SerialPort port;

        internal ModbusSerialTransport(SerialPort port)
        {
            this.port = port;
            Retries = 3;
            WaitToRetryMilliseconds = 250;
            ReadTimeout = port.ReadTimeout;
            WriteTimeout = port.WriteTimeout;
        }

        public int Retries { get; set; }
        public int WaitToRetryMilliseconds { get; set; }
        public int ReadTimeout { get { return port.ReadTimeout; } set { port.ReadTimeout = value; } }
        public int WriteTimeout { get { return port.WriteTimeout; } set { port.WriteTimeout = value; } }

        /// <summary>Sends the request (CRC appended) and returns the reply without its CRC; retries on failure.</summary>
        internal byte[] Exchange(byte[] request, Func<byte[], int> replyLength)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    byte[] frame = new byte[request.Length + 2];
                    Array.Copy(request, frame, request.Length);
                    ushort crc = ModbusCrc.Calculate(request, request.Length);
                    frame[request.Length] = (byte)crc;
                    frame[request.Length + 1] = (byte)(crc >> 8);
                    port.DiscardInBuffer();
                    port.Write(frame, 0, frame.Length);

                    byte[] reply = new byte[256];
                    ReadExactly(reply, 0, 3);
                    if (reply[0] != request[0])
                        throw new IOException("Modbus reply from slave " + reply[0] + " to a request for slave " + request[0]);
                    int length = (reply[1] & 0x80) != 0 ? 3 : replyLength(reply);
                    ReadExactly(reply, 3, length + 2 - 3);
                    ushort received = (ushort)(reply[length] | (reply[length + 1] << 8));
                    if (received != ModbusCrc.Calculate(reply, length))
                        throw new IOException("Modbus reply with a bad CRC");
                    if ((reply[1] & 0x80) != 0)
                        throw new SlaveException(request[1], reply[2]);
                    if (reply[1] != request[1])
                        throw new IOException("Modbus reply to function " + reply[1] + " for a request of function " + request[1]);
                    byte[] pdu = new byte[length];
                    Array.Copy(reply, pdu, length);
                    return pdu;
                }
                catch (Exception e)
                {
                    if (attempt >= Retries || !(e is TimeoutException || e is IOException)) throw;
                    Thread.Sleep(WaitToRetryMilliseconds);
                }
            }
        }

        private void ReadExactly(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = port.Read(buffer, offset, count);
                if (n <= 0) throw new TimeoutException("The Modbus slave did not answer in time");
                offset += n;
                count -= n;
            }
        }
    }
}

namespace Modbus.Device
{
    public interface IModbusSerialMaster
    {
        ModbusSerialTransport Transport { get; }
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
    }

    public class ModbusSerialMaster : IModbusSerialMaster
    {
        private ModbusSerialMaster(SerialPort port)
        {
            Transport = new ModbusSerialTransport(port);
        }

        public ModbusSerialTransport Transport { get; private set; }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster(serialPort);
        }

        /// <summary>
        /// Nothing checks numberOfPoints here, so 0 or more than 125 registers is sent as given.
        /// NModbus throws ArgumentException for these before sending.
        /// </summary>
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] request = { slaveAddress, 3, (byte)(startAddress >> 8), (byte)startAddress, (byte)(numberOfPoints >> 8), (byte)numberOfPoints };
            byte[] pdu = Transport.Exchange(request, reply => 3 + reply[2]);
            if (pdu[2] != numberOfPoints * 2)
                throw new IOException("Modbus reply with " + pdu[2] + " bytes for " + numberOfPoints + " registers");
            ushort[] registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)((pdu[3 + 2 * i] << 8) | pdu[4 + 2 * i]);
            return registers;
        }

        /// <summary>
        /// This stub has no argument check. A null data array throws NullReferenceException when it
        /// is read, and more than 123 registers is sent as given, while NModbus throws
        /// ArgumentNullException or ArgumentException first.
        /// </summary>
        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] request = new byte[7 + 2 * data.Length];
            request[0] = slaveAddress;
            request[1] = 16;
            request[2] = (byte)(startAddress >> 8);
            request[3] = (byte)startAddress;
            request[4] = (byte)(data.Length >> 8);
            request[5] = (byte)data.Length;
            request[6] = (byte)(2 * data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                request[7 + 2 * i] = (byte)(data[i] >> 8);
                request[8 + 2 * i] = (byte)data[i];
            }
            Transport.Exchange(request, reply => 6);
        }
    }
}
