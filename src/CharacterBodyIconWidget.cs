/*
 * Shows a character's full-body icon texture, drawn gray when its argument is inactive. Reading a
 * new argument loads the texture named by the argument and picks a shader from its active flag.
 * After that, each frame reloads the texture only when the name differs from the last one seen.
 * Destroying the widget unloads the texture. Active and Deactive only flip the argument's flag, so
 * the shader changes on the next argument read.
 */
using System.Collections.Generic;

using com.VelteRel;

using JetBrains.Annotations;

using UnityEngine;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent CharacterBodyIconWidget widget class.
/// </summary>
public class CharacterBodyIconWidget : HasParameter
{
    /// <summary>
    /// Represent icon texture.
    /// </summary>
    public UITexture IconTexture;

    /// <summary>
    /// Last name loaded by Update. It starts null, so the first Update after a read loads the
    /// texture again even though ReadParameter already did.
    /// </summary>
    private string _prevIconSpriteName;

    private bool _prevStatus;

    private Dictionary<string, Texture> _textures;

    public ICharacterBodyIconWidgetArg Parameter
    {
        get
        {
            return (ICharacterBodyIconWidgetArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    /// <summary>
    /// Makes control active.
    /// </summary>
    public void Active()
    {
        if (Parameter != null)
        {
            Parameter.Active();
        }
    }

    /// <summary>
    /// Makes control deactive.
    /// </summary>
    public void Deactive()
    {
        if (Parameter != null)
        {
            Parameter.Deactive();
        }
    }

    /// <summary>
    /// Set by the first argument read and never cleared. Update does nothing until it is set.
    /// </summary>
    private bool _readParameter;

    /// <summary>
    /// Readings parameter.
    /// </summary>
    protected override void ReadParameter()
    {
        base.ReadParameter();

        _readParameter = true;

        SetTexture();
    }

    private void SetTexture()
    {
        if (IconTexture != null)
        {
            if (IconTexture)
            {
                if (_textures == null)
                {
                    _textures = new Dictionary<string, Texture>();
                }

                UITexturesManager.I.Load(Parameter.IconTextureName, IconTexture, true);
            }

            // This is the only place the shader is chosen, so the gray or colored look reflects
            // the flag at the moment of the read.
            IconTexture.shader = !Parameter.IsActive ? Shader.Find("Custom/GrayShader") : Shader.Find("Unlit/Transparent Colored");
        }
    }

    // Use this for initialization
    [UsedImplicitly]
    private new void Start()
    {
    }

    protected override void OnDestroy()
    {
        // Releases the texture through the same manager that loaded it, before the base teardown.
        UITexturesManager.I.Unload(IconTexture);
        base.OnDestroy();
    }

    // Update is called once per frame
    private void Update()
    {
        if (_readParameter && Parameter != null)
        {
            // Processing character's icon changes
            if (_prevIconSpriteName != Parameter.IconTextureName)
            {
                if (IconTexture)
                {
                    UITexturesManager.I.Load(Parameter.IconTextureName, IconTexture, true);
                }

                _prevIconSpriteName = Parameter.IconTextureName;
            }
        }
    }
}
