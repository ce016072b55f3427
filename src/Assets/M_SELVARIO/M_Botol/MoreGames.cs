/*
 * Opens the store developer page for an account name, with spaces turned into plus signs for the
 * URL query.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour
{
    [Header("ACCOUNT NAME")]
    public string account;

    // Use this for initialization
    void Awake()
    {
        account = account.Replace(" ", "+");
    }

    public void MoreGames_Show()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=" + account);
    }
}
