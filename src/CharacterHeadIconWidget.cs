using com.VelteRel;

using JetBrains.Annotations;

using UnityEngine;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent character icon widget.
/// </summary>
public class CharacterHeadIconWidget : HasParameter
{
    /// <summary>
    /// Represent icon texture.
    /// </summary>
    public UITexture Texture;

    /// <summary>
    /// Represent icon sprite.
    /// </summary>
    public UISprite IconSprite;

    /// <summary>
    /// Represent value indicates that need use small character icon sprite.
    /// </summary>
    public bool UseSmall;

    /// <summary>
    /// Represent previous sprite name.
    /// </summary>
    private string _prevIconSpriteName;

    /// <summary>
    ///  Gets or sets widget parameter.
    /// </summary>
    public ICharacterHeadIconWidgetArg Parameter
    {
        get
        {
            return (ICharacterHeadIconWidgetArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    /// <summary>
    /// Makes icon active.
    /// </summary>
    public void Active()
    {
        if (Parameter != null)
        {
            Parameter.Active();
        }
    }

    /// <summary>
    /// Makes icon deactive.
    /// </summary>
    public void Deactive()
    {
        if (Parameter != null)
        {
            Parameter.Deactive();
        }
    }

    private bool _readParameter;

    /// <summary>
    /// Readings parameter.
    /// </summary>
    protected override void ReadParameter()
    {
        base.ReadParameter();

        // Every newly read parameter starts active, overriding any earlier Deactive call.
        Active();

        this._readParameter = true;
    }

    /// <summary>
    /// Called by unity engine.
    /// </summary>
    [UsedImplicitly]
    private new void Start()
    {
    }

    /// <summary>
    /// Updates this instance.
    /// </summary>
    private void Update()
    {
        if (this._readParameter && this.Parameter != null)
        {
            // Processing character's icon changes
            if (this._prevIconSpriteName != this.Parameter.IconSpiteName)
            {
                // Updated before loading so the same name is not handled again next frame.
                this._prevIconSpriteName = this.Parameter.IconSpiteName;

                if (this.UseSmall)
                {
                    // For best list and scroll
                    if (IconSprite)
                    {
                        IconSprite.spriteName = this.Parameter.IconSpiteName;
                    }
                }
                else
                {
                    if (Texture)
                    {
                        // Mirrors the texture horizontally on every icon change, so each change
                        // flips the direction again.
                        this.Texture.transform.localScale = new Vector3(this.Texture.transform.localScale.x * -1, this.Texture.transform.localScale.y, this.Texture.transform.localScale.z);

                        UITexturesManager.I.Load(this.Parameter.IconSpiteName, Texture, true);
                    }
                }
            }
        }

        if (this.Texture != null)
        {
            // Forces the texture width to 264 every frame so it stays fixed even after a texture
            // loads.
            if (this.Texture.width != 264)
            {
                this.Texture.width = 264;
            }
        }
    }

    private void OnDestroy()
    {
        // Releases the loaded texture when the widget is destroyed.
        UITexturesManager.I.Unload(Texture);
    }
}
