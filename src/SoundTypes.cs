public enum SoundTypes
{
    anItemDan,
    anItem
}
