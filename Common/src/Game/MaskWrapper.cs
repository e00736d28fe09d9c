using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	/// <summary>
	/// Holds the material of a mask, to give to the graphics it must hide.
	/// </summary>
	public class MaskWrapper : MonoBehaviour
	{
		public Material MaskMaterial;

		public void ApplyMaskToComponent(Graphic graphic)
		{
			graphic.material = MaskMaterial;
		}
	}
}
