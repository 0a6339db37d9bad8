/*
 * Holds the profile's id and nickname; construction resets both to a guest placeholder and then
 * calls Load, which has an empty body.
 */
using UnityEngine;
using System;

namespace com.VelteRel.Games.TribalFight.Profile.Data
{
    public class ProfileData : IData
    {
        public string Id { get; internal set; }
        public string Nickname { get; internal set; }


        public ProfileData()
        {
            Reset();
            Load();
        }


        private void Load()
        {

        }

        public void Reset()
        {
            this.Nickname = "Guest";
            var random = new System.Random();
            // Five random digits from 0 to 8 are appended, because Next excludes its upper bound,
            // e.g. "Guest40712"; Id keeps only the last digit drawn.
            for (int p = 0; p < 5; p++)
            {
                Id = random.Next(0, 9).ToString();
                Nickname += Id;
            }
        }
    }
}
