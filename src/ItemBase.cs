/*
 * Copies a pooled object's Type, Id, speedrun and position into a SaveInfor and restores them from
 * one, which is how LoadLevel places objects read from level files.
 */
using UnityEngine;

public class ItemBase : MonoBehaviour
{
    public string Type;
    public int    Id;
    public float speedrun;

    public SaveInfor GetInfor()
    {
        SaveInfor item = new SaveInfor();
        item.Id = Id;
        item.Type = Type;
        item.speedrun = speedrun;
        item.ToDo = this.transform.position.MyString();
        return item;
    }

    public void SetInfor(SaveInfor item)
    {
        Id = item.Id;
        Type = item.Type;
        speedrun = item.speedrun;
        this.transform.position = item.ToDo.MyVector3();
    }
}
