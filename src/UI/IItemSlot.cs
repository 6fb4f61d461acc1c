namespace CyreLor.UI
{
	/// <summary>
	/// A rect UI slot that exposes its plant data and takes garden and plant-count modes.
	/// </summary>
	public interface IItemSlot : IUIItemRect
	{
		DataPlant DataPlant { get; }

		void ChangeMode ( GardenMode mode );
		void ChangePCMMode ( PlantCountMode mode );
	}
}
