// Stand-in for the audio plug-in's AudioController (a sound device): each call traces the sound.
public static class AudioController
{
    public static void Play(string name) { UnityEngine.Engine.Log("sound " + name); }
    public static void Stop(string name, float fade_out = 0f) { UnityEngine.Engine.Log("sound stop " + name); }
    public static void PlayMusic(string name) { UnityEngine.Engine.Log("music " + name); }
    public static void StopMusic(float fade_out = 0f) { UnityEngine.Engine.Log("music stop"); }
}
