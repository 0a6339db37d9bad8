/*
 * Switches a purchase panel between two states: a buyable state with the price in costLabel and
 * the buy button and label shown, and an unavailable state with the given text in
 * availableAvatarlabel.
 */
using UnityEngine;

public class DojoBuyAuraButton : MonoBehaviour
{
    public GameObject MainObject;

    public UILabel costLabel;
    public UILabel availableAvatarlabel;

    public GameObject buyButton;
    public GameObject buyLabel;

    public void CanBuy(string cost, bool isCan)
    {
        if (isCan)
        {
            costLabel.text = cost;
            buyButton.SetActive(true);
            buyLabel.SetActive(true);
            availableAvatarlabel.text = string.Empty;
        }
        else
        {
            // In this branch costLabel keeps whatever text it had before.
            availableAvatarlabel.text = cost;
            buyButton.SetActive(false);
            buyLabel.SetActive(false);
        }
    }
    
    public void Show(bool isShow)
    {
        MainObject.SetActive(isShow);
    }
}
