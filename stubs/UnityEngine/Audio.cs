// Part of the stand-in for the Unity engine (see UnityEngine.cs): the scripts name this namespace and use none of it.
namespace UnityEngine.Audio;

public class AudioMixer : Object { }
