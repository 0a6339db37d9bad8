/*
 * Every frame, sets the icon to the "available" sprite of the selected character type, such as
 * "availableBull".
 */
using com.VelteRel.Games.TribalFight;

using UnityEngine;

public class DownLineMenu : MonoBehaviour 
{
    /// <summary>
    /// Represent icon sprite.
    /// </summary>
    public UISprite characterIcon;

    private void Update()
    {
        if (characterIcon != null)
        {
            characterIcon.spriteName = "available" + CharactersFactory.SelectedType.ToString();
        }
    }
}
