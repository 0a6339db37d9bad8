/*
 * Dojo window subtype that adds no members; all behaviour, including tutorial handling, comes from
 * WindowDojo and the IWindowDojoArg it is given.
 */
using com.VelteRel;
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Customisation;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Items.Data;

public class WindowTutorialDojo : WindowDojo {
}
