// Stand-in for the CoreAudioApi managed wrapper of the Windows Core Audio API: one render endpoint whose master volume and mute are kept in memory.
namespace CoreAudioApi
{
	public enum EDataFlow { eRender }
	public enum ERole { eMultimedia }

	public delegate void AudioEndpointVolumeNotificationDelegate(AudioVolumeNotificationData data);

	public class AudioVolumeNotificationData
	{
		public AudioVolumeNotificationData(float masterVolume)
		{
			MasterVolume = masterVolume;
		}

		public float MasterVolume { get; }
	}

	public class MMDeviceEnumerator
	{
		private static MMDevice defaultDevice = new MMDevice();

		public MMDevice GetDefaultAudioEndpoint(EDataFlow dataFlow, ERole role)
		{
			// Returns one shared device on every call; the real wrapper builds a new MMDevice for
			// the Windows endpoint each time.
			return defaultDevice;
		}
	}

	public class MMDevice
	{
		public AudioEndpointVolume AudioEndpointVolume { get; } = new AudioEndpointVolume();
	}

	public class AudioEndpointVolume
	{
		private float level = 1f;
		private bool mute;

		public event AudioEndpointVolumeNotificationDelegate OnVolumeNotification;

		public float MasterVolumeLevelScalar
		{
			get { return level; }
			set
			{
				level = value;
				OnVolumeNotification?.Invoke(new AudioVolumeNotificationData(level));
			}
		}

		public bool Mute
		{
			get { return mute; }
			set
			{
				mute = value;
				OnVolumeNotification?.Invoke(new AudioVolumeNotificationData(level));
			}
		}
	}
}
