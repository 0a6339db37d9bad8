using System;
using System.Collections.Generic;
using System.Xml;

namespace com.VelteRel.Games.TribalFight.AI.Probability
{
  /// <summary>
  /// Holds and looks up the per-level weight tables; it does not itself pick an action from them.
  /// </summary>
  public class ProbabilityConfig
  {
    private static ProbabilityConfig _i;

    /// <summary>
    /// One Probability per AI level. The constructor adds levels 1 to 10 in ascending order.
    /// ReadLevel appends a level only after GetForLevel finds no match, so a level number added
    /// through this class appears at most once. List order matters only because Find returns the
    /// first match; appended levels sit after the built-in ones.
    /// </summary>
    private List<Probability> _probabilities;

    public static ProbabilityConfig I
    {
      get
      {
        // The instance is built on the first get, not when the type loads, so the full cost of
        // building ten levels of tables is paid at that first access.
        if (_i == null)
        {
          _i = new ProbabilityConfig();
        }
        return _i;
      }
    }

    /// <summary>
    /// Fills levels 1 to 10 with the default tables. Each level block lists the same ten cases in
    /// the same order, and each case gives a float weight per action. Weights of 0 still appear as
    /// keys, so the action stays listed but carries no weight. Four cases (OponentAttck,
    /// OponentDefenced, OponentFinted, OponentImpacted) also list Forward; the other six leave
    /// Forward out. Going up the levels, each case's leading action gains weight while its other
    /// actions lose it.
    /// </summary>
    public ProbabilityConfig()
    {
      // The list is created before any Add. Read, ReadLevel and GetForLevel use it without a null
      // check, and this constructor is the only place it is assigned.
      _probabilities = new List<Probability>();
      // Level 1 is the flattest table: most weights are 10 or 20, and each row here totals 100,
      // for example OponentAttck with 10+10+20+10+10+10+20+10. OponentEmpty is the exception: it
      // splits only between StrongImpact (20) and Empty (80) and gives 0 to everything else.
      _probabilities.Add(new Probability(
        1,
        new ProbabilityCase[]{
        new ProbabilityCase(
          AiCaseType.OponentAttck,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 10 },
            { AiActionType.StrongImpact, 10 },
            { AiActionType.Spell, 20 },
            { AiActionType.Fient, 10 },
            { AiActionType.Defence, 10 },
            { AiActionType.Back, 10 },
            { AiActionType.Forward, 20 },
            { AiActionType.Empty, 10 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentDefenced,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 10 },
            { AiActionType.StrongImpact, 10 },
            { AiActionType.Spell, 10 },
            { AiActionType.Fient, 10 },
            { AiActionType.Defence, 20 },
            { AiActionType.Back, 10 },
            { AiActionType.Forward, 20 },
            { AiActionType.Empty, 10 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentFinted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 10 },
            { AiActionType.StrongImpact, 10 },
            { AiActionType.Spell, 20 },
            { AiActionType.Fient, 10 },
            { AiActionType.Defence, 20 },
            { AiActionType.Back, 10 },
            { AiActionType.Forward, 10 },
            { AiActionType.Empty, 10 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 20 },
            { AiActionType.StrongImpact, 10 },
            { AiActionType.Spell, 10 },
            { AiActionType.Fient, 10 },
            { AiActionType.Defence, 20 },
            { AiActionType.Back, 20 },
            { AiActionType.Empty, 10 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 10 },
            { AiActionType.StrongImpact, 10 },
            { AiActionType.Spell, 10 },
            { AiActionType.Fient, 10 },
            { AiActionType.Defence, 20 },
            { AiActionType.Back, 20 },
            { AiActionType.Empty, 20 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentEmpty,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 20 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 80 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 20 },
            { AiActionType.StrongImpact, 10 },
            { AiActionType.Spell, 10 },
            { AiActionType.Fient, 20 },
            { AiActionType.Defence, 10 },
            { AiActionType.Back, 20 },
            { AiActionType.Empty, 10 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongImpact,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 20 },
            { AiActionType.StrongImpact, 15 },
            { AiActionType.Spell, 15 },
            { AiActionType.Fient, 15 },
            { AiActionType.Defence, 15 },
            { AiActionType.Back, 10 },
            { AiActionType.Empty, 10 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongExit,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 20 },
            { AiActionType.StrongImpact, 15 },
            { AiActionType.Spell, 15 },
            { AiActionType.Fient, 10 },
            { AiActionType.Defence, 10 },
            { AiActionType.Back, 20 },
            { AiActionType.Empty, 10 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentImpacted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 10 },
            { AiActionType.StrongImpact, 10 },
            { AiActionType.Spell, 10 },
            { AiActionType.Fient, 10 },
            { AiActionType.Defence, 20 },
            { AiActionType.Back, 10 },
            { AiActionType.Forward, 20 },
            { AiActionType.Empty, 10 }
          })
      }
      ));
      // From level 2 on, each case's leading action grows by about nine points per level and its
      // filler actions shrink by about one. OponentCasted's Impact goes from 20 at level 1 to 29
      // here, while its fillers drop from 10 to 9. Row totals stay near 100 but not always exactly
      // (OponentAttck here sums to 101), so treat the numbers as weights, not as exact
      // percentages, when editing them.
      _probabilities.Add(new Probability(
        2,
        new ProbabilityCase[]{
        new ProbabilityCase(
          AiCaseType.OponentAttck,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 9 },
            { AiActionType.StrongImpact, 9 },
            { AiActionType.Spell, 28 },
            { AiActionType.Fient, 9 },
            { AiActionType.Defence, 9 },
            { AiActionType.Back, 9 },
            { AiActionType.Forward, 19 },
            { AiActionType.Empty, 9 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentDefenced,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 9 },
            { AiActionType.StrongImpact, 9 },
            { AiActionType.Spell, 9 },
            { AiActionType.Fient, 9 },
            { AiActionType.Defence, 29 },
            { AiActionType.Back, 9 },
            { AiActionType.Forward, 18 },
            { AiActionType.Empty, 9 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentFinted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 9 },
            { AiActionType.StrongImpact, 9 },
            { AiActionType.Spell, 18 },
            { AiActionType.Fient, 9 },
            { AiActionType.Defence, 29 },
            { AiActionType.Back, 9 },
            { AiActionType.Forward, 9 },
            { AiActionType.Empty, 9 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 29 },
            { AiActionType.StrongImpact, 9 },
            { AiActionType.Spell, 9 },
            { AiActionType.Fient, 9 },
            { AiActionType.Defence, 18 },
            { AiActionType.Back, 18 },
            { AiActionType.Empty, 9 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 9 },
            { AiActionType.StrongImpact, 9 },
            { AiActionType.Spell, 12 },
            { AiActionType.Fient, 9 },
            { AiActionType.Defence, 18 },
            { AiActionType.Back, 26 },
            { AiActionType.Empty, 18 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentEmpty,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 29 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 71 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 18 },
            { AiActionType.StrongImpact, 9 },
            { AiActionType.Spell, 9 },
            { AiActionType.Fient, 26 },
            { AiActionType.Defence, 9 },
            { AiActionType.Back, 21 },
            { AiActionType.Empty, 9 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongImpact,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 29 },
            { AiActionType.StrongImpact, 13 },
            { AiActionType.Spell, 13 },
            { AiActionType.Fient, 13 },
            { AiActionType.Defence, 13 },
            { AiActionType.Back, 9 },
            { AiActionType.Empty, 9 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongExit,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 29 },
            { AiActionType.StrongImpact, 13 },
            { AiActionType.Spell, 13 },
            { AiActionType.Fient, 9 },
            { AiActionType.Defence, 9 },
            { AiActionType.Back, 18 },
            { AiActionType.Empty, 9 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentImpacted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 9 },
            { AiActionType.StrongImpact, 9 },
            { AiActionType.Spell, 18 },
            { AiActionType.Fient, 9 },
            { AiActionType.Defence, 9 },
            { AiActionType.Back, 9 },
            { AiActionType.Forward, 29 },
            { AiActionType.Empty, 9 }
          })
      }
      ));

      // Level 3 continues the climb. OponentDefenced and OponentFinted put 38 on Defence.
      // OponentCasted and both strong cases put 38 on Impact. OponentImpacted puts 38 on Forward.
      // OponentEmpty now splits 38 StrongImpact against 62 Empty. Fillers are 8.
      _probabilities.Add(new Probability(
        3,
        new ProbabilityCase[]{
        new ProbabilityCase(
          AiCaseType.OponentAttck,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 8 },
            { AiActionType.StrongImpact, 8 },
            { AiActionType.Spell, 36 },
            { AiActionType.Fient, 8 },
            { AiActionType.Defence, 8 },
            { AiActionType.Back, 8 },
            { AiActionType.Forward, 18 },
            { AiActionType.Empty, 8 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentDefenced,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 8 },
            { AiActionType.StrongImpact, 8 },
            { AiActionType.Spell, 8 },
            { AiActionType.Fient, 8 },
            { AiActionType.Defence, 38 },
            { AiActionType.Back, 8 },
            { AiActionType.Forward, 16 },
            { AiActionType.Empty, 8 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentFinted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 8 },
            { AiActionType.StrongImpact, 8 },
            { AiActionType.Spell, 16 },
            { AiActionType.Fient, 8 },
            { AiActionType.Defence, 38 },
            { AiActionType.Back, 8 },
            { AiActionType.Forward, 8 },
            { AiActionType.Empty, 8 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 38 },
            { AiActionType.StrongImpact, 8 },
            { AiActionType.Spell, 8 },
            { AiActionType.Fient, 8 },
            { AiActionType.Defence, 16 },
            { AiActionType.Back, 16 },
            { AiActionType.Empty, 8 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 8 },
            { AiActionType.StrongImpact, 8 },
            { AiActionType.Spell, 14 },
            { AiActionType.Fient, 8 },
            { AiActionType.Defence, 16 },
            { AiActionType.Back, 31 },
            { AiActionType.Empty, 16 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentEmpty,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 38 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 62 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 16 },
            { AiActionType.StrongImpact, 8 },
            { AiActionType.Spell, 8 },
            { AiActionType.Fient, 31 },
            { AiActionType.Defence, 8 },
            { AiActionType.Back, 22 },
            { AiActionType.Empty, 8 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongImpact,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 38 },
            { AiActionType.StrongImpact, 12 },
            { AiActionType.Spell, 12 },
            { AiActionType.Fient, 12 },
            { AiActionType.Defence, 12 },
            { AiActionType.Back, 8 },
            { AiActionType.Empty, 8 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongExit,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 38 },
            { AiActionType.StrongImpact, 12 },
            { AiActionType.Spell, 12 },
            { AiActionType.Fient, 8 },
            { AiActionType.Defence, 8 },
            { AiActionType.Back, 16 },
            { AiActionType.Empty, 8 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentImpacted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 8 },
            { AiActionType.StrongImpact, 8 },
            { AiActionType.Spell, 16 },
            { AiActionType.Fient, 8 },
            { AiActionType.Defence, 8 },
            { AiActionType.Back, 8 },
            { AiActionType.Forward, 38 },
            { AiActionType.Empty, 8 }
          })
      }
      ));
      // Level 4: leading weights reach 47 and fillers fall to 7. OponentCasting's Back and
      // OponentStrongCasting's Fient both rise to 37, on a slower track than the 47 line.
      // OponentAttck's Spell, on its own track, reaches 43.
      _probabilities.Add(new Probability(
        4,
        new ProbabilityCase[]{
        new ProbabilityCase(
          AiCaseType.OponentAttck,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 7 },
            { AiActionType.StrongImpact, 7 },
            { AiActionType.Spell, 43 },
            { AiActionType.Fient, 7 },
            { AiActionType.Defence, 7 },
            { AiActionType.Back, 7 },
            { AiActionType.Forward, 17 },
            { AiActionType.Empty, 7 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentDefenced,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 7 },
            { AiActionType.StrongImpact, 7 },
            { AiActionType.Spell, 7 },
            { AiActionType.Fient, 7 },
            { AiActionType.Defence, 47 },
            { AiActionType.Back, 7 },
            { AiActionType.Forward, 13 },
            { AiActionType.Empty, 7 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentFinted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 7 },
            { AiActionType.StrongImpact, 7 },
            { AiActionType.Spell, 13 },
            { AiActionType.Fient, 7 },
            { AiActionType.Defence, 47 },
            { AiActionType.Back, 7 },
            { AiActionType.Forward, 7 },
            { AiActionType.Empty, 7 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 47 },
            { AiActionType.StrongImpact, 7 },
            { AiActionType.Spell, 7 },
            { AiActionType.Fient, 7 },
            { AiActionType.Defence, 13 },
            { AiActionType.Back, 13 },
            { AiActionType.Empty, 7 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 7 },
            { AiActionType.StrongImpact, 7 },
            { AiActionType.Spell, 17 },
            { AiActionType.Fient, 7 },
            { AiActionType.Defence, 13 },
            { AiActionType.Back, 37 },
            { AiActionType.Empty, 13 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentEmpty,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 47 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 53 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 13 },
            { AiActionType.StrongImpact, 7 },
            { AiActionType.Spell, 7 },
            { AiActionType.Fient, 37 },
            { AiActionType.Defence, 7 },
            { AiActionType.Back, 23 },
            { AiActionType.Empty, 7 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongImpact,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 47 },
            { AiActionType.StrongImpact, 10 },
            { AiActionType.Spell, 10 },
            { AiActionType.Fient, 10 },
            { AiActionType.Defence, 10 },
            { AiActionType.Back, 7 },
            { AiActionType.Empty, 7 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongExit,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 47 },
            { AiActionType.StrongImpact, 10 },
            { AiActionType.Spell, 10 },
            { AiActionType.Fient, 7 },
            { AiActionType.Defence, 7 },
            { AiActionType.Back, 13 },
            { AiActionType.Empty, 7 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentImpacted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 7 },
            { AiActionType.StrongImpact, 7 },
            { AiActionType.Spell, 13 },
            { AiActionType.Fient, 7 },
            { AiActionType.Defence, 7 },
            { AiActionType.Back, 7 },
            { AiActionType.Forward, 47 },
            { AiActionType.Empty, 7 }
          })
      }
      ));
      // Level 5 is the first where OponentEmpty favours StrongImpact over Empty (56 against 44;
      // level 4 had 47 against 53). Other leading weights are also 56. OponentStrongImpact and
      // OponentStrongExit now give 8 to their secondary attacks and 6 to the rest.
      _probabilities.Add(new Probability(
        5,
        new ProbabilityCase[]{
        new ProbabilityCase(
          AiCaseType.OponentAttck,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 6 },
            { AiActionType.StrongImpact, 6 },
            { AiActionType.Spell, 51 },
            { AiActionType.Fient, 6 },
            { AiActionType.Defence, 6 },
            { AiActionType.Back, 6 },
            { AiActionType.Forward, 16 },
            { AiActionType.Empty, 6 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentDefenced,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 6 },
            { AiActionType.StrongImpact, 6 },
            { AiActionType.Spell, 6 },
            { AiActionType.Fient, 6 },
            { AiActionType.Defence, 56 },
            { AiActionType.Back, 6 },
            { AiActionType.Forward, 11 },
            { AiActionType.Empty, 6 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentFinted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 6 },
            { AiActionType.StrongImpact, 6 },
            { AiActionType.Spell, 11 },
            { AiActionType.Fient, 6 },
            { AiActionType.Defence, 56 },
            { AiActionType.Back, 6 },
            { AiActionType.Forward, 6 },
            { AiActionType.Empty, 6 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 56 },
            { AiActionType.StrongImpact, 6 },
            { AiActionType.Spell, 6 },
            { AiActionType.Fient, 6 },
            { AiActionType.Defence, 11 },
            { AiActionType.Back, 11 },
            { AiActionType.Empty, 6 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 6 },
            { AiActionType.StrongImpact, 6 },
            { AiActionType.Spell, 19 },
            { AiActionType.Fient, 6 },
            { AiActionType.Defence, 11 },
            { AiActionType.Back, 42 },
            { AiActionType.Empty, 11 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentEmpty,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 56 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 44 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 11 },
            { AiActionType.StrongImpact, 6 },
            { AiActionType.Spell, 6 },
            { AiActionType.Fient, 42 },
            { AiActionType.Defence, 6 },
            { AiActionType.Back, 24 },
            { AiActionType.Empty, 6 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongImpact,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 56 },
            { AiActionType.StrongImpact, 8 },
            { AiActionType.Spell, 8 },
            { AiActionType.Fient, 8 },
            { AiActionType.Defence, 8 },
            { AiActionType.Back, 6 },
            { AiActionType.Empty, 6 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongExit,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 56 },
            { AiActionType.StrongImpact, 8 },
            { AiActionType.Spell, 8 },
            { AiActionType.Fient, 6 },
            { AiActionType.Defence, 6 },
            { AiActionType.Back, 11 },
            { AiActionType.Empty, 6 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentImpacted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 6 },
            { AiActionType.StrongImpact, 6 },
            { AiActionType.Spell, 11 },
            { AiActionType.Fient, 6 },
            { AiActionType.Defence, 6 },
            { AiActionType.Back, 6 },
            { AiActionType.Forward, 56 },
            { AiActionType.Empty, 6 }
          })
      }
      ));

      // Level 6: main weights reach 64 and fillers are mostly 4. OponentAttck's Spell reaches 59,
      // while its Forward has drifted down from 20 at level 1 to 14 here. OponentCasting keeps
      // Spell as a second choice at 21 behind Back at 48.
      _probabilities.Add(new Probability(
        6,
        new ProbabilityCase[]{
        new ProbabilityCase(
          AiCaseType.OponentAttck,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 4 },
            { AiActionType.StrongImpact, 4 },
            { AiActionType.Spell, 59 },
            { AiActionType.Fient, 4 },
            { AiActionType.Defence, 4 },
            { AiActionType.Back, 4 },
            { AiActionType.Forward, 14 },
            { AiActionType.Empty, 4 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentDefenced,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 4 },
            { AiActionType.StrongImpact, 4 },
            { AiActionType.Spell, 4 },
            { AiActionType.Fient, 4 },
            { AiActionType.Defence, 64 },
            { AiActionType.Back, 4 },
            { AiActionType.Forward, 9 },
            { AiActionType.Empty, 4 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentFinted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 4 },
            { AiActionType.StrongImpact, 4 },
            { AiActionType.Spell, 9 },
            { AiActionType.Fient, 4 },
            { AiActionType.Defence, 64 },
            { AiActionType.Back, 4 },
            { AiActionType.Forward, 4 },
            { AiActionType.Empty, 4 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 64 },
            { AiActionType.StrongImpact, 4 },
            { AiActionType.Spell, 4 },
            { AiActionType.Fient, 4 },
            { AiActionType.Defence, 9 },
            { AiActionType.Back, 9 },
            { AiActionType.Empty, 4 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 4 },
            { AiActionType.StrongImpact, 4 },
            { AiActionType.Spell, 21 },
            { AiActionType.Fient, 4 },
            { AiActionType.Defence, 9 },
            { AiActionType.Back, 48 },
            { AiActionType.Empty, 9 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentEmpty,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 64 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 36 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 9 },
            { AiActionType.StrongImpact, 4 },
            { AiActionType.Spell, 4 },
            { AiActionType.Fient, 48 },
            { AiActionType.Defence, 4 },
            { AiActionType.Back, 26 },
            { AiActionType.Empty, 4 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongImpact,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 64 },
            { AiActionType.StrongImpact, 7 },
            { AiActionType.Spell, 7 },
            { AiActionType.Fient, 7 },
            { AiActionType.Defence, 7 },
            { AiActionType.Back, 4 },
            { AiActionType.Empty, 4 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongExit,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 64 },
            { AiActionType.StrongImpact, 7 },
            { AiActionType.Spell, 7 },
            { AiActionType.Fient, 4 },
            { AiActionType.Defence, 4 },
            { AiActionType.Back, 9 },
            { AiActionType.Empty, 4 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentImpacted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 4 },
            { AiActionType.StrongImpact, 4 },
            { AiActionType.Spell, 9 },
            { AiActionType.Fient, 4 },
            { AiActionType.Defence, 4 },
            { AiActionType.Back, 4 },
            { AiActionType.Forward, 64 },
            { AiActionType.Empty, 4 }
          })
      }
      ));

      // Level 7: main weights reach 73 and fillers are 3. OponentCasting leans to Back (53) with
      // Spell second at 23. OponentStrongCasting leans to Fient (53) with Back second at 27.
      // OponentEmpty is now 73 StrongImpact against 27 Empty.
      _probabilities.Add(new Probability(
        7,
        new ProbabilityCase[]{
        new ProbabilityCase(
          AiCaseType.OponentAttck,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 3 },
            { AiActionType.StrongImpact, 3 },
            { AiActionType.Spell, 67 },
            { AiActionType.Fient, 3 },
            { AiActionType.Defence, 3 },
            { AiActionType.Back, 3 },
            { AiActionType.Forward, 13 },
            { AiActionType.Empty, 3 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentDefenced,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 3 },
            { AiActionType.StrongImpact, 3 },
            { AiActionType.Spell, 3 },
            { AiActionType.Fient, 3 },
            { AiActionType.Defence, 73 },
            { AiActionType.Back, 3 },
            { AiActionType.Forward, 7 },
            { AiActionType.Empty, 3 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentFinted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 3 },
            { AiActionType.StrongImpact, 3 },
            { AiActionType.Spell, 7 },
            { AiActionType.Fient, 3 },
            { AiActionType.Defence, 73 },
            { AiActionType.Back, 3 },
            { AiActionType.Forward, 3 },
            { AiActionType.Empty, 3 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 73 },
            { AiActionType.StrongImpact, 3 },
            { AiActionType.Spell, 3 },
            { AiActionType.Fient, 3 },
            { AiActionType.Defence, 7 },
            { AiActionType.Back, 7 },
            { AiActionType.Empty, 3 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 3 },
            { AiActionType.StrongImpact, 3 },
            { AiActionType.Spell, 23 },
            { AiActionType.Fient, 3 },
            { AiActionType.Defence, 7 },
            { AiActionType.Back, 53 },
            { AiActionType.Empty, 7 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentEmpty,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 73 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 27 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 7 },
            { AiActionType.StrongImpact, 3 },
            { AiActionType.Spell, 3 },
            { AiActionType.Fient, 53 },
            { AiActionType.Defence, 3 },
            { AiActionType.Back, 27 },
            { AiActionType.Empty, 3 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongImpact,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 73 },
            { AiActionType.StrongImpact, 5 },
            { AiActionType.Spell, 5 },
            { AiActionType.Fient, 5 },
            { AiActionType.Defence, 5 },
            { AiActionType.Back, 3 },
            { AiActionType.Empty, 3 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongExit,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 73 },
            { AiActionType.StrongImpact, 5 },
            { AiActionType.Spell, 5 },
            { AiActionType.Fient, 3 },
            { AiActionType.Defence, 3 },
            { AiActionType.Back, 7 },
            { AiActionType.Empty, 3 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentImpacted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 3 },
            { AiActionType.StrongImpact, 3 },
            { AiActionType.Spell, 7 },
            { AiActionType.Fient, 3 },
            { AiActionType.Defence, 3 },
            { AiActionType.Back, 3 },
            { AiActionType.Forward, 73 },
            { AiActionType.Empty, 3 }
          })
      }
      ));
      // Level 8: main weights reach 82 against fillers of 2 to 4, so the favoured action dominates
      // each case. OponentEmpty gives StrongImpact 82 and Empty 18. OponentAttck gives Spell 74,
      // Forward 12 and 2 to each remaining action.
      _probabilities.Add(new Probability(
        8,
        new ProbabilityCase[]{
        new ProbabilityCase(
          AiCaseType.OponentAttck,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 2 },
            { AiActionType.StrongImpact, 2 },
            { AiActionType.Spell, 74 },
            { AiActionType.Fient, 2 },
            { AiActionType.Defence, 2 },
            { AiActionType.Back, 2 },
            { AiActionType.Forward, 12 },
            { AiActionType.Empty, 2 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentDefenced,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 2 },
            { AiActionType.StrongImpact, 2 },
            { AiActionType.Spell, 2 },
            { AiActionType.Fient, 2 },
            { AiActionType.Defence, 82 },
            { AiActionType.Back, 2 },
            { AiActionType.Forward, 4 },
            { AiActionType.Empty, 2 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentFinted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 2 },
            { AiActionType.StrongImpact, 2 },
            { AiActionType.Spell, 4 },
            { AiActionType.Fient, 2 },
            { AiActionType.Defence, 82 },
            { AiActionType.Back, 2 },
            { AiActionType.Forward, 2 },
            { AiActionType.Empty, 2 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 82 },
            { AiActionType.StrongImpact, 2 },
            { AiActionType.Spell, 2 },
            { AiActionType.Fient, 2 },
            { AiActionType.Defence, 4 },
            { AiActionType.Back, 4 },
            { AiActionType.Empty, 2 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 2 },
            { AiActionType.StrongImpact, 2 },
            { AiActionType.Spell, 26 },
            { AiActionType.Fient, 2 },
            { AiActionType.Defence, 4 },
            { AiActionType.Back, 59 },
            { AiActionType.Empty, 4 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentEmpty,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 82 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 18 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 4 },
            { AiActionType.StrongImpact, 2 },
            { AiActionType.Spell, 2 },
            { AiActionType.Fient, 59 },
            { AiActionType.Defence, 2 },
            { AiActionType.Back, 28 },
            { AiActionType.Empty, 2 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongImpact,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 82 },
            { AiActionType.StrongImpact, 3 },
            { AiActionType.Spell, 3 },
            { AiActionType.Fient, 3 },
            { AiActionType.Defence, 3 },
            { AiActionType.Back, 2 },
            { AiActionType.Empty, 2 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongExit,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 82 },
            { AiActionType.StrongImpact, 3 },
            { AiActionType.Spell, 3 },
            { AiActionType.Fient, 2 },
            { AiActionType.Defence, 2 },
            { AiActionType.Back, 4 },
            { AiActionType.Empty, 2 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentImpacted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 2 },
            { AiActionType.StrongImpact, 2 },
            { AiActionType.Spell, 4 },
            { AiActionType.Fient, 2 },
            { AiActionType.Defence, 2 },
            { AiActionType.Back, 2 },
            { AiActionType.Forward, 82 },
            { AiActionType.Empty, 2 }
          })
      }
      ));

      // Level 9: main weights reach 91 with fillers of 1 or 2. Apart from the fixed zeros in
      // OponentEmpty, every listed action still has a nonzero weight; this is the last level where
      // that holds.
      _probabilities.Add(new Probability(
        9,
        new ProbabilityCase[]{
        new ProbabilityCase(
          AiCaseType.OponentAttck,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 1 },
            { AiActionType.StrongImpact, 1 },
            { AiActionType.Spell, 82 },
            { AiActionType.Fient, 1 },
            { AiActionType.Defence, 1 },
            { AiActionType.Back, 1 },
            { AiActionType.Forward, 11 },
            { AiActionType.Empty, 1 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentDefenced,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 1 },
            { AiActionType.StrongImpact, 1 },
            { AiActionType.Spell, 1 },
            { AiActionType.Fient, 1 },
            { AiActionType.Defence, 91 },
            { AiActionType.Back, 1 },
            { AiActionType.Forward, 2 },
            { AiActionType.Empty, 1 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentFinted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 1 },
            { AiActionType.StrongImpact, 1 },
            { AiActionType.Spell, 2 },
            { AiActionType.Fient, 1 },
            { AiActionType.Defence, 91 },
            { AiActionType.Back, 1 },
            { AiActionType.Forward, 1 },
            { AiActionType.Empty, 1 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 91 },
            { AiActionType.StrongImpact, 1 },
            { AiActionType.Spell, 1 },
            { AiActionType.Fient, 1 },
            { AiActionType.Defence, 2 },
            { AiActionType.Back, 2 },
            { AiActionType.Empty, 2 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 1 },
            { AiActionType.StrongImpact, 1 },
            { AiActionType.Spell, 28 },
            { AiActionType.Fient, 1 },
            { AiActionType.Defence, 2 },
            { AiActionType.Back, 64 },
            { AiActionType.Empty, 2 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentEmpty,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 91 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 9 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 2 },
            { AiActionType.StrongImpact, 1 },
            { AiActionType.Spell, 1 },
            { AiActionType.Fient, 64 },
            { AiActionType.Defence, 1 },
            { AiActionType.Back, 29 },
            { AiActionType.Empty, 1 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongImpact,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 91 },
            { AiActionType.StrongImpact, 2 },
            { AiActionType.Spell, 2 },
            { AiActionType.Fient, 2 },
            { AiActionType.Defence, 2 },
            { AiActionType.Back, 1 },
            { AiActionType.Empty, 1 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongExit,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 91 },
            { AiActionType.StrongImpact, 2 },
            { AiActionType.Spell, 2 },
            { AiActionType.Fient, 1 },
            { AiActionType.Defence, 1 },
            { AiActionType.Back, 2 },
            { AiActionType.Empty, 1 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentImpacted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 1 },
            { AiActionType.StrongImpact, 1 },
            { AiActionType.Spell, 2 },
            { AiActionType.Fient, 1 },
            { AiActionType.Defence, 1 },
            { AiActionType.Back, 1 },
            { AiActionType.Forward, 91 },
            { AiActionType.Empty, 1 }
          })
      }
      ));

      // Level 10 is nearly deterministic: seven cases put 100 on one action and 0 on the rest.
      // Only OponentAttck (Spell 90, Forward 10), OponentCasting (Spell 30, Back 70) and
      // OponentStrongCasting (Fient 70, Back 30) keep a choice. The zero-weight entries stay in
      // place, so each case lists the same action keys as at the lower levels.
      _probabilities.Add(new Probability(
        10,
        new ProbabilityCase[]{
        new ProbabilityCase(
          AiCaseType.OponentAttck,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 0 },
            { AiActionType.Spell, 90 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Forward, 10 },
            { AiActionType.Empty, 0 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentDefenced,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 0 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 100 },
            { AiActionType.Back, 0 },
            { AiActionType.Forward, 0 },
            { AiActionType.Empty, 0 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentFinted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 0 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 100 },
            { AiActionType.Back, 0 },
            { AiActionType.Forward, 0 },
            { AiActionType.Empty, 0 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 100 },
            { AiActionType.StrongImpact, 0 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 0 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 0 },
            { AiActionType.Spell, 30 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 70 },
            { AiActionType.Empty, 0 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentEmpty,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 100 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 0 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongCasting,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 0 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 70 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 30 },
            { AiActionType.Empty, 0 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongImpact,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 100 },
            { AiActionType.StrongImpact, 0 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 0 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentStrongExit,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 100 },
            { AiActionType.StrongImpact, 0 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Empty, 0 }
          }),
        new ProbabilityCase(
          AiCaseType.OponentImpacted,
          new Dictionary<AiActionType,float>()
          {
            { AiActionType.Impact, 0 },
            { AiActionType.StrongImpact, 0 },
            { AiActionType.Spell, 0 },
            { AiActionType.Fient, 0 },
            { AiActionType.Defence, 0 },
            { AiActionType.Back, 0 },
            { AiActionType.Forward, 100 },
            { AiActionType.Empty, 0 }
          })
      }
      ));
    }


    /// <summary>
    /// Applies an XML document on top of the current tables. The expected shape is a probabilities
    /// element whose children carry a case name in a type attribute. Their children carry an action
    /// name in a type attribute, and their children carry number and probability attributes. Only
    /// attributes are read; element names below probabilities are never checked. Because levels 1
    /// to 10 already exist after construction, XML for those levels goes into the same objects the
    /// constructor built.
    /// </summary>
    public void Read(string strXml)
    {
      XmlDocument doc = new XmlDocument();
      // LoadXml throws XmlException on malformed text before any table is touched, so a document
      // that fails to parse leaves all tables unchanged.
      doc.LoadXml(strXml);

      // Only the first probabilities element in the whole document is used; any later ones are
      // ignored. If there is none, the indexer gives null and reading ChildNodes throws
      // NullReferenceException. Whitespace between elements is not loaded as nodes by default, so
      // indentation does not add children.
      XmlNodeList nodes = doc.GetElementsByTagName("probabilities")[0].ChildNodes;
      // Each child node is treated as a case. A comment directly under probabilities or under a
      // case has no children, so the walk below it does nothing. A comment directly inside an
      // action reaches ReadLevel, whose attribute reads fail on it.
      for (int i = 0; i < nodes.Count; i++)
      {
        // Cases are applied in document order, and each leaf updates the tables as soon as it is
        // read. An exception part way through, such as a bad enum name or a bad number, leaves
        // earlier leaves applied and later ones not.
        ReadCase(nodes[i]);
      }
    } 

    /// <summary>
    /// First step below the root: sends each child of a case node to ReadAction together with the
    /// case type taken from the node's type attribute.
    /// </summary>
    private void ReadCase(XmlNode caseNode)
    {
      // The children are the action nodes. An empty case node produces no calls at all.
      XmlNodeList actions = caseNode.ChildNodes;
      for (int i = 0; i < actions.Count; i++)
      {
        // The type attribute is parsed inside the loop, so a case with no children never has it
        // read, and a bad name there goes unnoticed. With children, Enum.Parse is case-sensitive
        // and throws ArgumentException for a name not in AiCaseType; a missing attribute throws
        // NullReferenceException. A numeric string such as 3 is also accepted and cast without
        // checking that it is a defined member.
        ReadAction(actions[i], (AiCaseType)Enum.Parse(typeof(AiCaseType), caseNode.Attributes["type"].Value));
      }
    }

    /// <summary>
    /// Middle step of the walk: turns each child of an action node into one ReadLevel call that
    /// carries both the case type and the action type.
    /// </summary>
    private void ReadAction(XmlNode actionNode, AiCaseType caseType)
    {
      // The children are the level nodes. An action with none changes nothing and never has its
      // type attribute checked.
      XmlNodeList levels = actionNode.ChildNodes;
      for (int i = 0; i < levels.Count; i++)
      {
        // The action type is parsed once per child with the same rules as the case type:
        // case-sensitive names, ArgumentException for unknown names, NullReferenceException when
        // the attribute is absent.
        ReadLevel(
          levels[i], 
          caseType, 
          (AiActionType)Enum.Parse(typeof(AiActionType), actionNode.Attributes["type"].Value)
        );
      }
    }

    /// <summary>
    /// Leaf of the walk; writes one weight into one level's case. Example: number 3 and probability
    /// 40 under case OponentAttck and action Spell finds the level 3 object from the constructor,
    /// calls AddCase(OponentAttck) on it, then Add(Spell, 40). With number 11 no level exists yet,
    /// so a new Probability(11) is appended, and later level 11 leaves find and reuse it.
    /// </summary>
    private void ReadLevel(XmlNode levelNode, AiCaseType caseType, AiActionType actionType)
    {
      // Convert.ToInt32 on a string throws FormatException for text such as 2.5 or abc and
      // OverflowException beyond int range. No range check follows, so 0, negative numbers and
      // levels above 10 are accepted, and each new number becomes a new list entry.
      int level = Convert.ToInt32(
        levelNode.Attributes["number"].Value
      );
      // The weight is read as a whole number, so XML cannot give fractional weights even though
      // the built-in tables store floats. As with the level number, no range check is made, so
      // negative values pass through.
      int probability = Convert.ToInt32(
        levelNode.Attributes["probability"].Value
      );
      // Looks up the level first so that an existing level, whether built in or read earlier, is
      // extended rather than duplicated.
      Probability p = this.GetForLevel(level);
      // Null means no entry with this level number exists yet; GetForLevel returns null in exactly
      // that case.
      if (p == null)
      {
        // The new level is appended after every existing entry and is found by later leaves with
        // the same number. Unlike the built-in levels, it receives only what the XML supplies
        // through this method.
        p = new Probability(level);
        _probabilities.Add(p);
      }
      
      // The case object returned here is the one the next line writes into. Case then action
      // mirrors the nesting of the XML.
      ProbabilityCase c = p.AddCase(caseType);
      c.Add(actionType, probability);
    }

    /// <summary>
    /// Returns the table for an AI level, or null when no entry has that level; List.Find yields
    /// the default for a missing match. Before any Read, only levels 1 to 10 resolve. ReadLevel
    /// depends on the returned object being the stored one, since it adds cases through it and
    /// expects later lookups to see them.
    /// </summary>
    public Probability GetForLevel(int level)
    {
      // Find scans in list order and stops at the first entry whose AILevel equals the argument,
      // so each lookup is linear in the number of levels.
      return _probabilities.Find(c => c.AILevel == level);
    }
  }
}
