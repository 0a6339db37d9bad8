/*
 * Adjusts the two fighters' pending commands before a screenplay is built, looking at actors[0]
 * and actors[1] only. Each pass reads both fighters' commands with PeekCommand. It then looks at
 * the pair of command types and at whether the fighters are close, as reported by FighterMove, and
 * rewrites one command, mostly to Still. Some passes also switch FighterDefence on or off.
 * Preprocessing runs the passes in a fixed order, so each pass sees the types left by the ones
 * before it, and the spell pass, being last, has the final say.
 */
using JetBrains.Annotations;
using System;
using System.Linq;
using UnityEngine;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Actions;

namespace com.VelteRel.Games.TribalFight.ScreenplayCore
{
    public class ScreenplayPreprocessor
    {
        /// <summary>
        /// Order matters. The Still filler must come first, because every later pass except the
        /// defence one does nothing unless both fighters have a command. The impact-pair check runs
        /// before the feint, strong-impact and combo checks, so those see whatever command it has
        /// already turned into Still.
        /// </summary>
        public void Preprocessing(IFighter[] actors, [NotNull] NCCommandQueueData commands)
        {
            
            PreprocessingCommands(actors, commands);

            CheckCommandImpactPair(actors, commands);
            CheckCommandForFeint(actors, commands);
            CheckCommandForMoving(actors, commands);
            CheckCommandForDefence(actors, commands);
            
            CheckCommandForStrongImpact(actors, commands);

            
            
            CheckCommandForCombo(actors, commands);

            CheckCommandForSpell(actors, commands);

            
        }

        /// <summary>
        /// If exactly one fighter has a command, the other gets a Still command enqueued so the
        /// pair can be resolved; if both or neither have one, nothing changes. Both actors[0] and
        /// actors[1] must be non-null, since their IDs are read without a check.
        /// </summary>
        private void PreprocessingCommands(IFighter[] actors, NCCommandQueueData commands)
        {
            // Если один из игроков не получил никакой команды,
            // то добавим ему команду которая стоит на месте.

            CommandOld commandA = commands.PeekCommand(actors[0].ID);
            CommandOld commandB = commands.PeekCommand(actors[1].ID);
            if (commandA == null && commandB != null)
            {
                commands.EnqueueCommand(actors[0].ID, new CommandOld(CommandType.Still));
            }
            if (commandB == null && commandA != null)
            {
                commands.EnqueueCommand(actors[1].ID, new CommandOld(CommandType.Still));
            }
        }

        /// <summary>
        /// When both fighters feint and A's FighterMove reports them close, B's command becomes
        /// Still while A keeps its feint.
        /// </summary>
        private void CheckCommandForFeint(IFighter[] actors, NCCommandQueueData commands)
        {
            IFighter actorA = actors[0];
            IFighter actorB = actors[1];
            // check empty actor case
            if (actorA == null || actorB == null) return;

            CommandOld commandA = commands.PeekCommand(actorA.ID);
            CommandOld commandB = commands.PeekCommand(actorB.ID);

            if (commandA != null && commandB != null)
            {
                if (commandA.Type == CommandType.Feint && commandB.Type == CommandType.Feint)
                {
                    if(actorA.GetComponent<FighterMove>().IsOpponentClose)
                    {
                        commandB.Type = CommandType.Still;
                    }                    
                }
                if (commandB.Type == CommandType.Feint && commandA.Type == CommandType.Feint)
                {
                    if (actorA.GetComponent<FighterMove>().IsOpponentClose)
                    {
                        commandA.Type = CommandType.Still;
                    }
                }
            }
        }

        /// <summary>
        /// When both commands are impacts and A's FighterMove reports the fighters close, exactly
        /// one of them is turned into Still. A Combo against B StrongIpmact gives A Still, and A
        /// StrongIpmact against B Combo gives B Still. Two StrongIpmact, or any other pair, gives B
        /// Still, so A wins ties.
        /// </summary>
        private void CheckCommandImpactPair(IFighter[] actors, NCCommandQueueData commands)
        {
            IFighter actorA = actors[0];
            IFighter actorB = actors[1];
            // check empty actor case
            if (actorA == null || actorB == null) return;

            CommandOld commandA = commands.PeekCommand(actorA.ID);
            CommandOld commandB = commands.PeekCommand(actorB.ID);


            FighterMove fightMoveA = actorA.GetComponent<FighterMove>();
            FighterMove fightMoveB = actorB.GetComponent<FighterMove>();

            // Если оба бойца сближену и хотят ударить, то удаляет более слабой удар.
            if(commandA != null && commandB != null &&
                fightMoveA != null && fightMoveA.IsOpponentClose &&
                CommandOld.IsImpact(commandA.Type) && CommandOld.IsImpact(commandB.Type))
            {
                if(commandA.Type == CommandType.Combo && commandB.Type == CommandType.StrongIpmact)
                {
                    commandA.Type = CommandType.Still;
                } else
                if (commandB.Type == CommandType.Combo && commandA.Type == CommandType.StrongIpmact)
                {
                    commandB.Type = CommandType.Still;
                } else
                {
                    commandB.Type = CommandType.Still;
                }
            }
        }

