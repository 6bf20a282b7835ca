// Stand-in for Soomla's rewards and log helpers: rewards owned are remembered for the run only.
using System;
using System.Collections.Generic;
using Soomla.Store;

namespace Soomla {

	public abstract class Reward {
		private static HashSet<string> owned = new HashSet<string>();

		string ID;

		protected Reward(string id) {
			ID = id;
		}

		public bool Owned {
			get { return owned.Contains(ID); }
		}

		public void Give() {
			GiveReward();
			owned.Add(ID);
		}

		protected abstract void GiveReward();

		internal static void ClearOwned() {
			owned.Clear();
		}
	}

	public class VirtualItemReward : Reward {
		public string AssociatedItemId;
		public int Amount;

		/// <summary>
		/// In this stub the name argument is dropped, whereas Soomla keeps it as the reward's Name.
		/// </summary>
		public VirtualItemReward(string rewardId, string name, string associatedItemId, int amount) : base(rewardId) {
			AssociatedItemId = associatedItemId;
			Amount = amount;
		}

		protected override void GiveReward() {
			StoreInventory.GiveItem(AssociatedItemId, Amount);
		}
	}

	public static class SoomlaUtils {
		public static void LogDebug(string tag, string message) {
			Console.WriteLine(tag + ": " + message);
		}

		public static void LogError(string tag, string message) {
			Console.WriteLine("ERROR " + tag + ": " + message);
		}
	}
}
