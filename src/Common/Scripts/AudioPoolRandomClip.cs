using System;

/**
 * sounds of the audio pool, one picked at random, set in the editor
 */
[Serializable]
public class AudioPoolRandomClip
{
}
