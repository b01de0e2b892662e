// Stand-in for the PathologicalGames PoolManager plug-in: a small working replacement. Each pool
// reuses a despawned instance of a prefab, or instantiates a new one, and despawns by deactivating.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool
    {
        List<KeyValuePair<Transform, Transform>> made = new List<KeyValuePair<Transform, Transform>>();

        public Transform Spawn(Transform prefab) { return Spawn(prefab, prefab.position, Quaternion.identity); }
        public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot) { return Spawn(prefab.transform, pos, rot); }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            var t = made.FirstOrDefault(p => p.Key == prefab && !p.Value.gameObject.activeSelf).Value;
            if (t == null)
            {
                t = Object.Instantiate(prefab.gameObject).transform;
                made.Add(new KeyValuePair<Transform, Transform>(prefab, t));
            }
            t.position = pos;
            t.gameObject.SetActive(true);
            return t;
        }

        public void Despawn(Transform instance) { instance.gameObject.SetActive(false); }

        public void DespawnAll()
        {
            foreach (var p in made) Despawn(p.Value);
        }
    }
}
