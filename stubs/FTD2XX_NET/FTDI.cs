// Stand-in for the FTDI D2XX managed driver wrapper: no USB device is ever found, so every call reports a not-OK status.
namespace FTD2XX_NET
{
	public class FTDI
	{
		public enum FT_STATUS { FT_OK, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED }

		public FT_STATUS OpenBySerialNumber(string serialNumber)
		{
			return FT_STATUS.FT_DEVICE_NOT_FOUND;
		}

		public FT_STATUS Close()
		{
			return FT_STATUS.FT_DEVICE_NOT_OPENED;
		}

		public FT_STATUS SetBaudRate(uint baudRate)
		{
			return FT_STATUS.FT_DEVICE_NOT_OPENED;
		}

		public FT_STATUS SetFlowControl(ushort flowControl, byte xon, byte xoff)
		{
			return FT_STATUS.FT_DEVICE_NOT_OPENED;
		}

		public FT_STATUS SetDataCharacteristics(byte dataBits, byte stopBits, byte parity)
		{
			return FT_STATUS.FT_DEVICE_NOT_OPENED;
		}

		public FT_STATUS SetTimeouts(uint readTimeout, uint writeTimeout)
		{
			return FT_STATUS.FT_DEVICE_NOT_OPENED;
		}

		public FT_STATUS GetRxBytesAvailable(ref uint bytesAvailable)
		{
			bytesAvailable = 0;
			return FT_STATUS.FT_DEVICE_NOT_OPENED;
		}

		public FT_STATUS Read(out string data, uint bytesToRead, ref uint bytesRead)
		{
			data = "";
			bytesRead = 0;
			return FT_STATUS.FT_DEVICE_NOT_OPENED;
		}

		public FT_STATUS Write(byte[] data, int bytesToWrite, ref uint bytesWritten)
		{
			bytesWritten = 0;
			return FT_STATUS.FT_DEVICE_NOT_OPENED;
		}
	}
}
