using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
    private static List<AudioSource> sources = new List<AudioSource>();

    /// <summary>
    /// Keeps the source and returns its id.
    /// </summary>
    public static int RegisterSource(AudioSource source, bool flag)
    {
        sources.Add(source);
        return sources.Count - 1;
    }
}
