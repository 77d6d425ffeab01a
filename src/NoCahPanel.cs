using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown when the player lacks cash; offers the in-app price when there is one.
/// </summary>
public class NoCahPanel : MonoBehaviour
{
    [SerializeField]
    private Text txt_Price;
    [SerializeField]
    private GameObject btn_BuyInApp;

    public void SetWeaponPrice(string price, bool inApp)
    {
        txt_Price.text = price;
        btn_BuyInApp.SetActive(inApp);
    }
}