        /// <summary>
        /// Runs only when both fighters have a command. Any command whose CommandType name contains
        /// "Move" switches that fighter's active defence off, so MoveForward or MoveBackward drops
        /// a raised guard. The match is on the enum name text, so renaming a CommandType value
        /// changes which commands count.
        /// </summary>
        private void CheckCommandForMoving(IFighter[] actors, NCCommandQueueData commands)
        {
            IFighter actorA = actors[0];
            IFighter actorB = actors[1];
            // check empty actor case
            if (actorA == null || actorB == null) return;

            CommandOld commandA = commands.PeekCommand(actorA.ID);
            CommandOld commandB = commands.PeekCommand(actorB.ID);

            // Выключаем зашиту если боец пошел в какую-либо сторону.
            FighterDefence defA = actorA.GetComponent<FighterDefence>();
            FighterDefence defB = actorB.GetComponent<FighterDefence>();

            if (commandA != null && commandB != null)
            {
                if (commandA.Type.ToString().Contains("Move") && defA != null && defA.IsUse)
                {
                    defA.Unuse();
                }

                if (commandB.Type.ToString().Contains("Move") && defB != null && defB.IsUse)
                {
                    defB.Unuse();
                }
            }
        }

       

        /// <summary>
        /// Each fighter is handled on its own: DefenceStart calls Use and DefenceEnd calls Unuse on
        /// that fighter's FighterDefence. Unlike the other pair passes, it does not need both
        /// commands to exist, and it runs after the moving pass.
        /// </summary>
        private void CheckCommandForDefence(IFighter[] actors, NCCommandQueueData commands)
        {           
            FighterDefence defenceA = actors[0].GetComponent<FighterDefence>();
            FighterDefence defenceB = actors[1].GetComponent<FighterDefence>();

            CommandOld commandA = commands.PeekCommand(actors[0].ID);
            CommandOld commandB = commands.PeekCommand(actors[1].ID);

            if (defenceA != null && commandA != null)
            {
                if (commandA.Type == CommandType.DefenceStart)
                {                                            
                    defenceA.Use();
                }
                if (commandA.Type == CommandType.DefenceEnd)
                {
                    defenceA.Unuse();
                }
            }

            if (defenceB != null && commandB != null)
            {
                if (commandB.Type == CommandType.DefenceStart)
                {
                    defenceB.Use();
                }
                if (commandB.Type == CommandType.DefenceEnd)
                {
                    defenceB.Unuse();
                }
            }
        }

        /// <summary>
        /// A lone StrongIpmact turns the opponent's command into Still when the opponent's own
        /// FighterMove reports them close, unless the opponent is also striking strongly or is
        /// moving forward or backward. A StrongIpmact against B Combo while close gives B Still,
        /// but A StrongIpmact against B MoveBackward leaves both unchanged. When both strike
        /// strongly and A's FighterMove reports them close, B yields.
        /// </summary>
        private void CheckCommandForStrongImpact(IFighter[] actors, NCCommandQueueData commands)
        {
            IFighter actorA = actors[0];
            IFighter actorB = actors[1];
            // check empty actor case
            if (actorA == null || actorB == null) return;

            CommandOld commandA = commands.PeekCommand(actorA.ID);
            CommandOld commandB = commands.PeekCommand(actorB.ID);

            FighterMove fightMoveA = actorA.GetComponent<FighterMove>();
            FighterMove fightMoveB = actorB.GetComponent<FighterMove>();


            //  у боэва А есть сильный удар и боец Б не сделал сильный удар 
            //  и не отошол назад или вперед , 
            //  если бойцы сблизились, то будект нанен сильый удар.
            if (commandA != null && commandB != null)
            {
                if (commandA.Type == CommandType.StrongIpmact &&
                    commandB.Type != CommandType.StrongIpmact &&
                    commandB.Type != CommandType.MoveBackward &&
                    commandB.Type != CommandType.MoveForward)
                {
                    if(fightMoveB != null && fightMoveB.IsOpponentClose)
                    {
                        commandB.Type = CommandType.Still;
                    }                    
                } else
                if (commandB.Type == CommandType.StrongIpmact &&
                        commandA.Type != CommandType.StrongIpmact &&
                        commandA.Type != CommandType.MoveBackward &&
                        commandA.Type != CommandType.MoveForward)
                {
                    if (fightMoveA != null && fightMoveA.IsOpponentClose)
                    {
                        commandA.Type = CommandType.Still;
                    }
                } else
                if (commandA.Type == CommandType.StrongIpmact &&
                        commandB.Type == CommandType.StrongIpmact)
                {
                    if (actorA.GetComponent<FighterMove>().IsOpponentClose)
                    {
                        commandB.Type = CommandType.Still;
                    }
                }
            }            
        }

