/* Stand-in for UHFReader.dll, the reader module's library, which can't be had here: a reader and tags
   in memory, built as libUHFReader.so. */
#include <string.h>

typedef unsigned char u8;

enum { OK, NOT_CONNECTED, NO_TAG, OUT_OF_RANGE };
#define NEED_CONNECTION if (!connected) return NOT_CONNECTED

/* G2 banks: 0 reserved (EAS bit in word 15), 1 EPC (length in word 1, EPC from word 2), 2 TID, 3 user */
static u8 tags[2][4][32] =
{
    { { 0 }, { 0, 0, 0x20, 0, 0xE2, 0, 0, 0, 0, 0, 0, 1 }, { 0xE2, 0x80, 0x11, 1 } },
    { { 0 }, { 0, 0, 0x20, 0, 0xE2, 0, 0, 0, 0, 0, 0, 2 }, { 0xE2, 0x80, 0x11, 2 } }
};
static u8 tag6B[64] = { 0xE0, 4, 0, 0, 0x12, 0x34, 0x56, 0x78 };
static u8 power, connected, rfPower, scanTime, maxFre, minFre, baudRate;

static int copy(u8 *at, u8 *data, u8 *wdata, int n)
{
    memcpy(wdata ? at : data, wdata ? wdata : at, n);
    return OK;
}

static int accessG2(u8 *epc, u8 eNum, u8 mem, u8 ptr, u8 num, u8 *data, u8 *wdata)
{
    int i;
    NEED_CONNECTION;
    if (mem > 3 || ptr + num > 16) return OUT_OF_RANGE;
    for (i = 0; i < 2; i++)
        if (tags[i][1][2] >> 3 == eNum && !memcmp(tags[i][1] + 4, epc, eNum * 2))
            return copy(tags[i][mem] + ptr * 2, data, wdata, num * 2);
    return NO_TAG;
}

static int access6B(u8 *id, u8 start, u8 num, u8 *data, u8 *wdata)
{
    NEED_CONNECTION;
    if (memcmp(id, tag6B, 8)) return NO_TAG;
    if (start + num > 64) return OUT_OF_RANGE;
    return copy(tag6B + start, data, wdata, num);
}

int ModulePowerOn(void)
{
    power = 1;
    return OK;
}

int ModulePowerOff(void)
{
    power = connected = 0;
    return OK;
}

int ConnectReader(u8 *address, u8 fbaud, u8 COM_TYPE)
{
    connected = power;
    return power ? OK : NOT_CONNECTED;
}

int DisConnectReader(void)
{
    connected = 0;
    return OK;
}

int Inventory_G2(u8 *address, u8 QValue, u8 Session, u8 MaskMem, u8 *MaskAdr, u8 MaskLen, u8 *MaskData, u8 MaskFlag, u8 AdrTID, u8 LenTID, u8 TIDFlag, u8 Target, u8 InAnt, u8 Scantime, u8 FastFlag, u8 *EPCAndID, u8 *Ant, int *Totallen, int *CardNum)
{
    int i, n, len = 0;
    NEED_CONNECTION;
    if (TIDFlag && AdrTID + LenTID > 16) return OUT_OF_RANGE;
    for (i = 0; i < 2; i++)
    {
        n = (TIDFlag ? LenTID : tags[i][1][2] >> 3) * 2;
        EPCAndID[len++] = n;
        memcpy(EPCAndID + len, TIDFlag ? tags[i][2] + AdrTID * 2 : tags[i][1] + 4, n);
        len += n;
    }
    *Ant = 1;
    *Totallen = len;
    *CardNum = 2;
    return OK;
}

int GetReaderInformation(u8 *address, u8 *VersionInfo, u8 *ReaderType, u8 *TrType, u8 *dmaxfre, u8 *dminfre, u8 *powerdBm, u8 *ScanTime, u8 *Ant, u8 *BeepEn, u8 *OutputRep, u8 *CheckAnt)
{
    NEED_CONNECTION;
    VersionInfo[0] = VersionInfo[1] = *ReaderType = *TrType = *Ant = *BeepEn = *OutputRep = *CheckAnt = 1;
    *dmaxfre = maxFre;
    *dminfre = minFre;
    *powerdBm = rfPower;
    *ScanTime = scanTime;
    return OK;
}

