// Stand-in for the Unity engine: Transform (position, rotation, the hierarchy) and Space.
// World position of a child = parent.rotation * local + parent.position.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local = Vector3.zero;
        Quaternion localRot = Quaternion.identity;

        internal Transform()
        {
        }

        public Vector3 localPosition
        {
            get { return local; }
            set { local = value; }
        }

        public Quaternion localRotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        public Vector3 position
        {
            // No scale enters the world position here; Unity's Transform also applies the parents'
            // scale.
            get { return parentTransform == null ? local : parentTransform.rotation * local + parentTransform.position; }
            set { local = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null)
                {
                    t = t.parentTransform;
                }
                return t;
            }
        }

        /// <summary>Moves under a new parent; activation follows the new parent's state.</summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            if (parent == parentTransform)
            {
                return;
            }
            GameObject go = gameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
            }
            bool nowActive = go.activeInHierarchy;
            if (!wasActive && nowActive)
            {
                EngineHost.Activate(go);
            }
            else if (wasActive && !nowActive)
            {
                EngineHost.Deactivate(go);
            }
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z), Space.Self);
        }

        /// <summary>Self moves along the local axes, World along the world axes.</summary>
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position = position + (relativeTo == Space.Self ? TransformDirection(translation) : translation);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                localRot = localRot * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        /// <summary>Turns forward toward the point, keeping up as close to worldUp as it can.</summary>
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-10f)
            {
                rotation = Quaternion.LookRotation(dir, worldUp);
            }
        }
    }
}
