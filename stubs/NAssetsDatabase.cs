// Stand-in for the designer's asset database: sprites named by skin pack and asset.
// No art ships: a pack's sprite is a blank placeholder named after its asset.
using UnityEngine;

namespace NAssetsDatabase
{
    public enum Category
    {
        GroupSprite
    }

    public class AssetSprite
    {
        public string PackIdentifier { get; set; }
        public string Asset { get; set; }
        public Category Category { get; set; }

        public static Sprite Load(string asset)
        {
            return string.IsNullOrEmpty(asset) ? null : new Sprite { name = asset };
        }
    }
}
