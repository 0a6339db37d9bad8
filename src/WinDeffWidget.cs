/*
 * Sets the sprite to winTexture or defTexture depending on whether the battle was won, and does
 * nothing when no sprite is assigned.
 */
using UnityEngine;

public class WinDeffWidget : MonoBehaviour
{
    #region Public Fields 

    public string winTexture;
    public string defTexture;
    public UISprite texture;

    #endregion 

    #region Public Methods 
	
	public void Show(bool isWin)
    {
        if (texture)
        {

            if (isWin)
            {
                texture.spriteName = winTexture;
            }
            else
            {
                texture.spriteName = defTexture;
            }
        }
    }
    #endregion
}
