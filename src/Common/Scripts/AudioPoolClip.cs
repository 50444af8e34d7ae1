using System;

/**
 * a sound of the audio pool, set in the editor
 */
[Serializable]
public class AudioPoolClip
{
}
