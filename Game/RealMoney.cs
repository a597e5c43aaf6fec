/// <summary>
/// A price in real money: its value, the label shown to the player and the currency sign.
/// </summary>
public class RealMoney
{
	public readonly float value;
	public readonly string text;
	public readonly string sign;

	public RealMoney(float value, string text, string sign)
	{
		this.value = value;
		this.text = text;
		this.sign = sign;
	}
}
