// Stand-in for the CoreAudioApi wrapper the programs were written against: the same names, handing
// on to NAudio.Wasapi (namespace NAudio.CoreAudioApi), which does the work on Windows.
namespace CoreAudioApi
{
    public enum EDataFlow
    {
        eRender = NAudio.CoreAudioApi.DataFlow.Render
    }

    public enum ERole
    {
        eMultimedia = NAudio.CoreAudioApi.Role.Multimedia
    }

    public class MMDeviceEnumerator
    {
        private readonly NAudio.CoreAudioApi.MMDeviceEnumerator enumerator = new NAudio.CoreAudioApi.MMDeviceEnumerator();

        public MMDevice GetDefaultAudioEndpoint(EDataFlow dataFlow, ERole role)
        {
            return new MMDevice(enumerator.GetDefaultAudioEndpoint((NAudio.CoreAudioApi.DataFlow)dataFlow, (NAudio.CoreAudioApi.Role)role));
        }
    }

    public class MMDevice
    {
        private readonly NAudio.CoreAudioApi.MMDevice device;

        internal MMDevice(NAudio.CoreAudioApi.MMDevice device)
        {
            this.device = device;
        }

        public NAudio.CoreAudioApi.AudioEndpointVolume AudioEndpointVolume => device.AudioEndpointVolume;

        public NAudio.CoreAudioApi.AudioMeterInformation AudioMeterInformation => device.AudioMeterInformation;
    }
}
