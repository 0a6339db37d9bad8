/*
 * Turns a "combo" choice into the next key of a combo sequence the fighter's character can
 * perform, continuing the combo element in progress. With no combo in progress it becomes "empty".
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using Talnorio;

public class KeyComboExceptionHandler : KeyExceptionHandlerWrapper
{
    public KeyComboExceptionHandler(KeyExceptionHandler child)
        : base(child)
    {
    }

    protected override bool Handler(IFighter Fighter, AiLevel level, ref string keyName, ref List<string> except)
    {
        if (keyName == "combo")
        {
            var combo = Fighter.Root.GetComponent<ComboAbility>();
            if (combo != null && combo.ComboElement != null)
            {
                var cd = CombosConfig.I.GetByComboId(combo.ComboElement.ComboId)[0];
                var currentSeq = SequenceKeysConfig.I.GetSequence(cd.SequenceKeysId).Keys(combo.ComboElement.Index - 1);
                // Candidates are looked up by the previous step position and the active combo's
                // keys there. They are kept only when some combo of this character type uses them,
                // and a sequence used by several such combos is added once per combo, raising its
                // chance in the random pick.
                var sds = SequenceKeysConfig.I.GetSequence(combo.ComboElement.Index - 1, SequenceKeysConfig.I.GetSequence(cd.SequenceKeysId).Keys(combo.ComboElement.Index - 1));
                var ombo = CombosConfig.I.GetByComboId(ComboCharactersRelationsConfig.I.GetCombos(Fighter.Data.CharacterType));
                var seq = new List<SequenceKeysData>();
                for (int i = 0; i < sds.Length; i++)
                {
                    for (int j = 0; j < ombo.Length; j++)
                    {
                        if (sds[i].Id == ombo[j].SequenceKeysId)
                        {
                            seq.Add(sds[i]);
                        }
                    }
                }

                var random = new System.Random();
                int k = random.Next(seq.Count);

                var sd = seq[k];
                if (sd != null)
                {
                    // Example: at Index 2 with a 4-key sequence, the key at position 2 is pressed;
                    // at Index 4 the sequence is exhausted, so the combo is cleared and "empty"
                    // used.
                    if (combo.ComboElement.Index < sd.Length)
                    {
                        keyName = sd[combo.ComboElement.Index].KeyId;
                    }
                    else
                    {
                        combo.Clear();
                        keyName = "empty";
                    }
                    return true;
                }
            }
            else
            {
                // Without a combo in progress the key becomes "empty", but false is returned.
                keyName = "empty";
            }
        }
        return false;
    }
}
