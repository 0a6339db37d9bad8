/*
 * Tracks the selected boosts against a point cap. Points is the running sum of the Size of the
 * boosts held. Add rejects duplicates and any boost that would push Points over the cap. Remove
 * drops only boosts that are present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.Games.TribalFight.Boosts;

public class WindowBoostFreePointsArg : IWindowBoostFreePointsArg
{
	private readonly int _maxPoints;
	private List<BoostData> _boostDatas;

	public WindowBoostFreePointsArg(int maxPoints)
	{
        _maxPoints = maxPoints;
		_boostDatas = new List<BoostData>();
	}

	public bool IsFree { get; private set; }

	public bool Add(BoostData boostData)
	{
		// With a cap of 5 and Points 3, a boost of Size 2 is accepted and Points becomes 5, while
		// Size 3 returns false. Duplicates are detected through List.Contains.
		if (Points + boostData.Size <= _maxPoints)
		{
		    if (!_boostDatas.Contains(boostData))
		    {
                Points = Points + boostData.Size;
                
                _boostDatas.Add(boostData);

		        return true;
		    }
		}
        
	    return false;
	}

    public void Remove(BoostData boostData)
    {
        // Points drops only when the boost is actually held, which keeps it equal to the sum of
        // held sizes.
        if (Points - boostData.Size >= 0)
        {
            
            if (_boostDatas.Contains(boostData))
            {
                Points = Points - boostData.Size;

                _boostDatas.Remove(boostData);
            }
        }
    }

    public int Count
    {
        get
        {
            return _boostDatas.Count;
        }
    }

    public BoostData this[int index]
    {
        get
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException.
            return _boostDatas[index];
        }
    }

    public int Points { get; private set; }
}
