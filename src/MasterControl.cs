/*
 * Pooled enemy whose health refills to 15 in OnEnable. Each MasterDie call removes one point. Once
 * health is at zero, a further call plays the defeat animation, sends the enemy right after 2 s
 * and despawns it after 4 s.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class MasterControl : ItemBase
{
    Animator aniMs;
    public int healthy=15;
    // Use this for initialization
    void Start () {
        aniMs = GetComponent<Animator>();
        aniMs.Play("Master");
	}

    private void OnEnable()
    {
        healthy = 15;
    }

    public void MasterDie()
    {
        if (healthy<=0)
        {
            aniMs.Play("MasterSory");
            // Each coroutine is stopped before it starts, so repeated hits at zero restart the
            // timers instead of stacking them.
            StopCoroutine("MasterRun");
            StartCoroutine("MasterRun");
            StopCoroutine("Despawn");
            StartCoroutine("Despawn");
        }
        else
         healthy--;
    }

    IEnumerator MasterRun()
    {
        yield return new WaitForSeconds(2f);
        aniMs.Play("MasterThua");
        GetComponent<Rigidbody2D>().velocity=new Vector2(4,0);
    }

    IEnumerator Despawn()
    {
        yield return new WaitForSeconds(4f);
        PoolManager.Pools["enemy"].Despawn(transform);
    }
}
