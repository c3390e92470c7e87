namespace Dravevio.NextGenAP.Core.Models
{
    /// <summary>
    /// define some constants used in canvas
    /// </summary>
    public static class GridSettingConstants
    {
        /// <summary>
        /// WiringStep, block spacing and the wiring margins below are all derived from this value.
        /// </summary>
        public const double GridCellSize = 60.0; // Unit stands for pixels 
        /// <summary>
        /// 60 / 4 gives 15 pixels per wiring step.
        /// </summary>
        public const double WiringStep = GridCellSize / 4.0; // wire will be shown in a multiple of this amount

        public const double BlockWidth = 66.0;
        public const double MinimumSpaceBetweenBlocks = GridCellSize;

        public const double BlockHeaderTextSize = 10.0;
        /// <summary>
        /// 10 * 2.2 gives a 22-pixel header height.
        /// </summary>
        public const double BlockHeaderHeight = BlockHeaderTextSize * 2.2;
        public const double BlockIoGroupTextSize = BlockHeaderTextSize;
        public const double BlockOrderTextSize = BlockHeaderTextSize;

        public const double BlockHeaderMargin = BlockHeaderTextSize / 10.0;

        public const double InputWidth = 30.0;
		public const double InputHeight = 20.0;
		public const double InputAreaHeight = 45.0; // + 5 px for margins at bottom and top

		public const double OutputWidth = 30.0;
		public const double OutputHeight = 20.0;
		public const double OutputAreaHeight = 40.0;

        /// <summary>
        /// 15 / 5 gives a 3-pixel bridge radius, and ConnectionMargin is 15 / 2.5 = 6 pixels.
        /// </summary>
        public const double CrossingPointBridgeRadius = WiringStep / 5;
        public const double ConnectionMargin = WiringStep / 2.5;
    }
}
