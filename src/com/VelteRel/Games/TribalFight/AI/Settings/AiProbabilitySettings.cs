/*
 * Ordered list of command weights that AiFighter turns into draw intervals; lookups by command use
 * the first matching entry. Probability normalizes each value it is given: a value above 1 is read
 * as a percentage, and the result is then capped at 1.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.AI.Settings
{
	public class AiProbabilitySettings
	{
		private List<Probability> _probabilities;

		public AiProbabilitySettings()
		{
			_probabilities = new List<Probability>();
		}

		public AiProbabilitySettings(params Probability[] probabilities)
		{
			_probabilities = new List<Probability>();

			foreach (Probability probability in probabilities)
			{
				_probabilities.Add(probability);
			}
		}

		/// <summary>
		/// Builds new Probability objects, so later changes to the source's entries do not reach
		/// this copy. The values are already normalized and pass through unchanged.
		/// </summary>
		public void CopyFrom(AiProbabilitySettings probabilitySettings)
		{
			_probabilities = new List<Probability>();

			for (int i = 0; i < probabilitySettings.Count; i++)
			{
				_probabilities.Add(new Probability(probabilitySettings[i].Command, probabilitySettings[i].Value));
			}
		}

		public void SetProbability(CommandType commandType, float value)
		{
			Probability p = _probabilities.Find(c => c.Command == commandType);

			if (p == null)
			{
				p = new Probability(commandType, value);
				_probabilities.Add(new Probability(commandType, value));
			}

			p.Value = value;
		}

		/// <summary>
		/// Returns 0 for a command with no entry; with duplicates, the earliest entry wins.
		/// </summary>
		public float GetProbability(CommandType commandType)
		{
			Probability p = _probabilities.Find(c => c.Command == commandType);

			if (p == null)
				return 0;

			return p.Value;
		}

		public class Probability
		{
			public readonly CommandType Command;

			private float _value;

			public float Value
			{
				get { return _value; }
				internal set
				{
					if (_value != value)
					{
						// Example: 25 becomes 0.25, while 150 becomes 1.5 and is capped to 1.
						// Exactly 1 stays 1.
						_value = value > 1f ? value / 100 : value;
						_value = _value > 1f ? 1 : _value;
					}
				}
			}

			public Probability(CommandType command, float value)
			{
				Command = command;
				Value = value;
			}

		}

		public int Count
		{
			get { return _probabilities.Count; }
		}

		public Probability this[int index]
		{
			get { return _probabilities[index]; }
		}
	}

}
