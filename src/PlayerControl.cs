using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    public static PlayerControl Instance;
    public Transform txtShow, Canvas;
    public bool isWin, isLose;
    // Score, weapon (0 the starting gun) and bombs.
    public int diem, dan, bom;

    void Awake()
    {
        Instance = this;
        ResetPlayer();
    }

    public void anDiem(int d) { diem += d; }
    public void anDan() { dan = 1; }
    public void anDan2() { dan = 2; }
    public void anDan3() { dan = 3; }
    public void anBom() { bom++; }

    public void ResetPlayer()
    {
        diem = 0;
        dan = 0;
        bom = 3;
        isLose = false;
        ResetNextMiss();
    }

    // Next level keeps score, weapon and bombs.
    public void ResetNextMiss()
    {
        isWin = false;
    }
}
