// Stand-in for the PC_VolumeControl wave-out volume helper: the volume (0 to 65535) is kept in memory.
namespace PC_VolumeControl
{
	public static class VolumeControl
	{
		private static int volume = 65535;

		public static int GetVolume()
		{
			return volume;
		}

		public static void SetVolume(int value)
		{
			volume = value;
		}
	}
}
