// Stand-ins for UnityEngine's AudioSource, AudioClip, Texture and Material. Clips are blank: a
// source prints what it starts and stops, and a clip that doesn't loop ends after its length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float time;
        bool playing;
        float started;

        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.time - started < clip.length); }
        }

        public void Play()
        {
            playing = true;
            started = Time.time - time;
            Debug.Log("[sound] " + gameObject.name + " plays " + (clip == null ? "nothing" : clip.name));
        }

        public void Stop()
        {
            playing = false;
            Debug.Log("[sound] " + gameObject.name + " stops");
        }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }
}
