/*
 * Picks a command at random in proportion to the weights of an AiProbabilitySettings. SetSettings
 * must run before GetCommand, which rebuilds one interval per entry in _wights and then draws a
 * point in [0, _max).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.Games.TribalFight.AI.Settings;
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.AI
{
	public class AiFighter
	{
		private AiProbabilitySettings _probabilitySettings;
		private List<Wight> _wights;
		private float _max;

		public AiFighter()
		{
		}

		public void SetSettings(AiProbabilitySettings probabilitySettings)
		{
			_probabilitySettings = probabilitySettings;
			_wights = new List<Wight>(_probabilitySettings.Count);
		}

		public CommandType GetCommand()
		{
			GenerateWeights();

			Random rnd = new Random();
			double index = rnd.NextDouble() * _max;
			Wight wight = _wights.Find(c => index >= c.Min && index <= c.Max);

			return wight.Command;
		}

		private void GenerateWeights()
		{
			float start = -0.01f;
			_max = 0;
			_wights.Clear();

			// Each entry spans Value × Count, with 0.01 gaps between entries. Example: four
			// entries of 0.2 give [0.01, 0.8], [0.81, 1.6], [1.61, 2.4] and [2.41, 3.2], with _max
			// 3.2.
			float min = 1f / _probabilitySettings.Count;
			for (int i = 0; i < _probabilitySettings.Count; i++)
			{
				start = _max + 0.01f;
				_max = start + (_probabilitySettings[i].Value / min) - 0.01f;

				_wights.Add(new Wight() { Command = _probabilitySettings[i].Command, Min = start, Max = _max });
			}
		}

		private struct Wight
		{
			public CommandType Command;
			public float Min;
			public float Max;
		}
	}
}
