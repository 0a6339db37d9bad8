/*
 * Holds a level's move points and answers movement questions about them. Awake publishes the
 * instance through the static levelMovePoints only when points are assigned. The step rules use
 * indexes 0 to 4, with Left moving toward higher indexes and Right toward lower ones.
 */
using UnityEngine;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;

public class LevelMovePoints : MonoBehaviour
{
		public List<Transform> move_points;
		public static LevelMovePoints levelMovePoints = null;

		int offset = 3;

		public LevelMovePoints ()
		{
		}
	
		void Awake ()
		{
				if (move_points != null && move_points.Count > 0) {
						levelMovePoints = this;
				} else {
						Debug.LogError (" ! ----- NO ADD MOVE POINT TO LEVEL");
				
				}
		}

		/// <summary>
		/// Returns the point's x shifted 3 units: a point at x 10 gives 7 for Left and 13 for
		/// Right, and any other direction gives 0. point_index must lie within move_points.
		/// </summary>
		public float GetPointPositionX (int point_index, DirectionType Direction)
		{
				if (Direction == DirectionType.Left) {
						return (move_points [point_index].position.x - offset);
				} else if (Direction == DirectionType.Right) {
						return (move_points [point_index].position.x + offset);
				}
				return 0f;

		}

		/// <summary>
		/// On success next_point is set one step forward; on failure it is left unchanged.
		/// </summary>
		public bool CanToNextPoint (DirectionType Direction, int curent_point, ref int next_point)
		{
				if (Direction == DirectionType.Left) {
						if (curent_point < 4) {
								next_point = curent_point + 1;		
								return true;
						} else {
								return false;
						}
				} else if (Direction == DirectionType.Right) {
						if (curent_point > 0) {
								next_point = curent_point - 1;		
								return true;
						} else {
								return false;
						}
				}
				return false;

		}


		/// <summary>
		/// This is the mirror of CanToNextPoint: Left steps down toward 0 and Right steps up toward
		/// 4.
		/// </summary>
		public bool CanToBeckPoint (DirectionType Direction, int curent_point, ref int next_point)
		{
				if (Direction == DirectionType.Left) {
						if (curent_point > 0) {
								next_point = curent_point - 1;		
								return true;
						} else {
								return false;
						}
				} else if (Direction == DirectionType.Right) {

						if (curent_point < 4) {
								next_point = curent_point + 1;		
								return true;
						} else {
								return false;
						}
				}
				return false;

		}
		/// <summary>
		/// Returns false only when both fighters stand on the same point.
		/// </summary>
		public bool CanGoFoward (int my_curent_point, int opp_curent_point)
		{
				if (my_curent_point == opp_curent_point) {
						return false;
				} else {
						return true;
				}


		}
}
