/*
 * Sets the two GameMgr language flags so that at most one is true, selecting Korean, Chinese, or
 * English when both are false; DialogueTrigger reads them in Awake.
 */
using UnityEngine;

public class LanguageSetter : MonoBehaviour
{
    public void setKorean()
    {
        Singleton<GameMgr>.Instance.isKorean = true;
        Singleton<GameMgr>.Instance.isChinese = false;
    }

    public void setEnglish()
    {
        Singleton<GameMgr>.Instance.isKorean = false;
        Singleton<GameMgr>.Instance.isChinese = false;
    }

    public void setChinese()
    {
        Singleton<GameMgr>.Instance.isKorean = false;
        Singleton<GameMgr>.Instance.isChinese = true;
    }




}
