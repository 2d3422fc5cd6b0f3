// Stand-in for the headset-detection plug-in, not the plug-in itself: a headset is plugged in
// when the player's last `headset` command said so.
public static class DetectHeadset
{
	public static bool plugged;

	public static bool Detect()
	{
		return plugged;
	}
}
