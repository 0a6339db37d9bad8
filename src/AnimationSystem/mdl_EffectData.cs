/*
 * Holds one effect definition from the effects XML: id, name, prefab, target bone name, delay,
 * offset and the ib flag.
 */
using UnityEngine;

namespace AnimationSystem
{
public class mdl_EffectData
{    
	public mdl_EffectData(int ID, string Name, GameObject Preff, string BoneName, float Delay, Vector3 Offset, bool ib)
	{
		efx_ID = ID;
		efx_Name = Name;
		efx_Preff = Preff;
		efx_BoneName = BoneName;
		efx_Delay = Delay;
		efx_Offset = Offset;
		efx_InBone = ib;
	}
	
	public int efx_ID { get; private set; }
	public string efx_Name { get; private set; }
	public GameObject efx_Preff { get; private set; }
	/// <summary>
	/// Unlike the other properties, the bone name can be changed after construction.
	/// </summary>
	public string efx_BoneName { get; set; }
	public float efx_Delay { get; private set; }
	public Vector3 efx_Offset { get; private set; }
	public bool efx_InBone { get; private set; }
	
}
}
