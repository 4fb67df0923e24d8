// Stand-in for the Unity engine: art, sound and animation. Art is a blank placeholder that carries
// a name; a sound or an animation prints one line instead of playing.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Engine.Print("sound", clip == null ? "" : clip.name);
        }
    }

    public class Animation : Behaviour
    {
        public bool Play(string animation)
        {
            Engine.Print("animation", animation);
            return true;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
