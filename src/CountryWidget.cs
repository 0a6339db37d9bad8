/*
 * Shows a country's flag sprite. SetCountry stores the country and maps it to a lowercase sprite
 * name, and Awake applies the inspector-set value when the object loads. Any later call replaces
 * both the stored country and the sprite name.
 */
using com.VelteRel.Games.TribalFight;

using UnityEngine;

/// <summary>
/// Represent CountryWidget widget.
/// </summary>
public class CountryWidget : MonoBehaviour
{
    public UISprite Sprite;

    public CountryType Country;

    /// <summary>
    /// Example: SetCountry(CountryType.Japan) stores Japan and sets the sprite name to "japan".
    /// </summary>
    public void SetCountry(CountryType countryType)
    {
        Country = countryType;
        // Russia is the fallback for any country without a case.
        string country = "russia";

        switch (countryType)
        {
            case CountryType.Australia: // 2: 
                country = "australia";
                break;
            case CountryType.Russia: // 0:
                country = "russia";
                break;
            case CountryType.Tibet: // 5:
                country = "tibet";
                break;
            case CountryType.USA: // 1:
                country = "usa";
                break;
            case CountryType.Romania: // 6:
                country = "romania";
                break;
            case CountryType.Brazil: // 3:
                country = "brazil";
                break;
            case CountryType.China: // 7:
                country = "china";
                break;
            case CountryType.Japan: // 4:
                country = "japan";
                break;
            case CountryType.Korea: // 9:
                country = "korea";
                break;
            case CountryType.Canada: // 8:
                country = "canada";
                break;
            case CountryType.France: // 10:
                country = "france";
                break;
            case CountryType.Mexico: // 11:
                country = "mexico";
                break;
        }

        // The Unity bool check skips a missing or destroyed sprite, but Country has already been
        // updated above.
        if (Sprite)
        {
            Sprite.spriteName = country;
        }
    }

    // Use this for initialization
    private void Awake()
    {
        // Applies the inspector-set country at load time.
        SetCountry(Country);
    }

    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
