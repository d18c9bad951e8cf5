/*
 * Loads the weapon list from XML once, in the static constructor, and offers lookup by id through
 * a single shared instance. The private constructor means Instance is the only way to reach it. If
 * loading throws, the exception is logged and the list keeps its empty starting value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// 这是武器的管理类
/// </summary>
public class WeaponManager
{
    public const string xmlPath = "";
    /// <summary>
    /// This list is replaced as a whole by the deserialized result.
    /// </summary>
    List<Weapon> weapons = new List<Weapon>();

    private WeaponManager()
    {

        
    }

	/// <summary>
	/// The instance.
	/// </summary>
    public static WeaponManager Instance { get; private set; }

    static WeaponManager()
    {
        Instance = new WeaponManager();
		
		//通过xml文件来构造武器
        try
        {
            // The try/catch means a load failure cannot escape the static constructor.
            Instance.DeserializerWeapons(string.Empty);
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    public Weapon GetWeaponById(int id)
    {
        // This is a linear search that returns the first weapon with the id, or null when none
        // matches.
        foreach (Weapon w in weapons)
        {
            if (w.Id == id)
            {
                return w;
            }
        }
        return null;
    }

    //添加xml中配置的武器
    private void DeserializerWeapons(String xmlPath)
    {
		
		//通过xml序列化类来构造对象
        XmlSerializer serializer = new XmlSerializer(typeof(List<Weapon>));

        XmlReaderSettings settings = new XmlReaderSettings();
        // With no resolver, the reader does not fetch external resources named in the XML.
        settings.XmlResolver = null;

        using (Stream s = new FileStream(xmlPath, FileMode.Open))
        using (XmlReader reader = XmlReader.Create(s, settings))
        {
            // The "as" cast gives null if the root is not a List<Weapon>.
            weapons = serializer.Deserialize(reader) as List<Weapon>;
        }

    }
}
