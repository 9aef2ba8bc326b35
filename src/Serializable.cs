/*
 * Stores any object BinaryFormatter can serialize in PlayerPrefs as a Base64 string under a key,
 * and restores it by reversing both steps. SaveComplete calls PlayerPrefs.Save to write pending
 * values to disk. The stream and string are static fields reused by every call.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Serializable
{
    static MemoryStream mMemoryStream = new MemoryStream();//保存用ストリーム
    static BinaryFormatter mBinaryFormatter = new BinaryFormatter();//メモリからの情報の読み込みと、メモリへの書き込みを行うフォーマッター
    static string mString;
    //指定したKeyで_statusDataを保存する
    public static void SaveData<T>(string _saveKey, T _saveData)
    {
        mMemoryStream = new MemoryStream();
        //セーブデータをメモリ上に載せる
        mBinaryFormatter.Serialize(mMemoryStream, _saveData);
        mString = Convert.ToBase64String(mMemoryStream.ToArray());
        PlayerPrefs.SetString(_saveKey, mString);//文字列を保存
    }
    ///指定したKeyで_statusDataを読み込む
    public static void Loaddata<T>(string _saveKey, ref T _saveData)
    {
        mMemoryStream = new MemoryStream(Convert.FromBase64String(PlayerPrefs.GetString(_saveKey)));
        // The cast throws if the stored object is not a T.
        _saveData = (T)mBinaryFormatter.Deserialize(mMemoryStream);
    }

    //保存を完了させる
    public static void SaveComplete()
    {
        PlayerPrefs.Save();
    }
}
