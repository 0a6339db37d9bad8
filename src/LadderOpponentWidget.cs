/*
 * Displays one ladder opponent: a portrait chosen by name from the Textures list, a localized name
 * texture, an index sprite, and grayscale shading when the opponent is inactive. ReadParameter
 * marks the parameter as read and applies textures and shaders once. After that, Update keeps the
 * index sprite and portrait in sync with the parameter each frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using com.VelteRel.Games.TribalFight;

public class LadderOpponentWidget : HasParameter
{

        public UITexture IconTexture;
        public UITexture IconName;
        public UISprite OppNum;
        private string _prevIconSpriteName;
        private bool _prevStatus;

        public List<Texture> Textures;

        public ILadderOpponentWidgetArg Parameter {
                get {return (ILadderOpponentWidgetArg) base.Parameter;}
                set {base.Parameter = value;}
        }

        /// <summary>
        /// Active and Deactive only change the argument's flag; shaders are chosen in SetTexture,
        /// so the gray look follows only after SetTexture runs again.
        /// </summary>
        public void Active ()
        {
                if(Parameter != null) {
                        Parameter.Active();
                }
        }

        public void Deactive ()
        {
                if(Parameter != null) {
                        Parameter.Deactive();
                }
        }

        private bool _readParameter;
        protected override void ReadParameter ()
        {
                base.ReadParameter();
                _readParameter = true;
                SetTexture();
        }

        void SetTexture()
        {
                if(IconTexture) {
                        // List.Find returns null when no texture has that name, leaving the
                        // portrait empty. IconName is used whenever IconTexture is set, so both
                        // must be assigned.
                        IconTexture.mainTexture = Textures.Find((c) => {return c.name == Parameter.IconTextureName;});
                        IconTexture.MakePixelPerfect();

                        IconName.mainTexture = LocalizationManager.GetTexture(Parameter.IconTextureName);
                        IconName.MakePixelPerfect();

                        IconTexture.shader = Parameter.IsActive ? Shader.Find ("Unlit/Transparent Colored") : Shader.Find ("Custom/GrayShader");
                        IconName.shader = Parameter.IsActive ? Shader.Find ("Unlit/Transparent Colored") : Shader.Find ("Custom/GrayShader");
                }

        }

        // Use this for initialization
        [UsedImplicitly] void Start ()
        {
        }

        // Update is called once per frame
        void Update ()
        {
                if(_readParameter && Parameter != null) {
                        // Index 3 yields sprite name "m3".
                        OppNum.spriteName = "m" + Parameter.Index;

                        // _prevIconSpriteName starts null, so the first Update after ReadParameter
                        // looks the portrait up again, this time without MakePixelPerfect.
                        if(this._prevIconSpriteName != Parameter.IconTextureName) {

                                if(IconTexture) {
                                        IconTexture.mainTexture = Textures.Find((c) => {return c.name == Parameter.IconTextureName;});
                                }

                                _prevIconSpriteName = Parameter.IconTextureName;
                        }
                }
        }
}
