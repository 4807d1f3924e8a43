// Stand-in for Unity's 2D physics: box colliders around their transform's position, point hit
// tests (the lowest z wins) and trigger events (Engine.cs). Only enabled colliders of active scene
// objects take part.
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        internal abstract Rect Bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal override Rect Bounds => new Rect(transform.position.x + offset.x - size.x / 2, transform.position.y + offset.y - size.y / 2, size.x, size.y);
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) =>
            Engine.Colliders().Where(c => c.Bounds.Contains(point)).OrderBy(c => c.transform.position.z).FirstOrDefault();
    }
}
