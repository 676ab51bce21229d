/*
 * Internal class with no fields and an empty constructor; creating one does nothing.
 */
namespace EvteNix.Global
{
    internal class Checker
    {
        public Checker()
        {
        }
    }
}
