/*
 * Declares an empty internal class whose constructor does nothing.
 */
namespace PelmeRa
{
    class AnalyticsEvt
    {
        public AnalyticsEvt()
        {
        }
    }
}
