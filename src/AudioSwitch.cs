/// <summary>
/// Values of the "audioSwitch" setting.
/// </summary>
public enum AudioSwitch {
	AUDIO_ON = 1,
}
