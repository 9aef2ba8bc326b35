/*
 * Pages through a list of help panels, using the English list when Define.IsEnglishLanguage() is
 * true. ShowHelp opens page 0 with the return button and fade shown. ClickHelp hides the current
 * page and shows the next one. Closing with ClickCloseHelp, or stepping past the last page, hides
 * the button and fade, and also hides the top banner unless the current scene is MAIN.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene_Help : SingletonCustom<Scene_Help>
{
    public GameObject[] mHelpList;
    public GameObject[] mHelpListEnglish;
    public GameObject mReturnButton;
    public GameObject fade;

    private int mHelpNo;

    public void ShowHelp()
    {
        // Only the first page is activated, and nothing else is deactivated here, so the other
        // pages must already be hidden.
        mHelpNo = 0;
        mReturnButton.SetActive(true);
        fade.SetActive(true);
        if (Define.IsEnglishLanguage())
        {
            mHelpListEnglish[mHelpNo].SetActive(true);
        }
        else
        {
            mHelpList[mHelpNo].SetActive(true);     
        }
    }

    public void ClickCloseHelp()
    {
        if (Define.IsEnglishLanguage())
        {
            mHelpListEnglish[mHelpNo].SetActive(false);
        }
        else
        {
            mHelpList[mHelpNo].SetActive(false);
        }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0f, 1f);
        mReturnButton.SetActive(false);
        fade.SetActive(false);
        // Closing outside the main scene hides the top banner through AdManager, which routes the
        // request to AdMob or i-mobile by language.
        if (!SingletonCustom<SceneManager>.Instance.CheckNowScene(SceneManager.SCENE_TYPE.MAIN))
        {
            AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
        }
    }

    public void ClickHelp()
    {
        if (Define.IsEnglishLanguage())
        {
            mHelpListEnglish[mHelpNo].SetActive(false);
            mHelpNo++;
            // For example, with 3 pages, clicks on pages 0 and 1 show pages 1 and 2. The click on
            // page 2 makes mHelpNo 3, which fails this check and closes help. mHelpNo stays at 3
            // until ShowHelp resets it to 0 on the next open.
            if (mHelpNo <= mHelpListEnglish.Length - 1)
            {
                mHelpListEnglish[mHelpNo].SetActive(true);
                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0f, 1f);
            }
            else
            {
                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0f, 1f);
                mReturnButton.SetActive(false);
                fade.SetActive(false);
                if (!SingletonCustom<SceneManager>.Instance.CheckNowScene(SceneManager.SCENE_TYPE.MAIN))
                {
                    AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
                }
            }
        }
        else
        {
            mHelpList[mHelpNo].SetActive(false);
            mHelpNo++;
            if (mHelpNo <= mHelpList.Length - 1)
            {
                mHelpList[mHelpNo].SetActive(true);
                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0f, 1f);
            }
            else
            {
                mReturnButton.SetActive(false);
                fade.SetActive(false);
                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0f, 1f);
                if (!SingletonCustom<SceneManager>.Instance.CheckNowScene(SceneManager.SCENE_TYPE.MAIN))
                {
                    AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
                }
            }
        }
    }
}
