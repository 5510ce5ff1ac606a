// Stand-in for the device's share sheet: prints what would be shared.
using System;

public class NativeShare
{
	public static readonly NativeShare Instance = new NativeShare();

	public void ShareScreenshotWithText(string text)
	{
		Console.WriteLine("share: screenshot with \"" + text + "\"");
	}
}
