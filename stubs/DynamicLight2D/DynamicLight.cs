// Stand-in for the 2D light add-on (namespace DynamicLight2D): no light is drawn and nothing casts a
// shadow; an object is in view when it has an enabled collider and lies within LightRadius.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DynamicLight2D
{
    public class DynamicLight : MonoBehaviour
    {
        public event Action<GameObject, DynamicLight> OnEnterFieldOfView;
        public event Action<GameObject, DynamicLight> OnExitFieldOfView;
        public Material LightMaterial;
        public Color LightColor;
        public float LightRadius = 5;
        List<GameObject> inView = new List<GameObject>();

        void Update()
        {
            var now = Physics2D.Colliders().Select(c => c.gameObject).Distinct()
                .Where(g => !Engine.Related(transform, g.transform) && Vector3.Distance((Vector2)g.transform.position, (Vector2)transform.position) <= LightRadius).ToList();
            var left = inView.Where(g => !now.Contains(g)).ToList();
            var entered = now.Where(g => !inView.Contains(g)).ToList();
            inView = now;
            foreach (var g in entered) OnEnterFieldOfView?.Invoke(g, this);
            foreach (var g in left) OnExitFieldOfView?.Invoke(g, this);
        }
    }
}
