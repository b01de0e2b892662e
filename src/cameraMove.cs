using UnityEngine;

public class cameraMove : MonoBehaviour
{
    // One path a level, level 1 first.
    public Transform[] paths;
    public Transform path;

    public void LoadCameraPath(int level)
    {
        path = paths[level - 1];
    }
}
