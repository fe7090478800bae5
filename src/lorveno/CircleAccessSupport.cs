/*
 * Declares a class with no members, so it holds no state or behavior.
 */
using RentaZo;
using PAClientShared;

namespace lorveno
{
    public class CircleAccessSupport
    {

        #region PUBLIC METHODS

        #endregion
    }
}
