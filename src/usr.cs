/*
 * One shared flag, zt: the tests reset it to 0 for an unregistered copy and set it to 1 to stop
 * the timer's version requests.
 */
namespace lansalor
{
    static class usr
    {
        public static int zt;
    }
}
