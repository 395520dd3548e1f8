/// <summary>
/// An upgrade that the player buys in the shop; its level is saved through Rms as "item" and its
/// id.
/// </summary>
public class Item
{
		private int id;

		public static Item getItem (int id)
		{
				Item item = new Item ();
				item.id = id;
				return item;
		}

		public int getLevel ()
		{
				return Rms.loadRMSInt ("item" + id);
		}
}
