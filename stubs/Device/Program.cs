// Device stand-in: a stand-in for the heating-loop controller, which can't be had here. It answers
// Modbus RTU (functions 3, 16 and 20) at one address on one end of a socat pty pair, holding the
// device's memory as the program reads and writes it: settings blocks with change time and CRC-32,
// clock, current values, hourly archive, and a boot loader with its page buffer and flash.
// Usage: mono DeviceStub.exe TTY [ADDRESS] [--flash FILE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DeviceStub
{
    class Program
    {
        const string AppVersion = "TTR-01D (01)    01.05 2015-06-01";
        const string LoaderVersion = "TTR-01D (00)    01.04 2015-03-27";
        const uint JumpCommand = 0x08002000;
        const int RingStart = 0x1000, RingEnd = 0x8000, RecSize = 32;

        // Register blocks: first register, length in bytes, whether a write renews time and CRC.
        static readonly int[,] AppBlocks = {
            { 0, 32, 0 }, { 256, 64, 1 }, { 512, 16, 1 }, { 1024, 32, 1 }, { 1280, 16, 1 },
            { 1536, 64, 1 }, { 1792, 32, 1 }, { 5888, 32, 1 }, { 0xC00, 8, 0 }, { 0xE00, 34, 0 }, { 0xF00, 20, 0 } };
        static readonly int[,] LoaderBlocks = { { 0, 32, 0 }, { 0x1000, 1024, 0 }, { 0x2001, 2, 0 }, { 0x2002, 2, 0 } };

        readonly byte address;
        readonly Stream input, output;
        readonly string flashFile;
        readonly byte[] mem = new byte[0x2100 * 2];      // register r: bytes 2r, 2r+1
        readonly byte[] ring = new byte[RingEnd];        // file 1: record number = byte address
        readonly byte[] flash = new byte[0x10000];
        int flashLength;
        uint newest;                                      // address of the newest record
        DateTime newestHour;
        bool loader;
        TimeSpan clockOffset = new TimeSpan(-1, -2, -13, 0);
        int reads;

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: DeviceStub.exe TTY [ADDRESS] [--flash FILE]");
                return 2;
            }
            byte addr = 247;
            string flashFile = null;
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--flash") flashFile = args[++i];
                else addr = byte.Parse(args[i]);
            }
            // Two streams: one FileStream that both reads and writes a terminal sends what it read
            // back out with what it writes.
            using (FileStream input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                new Program(input, output, addr, flashFile).Run();
            }
            return 0;
        }

        Program(Stream input, Stream output, byte address, string flashFile)
        {
            this.input = input;
            this.output = output;
            this.address = address;
            this.flashFile = flashFile;
            InitSettings();
            InitArchive();
        }

        DateTime Now { get { return DateTime.Now + clockOffset; } }

        #region Memory
        void InitSettings()
        {
            Encoding cp1251 = Encoding.GetEncoding(1251);
            byte[] b = Encoding.ASCII.GetBytes(AppVersion);
            Array.Copy(b, 0, mem, 0, b.Length);

            int p = 256 * 2;                              // identification
            Encoding.ASCII.GetBytes("123456").CopyTo(mem, p + 2);
            cp1251.GetBytes("Котельная №1").CopyTo(mem, p + 8);
            Stamp(256, 64);

            p = 512 * 2;                                  // link: address, speed code 0 (115200)
            mem[p] = address;
            Stamp(512, 16);

            p = 1024 * 2;                                 // valve loop: НОРМ, СО
            mem[p] = 2; mem[p + 1] = 0; mem[p + 2] = 25;
            SetI16(p + 4, 6000); SetI16(p + 6, 1200); SetI16(p + 8, 10);
            SetI16(p + 10, 0); SetI16(p + 12, -640); SetI16(p + 14, 0);
            SetI16(p + 16, 12800); SetI16(p + 18, 20480); SetI16(p + 20, 0);
            Stamp(1024, 32);

            p = 1280 * 2;                                 // pumps: ВКЛ, Н1, АВР НЕТ, Д3 0, Д4 1
            mem[p] = 1; mem[p + 1] = 1; mem[p + 2] = 0; mem[p + 3] = 0; mem[p + 4] = 1;
            Stamp(1280, 16);

            p = 1536 * 2;                                 // week program: minute, hour per mode
            byte[] hours = { 6, 9, 17, 23 };
            for (int day = 0; day < 7; day++)
                for (int mode = 0; mode < 4; mode++)
                {
                    mem[p + day * 8 + mode * 2] = 0;
                    mem[p + day * 8 + mode * 2 + 1] = (day < 5) ? hours[mode] : (byte)24;
                }
            Stamp(1536, 64);

            int[] tnv = { -30, -20, -10, 0, 10, 20 };
            int[] tGraph = { 95, 85, 70, 55, 40, 30 };
            int[] tLimit = { 70, 65, 55, 45, 35, 30 };
            for (int i = 0; i < 6; i++)
            {
                SetI16(1792 * 2 + 4 * i, tnv[i] * 128); SetI16(1792 * 2 + 4 * i + 2, tGraph[i] * 128);
                SetI16(5888 * 2 + 4 * i, tnv[i] * 128); SetI16(5888 * 2 + 4 * i + 2, tLimit[i] * 128);
            }
            Stamp(1792, 32);
            Stamp(5888, 32);
        }

        void SetI16(int offset, int value)
        {
            mem[offset] = (byte)value;
            mem[offset + 1] = (byte)(value >> 8);
        }

        static void SetU32(byte[] buf, int offset, uint value)
        {
            for (int i = 0; i < 4; i++) buf[offset + i] = (byte)(value >> (8 * i));
        }

        /// <summary>
        /// A block's change time (at length - 8) and CRC (at length - 4), as the device keeps them.
        /// </summary>
        void Stamp(int reg, int len)
        {
            int p = reg * 2;
            SetU32(mem, p + len - 8, Pack(Now));
            SetU32(mem, p + len - 4, Crc32(mem, p, len - 4));
        }

        static uint Pack(DateTime t)
        {
            return ((uint)(t.Year - 2000) << 26) | ((uint)t.Month << 22) | ((uint)t.Day << 17)
                | ((uint)t.Hour << 12) | ((uint)t.Minute << 6) | (uint)t.Second;
        }
        #endregion

        #region Current values and archive
        void UpdateCurrent()
        {
            DateTime t = Now;
            int p = 0xE00 * 2;
            mem[p] = (byte)(t.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)t.DayOfWeek);
            mem[p + 1] = 1;
            mem[p + 2] = (byte)t.Second; mem[p + 3] = (byte)t.Minute; mem[p + 4] = (byte)t.Hour;
            mem[p + 5] = (byte)t.Day; mem[p + 6] = (byte)t.Month; mem[p + 7] = (byte)(t.Year - 2000);
            int n = reads++ % 20;
            SetI16(p + 16, (48 * 128) + n * 32);          // tуп
            SetI16(p + 18, (-5 * 128) + n * 16);          // tнв
            SetI16(p + 20, (45 * 128) + n * 24);          // tкн
            SetI16(p + 22, -8192);                        // tав: no sensor
            SetI16(p + 32, (55 * 128) - n * 16);          // tзд
        }

        /// <summary>
        /// A day and a half of hourly records ending at the device's hour, three hours missing (the
        /// device was off), written into the ring so that the older ones wrap round its end.
        /// </summary>
        void InitArchive()
        {
            DateTime hour = Hour(Now);
            newest = RingEnd - 10 * RecSize;
            for (int i = 35; i >= 0; i--)
            {
                if (i >= 14 && i <= 16) continue;
                AddRecord(hour.AddHours(-i), i);
            }
        }

        static DateTime Hour(DateTime t)
        {
            return new DateTime(t.Year, t.Month, t.Day, t.Hour, 0, 0);
        }

        void AddRecord(DateTime hour, int n)
        {
            if (newestHour != default(DateTime))
                newest = (newest + RecSize >= RingEnd) ? RingStart : newest + RecSize;
            newestHour = hour;
            byte[] r = new byte[RecSize];
            uint weekday = (uint)(hour.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)hour.DayOfWeek);
            SetU32(r, 0, Pack(hour) | weekday);
            r[4] = 0x02 | (1 << 3);                       // СО: Норм; pumps H1
            r[5] = (byte)(0x41 | (n % 3 == 0 ? 0x04 : 0)); // Д1 (Д3 every third hour); Н1
            int[] t = { 55 * 128 - n * 16, 48 * 128 + n * 8, -5 * 128 + n * 40, 45 * 128 + n * 12,
                        (n % 5 == 0) ? -8192 : 60 * 128 + n * 4 };
            for (int i = 0; i < 5; i++) { r[6 + 2 * i] = (byte)t[i]; r[7 + 2 * i] = (byte)(t[i] >> 8); }
            r[18] = (byte)((n == 35) ? 0x01 : (n % 7 == 0 ? 0x04 : 0));
            SetU32(r, 28, Crc32(r, 0, 28));
            Array.Copy(r, 0, ring, newest, RecSize);
        }

        /// <summary>
        /// The device logs each hour as its clock reaches it.
        /// </summary>
        void UpdateArchive()
        {
            DateTime hour = Hour(Now);
            if (hour != newestHour) AddRecord(hour, 0);
            int p = 0xF00 * 2;
            SetU32(mem, p, newest);
            SetU32(mem, p + 16, Crc32(mem, p, 16));
        }
        #endregion

        #region Modbus
        void Run()
        {
            while (true)
            {
                // Frames here are cut by the length that each function code implies. Modbus RTU
                // instead ends a frame with a silence of at least 3.5 character times. A function
                // other than 3, 16 or 20 is taken as just two more bytes.
                List<byte> f = new List<byte>();
                if (!Read(f, 2)) return;
                int more;
                switch (f[1])
                {
                    case 3: more = 6; break;
                    case 16: if (!Read(f, 5)) return; more = f[6] + 2; break;
                    case 20: if (!Read(f, 1)) return; more = f[2] + 2; break;
                    default: more = 2; break;
                }
                if (!Read(f, more)) return;
                byte[] frame = f.ToArray();
                // Only this program's own address gets an answer. A frame for address 0 is dropped
                // like any other, whereas in Modbus 0 is a broadcast that every device carries out
                // without answering.
                if (frame[0] != address || Crc16(frame, frame.Length) != 0) continue;

                List<byte> answer = new List<byte> { address, frame[1] };
                byte error = Answer(frame, answer);
                if (error != 0) answer = new List<byte> { address, (byte)(frame[1] | 0x80), error };
                ushort crc = Crc16(answer.ToArray(), answer.Count);
                answer.Add((byte)crc);
                answer.Add((byte)(crc >> 8));
                output.Write(answer.ToArray(), 0, answer.Count);
                output.Flush();
            }
        }

        bool Read(List<byte> f, int count)
        {
            for (int i = 0; i < count; i++)
            {
                int b = input.ReadByte();
                if (b < 0) return false;
                f.Add((byte)b);
            }
            return true;
        }

        /// <summary>
        /// Fills the answer after address and function; returns the exception code, or 0.
        /// </summary>
        byte Answer(byte[] frame, List<byte> answer)
        {
            int reg = (frame[2] << 8) | frame[3];
            int count = (frame[4] << 8) | frame[5];
            switch (frame[1])
            {
                case 3:
                    {
                        // Modbus allows 1 to 125 registers here and gives exception 3 outside that
                        // range. This check only asks that the range lie in one block, so a count
                        // of 0 inside a block gets an empty answer.
                        if (!Holds(reg, count * 2)) return 2;
                        if (reg == 0xE00) UpdateCurrent();
                        if (reg == 0xF00) UpdateArchive();
                        answer.Add((byte)(count * 2));
                        if (reg == 0)
                        {
                            byte[] v = Encoding.ASCII.GetBytes(loader ? LoaderVersion : AppVersion);
                            answer.AddRange(v);
                        }
                        else for (int i = 0; i < count * 2; i++) answer.Add(mem[reg * 2 + i]);
                        return 0;
                    }
                case 16:
                    {
                        // Modbus gives exception 3 when the byte count differs from twice the
                        // register count. Here that mismatch gives exception 2.
                        if (!Holds(reg, count * 2) || frame[6] != count * 2) return 2;
                        byte error = Write(reg, count, frame);
                        if (error != 0) return error;
                        for (int i = 2; i < 6; i++) answer.Add(frame[i]);
                        return 0;
                    }
                case 20:
                    {
                        if (loader) return 2;
                        List<byte> data = new List<byte>();
                        for (int q = 3; q < 3 + frame[2]; q += 7)
                        {
                            int file = (frame[q + 1] << 8) | frame[q + 2];
                            int rec = (frame[q + 3] << 8) | frame[q + 4];
                            int len = ((frame[q + 5] << 8) | frame[q + 6]) * 2;
                            if (frame[q] != 6 || file != 1 || rec < RingStart || rec + len > RingEnd) return 2;
                            data.Add((byte)(len + 1));
                            data.Add(6);
                            for (int i = 0; i < len; i++) data.Add(ring[rec + i]);
                        }
                        answer.Add((byte)data.Count);
                        answer.AddRange(data);
                        return 0;
                    }
            }
            return 1;
        }

        bool Holds(int reg, int len)
        {
            int[,] blocks = loader ? LoaderBlocks : AppBlocks;
            for (int i = 0; i < blocks.GetLength(0); i++)
                if (reg >= blocks[i, 0] && reg * 2 + len <= blocks[i, 0] * 2 + blocks[i, 1]) return true;
            return false;
        }

        byte Write(int reg, int count, byte[] frame)
        {
            int len = count * 2;
            if (reg == 0)
            {
                uint cmd = (uint)((frame[7] << 24) | (frame[8] << 16) | (frame[9] << 8) | frame[10]);
                if (len != 4 || cmd != JumpCommand) return 3;
                loader = !loader;
                return 0;
            }
            if (loader && (reg == 0x2001 || reg == 0x2002))
            {
                int page = (frame[7] << 8) | frame[8];
                if (page % 1024 != 0 || page + 1024 > flash.Length) return 3;
                if (reg == 0x2001)
                {
                    Array.Copy(mem, 0x1000 * 2, flash, page, 1024);
                    flashLength = Math.Max(flashLength, page + 1024);
                    if (flashFile != null)
                    {
                        byte[] image = new byte[flashLength];
                        Array.Copy(flash, image, flashLength);
                        File.WriteAllBytes(flashFile, image);
                    }
                }
                else Array.Copy(flash, page, mem, 0x1000 * 2, 1024);
                return 0;
            }
            if (reg == 0xC00)
            {
                DateTime t = new DateTime(2000 + frame[14], frame[13], frame[12], frame[11], frame[10], frame[9]);
                clockOffset = t - DateTime.Now;
                return 0;
            }
            Array.Copy(frame, 7, mem, reg * 2, len);
            int[,] blocks = AppBlocks;
            for (int i = 0; i < blocks.GetLength(0); i++)
                if (blocks[i, 2] == 1 && reg >= blocks[i, 0] && reg * 2 < blocks[i, 0] * 2 + blocks[i, 1])
                    Stamp(blocks[i, 0], blocks[i, 1]);
            return 0;
        }
        #endregion

        #region CRC
        /// <summary>
        /// Modbus RTU CRC-16 (reflected 0xA001, start 0xFFFF); a frame with its CRC gives 0.
        /// </summary>
        static ushort Crc16(byte[] buf, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= buf[i];
                for (int b = 0; b < 8; b++) crc = (ushort)(((crc & 1) != 0) ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        /// <summary>
        /// The device's CRC-32: polynomial 0x04C11DB7, start 0xFFFFFFFF, little-endian words.
        /// </summary>
        static uint Crc32(byte[] buf, int offset, int len)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + len; i += 4)
            {
                crc ^= (uint)(buf[i] | (buf[i + 1] << 8) | (buf[i + 2] << 16) | (buf[i + 3] << 24));
                for (int b = 0; b < 32; b++) crc = ((crc & 0x80000000) != 0) ? (crc << 1) ^ 0x04C11DB7 : crc << 1;
            }
            return crc;
        }
        #endregion
    }
}
