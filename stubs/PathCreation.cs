// Stand-in for the PathCreation package (PathCreator, BezierPath, VertexPath, PathCreation.Examples.PathFollower).
// The path is the polyline through the bezier path's anchor points (no curve sampling).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathCreation
{
    public enum EndOfPathInstruction
    {
        Loop,
        Reverse,
        Stop
    }

    /// <summary>
    /// Anchor points kept in path space, placed by Position and Rotation:
    /// a placed point is Position + Rotation * point. A plain serializable class, so Instantiate
    /// copies it by value.
    /// </summary>
    [Serializable]
    public class BezierPath
    {
        [SerializeField] private List<Vector3> points = new List<Vector3>();
        [SerializeField] private Vector3 position;
        [SerializeField] private Quaternion rotation = Quaternion.identity;

        // Bumped on every change so PathCreator knows to rebuild its VertexPath.
        [NonSerialized] internal int version;

        public BezierPath()
        {
        }

        public BezierPath(IEnumerable<Vector3> points)
        {
            this.points.AddRange(points);
        }

        public int NumPoints
        {
            get { return points == null ? 0 : points.Count; }
        }

        /// <summary>Where the path is placed (the translation of its points).</summary>
        public Vector3 Position
        {
            set
            {
                position = value;
                version++;
            }
        }

        /// <summary>The orientation of the path's points about Position.</summary>
        public Quaternion Rotation
        {
            set
            {
                rotation = value;
                version++;
            }
        }

        /// <summary>The centre of the placed points' bounds.</summary>
        public Vector3 Pivot
        {
            get
            {
                if (NumPoints == 0)
                {
                    return position;
                }
                Vector3 min = GetPoint(0);
                Vector3 max = min;
                for (int i = 1; i < NumPoints; i++)
                {
                    min = Vector3.Min(min, GetPoint(i));
                    max = Vector3.Max(max, GetPoint(i));
                }
                return (min + max) / 2f;
            }
        }

        /// <summary>The placed point i.</summary>
        public Vector3 GetPoint(int i)
        {
            return position + SafeRotation * points[i];
        }

        // A zero quaternion (a field never set) counts as no rotation.
        private Quaternion SafeRotation
        {
            get
            {
                bool zero = rotation.x == 0f && rotation.y == 0f && rotation.z == 0f && rotation.w == 0f;
                return zero ? Quaternion.identity : rotation;
            }
        }
    }

    /// <summary>
    /// The sampled path: the placed anchor points as a polyline in the creator's space, reported in
    /// world space through the creator's transform (when there is one).
    /// </summary>
    public class VertexPath
    {
        private readonly Vector3[] points;
        private readonly float[] distances;
        private readonly Transform transform;

        public VertexPath(BezierPath bezierPath, Transform transform = null)
        {
            this.transform = transform;
            var list = new List<Vector3>();
            for (int i = 0; i < bezierPath.NumPoints; i++)
            {
                list.Add(bezierPath.GetPoint(i));
            }
            points = list.ToArray();
            distances = new float[points.Length];
            for (int i = 1; i < points.Length; i++)
            {
                distances[i] = distances[i - 1] + Vector3.Distance(points[i - 1], points[i]);
            }
        }

        public float length
        {
            get { return distances.Length == 0 ? 0f : distances[distances.Length - 1]; }
        }

        public Vector3 GetPointAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop)
        {
            if (points.Length == 0)
            {
                return ToWorld(Vector3.zero);
            }
            int i = Segment(Wrap(dst, endOfPathInstruction), out float t);
            return ToWorld(Vector3.LerpUnclamped(points[i], points[Math.Min(i + 1, points.Length - 1)], t));
        }

        /// <summary>The path's forward direction (start to end) at the distance, in world space.</summary>
        public Vector3 GetDirectionAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop)
        {
            if (points.Length < 2)
            {
                return ToWorldDirection(Vector3.forward);
            }
            int i = Segment(Wrap(dst, endOfPathInstruction), out float t);
            return ToWorldDirection((points[i + 1] - points[i]).normalized);
        }

        public Quaternion GetRotationAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop)
        {
            return Quaternion.LookRotation(GetDirectionAtDistance(dst, endOfPathInstruction), Vector3.up);
        }

        private float Wrap(float dst, EndOfPathInstruction end)
        {
            float len = length;
            if (len <= 0f)
            {
                return 0f;
            }
            switch (end)
            {
                case EndOfPathInstruction.Loop:
                    dst %= len;
                    return dst < 0f ? dst + len : dst;
                case EndOfPathInstruction.Reverse:
                    dst %= 2f * len;
                    if (dst < 0f)
                    {
                        dst += 2f * len;
                    }
                    return dst > len ? 2f * len - dst : dst;
                default:
                    return Mathf.Clamp(dst, 0f, len);
            }
        }

        // The segment holding the distance and the fraction along it.
        private int Segment(float dst, out float t)
        {
            t = 0f;
            if (points.Length < 2)
            {
                return 0;
            }
            for (int i = 0; i < points.Length - 1; i++)
            {
                if (dst <= distances[i + 1] || i == points.Length - 2)
                {
                    float seg = distances[i + 1] - distances[i];
                    t = seg > 0f ? Mathf.Clamp01((dst - distances[i]) / seg) : 0f;
                    return i;
                }
            }
            return 0;
        }

        private Vector3 ToWorld(Vector3 p)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                p = t.localRotation * Vector3.Scale(t.localScale, p) + t.localPosition;
            }
            return p;
        }

        private Vector3 ToWorldDirection(Vector3 d)
        {
            return transform != null ? (transform.rotation * d).normalized : d;
        }
    }

    /// <summary>Holds a bezier path and gives its sampled VertexPath, rebuilt whenever the bezier path changes.</summary>
    public class PathCreator : MonoBehaviour
    {
        [SerializeField] private BezierPath _bezierPath;

        private VertexPath cachedPath;
        private BezierPath cachedFrom;
        private int cachedVersion;
        private Transform cachedTransform;

        public BezierPath bezierPath
        {
            get
            {
                if (_bezierPath == null)
                {
                    _bezierPath = new BezierPath();
                }
                return _bezierPath;
            }
            set
            {
                _bezierPath = value;
                cachedPath = null;
            }
        }

        public VertexPath path
        {
            get
            {
                BezierPath bz = bezierPath;
                if (cachedPath == null || !ReferenceEquals(cachedFrom, bz) || cachedVersion != bz.version || !ReferenceEquals(cachedTransform, transform))
                {
                    cachedPath = new VertexPath(bz, transform);
                    cachedFrom = bz;
                    cachedVersion = bz.version;
                    cachedTransform = transform;
                }
                return cachedPath;
            }
        }
    }
}

namespace PathCreation.Examples
{
    /// <summary>
    /// Moves its object along pathCreator's path at speed units a second, facing along the path, and
    /// raises OnReachesOnEndOfPath once when it first gets to the end.
    /// </summary>
    public class PathFollower : MonoBehaviour
    {
        public PathCreator pathCreator;
        public EndOfPathInstruction endOfPathInstruction;
        public float speed = 5f;
        public float distanceTravelled;

        public event Action OnReachesOnEndOfPath;

        private bool reachedEnd;

        private void Update()
        {
            if (pathCreator == null)
            {
                return;
            }
            VertexPath path = pathCreator.path;
            distanceTravelled += speed * Time.deltaTime;
            transform.position = path.GetPointAtDistance(distanceTravelled, endOfPathInstruction);
            transform.rotation = path.GetRotationAtDistance(distanceTravelled, endOfPathInstruction);
            if (!reachedEnd && distanceTravelled >= path.length)
            {
                reachedEnd = true;
                OnReachesOnEndOfPath?.Invoke();
            }
        }
    }
}
