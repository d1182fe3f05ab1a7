// Plain stand-in of the Unity engine for this project: the components and assets the game's scripts use. There is
// no physics and no renderer: they hold their values, and a camera turns screen points into rays.
using System;
using System.Buffers.Binary;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float fieldOfView = 60;
        public float orthographicSize = 5;
        public bool isOrthoGraphic;

        /// <summary>
        /// The ray from the camera through a screen pixel (origin bottom left).
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            float px = position.x / Screen.width * 2 - 1, py = position.y / Screen.height * 2 - 1;
            if (isOrthoGraphic)
            {
                Vector3 offset = new Vector3(px * orthographicSize * aspect, py * orthographicSize, 0);
                return new Ray(transform.position + transform.rotation * offset, transform.rotation * new Vector3(0, 0, 1));
            }
            float tan = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Ray(transform.position, transform.rotation * new Vector3(px * tan * aspect, py * tan, 1));
        }
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class CapsuleCollider : Component
    {
        public float radius = 0.5f;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Plays no sound: it only knows whether it is playing.
    /// </summary>
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// A text placed at its transform's position in screen fractions (0..1, bottom left).
    /// </summary>
    public class GUIText : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
        public int fontSize;

        /// <summary>
        /// The text's pixels, from the screen's bottom; a character is half as wide as the font is high.
        /// </summary>
        public Rect GetScreenRect()
        {
            int size = fontSize > 0 ? fontSize : 16;
            return new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, text.Length * size / 2f, size);
        }
    }

    public class Font : Object
    {
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }

        public int height { get; private set; }

        /// <summary>
        /// Takes the size from a PNG's header; false when the data is no PNG.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }
}
