/*
 * Shows boost points as a row of MarkWidgets. ReadParameter gives every mark a fresh
 * MarkWidgetArg. Update calls EditMarkStatus every frame. That method first lights the first
 * Points marks red and turns the rest off, then recolours consecutive marks, boost by boost, by
 * boost type.
 */
using System;
using UnityEngine;

public class WindowBoostFreePoints : NGUIWindowWidget 
{
	public MarkWidget[] Points;

	public IWindowBoostFreePointsArg Parameter 
	{
		get
		{
			return (IWindowBoostFreePointsArg) base.Parameter;
		}
		
		set
		{
			base.Parameter = value;
		}
	}
	
	protected override void ReadParameter()
	{
		base.ReadParameter();

		for (int i = 0; i < Points.Length; i++)
		{
			Points[i].Parameter = new MarkWidgetArg();
		}
	}
	
	public void Start()
	{
		
	}

	void Update () 
	{
		if (Parameter != null)
		{
			
		}

		EditMarkStatus();
	}

	public void EditMarkStatus()
	{
		if (Parameter != null)
		{
			for (int i = 0; i < Points.Length; i++)
			{
				// Marks with index below Points light up, so Points 3 lights marks 0, 1 and 2.
				if (i + 1 <= Parameter.Points)
				{
					Points[i].On(MarkColor.Red);
                        
				}
				else
				{
					Points[i].Off();
				}
			}

			var index = 0;
			// Starts red; a type not listed below keeps the previous boost's colour.
			var on = MarkColor.Red;
			// index runs across all boosts: Health size 2 then Attack size 1 colours marks 0–1 red
			// and mark 2 green. The total Size must not exceed Points.Length, or indexing throws.
			for (int i = 0; i < Parameter.Count; i++)
			{
				switch (Parameter[i].Type)
				{
					case com.VelteRel.Games.TribalFight.BoostType.Health:
						on = MarkColor.Red;
						break;
					case com.VelteRel.Games.TribalFight.BoostType.Defense:
						on = MarkColor.Orange;
						break;
					case com.VelteRel.Games.TribalFight.BoostType.Attack:
						on = MarkColor.Green;
						break;
					case com.VelteRel.Games.TribalFight.BoostType.TimeToFly:
						on = MarkColor.Blue;
						break;
					case com.VelteRel.Games.TribalFight.BoostType.Speed:
						on = MarkColor.Yellow;
						break;
				}

				for (int j = 0; j < Parameter[i].Size; j++)
				{
					Points[index].On(on);
					index ++;
				}
			}
		}
	}
}
