// Stand-in for the share plug-in: nothing is posted here; it prints and keeps what would be shared.
using System;

public static class SocialNetworks
{
    public static string sharedTitle, sharedURL;

    public static void ShareURL(string title, string url)
    {
        sharedTitle = title;
        sharedURL = url;
        Console.WriteLine("[share] " + title + " " + url);
    }
}
