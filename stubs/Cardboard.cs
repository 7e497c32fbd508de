// Stand-in for the headset SDK (not the SDK): only the trigger's state, which the host sets.
public class Cardboard
{
	public static Cardboard SDK = new Cardboard();
	public bool CardboardTriggered;
}
