/*
 * Lists the three levels that a LevelState value can name.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNAGameConstruction;
using XNACS1Lib;

namespace BRIVIRIO
{
    public enum LevelState
    {
        level1,
        level2,
        level3
    }

}
