/// <summary>
/// One input axis, written by the touch controls.
/// </summary>
public class InputItem
{
	public float axis;
}
