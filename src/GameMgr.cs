using UnityEngine;

/// <summary>
/// Holds the choices made in the menu: time trial and language.
/// </summary>
public class GameMgr : MonoBehaviour
{
    public bool isTimed;
    public bool isKorean;
    public bool isChinese;
}
