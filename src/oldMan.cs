using UnityEngine;

public class oldMan : ItemBase
{
    Animator aniOld;

    // Public so that LoadLevel can start a reused instance over for its Id.
    public void Start()
    {
        aniOld = GetComponent<Animator>();
        aniOld.Play("oldMan" + Id);
    }
}