        /// <summary>
        /// Returns false when exactly one fighter combos and the other fighter's FighterMove
        /// reports it is close and moving forward; no command is changed in that case. When both
        /// combo and A's FighterMove reports them close, B's command becomes Still. Returns true
        /// otherwise, including when an actor is null.
        /// </summary>
        private bool CheckCommandForCombo(IFighter[] actors, NCCommandQueueData commands)
        {
            
            IFighter actorA = actors[0];
            IFighter actorB = actors[1];
            // check empty actor case
            if (actorA == null || actorB == null) return true;

            CommandOld commandA = commands.PeekCommand(actorA.ID);
            CommandOld commandB = commands.PeekCommand(actorB.ID);

            FighterMove fightMoveA = actorA.GetComponent<FighterMove>();
            FighterMove fightMoveB = actorB.GetComponent<FighterMove>();


            if (commandA != null && commandB != null)
            {
                if (commandA.Type == CommandType.Combo && commandB.Type != CommandType.Combo)
                {
                    if (fightMoveB.IsOpponentClose && fightMoveB.IsMovingToForward)
                    {
                        return false;
                    }
                }
                if (commandB.Type == CommandType.Combo && commandA.Type != CommandType.Combo)
                {
                    if (fightMoveA.IsOpponentClose && fightMoveA.IsMovingToForward)
                    {
                        return false;
                    }
                }
                if (commandA.Type == CommandType.Combo && commandB.Type == CommandType.Combo)
                {
                    if (actorA.GetComponent<FighterMove>().IsOpponentClose)
                    {
                        commandB.Type = CommandType.Still;
                    }
                }

            }

            return true;


        }

        /// <summary>
        /// Matches on enum names. A command whose CommandType name contains "Spell" turns the
        /// opponent's command into Still, unless that one is also a spell or contains "Move". When
        /// both are spells, B's command becomes Still. No distance check is made, so a spell by A
        /// while B combos gives B Still, while a forward move by B is kept.
        /// </summary>
        private void CheckCommandForSpell(IFighter[] actors, NCCommandQueueData commands)
        {
            IFighter actorA = actors[0];
            IFighter actorB = actors[1];
            // check empty actor case
            if (actorA == null || actorB == null) return;

            CommandOld commandA = commands.PeekCommand(actorA.ID);
            CommandOld commandB = commands.PeekCommand(actorB.ID);

            if (commandA != null && commandB != null)
            {
                if (commandA.Type.ToString().Contains("Spell") && !commandB.Type.ToString().Contains("Spell") && !commandB.Type.ToString().Contains("Move"))
                {
                    commandB.Type = CommandType.Still;
                }
                else
                   if (commandB.Type.ToString().Contains("Spell") && !commandA.Type.ToString().Contains("Spell") && !commandA.Type.ToString().Contains("Move"))
                {
                    commandA.Type = CommandType.Still;
                }
                else
                    if (commandA.Type.ToString().Contains("Spell") && commandB.Type.ToString().Contains("Spell"))
                {
                    commandB.Type = CommandType.Still;
                }
            }
        }

        /// <summary>
        /// HasComponent is tested first, so GetComponent is only reached when a FighterDefence
        /// exists; the result is true only for a defence that is in use.
        /// </summary>
        private bool CheckForUseDefence(IFighter actor)
        {
            return actor.HasComponent<FighterDefence>() && actor.GetComponent < FighterDefence > ().IsUse;
        }
    }
}
