/*
 * Shows a numeric life value on a label, writing the label text only when the public Value field
 * differs from the last value written; the other fields are not read here.
 */
using UnityEngine;

public class CharacterLife : MonoBehaviour
{

        public string ZombiSpriteName;
        public string MobSpriteName;

        public UISprite IconZombieSprite;
        public UILabel NicknameLabel;
        public UILabel ValueLabel;

        public int Value;
        private int _prevValue;

        public CharacterHeadIconWidget CharacterHeadIconWidget;

        // Use this for initialization
        void Start ()
        {
        }

        // Update is called once per frame
        void Update ()
        {
                // Comparing with the cached value avoids rebuilding the string every frame;
                // _prevValue starts at 0, so the label keeps its prefab text until Value first
                // changes from 0.
                if(_prevValue != Value) {
                        if(ValueLabel)	ValueLabel.text = Value.ToString();
                        _prevValue = Value;
                }
        }

}
