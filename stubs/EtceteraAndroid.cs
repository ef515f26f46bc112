// Stand-in for the Android toast plug-in: the toast's text goes to the console.
using System;

public static class EtceteraAndroid
{
    public static void showToast(string text, bool useShortDuration)
    {
        Console.WriteLine("Toast: " + text);
    }
}
