using com.VelteRel.Games.TribalFight.Items;
using UnityEngine;

/// <summary>
/// Opens the item popup, without a price, next to this object when it is clicked.
/// </summary>
public class ShowItemPopUpWindow : MonoBehaviour
{
    private int _itemId;

    public void SetItemId(int itemId)
    {
        _itemId = itemId;
    }

    void OnClick()
    {
        WindowsManager.ShowWindow<WindowPopupItem>(new WindowPopupItemArg(ItemsManager.I.Items.Get(_itemId), gameObject, true, null));
    }
}
