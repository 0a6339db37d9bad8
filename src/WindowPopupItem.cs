/*
 * Popup that describes an item next to a container object, with an icon, a localized name and
 * description, and optional price, power and health blocks. Content is rebuilt only when the item
 * id differs from the last one shown. Position is recalculated and logged on every Show. Hide
 * closes the window, then runs the argument's hide callback.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Items.Data;
using UnityEngine;

public class WindowPopupItem : NGUIWindow
{
    public UISprite IconItem;
    public UILabel NameItem;
    public UILabel DescriptionItem;
    public GameObject BlockPower;
    public GameObject BlockHealth;
    public GameObject BlockPrice;
    public UILabel PowerLabel;
    public UILabel HealthLabel;
    public UILabel GoldPriceLabel;
    public UILabel SilverPriceLabel;
    /// <summary>
    /// Holds the id of the item whose content is currently filled in. Awake resets it to 0, so the
    /// first Show with a nonzero id fills the content.
    /// </summary>
    int _itemId;

    public WindowPopupItem()
    {

    }

    public IWindowPopupItemArg Parameter
    {
        get { return (IWindowPopupItemArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
    }

    protected override void Awake()
    {
        base.Awake();
        _itemId = 0;
    }

    public void Start()
    {
    }

    public override void Show()
    {
        if (_itemId != Parameter.ItemId)
        {
            _itemId = Parameter.ItemId;
            // The price block is hidden when both prices are 0 or the caller asked to hide prices.
            // For example, gold 0 and silver 50 still shows the block.
            if ((Parameter.ItemPriceGold == 0 && Parameter.ItemPriceSilver == 0) || Parameter.HidePrice)
                BlockPrice.SetActive(false);
            else
            {
                BlockPrice.SetActive(true);
                SilverPriceLabel.text = Parameter.ItemPriceSilver.ToString();
                GoldPriceLabel.text = Parameter.ItemPriceGold.ToString();
            }
            IconItem.spriteName = Parameter.ItemIcon;
            // The localization keys are built from the numeric id; for example, id 12 reads
            // "item.12.name".
            NameItem.text = LocalizationManager.Text("item." + Parameter.ItemId + ".name");
            DescriptionItem.text = LocalizationManager.Text("item." + Parameter.ItemId + ".description.rating");
            // A zero stat hides its block; otherwise the stat shows with a plus sign, so Power 15
            // becomes "+15".
            if (Parameter.Power == 0)
            {
                BlockPower.SetActive(false);
            }
            else
            {
                BlockPower.SetActive(true);
                PowerLabel.text = "+" + Parameter.Power;
            }
            if (Parameter.Health == 0)
            {
                BlockHealth.SetActive(false);
            }
            else
            {
                BlockHealth.SetActive(true);
                HealthLabel.text = "+" + Parameter.Health;
            }
        }
        var bgSprite = this.transform.Find("Content/Background").GetComponent<UISprite>();
        float height = bgSprite.height;
        float width = bgSprite.width;
        // Placement matches the character popup: 70% of the scaled background size, to the left of
        // the container, and above or below it depending on the sign of its y.
        float s = 0.0011764701f; //~ 1/850 

        float offsetY = Mathf.Sign(-Parameter.Container.transform.position.y) * s * height * 0.7f;

        gameObject.transform.position = new Vector3(Parameter.Container.transform.position.x - s*width*0.7f, Parameter.Container.transform.position.y + offsetY, 0f);
        
        UnityEngine.Debug.Log("container: " + Parameter.Container.transform.position.x + ":" + Parameter.Container.transform.position.y);

        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
        if (Parameter != null)
        {
            Parameter.Hide();
        }
    }
}
