/*
 * General static helpers: UTF-8 conversion, JSON serialization through DataSynHelper, deep copies
 * by a JSON round trip, DES encryption to and from Base64, and sign-prefixed numbers. There is
 * also a breadth-first search for a named child transform and GZip compression of strings. Several
 * helpers chain together. ToBytes is ToJson followed by UTF-8 encoding, and ToObject from bytes
 * decodes UTF-8 before parsing. Compress and Decompress wrap the same UTF-8 conversion around
 * SharpZipLib's GZip streams.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using UnityEngine;
using System.Text; 

public class Util
{
	/// <summary>
	/// Encode and Decode both take their key and IV from the ASCII bytes of these strings; DES
	/// needs each to be eight bytes.
	/// </summary>
	static string KEY_64 = "12345678";
	static string IV_64 = "87654321";

    public Util()
    {
    }

    public static string bytesToString(byte[] bytes)
    {
        return System.Text.Encoding.UTF8.GetString(bytes);
    }

    public static byte[] stringToBytes(string str)
    {
        return System.Text.Encoding.UTF8.GetBytes(str);
    }

    public static T ToObject<T>(string jsStr)
    {
        return DataSynHelper.ToObject<T>(jsStr);
    }
    public static T ToObject<T>(byte[] bytes)
    {
        return ToObject<T>(bytesToString(bytes));
    }

    public static string ToJson(object o)
    {
        return DataSynHelper.ToJson(o);
    }
    public static byte[] ToBytes(object o)
    {
        return stringToBytes(DataSynHelper.ToJson(o));
    }

    /// <summary>
    /// Any string argument binds here and is parsed as JSON, so passing a string object parses it
    /// instead of copying it.
    /// </summary>
    public static T Clone<T>(string json)
    {
        return DataSynHelper.ToObject<T>(json);
    }

    /// <summary>
    /// 深拷贝对象
    /// </summary>
    public static T Clone<T>(object obj)
    {
        // The copy holds only what survives serializing to JSON and parsing back.
        return Clone<T>(ToJson(obj));
    }
	/// <summary>
	/// Encode the specified data.base64 DES 加密
	/// </summary>
	/// <param name="data">Data.</param>
	public static string Encode(string data)
	{
		byte[] key = Encoding.ASCII.GetBytes(KEY_64);
		byte[] iv = Encoding.ASCII.GetBytes(IV_64);
		DESCryptoServiceProvider des = new DESCryptoServiceProvider();
		int keySize = des.KeySize;
		
		MemoryStream ms = new MemoryStream();
		CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), CryptoStreamMode.Write);
		
		StreamWriter sw = new StreamWriter(cs);
		sw.Write(data);
		// Flushing the writer pushes its buffered text into the crypto stream. FlushFinalBlock
		// then pads and writes the last block, without which the final bytes would be missing from
		// ms.
		sw.Flush();
		cs.FlushFinalBlock();
		sw.Flush();
		// GetBuffer can be longer than the data written, so only ms.Length bytes are encoded.
		return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
	}
	/// <summary>
	/// DES 解密 base64
	/// </summary>
	/// <param name="data">Data.</param>
	public static string Decode(string data)
	{
		byte[] key = Encoding.ASCII.GetBytes(KEY_64);
		byte[] iv = Encoding.ASCII.GetBytes(IV_64);
		byte[] dataByteArray=null;
		try
		{
			dataByteArray = Convert.FromBase64String(data);
		}
		catch
		{
			// Text that is not valid Base64 returns null instead of throwing; decryption errors
			// are not caught and surface while reading.
			return null;
		}
		DESCryptoServiceProvider des = new DESCryptoServiceProvider();
		
		MemoryStream ms = new MemoryStream(dataByteArray);
		CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, iv), CryptoStreamMode.Read);
		StreamReader sr = new StreamReader(cs);
		
		// Reading through the crypto stream decrypts and removes the padding, and StreamReader
		// defaults to UTF-8, matching the writer in Encode.
		return sr.ReadToEnd();
	}

    static string intToX(int d)
    {
        // The cast keeps only the low eight bits, so 255 gives "FF" and 256 gives "00".
        return string.Format("{0:X2}", (byte)d);
    }

    /// <summary>
    /// Zero and positive values get a leading plus sign, as in StringUtil's overloads of the same
    /// name.
    /// </summary>
    public static string toSignedString(int v)
    {
        if (v >= 0)
        {
            return "+" + v;
        }
        else
        {
            return v.ToString();
        }
    }

    public static string toSignedString(float v)
    {
        if (v >= 0)
        {
            return "+" + v;
        }
        else
        {
            return v.ToString();
        }
    }


    public static string toSignedString(string v)
    {
        if (int.Parse(v) >= 0)
        {
            return "+" + v;
        }
        else
        {
            return v;
        }
    }



    public static Transform FindSkeletonInChildren(Transform ts, string name)
    {
        // Breadth-first, starting with ts itself, so the shallowest transform with the name wins.
        // Null is returned when nothing in the subtree matches.
        Queue<Transform> queBone = new Queue<Transform>();
        queBone.Enqueue(ts);
        while (queBone.Count > 0)
        {
            Transform t = queBone.Dequeue();
            if (t.name == name)
            {
                return t;
            }
            int count = t.childCount;
            for (int i = 0; i < count; i++)
            {
                queBone.Enqueue(t.GetChild(i));
            }
        }
        return null;
    }


    public static byte[] Compress(string strData)
    {
        MemoryStream outstr = new MemoryStream();
        ICSharpCode.SharpZipLib.GZip.GZipOutputStream gzout = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(outstr);
        byte[] buff = stringToBytes(strData);
        int len = buff.Length;
        gzout.Write(buff, 0, buff.Length);
        // Finish writes the GZip trailer before the bytes are collected; ToArray remains valid
        // even after the memory stream is closed.
        gzout.Finish();
        gzout.Close();
        byte[] newdata = outstr.ToArray();
        // Logs input size over output size, so 1000 bytes compressed to 250 logs 4.
        Debug.LogWarning("compress rate " + (float)len / newdata.Length);
        return newdata;
    }

    public static string Decompress(byte[] data)
    {
        int len = data.Length; 
        MemoryStream input = new MemoryStream(data);
        ICSharpCode.SharpZipLib.GZip.GZipInputStream gzip = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(input);
        MemoryStream outstr = new MemoryStream();
        byte[] buff = new byte[1024];

        while (true)
        {
            // Reads in 1 KB chunks until Read returns zero or less, appending each chunk to the
            // output.
            int n = gzip.Read(buff, 0, buff.Length);
            if (n <= 0)
            {
                break;
            }
            outstr.Write(buff, 0, n);
        }
        gzip.Close();
        byte[] newdata = outstr.ToArray();
        // Logs compressed size over decompressed size, the inverse of the ratio logged by
        // Compress.
        Debug.LogWarning("Decompress rate " + (float)len / newdata.Length);
        return bytesToString(newdata);
    }
}
