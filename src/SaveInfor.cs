/// <summary>
/// One object of a level file: what ItemBase.GetInfor writes and SetInfor reads.
/// </summary>
public class SaveInfor
{
    public int Id;
    public string Type;
    public float speedrun;
    public string ToDo;
}
