/*
 * Describes a combo as an id, a key-sequence id and a set of elements that are unique by Index;
 * each element names its combo, its position and its action. Add ignores null and any element
 * whose Index is already present, so the first element stored for a position is kept. Get searches
 * by Index and returns null when that position is missing. Count is the number of distinct
 * positions.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class ComboData
{
	public readonly string Id;
	public readonly string SequenceKeysId;

	private List<ComboElement> _elementses;

	public ComboData(string id, string sequenceKeysId)
	{
		Id = id;
		SequenceKeysId = sequenceKeysId;
		_elementses = new List<ComboElement>();
	}

	public void Add(ComboElement element)
	{
		if (element == null)
		{
			return;
		}

		if (!Has(element))
		{
			_elementses.Add(element);
		}
	}

	public bool Has(ComboElement element)
	{
		return _elementses.Find(c => c.Index == element.Index) != null;
	}

	public ComboElement Get(int index)
	{
		return _elementses.Find(c => c.Index == index);
	}

	public ComboElement[] GetAll()
	{
		return _elementses.ToArray();
	}

	public int Count
	{
		get { return _elementses.Count; }
	}

	public override string ToString()
	{
		string s = "Combo Id: " + Id + " SequenceKeysId: " + SequenceKeysId;

		for (int i = 0; i < _elementses.Count; i++)
		{
			s += "\n " + _elementses[i];
		}

		return s;
	}
}

public class ComboElement
{
	public readonly string ComboId;
	public readonly int Index;
	public readonly ActionType Action;

	public ComboElement(string comboId, int index, ActionType action)
	{
		ComboId = comboId;
		Index = index;
		Action = action;
	}

	public override string ToString()
	{
		return "ComboElement ComboId: " + ComboId + " Index: " + Index + " Action: " + Action;
	}
}
