/*
 * Builds Modbus request frames in a reusable 256-byte buffer and records how many bytes to send
 * and how many reply bytes to expect. Every SetBuffer method starts at index 0 with the device
 * address and the Function byte, then writes 16-bit fields high byte first and, for writes, the
 * payload. BytesToSend counts only the bytes written here, while BytesToRead also counts two
 * trailing bytes after the reply data. No method checks that Function matches the layout it
 * builds.
 */
namespace TTR01D_U01
{
  public class ModbusAsk
  {
    public bool NotError { get; set; }

    private int _SerialAddr;
    public int SerialAddr 
    {
      get { return _SerialAddr; }
      set {
            // Only the top is bounded: 300 becomes 255, while a negative value is kept and a frame
            // later stores just its low byte.
            if(value > 255 ) { value = 255; }
            _SerialAddr = value;
          }
    }

    private ModbusFunction _Function;
    public ModbusFunction Function
    {
      get { return _Function; }
      set { _Function = value; }
    }

    public int BytesToSend { get; set; }
    public int BytesToRead { get; set; }

    /// <summary>
    /// буфер запроса
    /// </summary>
    private byte[] _buff_request = new byte[256];
    /// <summary>
    /// Same array on every call; only its first BytesToSend bytes belong to the latest request.
    /// </summary>
    public byte[] Buff_Request { get { return _buff_request; } }

    /// <summary>
    /// буфер ответа
    /// </summary>
    private byte[] _buff_answer = new byte[256];
    public byte[] Buff_Answer { get { return _buff_answer; } }

    public ModbusRequests Tag { get; set; }

    /// <summary>
    /// идентификатор запроса
    /// </summary>
    public uint RequestTag { get; set; }

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="serialAddr"></param>
    /// <param name="function"></param>
    /// <param name="requestTag"></param>
    public ModbusAsk(int serialAddr, ModbusFunction function, uint requestTag)
    {
      // Set through the property so the 255 bound applies here too.
      SerialAddr = serialAddr;
      Function = function;
      RequestTag = requestTag;
    }

    public void SetBuffer_Read(uint strt_addr, uint n_regs)
    {
      int p = 0;
      _buff_request[p++] = (byte)SerialAddr;
      _buff_request[p++] = (byte)Function;
      // Example: start 0x0100 with 3 registers writes 01 00 00 03, giving BytesToSend 6 and
      // BytesToRead 3*2+5 = 11.
      _buff_request[p++] = (byte)((strt_addr >> 8));
      _buff_request[p++] = (byte)((strt_addr));
      _buff_request[p++] = (byte)((n_regs   >> 8));
      _buff_request[p++] = (byte)((n_regs));
      BytesToSend = p; 
      BytesToRead = (int)(n_regs * 2 + 5);
    }

    public void SetBuffer_WriteRegisters(uint strt_addr, uint n_regs, byte[] bytes)
    {
      int p = 0;
      _buff_request[p++] = (byte)SerialAddr;
      _buff_request[p++] = (byte)Function;
      _buff_request[p++] = (byte)((strt_addr >> 8));
      _buff_request[p++] = (byte)((strt_addr));
      _buff_request[p++] = (byte)((n_regs >> 8));
      _buff_request[p++] = (byte)((n_regs));
      // The byte count is two per register, cast to one byte, so it matches n_regs only up to 127;
      // bytes needs at least n_regs*2 entries.
      _buff_request[p++] = (byte)(n_regs * 2);
      for(int i = 0; i < n_regs * 2; i++)
      {
        _buff_request[p] = bytes[i];
        p++;
      }
      BytesToSend = p;
      BytesToRead = 8;
    }

    //Функция 20 (14 шестн.) - Чтение файла
    public void SetBuffer_ReadRecord(uint fileNumber, uint recNumber, uint recLength)
    {
      int q = 0;
      _buff_request[q++] = (byte)SerialAddr;
      _buff_request[q++] = (byte)Function;
      _buff_request[q++] = 7;
      _buff_request[q++] = 6;
      _buff_request[q++] = (byte)(fileNumber >> 8);
      _buff_request[q++] = (byte)fileNumber;
      _buff_request[q++] = (byte)(recNumber >> 8);
      _buff_request[q++] = (byte)recNumber;
      _buff_request[q++] = (byte)(recLength >> 8);
      _buff_request[q++] = (byte)recLength;
      BytesToSend = q;
      // Example: recLength 4 expects 4*2+7 = 15 bytes.
      BytesToRead = (int)recLength * 2 + 7;
    }

    public void SetBuffer_ReadWriteRegisters(int addr_r, int nreg_r, int addr_w, int nreg_w, byte[] bytes)
    {
      int q = 0;
      _buff_request[q++] = (byte)SerialAddr;
      _buff_request[q++] = (byte)Function;
      _buff_request[q++] = (byte)((addr_r >> 8));
      _buff_request[q++] = (byte)((addr_r));
      _buff_request[q++] = (byte)((nreg_r >> 8));
      _buff_request[q++] = (byte)((nreg_r));
      _buff_request[q++] = (byte)((addr_w >> 8));
      _buff_request[q++] = (byte)((addr_w));
      _buff_request[q++] = (byte)((nreg_w >> 8));
      _buff_request[q++] = (byte)((nreg_w));
      _buff_request[q++] = (byte)(nreg_w * 2);
      for( int i = 0; i < nreg_w * 2; i++)
      {
        _buff_request[q] = bytes[i];
        q++;
      }
      BytesToSend = q;
      BytesToRead = nreg_r * 2 + 5;
    }

    /// <summary>
    /// The loop follows rns, so fns and nbs must be at least as long; nbs holds byte lengths, which
    /// are halved into register counts in the frame.
    /// </summary>
    public void SetBuffer_ReadRecords(uint[] fns, uint[] rns, uint[] nbs)
    {
      int q = 0;
      _buff_request[q++] = (byte)SerialAddr;
      _buff_request[q++] = (byte)Function;
      int byteCount = 0;
      // Leaves index 2 for the total sub-request length, which is written after the loop.
      q++;
      for (int i = 0; i < rns.Length; i++)
      {
        _buff_request[q++] = 6;
        _buff_request[q++] = (byte)(fns[i] >> 8);
        _buff_request[q++] = (byte)fns[i];
        _buff_request[q++] = (byte)(rns[i] >> 8);
        _buff_request[q++] = (byte)rns[i];
        _buff_request[q++] = (byte)(nbs[i] / 2 >> 8);
        _buff_request[q++] = (byte)(nbs[i] / 2);
        byteCount += 7;
      }
      _buff_request[2] = (byte)byteCount;

      BytesToSend = q;
      // Three header bytes, two per record, two trailing bytes, plus the record bytes: two 8-byte
      // records give 3+4+2+16 = 25.
      BytesToRead = 3 + rns.Length * 2 + 2;
      for(int i = 0; i < rns.Length; i++)
      {
        BytesToRead += (int)nbs[i];
      }
    }
  }
}
