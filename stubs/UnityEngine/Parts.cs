// Stand-in for the Unity engine: Animator, LineRenderer, AudioSource, Camera and UI Text.
// No rendering and no sound: each keeps what is set on it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class LineRenderer : Component
    {
        public Color startColor, endColor;
        readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // In this stub isPlaying stays true once Play is called, unlike Unity, where it turns
            // false when the clip ends or stops.
            isPlaying = true;
        }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9;

        // The camera tagged "MainCamera".
        public static Camera main => Engine.objects.Where(obj => obj.tag == "MainCamera").Select(obj => obj.GetComponent<Camera>()).FirstOrDefault(camera => camera);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
