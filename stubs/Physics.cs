// Stand-in for the game engine's physics (Rigidbody, Collider, Collision): bodies of mass 1
// that take forces at the frame's physics step, fall unless frozen on y and move by their
// velocity. It detects no collisions: the host delivers contacts as messages.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public RigidbodyConstraints constraints;
        Vector3 force, impulse;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Impulse) impulse += force;
            else this.force += force;
        }

        internal void Step(float dt)
        {
            velocity += force * dt + impulse;
            force = impulse = default;
            if ((constraints & RigidbodyConstraints.FreezePositionY) == 0) velocity.y -= 9.81f * dt;
            else velocity.y = 0;
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    // What an object is told when it collides with another: the other one and where they touch.
    public class Collision
    {
        public readonly GameObject gameObject;
        public readonly ContactPoint[] contacts;

        public Collision(GameObject self, GameObject other)
        {
            gameObject = other;
            var (a, b) = (self.transform.position, other.transform.position);
            var d = a - b;
            contacts = new[] { new ContactPoint { point = (a + b) * 0.5f, normal = d.magnitude > 0 ? d * (1 / d.magnitude) : d } };
        }
    }
}
