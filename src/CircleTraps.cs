/*
 * A SolidCircle subtype that adds no state or behavior.
 */
using System.Security.AccessControl;
using XNACS1Lib;


namespace BRIVIRIO
{
    class CircleTraps : SolidCircle
    {
        public CircleTraps() : base()
        {

        }
    }
}
