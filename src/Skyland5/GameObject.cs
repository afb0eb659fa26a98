namespace Skyland5
{
    /// <summary>
    /// One object of the game, as read from Objects.txt and ObjDesc.txt. Location is a room
    /// number, or 500 when the player carries it.
    /// </summary>
    class GameObject
    {
        public const int kMaxCarryWeight = 50;

        public string Name
        {
            get;
            set;
        }

        public int Location
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string HereDesc
        {
            get;
            set;
        }

        public int Weight
        {
            get;
            set;
        }

        /// <summary>
        /// An object heavier than the player may carry can never be taken.
        /// </summary>
        public bool CanTake
        {
            get
            {
                return Weight <= kMaxCarryWeight;
            }
        }
    }
}
