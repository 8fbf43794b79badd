// Stand-in for the Unity engine: box colliders, CharacterController.Move and Physics.Raycast,
// with only the members that Program's code calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum CollisionFlags
    {
        None = 0, Sides = 1, Above = 2, Below = 4
    }

    // Every collider is an axis-aligned box of `size` around its position.
    public class Collider : Component
    {
        const float skin = 0.0001f;
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal static List<Collider> All => FindObjectsOfType<Collider>().Where(box => box.enabled).ToList();

        internal Vector3 Min(Vector3 position)
        {
            return position - size / 2;
        }

        internal Vector3 Max(Vector3 position)
        {
            return position + size / 2;
        }

        // Boxes that only touch do not overlap.
        internal bool Overlaps(Collider other, Vector3 position)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Min(position)[i] >= other.Max(other.transform.position)[i] - skin || Max(position)[i] <= other.Min(other.transform.position)[i] + skin)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject;
    }

    public class CharacterController : Collider
    {
        public CollisionFlags collisionFlags;

        public bool isGrounded => (collisionFlags & CollisionFlags.Below) != 0;

        // Moves axis by axis, stopping at enabled non-trigger colliders it did not already overlap.
        public CollisionFlags Move(Vector3 motion)
        {
            collisionFlags = CollisionFlags.None;
            List<Collider> triggers = All.Where(box => box.isTrigger && Overlaps(box, transform.position)).ToList();
            List<Collider> hits = new List<Collider>();
            for (int axis = 0; axis < 3; axis++)
            {
                if (motion[axis] == 0)
                {
                    continue;
                }
                Vector3 start = transform.position;
                Vector3 end = start;
                end[axis] += motion[axis];
                Collider hit = null;
                foreach (Collider box in All)
                {
                    if (box != this && !box.isTrigger && Overlaps(box, end) && !Overlaps(box, start))
                    {
                        end[axis] = motion[axis] > 0 ? box.Min(box.transform.position)[axis] - Max(Vector3.zero)[axis] : box.Max(box.transform.position)[axis] - Min(Vector3.zero)[axis];
                        hit = box;
                    }
                }
                if (hit)
                {
                    hits.Add(hit);
                    collisionFlags |= axis != 1 ? CollisionFlags.Sides : motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above;
                }
                transform.position = end;
            }
            foreach (Collider trigger in All.Where(box => box.isTrigger && Overlaps(box, transform.position)).Except(triggers))
            {
                Engine.Send(trigger.gameObject, "OnTriggerEnter", this);
                Engine.Send(gameObject, "OnTriggerEnter", trigger);
            }
            foreach (Collider hit in hits)
            {
                Engine.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { gameObject = hit.gameObject });
            }
            return collisionFlags;
        }
    }

    public struct RaycastHit
    {
    }

    public static class Physics
    {
        // A ray against the boxes of the colliders on the mask's layers.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            // In this stub hitInfo always stays empty, and since near starts at 0, a ray whose
            // origin is inside a box counts as a hit. Unity fills in the hit and does not detect
            // colliders that contain the origin.
            hitInfo = new RaycastHit();
            direction = direction / Mathf.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            foreach (Collider box in Collider.All.Where(box => (layerMask & 1 << box.gameObject.layer) != 0))
            {
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    float a = (box.Min(box.transform.position)[i] - origin[i]) / direction[i];
                    float b = (box.Max(box.transform.position)[i] - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near <= far)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
