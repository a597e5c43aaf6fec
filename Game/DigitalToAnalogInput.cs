/// <summary>
/// How a key, which is only held or not, becomes an analog value: while held, the value rises
/// toward 1 at riseSpeed per second.
/// </summary>
[System.Serializable]
public struct DigitalToAnalogInput
{
	public float riseSpeed;
}
