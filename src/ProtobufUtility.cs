/*
 * Wraps one lazily created ProtobufSerializer. It turns objects into byte arrays, and byte arrays
 * or event payloads back into typed objects. Every method goes through the shared Instance, so the
 * serializer is built on first use and then reused.
 */
using UnityEngine;
using System.IO;
using com.message;
using ProtoBuf;
using System;
using RENNOTIA;

public class ProtobufUtility
{
    static ProtobufSerializer m_instance;
    /// <summary>
    /// Created on first access and then returned to every serialize and parse call.
    /// </summary>
    public static ProtobufSerializer Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ProtobufSerializer();
            }
            return m_instance;
        }
    }
    public static byte[] toByte(object obj)
    {
        byte[] result = null;
        using (MemoryStream stream = new MemoryStream())
        {
            ProtobufUtility.Instance.Serialize(stream, obj);
            // Rewinds the stream so the whole serialized output can be copied into the result
            // array from the start.
            stream.Position = 0;

            int count = (int)stream.Length;
            result = new byte[count];
            stream.Read(result, 0, count);
        } 
        return result;
    }
    
    public static T parse<T>(EventParameter evt) where T: class
    {
        // A missing message wrapper or payload is logged and yields null instead of throwing.
        if (evt.wp == null || evt.wp.msgData == null)
        {
            LogMgr.LogOutput("非法请求");
            return default(T);
        } 
        using (MemoryStream ms = new MemoryStream(evt.wp.msgData))
        {
            // The as cast gives null when the deserialized object is not a T.
            return ProtobufUtility.Instance.Deserialize(ms, null, typeof(T)) as T;
        }
    }
	
	public static T parse<T>(byte[] data) where T: class
    { 
        using (MemoryStream ms = new MemoryStream(data))
        {
            return ProtobufUtility.Instance.Deserialize(ms, null, typeof(T)) as T;
        } 
    }

    public static object parse(byte[] data, Type t)
    { 
        using (MemoryStream ms = new MemoryStream(data))
        {
            return ProtobufUtility.Instance.Deserialize(ms, null, t);
        }
    }
}
