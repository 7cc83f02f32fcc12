// Stand-in for the pathfinding add-on (namespace Pathfinding): there is no graph here, so a path is
// the straight line from start to end, and the movers walk straight toward their target.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class Path
    {
        public bool error;
        public List<Vector3> vectorPath = new List<Vector3>();
    }

    public delegate void OnPathDelegate(Path p);

    public class Seeker : MonoBehaviour
    {
        public OnPathDelegate pathCallback;

        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
        {
            var path = new Path { vectorPath = new List<Vector3> { start, end } };
            (callback ?? pathCallback)?.Invoke(path);
            return path;
        }
    }

    /// <summary>Where the agent on the same object goes.</summary>
    public class AIDestinationSetter : MonoBehaviour
    {
        public Transform target;
    }

    /// <summary>The routine AIPath and AILerp share: while enabled, walk straight to the target.</summary>
    public abstract class AIMover : MonoBehaviour
    {
        protected abstract float Speed { get; }

        Transform Target
        {
            get
            {
                var setter = GetComponent<AIDestinationSetter>();
                return setter != null && setter.enabled ? setter.target : null;
            }
        }

        public bool reachedEndOfPath => Target == null || Vector3.Distance(transform.position, Target.position) <= 0.2f;

        void Update()
        {
            var target = Target;
            if (target != null) transform.position = Vector3.MoveTowards(transform.position, target.position, Speed * Time.deltaTime);
        }
    }

    public class AIPath : AIMover
    {
        public float maxSpeed = 5;
        protected override float Speed => maxSpeed;
    }

    public class AILerp : AIMover
    {
        public float speed = 3;
        protected override float Speed => speed;
    }
}
