/*
 * Binds the native UHFReader.dll entry points so managed code can power the module, connect to a
 * reader, run tag inventories, read and write tag memory, change reader settings, and use the G2,
 * 6B, EAS and temperature calls. Every method returns the native int status. Most of them take the
 * reader address by ref. The byte[] arguments are pinned caller buffers that the native side reads
 * from or fills.
 */
using System.Runtime.InteropServices;


namespace FlashTool
{
    public static class RWDev
    {

        #region Module
        //--------------Module------------------
        [DllImport("UHFReader.dll", EntryPoint = "ModulePowerOn")]
        public static extern int ModulePowerOn();

        [DllImport("UHFReader.dll", EntryPoint = "ModulePowerOff")]
        public static extern int ModulePowerOff();
        #endregion

        #region port
        /// <summary>
        /// Address goes by ref, so the native call can both read and overwrite the caller's byte;
        /// fbaud and COM_TYPE are raw bytes whose encoding is defined by the native library.
        /// </summary>
        [DllImport("UHFReader.dll", EntryPoint = "ConnectReader")]
        public static extern int ConnectReader(ref byte address, byte fbaud, byte COM_TYPE);


        [DllImport("UHFReader.dll", EntryPoint = "DisConnectReader")]
        public static extern int DisConnectReader();
        #endregion


        #region Reader
        //----------------Reader--------------

        [DllImport("UHFReader.dll", EntryPoint = "Inventory_G2")]
        public static extern int Inventory_G2(ref byte address, byte QValue, byte Session, byte MaskMem, byte[] MaskAdr, byte MaskLen, byte[] MaskData, byte MaskFlag,
                                                                          byte AdrTID, byte LenTID, byte TIDFlag, byte Target, byte InAnt, byte Scantime, byte FastFlag, byte[] EPCAndID, ref byte Ant, ref int Totallen, ref int CardNum);

        /// <summary>
        /// VersionInfo must be allocated by the caller at a size the native side fills; every
        /// parameter after it is a ref output written into the caller's variables.
        /// </summary>
        [DllImport("UHFReader.dll", EntryPoint = "GetReaderInformation")]
        public static extern int GetReaderInformation(ref byte address, byte[] VersionInfo, ref byte ReaderType, ref byte TrType, ref byte dmaxfre,
                                                                             ref byte dminfre, ref byte powerdBm, ref byte ScanTime, ref byte Ant, ref byte BeepEn,
                                                                             ref byte OutputRep, ref byte CheckAnt);

        /// <summary>
        /// Data must be sized by the caller for what Num asks for; the int result and Errorcode are
        /// separate outputs, so both need checking.
        /// </summary>
        [DllImport("UHFReader.dll", EntryPoint = "ReadData_G2")]
        public static extern int ReadData_G2(ref byte address, byte[] EPC, byte ENum, byte Mem, byte WordPtr, byte Num, byte[] Password, byte MaskMem,
                                                                            byte[] MaskAdr, byte MaskLen, byte[] MaskData, byte[] Data, ref int Errorcode);

        /// <summary>
        /// Shares its parameter list with BlockWrite_G2, so the two differ only in the native entry
        /// point they call.
        /// </summary>
        [DllImport("UHFReader.dll", EntryPoint = "WriteData_G2")]
        public static extern int WriteData_G2(ref byte address, byte[] EPC, byte WNum, byte ENum, byte Mem, byte WordPtr, byte[] Writedata, byte[] Password, byte MaskMem,
                                                                                  byte[] MaskAdr, byte MaskLen, byte[] MaskData, ref int Errorcode);

        [DllImport("UHFReader.dll", EntryPoint = "BlockWrite_G2")]
        public static extern int BlockWrite_G2(ref byte address, byte[] EPC, byte WNum, byte ENum, byte Mem, byte WordPtr, byte[] Writedata, byte[] Password,
                                                                            byte MaskMem, byte[] MaskAdr, byte MaskLen, byte[] MaskData, ref int Errorcode);

        /// <summary>
        /// PowerDbm is a single byte, which limits the value to 0–255.
        /// </summary>
        [DllImport("UHFReader.dll", EntryPoint = "SetRfPower")]
        public static extern int SetRfPower(ref byte address, byte PowerDbm);

        [DllImport("UHFReader.dll", EntryPoint = "SetInventoryScanTime")]
        public static extern int SetInventoryScanTime(ref byte address, byte ScanTime);

        /// <summary>
        /// Takes the same dmaxfre and dminfre pair that GetReaderInformation reports.
        /// </summary>
        [DllImport("UHFReader.dll", EntryPoint = "SetRegion")]
        public static extern int SetRegion(ref byte address, byte dmaxfre, byte dminfre);

        [DllImport("UHFReader.dll", EntryPoint = "SetBaudRate")]
        public static extern int SetBaudRate(ref byte address, byte baud);

        #endregion


        #region 6B
        /// <summary>
        /// ID_6B is a caller-allocated buffer that the native side fills, and ant comes back
        /// through the ref byte.
        /// </summary>
        [DllImport("UHFReader.dll", EntryPoint = "InventorySingle_6B")]
        public static extern int InventorySingle_6B(ref byte address, ref byte ant, byte[] ID_6B);

        [DllImport("UHFReader.dll", EntryPoint = "ReadData_6B")]
        public static extern int ReadData_6B(ref byte Address, byte[] ID_6B, byte StartAddress, byte Num, byte[] Data, ref int Errorcode);

        /// <summary>
        /// Writedatalen gives how many bytes of Writedata to send; writtenbyte comes back through
        /// ref with the count reported by the native side.
        /// </summary>
        [DllImport("UHFReader.dll", EntryPoint = "WriteData_6B")]
        public static extern int WriteData_6B(ref byte Address, byte[] ID_6B, byte StartAddress, byte[] Writedata, byte Writedatalen, ref byte writtenbyte, ref int Errorcode);
        #endregion

        [DllImport("UHFReader.dll", EntryPoint = "WriteEPC_G2")]
        public static extern int WriteEPC_G2(ref byte Address, byte[] Password, byte[] WriteEPC, byte ENum, ref int errorcode);

        [DllImport("UHFReader.dll", EntryPoint = "EASConfigure_G2")]
        public static extern int EASConfigure_G2(ref byte Address, byte[] EPC, byte ENum, byte[] Password, byte EAS, byte MaskMem, byte[] MaskAdr, byte MaskLen, byte[] MaskData, ref int errorcode);

        /// <summary>
        /// Takes only the address and an error code, with no tag selection arguments.
        /// </summary>
        [DllImport("UHFReader.dll", EntryPoint = "EASAlarm_G2")]
        public static extern int EASAlarm_G2(ref byte Address, ref int errorcode);

        [DllImport("UHFReader.dll", EntryPoint = "GetTMP_G2")]
        public static extern int GetTMP_G2(ref byte Address, byte[] EPC, byte ENum, byte WordPtr, byte WaitTime, byte[] Data, ref int errorcode);
    }
}
