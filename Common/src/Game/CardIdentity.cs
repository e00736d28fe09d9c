using Logic;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The card that a card object shows.
	/// </summary>
	public class CardIdentity : MonoBehaviour
	{
		public Card Identity;
	}
}
