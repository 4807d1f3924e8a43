// Stand-in for what Unity draws and plays: there is no renderer and no sound here, so sprites and
// clips are named placeholders, renderers keep what they are given and sounds are logged. A
// Texture2D stays black, but EncodeToPNG gives a valid PNG of its size.
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;
using System.Text;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Sound: play " + clip?.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("Sound: stop " + clip?.name);
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale) => Debug.Log("Sound: " + oneShot?.name + " at volume " + volumeScale);
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Copies nothing, unlike Unity, which reads the screen's pixels into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            header.Write(BigEndian(width));
            header.Write(BigEndian(height));
            header.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            var pixels = new MemoryStream();
            using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal))
                zlib.Write(new byte[height * (1 + width * 3)]);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte[] BigEndian(int value) => new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] typed = Encoding.ASCII.GetBytes(type);
            png.Write(BigEndian(data.Length));
            png.Write(typed);
            png.Write(data);
            var crc = new Crc32();
            crc.Append(typed);
            crc.Append(data);
            png.Write(BigEndian((int)crc.GetCurrentHashAsUInt32()));
        }
    }
}
