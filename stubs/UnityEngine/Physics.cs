// Plain stand-in for the game engine: a small rigid-body step, box colliders and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        Vector3 force, torque;
        internal HashSet<Collider> contacts = new HashSet<Collider>();

        public float mass = 1;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        /// <summary>In body axes.</summary>
        public Vector3 inertiaTensor = new Vector3(1, 1, 1);
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector3 f) { force += f; }
        public void AddRelativeForce(float x, float y, float z) { force += transform.rotation * new Vector3(x, y, z); }
        public void AddRelativeTorque(float x, float y, float z) { torque += transform.rotation * new Vector3(x, y, z); }

        public void AddForceAtPosition(Vector3 f, Vector3 point)
        {
            force += f;
            torque += Vector3.Cross(point - position, f);
        }

        internal void Step(float dt)
        {
            if (useGravity)
                force += new Vector3(0, -9.81f, 0) * mass;
            velocity = (velocity + force / mass * dt) / (1 + drag * dt);

            Quaternion r = transform.rotation;
            Vector3 t = Quaternion.Inverse(r) * torque;
            Vector3 w = Quaternion.Inverse(r) * angularVelocity;
            w += new Vector3(t.x / inertiaTensor.x, t.y / inertiaTensor.y, t.z / inertiaTensor.z) * dt;
            angularVelocity = r * w / (1 + angularDrag * dt);

            position += velocity * dt;
            transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * r;
            force = torque = Vector3.zero;
        }
    }

    /// <summary>An axis-aligned box: its transform's position and localScale.</summary>
    public class Collider : Component
    {
        internal Vector3 min { get { return transform.position - transform.localScale / 2; } }
        internal Vector3 max { get { return transform.position + transform.localScale / 2; } }
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    public static class Physics
    {
        /// <summary>Moves every body; one that falls inside a box is set on its top face and stopped.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody body in GameObject.Active<Rigidbody>())
            {
                body.Step(dt);
                var touching = new HashSet<Collider>();
                foreach (Collider box in GameObject.Active<Collider>().Where(c => c.gameObject != body.gameObject))
                {
                    Vector3 p = body.position, min = box.min, max = box.max;
                    if (p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z)
                    {
                        Vector3 hit_velocity = body.velocity;
                        body.position = new Vector3(p.x, max.y, p.z);
                        body.velocity = body.angularVelocity = Vector3.zero;
                        touching.Add(box);
                        if (!body.contacts.Contains(box))
                            Player.Send(body.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = hit_velocity });
                    }
                }
                body.contacts = touching;
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            // Tests every layer with ~0, while Unity's overload without a mask uses the default
            // raycast layers, which leave out the Ignore Raycast layer.
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, ~0);
        }

        /// <summary>The nearest box on the layers of layerMask that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            hitInfo.distance = float.MaxValue;
            Vector3 d = direction / direction.magnitude;
            foreach (Collider box in GameObject.Active<Collider>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                // Because near starts at 0, a ray whose origin is inside a box hits it at distance
                // 0, while Unity does not report colliders that contain the origin.
                float near = 0, far = maxDistance;
                float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
                float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-9f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) near = float.MaxValue;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance)
                {
                    // Only collider and distance are filled, and point and normal stay at their
                    // defaults, unlike Unity's hit.
                    hitInfo.collider = box;
                    hitInfo.distance = near;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
