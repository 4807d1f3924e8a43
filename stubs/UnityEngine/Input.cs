// Stand-in for the phone's screen (480 x 800 pixels, portrait), its touch input, its back key
// (Escape) and the orthographic camera (size 5, centred on 0,0) that maps the screen to the world.
namespace UnityEngine
{
    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        internal static bool back;

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && back;

        // The mouse of the editor: idle on the phone.
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static Vector3 mousePosition => new Vector3(0, 0, 0);
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase { Began, Ended }

    public enum KeyCode { Escape }

    public static class Screen
    {
        public static int width => 480;
        public static int height => 800;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }

    public enum ScreenOrientation { Portrait }

    public class Camera
    {
        public static Camera main = new Camera();
        float orthographicSize = 5;

        float PixelsPerUnit => Screen.height / 2f / orthographicSize;

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, 0);

        internal Vector3 WorldToScreenPoint(Vector3 position) =>
            new Vector3(position.x * PixelsPerUnit + Screen.width / 2f, position.y * PixelsPerUnit + Screen.height / 2f, 0);
    }
}
