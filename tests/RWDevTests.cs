/*
 * Runs xUnit facts against RWDev's static reader calls, most of them starting from a shared helper
 * that powers on, connects and runs a G2 inventory into the instance fields. The EPC and word
 * count taken from that inventory are passed back to address the tag, and assertions compare
 * return codes with zero or read-back bytes with written ones.
 */
using System;
using System.Linq;
using Xunit;
using static FlashTool.RWDev;
using static Xunit.Assert;

namespace FlashTool
{
    public class RWDevTests
    {
        byte address, ant, words, written;
        int errorcode, total, count;
        byte[] epc, data = new byte[4], buffer = new byte[99];

        void ConnectAndInventory()
        {
            ModulePowerOn();
            ConnectReader(ref address, 5, 0);
            Inventory_G2(ref address, 4, 0, 0, null, 0, null, 0, 0, 0, 0, 0, 1, 10, 0, buffer, ref ant, ref total, ref count);
            // The inventory buffer starts with a length byte followed by that many EPC bytes; with
            // buffer[0] = 12, epc holds bytes 1 to 12 and words becomes 6.
            epc = buffer.Skip(1).Take(buffer[0]).ToArray();
            words = (byte)(buffer[0] / 2);
        }

        [Fact]
        public void PowerAndPort()
        {
            ModulePowerOff();
            // Powering off first means this connect is expected to fail; after DisConnectReader,
            // SetRfPower is expected to fail as well.
            NotEqual(0, ConnectReader(ref address, 5, 0));
            ModulePowerOn();
            Equal(0, ConnectReader(ref address, 5, 0));
            DisConnectReader();
            NotEqual(0, SetRfPower(ref address, 20));
        }

        [Fact]
        public void Settings()
        {
            ConnectAndInventory();
            SetRfPower(ref address, 20);
            SetInventoryScanTime(ref address, 30);
            SetRegion(ref address, 40, 5);
            // Only the four data slots are checked; the other outputs all land in ant and
            // overwrite one another.
            GetReaderInformation(ref address, buffer, ref ant, ref ant, ref data[0], ref data[1], ref data[2], ref data[3], ref ant, ref ant, ref ant, ref ant);
            Equal(new byte[] { 40, 5, 20, 30 }, data);
        }

        [Fact]
        public void InventoryG2()
        {
            ConnectAndInventory();
            Equal(2, count);
            WriteEPC_G2(ref address, null, new byte[] { 0x30, 0x08 }, 1, ref errorcode);
            ConnectAndInventory();
            // BitConverter.ToString gives hyphenated hex, so this looks for a length byte of 2
            // followed by the written bytes 30 08.
            Contains("02-30-08", BitConverter.ToString(buffer, 0, total));
        }

        [Fact]
        public void MemoryG2()
        {
            ConnectAndInventory();
            WriteData_G2(ref address, epc, 1, words, 3, 0, new byte[] { 1, 2 }, null, 0, null, 0, null, ref errorcode);
            BlockWrite_G2(ref address, epc, 1, words, 3, 1, new byte[] { 3, 4 }, null, 0, null, 0, null, ref errorcode);
            ReadData_G2(ref address, epc, words, 3, 0, 2, null, 0, null, 0, null, data, ref errorcode);
            Equal(new byte[] { 1, 2, 3, 4 }, data);
            // Bumping the first EPC byte makes the same read name an EPC that no longer matches,
            // so a nonzero return is expected.
            epc[0]++;
            NotEqual(0, ReadData_G2(ref address, epc, words, 3, 0, 2, null, 0, null, 0, null, data, ref errorcode));
        }

        [Fact]
        public void Eas()
        {
            ConnectAndInventory();
            EASConfigure_G2(ref address, epc, words, null, 1, 0, null, 0, null, ref errorcode);
            Equal(0, EASAlarm_G2(ref address, ref errorcode));
            EASConfigure_G2(ref address, epc, words, null, 0, 0, null, 0, null, ref errorcode);
            NotEqual(0, EASAlarm_G2(ref address, ref errorcode));
        }

        [Fact]
        public void Temperature()
        {
            ConnectAndInventory();
            WriteData_G2(ref address, epc, 1, words, 3, 5, new byte[] { 0, 25 }, null, 0, null, 0, null, ref errorcode);
            GetTMP_G2(ref address, epc, words, 5, 10, data, ref errorcode);
            // The word written as 0, 25 at address 5 is read back, and only its second byte is
            // checked.
            Equal(25, data[1]);
        }

        [Fact]
        public void Tag6B()
        {
            ConnectAndInventory();
            // The 6B inventory overwrites buffer, whose contents then identify the tag for the
            // write and read at address 20.
            InventorySingle_6B(ref address, ref ant, buffer);
            WriteData_6B(ref address, buffer, 20, new byte[] { 7, 9, 3, 1 }, 4, ref written, ref errorcode);
            ReadData_6B(ref address, buffer, 20, 4, data, ref errorcode);
            Equal(new byte[] { 7, 9, 3, 1 }, data);
        }
    }
}
