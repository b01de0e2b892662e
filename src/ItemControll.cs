/*
 * Handles collectible pickups. When a collider tagged "vachamp" enters the trigger, the item's id
 * chooses a call on the PlayerControl singleton: anDan, anDan3 or anDan2 for ids 1, 100 and 1000,
 * a score bonus with a floating label for ids 0 and 2–11, or anBom for id 12. It then plays a
 * sound and returns the item to the "ItemV" pool after a short delay. The daAn flag is cleared in
 * OnEnable, so each spawn pays out at most once.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class ItemControll : MonoBehaviour
{
    /// <summary>
    /// Selects the reward in OnTriggerEnter2D. An id outside the listed values gives no reward and
    /// no sound, but the item is still despawned.
    /// </summary>
    public int id;
    /// <summary>
    /// Set on the first collection, so further trigger contacts during the 0.1 s despawn delay
    /// don't pay out again.
    /// </summary>
    bool daAn;
    private void OnEnable()
    {
        // Pooled items are re-enabled rather than recreated, so the guard has to be cleared on
        // every spawn or a reused item could never be collected.
        daAn = false;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only colliders tagged "vachamp" collect items, once a spawn; anything else passes through untouched.
        if (other.gameObject.tag=="vachamp" && !daAn)
        {
            daAn = true;
            if (id == 1)
            {
                PlayerControl.Instance.anDan();
                SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
            }
            else if (id == 100)
            {
                PlayerControl.Instance.anDan3();
                SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
            }
            else if (id == 1000)
            {
                PlayerControl.Instance.anDan2();
                SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
            }
            else if (id == 0)
            {
                // In each score branch the number passed to anDiem and the string given to
                // TruyenText are kept equal by hand. For example, ids 7 and 11 give 100 just like
                // id 0.
                PlayerControl.Instance.anDiem(100);
                TruyenText("100");
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
            }
            else if (id == 2)
            {
                PlayerControl.Instance.anDiem(150);
                TruyenText("150");
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
            }
            else if (id == 3)
            {
                PlayerControl.Instance.anDiem(200);
                TruyenText("200");
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
            }
            else if (id == 4)
            {
                PlayerControl.Instance.anDiem(250);
                TruyenText("250");
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
            }
            else if (id == 5)
            {
                PlayerControl.Instance.anDiem(300);
                TruyenText("300");
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
            }
            else if (id == 6)
            {
                PlayerControl.Instance.anDiem(350);
                TruyenText("350");
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
            }
            else if (id == 7)
            {
                PlayerControl.Instance.anDiem(100);
                TruyenText("100");
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
            }
            else if (id == 8)
            {
                PlayerControl.Instance.anDiem(150);
                TruyenText("150");
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
            }
            else if (id == 9)
            {
                PlayerControl.Instance.anDiem(200);
                TruyenText("200");
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
            }
            else if (id == 10)
            {
                PlayerControl.Instance.anDiem(250);
                TruyenText("250");
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
            }
            else if (id == 11)
            {
                PlayerControl.Instance.anDiem(100);
                SoundManagerController.Instance.PlaySound(SoundTypes.anItem);
                TruyenText("100");
            }
            else if (id == 12)
            {
                // Id 12 plays the anItemDan sound like the anDan ids, not the score sound.
                PlayerControl.Instance.anBom();
                SoundManagerController.Instance.PlaySound(SoundTypes.anItemDan);
            }
            // Every pickup that reaches here is despawned, whatever its id.
            StartCoroutine(DestroyItem());
        }
    }

    private IEnumerator DestroyItem()
    {
        // The item leaves the scene 0.1 s after collection. daAn stops it from paying out twice in
        // that window.
        yield return new WaitForSeconds(0.1f);
        PoolManager.Pools["ItemV"].Despawn(gameObject.transform);
    }

    /// <summary>
    /// Holds only the most recent popup. It is overwritten on each TruyenText call and not read
    /// anywhere else in this class.
    /// </summary>
    Transform textSh;
    void TruyenText(string a)
    {
        // Spawns the txtShow prefab from the "Explosion" pool one unit above the item, then moves
        // it under PlayerControl's Canvas so the UI draws it.
        textSh=PoolManager.Pools["Explosion"].Spawn(PlayerControl.Instance.txtShow,new Vector3(transform.position.x,transform.position.y+1,transform.position.z),Quaternion.identity);
        // The prefab must keep its label as a Text component on the first child.
        textSh.transform.GetChild(0).GetComponent<Text>().text =a;
        textSh.transform.SetParent(PlayerControl.Instance.Canvas);
        // SetParent keeps world scale by default, which alters localScale under the canvas.
        // Resetting it to one afterwards keeps the popup at prefab size.
        textSh.transform.localScale=Vector3.one;
    }
}
