/*
 * A login log record that adds five UTF-8 strings to LocalBaseLog. GetLength, Save and Load each
 * handle the base fields first and then the strings in one fixed order, so the three must change
 * together to keep the byte layout and the computed size in step.
 */
using UnityEngine;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public class LocalLoginLog : LocalBaseLog 
{
	public	string	strMid;
	public	string	strAppId;
	public	string	strDevice;
	public	string	strOs;
	public	string	strMac;
	public LocalLoginLog()
		: base()
    {
		type = LocalLogType.Login;
        return;
    }
	
	public override int GetLength()
    {
        return base.GetLength()
            + Serializer.GetStringLength(strMid, "utf-8")
			+ Serializer.GetStringLength(strAppId, "utf-8")
			+ Serializer.GetStringLength(strDevice, "utf-8")
			+ Serializer.GetStringLength(strOs, "utf-8")
			+ Serializer.GetStringLength(strMac, "utf-8");
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        Serializer.SaveString(stream, strMid, "utf-8");
		Serializer.SaveString(stream, strAppId, "utf-8");
		Serializer.SaveString(stream, strDevice, "utf-8");
		Serializer.SaveString(stream, strOs, "utf-8");
		Serializer.SaveString(stream, strMac, "utf-8");
        return;
    }

    public override void Load(BinaryReader stream)
    {
        base.Load(stream);
        // Reads the strings in exactly the order Save wrote them; reordering either side would
        // shift every later field.
        strMid = Serializer.LoadString(stream, "utf-8");
		strAppId = Serializer.LoadString(stream, "utf-8");
		strDevice = Serializer.LoadString(stream, "utf-8");
		strOs = Serializer.LoadString(stream, "utf-8");
		strMac = Serializer.LoadString(stream, "utf-8");
        return;
    }
}
