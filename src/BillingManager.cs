/*
 * Keeps one persistent instance that holds the inspector-set product table and the player's point
 * balance. The balance is stored in PlayerPrefs under PointPrefsKey, not in a field, and reads as
 * 0 when the key is absent.
 */
using UnityEngine;
using System;

public class BillingManager : MonoBehaviour
{
    private static BillingManager instance_ = null;

    [Serializable]
    public class BillingSetting
    {
        public string SKU;      // 課金アイテム識別子
        public int GetPoint;
    }

    public BillingSetting[] mBillingSettings;

    public string base64EncodedPublicKey;

    // プレイヤーのポイント数を保存するキー
    public string PointPrefsKey;

    // プレイヤーのポイント数を保存
    public int ShopPoint
    {
        get
        {
            return PlayerPrefs.GetInt(PointPrefsKey, 0);
        }

        set
        {
            // The setter does not call PlayerPrefs.Save, so the value reaches disk only when Unity
            // next saves preferences.
            PlayerPrefs.SetInt(PointPrefsKey, value);
        }
    }

    public static BillingManager instance
    {
        get
        {
            return instance_;
        }
    }

    void Awake() 
    {
        // Checks the public accessor, which returns instance_. A second manager destroys its own
        // GameObject.
        if (null == instance) 
        {
            instance_ = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else 
        {
            Destroy(this.gameObject);        
        }
    }

    public void ShowBillingWindow(string _sku) 
    {
        for (int i = 0; i < mBillingSettings.Length; i++)
        {
            if (mBillingSettings[i].SKU == _sku)
            {
                return;
            }
        }
    }
}
