/*
 * SetValue shows the first value bars, for example 2 of 5, hides the rest, and then asks the grid
 * to redo its layout.
 */
using UnityEngine;

public class ScrollWinsBarWidget : MonoBehaviour
{
				public UIGrid grid;
				public GameObject[] Bars;

				void Start ()
				{
				}

				void Update ()
				{
				}

				public void SetValue(int value)
				{
								for (int i = 0; i < Bars.Length; i++) {
												Bars[i].SetActive(i + 1 <= value);
								}

								grid.repositionNow = true;
				}
}
