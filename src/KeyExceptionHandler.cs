/*
 * Base of the key exception handlers. Each handler may hold a Child, and Root reads and writes a
 * single value stored on the innermost handler, reached by following Child links. Every link
 * therefore sees the same Root. Handle may rewrite the key and add to the exclusions, both by
 * reference.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public abstract class KeyExceptionHandler
{
    protected KeyExceptionHandler _root;
    protected KeyExceptionHandler Child;

    protected KeyExceptionHandler()
    {
    }

    protected KeyExceptionHandler Root
    {
        get { return Child != null ? Child.Root : _root; }
        set
        {
            if (Child != null)
            {
                Child.Root = value;
            }
            else
            {
                _root = value;
            }
        }
    }

    public abstract void Handle(IFighter Fighter, AiLevel level, ref string key, ref List<string> except);
}
