// Stand-in for the NGUI community RenderQueueModifier helper: keeps the widgets its renderer is ordered against; nothing is drawn.
using UnityEngine;

public class RenderQueueModifier : MonoBehaviour
{
    public UIWidget[] Targets { get; set; }
}
