/*
 * Holds the left and right life displays and a life cap, exposing the most recently started
 * instance through static I.
 */
using UnityEngine;

public class CharacterLifeView : MonoBehaviour
{

        public CharacterLife LeftLife;
        public CharacterLife RightLife;
        public int MaxLife = 5;

        public static CharacterLifeView I { get; private set; }

        // Use this for initialization
        void Start ()
        {
                I = this;
        }

}