int ReadData_G2(u8 *address, u8 *EPC, u8 ENum, u8 Mem, u8 WordPtr, u8 Num, u8 *Password, u8 MaskMem, u8 *MaskAdr, u8 MaskLen, u8 *MaskData, u8 *Data, int *Errorcode)
{
    return accessG2(EPC, ENum, Mem, WordPtr, Num, Data, 0);
}

int WriteData_G2(u8 *address, u8 *EPC, u8 WNum, u8 ENum, u8 Mem, u8 WordPtr, u8 *Writedata, u8 *Password, u8 MaskMem, u8 *MaskAdr, u8 MaskLen, u8 *MaskData, int *Errorcode)
{
    return accessG2(EPC, ENum, Mem, WordPtr, WNum, 0, Writedata);
}

int BlockWrite_G2(u8 *address, u8 *EPC, u8 WNum, u8 ENum, u8 Mem, u8 WordPtr, u8 *Writedata, u8 *Password, u8 MaskMem, u8 *MaskAdr, u8 MaskLen, u8 *MaskData, int *Errorcode)
{
    return accessG2(EPC, ENum, Mem, WordPtr, WNum, 0, Writedata);
}

int SetRfPower(u8 *address, u8 PowerDbm)
{
    NEED_CONNECTION;
    rfPower = PowerDbm;
    return OK;
}

int SetInventoryScanTime(u8 *address, u8 ScanTime)
{
    NEED_CONNECTION;
    scanTime = ScanTime;
    return OK;
}

int SetRegion(u8 *address, u8 dmaxfre, u8 dminfre)
{
    NEED_CONNECTION;
    maxFre = dmaxfre;
    minFre = dminfre;
    return OK;
}

int SetBaudRate(u8 *address, u8 baud)
{
    NEED_CONNECTION;
    baudRate = baud;
    return OK;
}

int InventorySingle_6B(u8 *address, u8 *ant, u8 *ID_6B)
{
    NEED_CONNECTION;
    memcpy(ID_6B, tag6B, 8);
    *ant = 1;
    return OK;
}

int ReadData_6B(u8 *Address, u8 *ID_6B, u8 StartAddress, u8 Num, u8 *Data, int *Errorcode)
{
    return access6B(ID_6B, StartAddress, Num, Data, 0);
}

int WriteData_6B(u8 *Address, u8 *ID_6B, u8 StartAddress, u8 *Writedata, u8 Writedatalen, u8 *writtenbyte, int *Errorcode)
{
    int rc = access6B(ID_6B, StartAddress, Writedatalen, 0, Writedata);
    *writtenbyte = rc ? 0 : Writedatalen;
    return rc;
}

/* the new EPC goes to the first tag */
int WriteEPC_G2(u8 *Address, u8 *Password, u8 *WriteEPC, u8 ENum, int *errorcode)
{
    NEED_CONNECTION;
    if (ENum > 14) return OUT_OF_RANGE;
    tags[0][1][2] = ENum << 3;
    memcpy(tags[0][1] + 4, WriteEPC, ENum * 2);
    return OK;
}

int EASConfigure_G2(u8 *Address, u8 *EPC, u8 ENum, u8 *Password, u8 EAS, u8 MaskMem, u8 *MaskAdr, u8 MaskLen, u8 *MaskData, int *errorcode)
{
    u8 bit[2] = { 0, EAS != 0 };
    return accessG2(EPC, ENum, 0, 15, 1, 0, bit);
}

int EASAlarm_G2(u8 *Address, int *errorcode)
{
    NEED_CONNECTION;
    return tags[0][0][31] || tags[1][0][31] ? OK : NO_TAG;
}

int GetTMP_G2(u8 *Address, u8 *EPC, u8 ENum, u8 WordPtr, u8 WaitTime, u8 *Data, int *errorcode)
{
    return accessG2(EPC, ENum, 3, WordPtr, 1, Data, 0);
}
