using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public static class ReadWriteFile
{
    // Reads text asset "name" from Resources as XML.
    public static T ReadFromResources<T>(string name)
    {
        TextAsset asset = Resources.Load<TextAsset>(name);
        using (StringReader reader = new StringReader(asset.text))
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
    }
}
